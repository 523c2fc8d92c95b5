/*
 * Hands the fixed key "artikelnr" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentArtikelnrParameter : QueryParameter
    {
        public const String ParamKey = "artikelnr";

        public ComponentArtikelnrParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
