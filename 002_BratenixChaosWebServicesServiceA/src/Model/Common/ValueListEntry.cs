/*
 * Name and description pair implementing IValueListEntry; both values come from the constructor
 * and can still be changed through the setters afterwards.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common
{
    internal class ValueListEntry : IValueListEntry
    {
        [ExcludeFromCodeCoverage]
        public ValueListEntry(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; set; }
        public string Description { get; set; }
    }
}
