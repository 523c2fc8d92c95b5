/*
 * String-keyed lists of sub components, exposed as ISubComponentDictionary.
 */
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class SubComponentDictionary : Dictionary<string, List<ISubComponent>>, ISubComponentDictionary{
        public SubComponentDictionary() { }
        /// <summary>
        /// Copies the entries, but each List value stays shared with the source dictionary.
        /// </summary>
        public SubComponentDictionary(Dictionary<string, List<ISubComponent>> dict) : base((IDictionary<string, List<ISubComponent>>)dict) {}
    }
}
