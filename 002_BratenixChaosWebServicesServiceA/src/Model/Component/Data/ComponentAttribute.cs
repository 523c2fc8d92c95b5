/*
 * Immutable attribute entry of a component: name, unit and value as strings, with Parent pointing
 * to the owning component, which Component.AddAttribute passes as itself.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    internal class ComponentAttribute : IComponentAttribute
    {
        [ExcludeFromCodeCoverage]
        public ComponentAttribute(IComponent parent, string attributeName, string unit, string value)
        {
            Parent = parent;
            AttributeName = attributeName;
            Unit = unit;
            Value = value;
        }

        public IComponent Parent { get; }
        public string AttributeName { get; }
        public string Unit { get; }
        public string Value { get; }
    }
}
