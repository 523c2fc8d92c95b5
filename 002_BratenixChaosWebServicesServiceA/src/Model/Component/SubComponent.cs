/*
 * Public immutable pair of a sub component name and description, implementing ISubComponent.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public class SubComponent : ISubComponent
    {
        [ExcludeFromCodeCoverage]
        public SubComponent(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Description { get; }
        public string Name { get; }
    }
}
