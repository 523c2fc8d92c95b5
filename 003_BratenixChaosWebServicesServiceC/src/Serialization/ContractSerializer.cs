/*
 * Builds Newtonsoft JsonSerializer instances from NJson.CreateDefaultSettings plus any given
 * converters, and lazily caches one converter-free instance for shared use.
 */
using System;
using Bratenix.Common.Serialization.Json;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Serialization
{
    public static class ContractSerializer
    {
        /// <summary>
        /// Lazy&lt;T&gt; defers Create(null) until DefaultSerializer is first read, then returns
        /// that same instance on every later read.
        /// </summary>
        private static readonly Lazy<JsonSerializer> DefaultSerializerInstance =
            new Lazy<JsonSerializer>(() => Create(null));

        public static JsonSerializer DefaultSerializer => DefaultSerializerInstance.Value;

        public static JsonSerializer Create(params JsonConverter[] converters)
        {
            JsonSerializerSettings settings = NJson.CreateDefaultSettings();
            // A null array, as Create(null) passes, is treated as empty, so no converters are
            // added to the default settings.
            foreach (JsonConverter converter in converters ?? new JsonConverter[0])
                settings.Converters.Add(converter);

            return JsonSerializer.Create(settings);
        }
    }
}
