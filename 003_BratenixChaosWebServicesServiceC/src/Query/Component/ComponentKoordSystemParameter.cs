/*
 * Hands the fixed key "koordsys" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentKoordSystemParameter : QueryParameter
    {
        public const String ParamKey = "koordsys";

        public ComponentKoordSystemParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
