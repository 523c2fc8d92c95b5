/*
 * Hands the fixed key "rumsbet" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentRumsbeteckningParameter : QueryParameter
    {
        public const String ParamKey = "rumsbet";

        public ComponentRumsbeteckningParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
