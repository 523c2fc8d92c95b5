/*
 * Hands the fixed key "fetchsubsystem" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentFetchSubSystemParameter : QueryParameter
    {
        public const String ParamKey = "fetchsubsystem";

        public ComponentFetchSubSystemParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
