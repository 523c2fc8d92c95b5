/*
 * Hands the fixed key "filename" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentFilenameParameter : QueryParameter
    {
        public const String ParamKey = "filename";

        public ComponentFilenameParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
