/*
 * Json.NET helpers: a base converter that lets a subclass pick the concrete object to build from
 * the raw JSON before filling it in, and shared defaults for media type, encoding and serializer
 * settings with thin wrappers over JsonConvert.
 */
using Bratenix.Common.CircuitBreakers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace Bratenix.Common.Serialization.Json
{
	public abstract class JsonCreationConverter<T> : JsonConverter
	{
		protected abstract T Create(Type objectType, JObject jObject);

		public override bool CanConvert(Type objectType)
		{
			return typeof(T).IsAssignableFrom(objectType);
		}

		/// <summary>
		/// With CanWrite false, Json.NET writes these objects itself and does not call WriteJson.
		/// </summary>
		public override bool CanWrite
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The token is loaded whole so Create can inspect any property; the members are then
		/// filled by a fresh default serializer, so the caller's settings and converters do not
		/// apply to them.
		/// </summary>
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
				return null;

			var jObject = JObject.Load(reader);

			var target = Create(objectType, jObject);
			var jsonSerializer = JsonSerializer.CreateDefault();
			jsonSerializer.Populate(jObject.CreateReader(), target);
			return target;
		}


		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			serializer.Serialize(writer, value);
		}
	}

	public static class NJson
	{
		public const string DefaultMediaType = "application/json";

		public static readonly Encoding DefaultEncoding = Encoding.UTF8;

		public static readonly JsonSerializerSettings DefaultSettings = CreateDefaultSettings();

		public static JsonSerializerSettings CreateDefaultSettings()
		{
			// Date-like strings stay strings instead of being parsed to DateTime, and date values
			// are handled as UTC.
			return new JsonSerializerSettings
			{
				DateTimeZoneHandling = DateTimeZoneHandling.Utc,
				DateParseHandling = DateParseHandling.None
			};
		}

		public static string SerializeObject<T>(this T data)
		{
			return JsonConvert.SerializeObject(data, DefaultSettings);
		}

		public static object DeserializeObject(string json)
		{
			return JsonConvert.DeserializeObject(json, DefaultSettings);
		}

		/// <summary>
		/// Uses only the given converters, not DefaultSettings.
		/// </summary>
		public static T DeserializeObject<T>(string json, params JsonConverter[] jsonConverters)
		{
			return JsonConvert.DeserializeObject<T>(json, jsonConverters);
		}
	}
}
