/*
 * Hands the fixed key "placeringvagomr" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentPlaceringVagOmrParameter : QueryParameter
    {
        public const String ParamKey = "placeringvagomr";

        public ComponentPlaceringVagOmrParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
