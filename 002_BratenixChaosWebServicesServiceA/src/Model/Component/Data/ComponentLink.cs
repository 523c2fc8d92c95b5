/*
 * Immutable named link of a component that stores the URL as a plain string; Component.AddLink
 * creates it with itself as Parent.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    internal class ComponentLink : IComponentLink
    {
        [ExcludeFromCodeCoverage]
        public ComponentLink(IComponent parent, string linkName, string url)
        {
            Parent = parent;
            LinkName = linkName;
            Url = url;
        }

        public IComponent Parent { get; }
        public string LinkName { get; }
        public string Url { get; }
    }
}
