/*
 * Hands the fixed key "mainsystemdescription" and the caller's string value, exactly as given, to
 * the QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMainSystemDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "mainsystemdescription";

        public ComponentMainSystemDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
