/*
 * Hands the key "lan", also used by ComponentLanParameter, with the caller's value to the
 * QueryParameter base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query
{
    public class LanParameter : QueryParameter
    {
        public LanParameter(String value) : base(ParamKey, value)
        {
        }

        public const String ParamKey = "lan";
    }
}
