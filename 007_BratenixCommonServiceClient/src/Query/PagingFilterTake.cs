/*
 * Query parameter "take" holding an integer count, stored as an invariant-culture string and
 * parsed back by Take; the parameterless form means 0.
 */
using System;
using System.Globalization;

namespace Bratenix.Common.ServiceClient.Query
{
    public class PagingFilterTake : QueryParameter
    {
        public const string ParamKey = "take";

        public PagingFilterTake() : this(0) { }
        public PagingFilterTake(int take) : base(ParamKey, take.ToString(CultureInfo.InvariantCulture)) { }

        public int Take { get { return Int32.Parse(Value); } }
    }
}
