/*
 * Implements the object interface with no state; the constructor does nothing.
 */
using Bratenix.Chaos.WebServices.Service.Api.Context;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Object
{
    internal class ChaosObject : IChaosObject
    {
        public ChaosObject() { }
    }
}
