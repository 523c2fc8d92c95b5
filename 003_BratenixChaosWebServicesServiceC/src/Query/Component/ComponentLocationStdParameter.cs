/*
 * Hands the fixed key "locationStd" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentLocationStdParameter : QueryParameter
    {
        public const String ParamKey = "locationStd";

        public ComponentLocationStdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
