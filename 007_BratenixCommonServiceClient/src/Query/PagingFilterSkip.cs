/*
 * Query parameter "skip" holding an integer offset, stored as an invariant-culture string and
 * parsed back by Skip; the parameterless form means 0.
 */
using System;
using System.Globalization;

namespace Bratenix.Common.ServiceClient.Query
{
    public class PagingFilterSkip : QueryParameter
    {
        public const string ParamKey = "skip";

        public PagingFilterSkip() : this(0) { }
        public PagingFilterSkip(int skip) : base(ParamKey, skip.ToString(CultureInfo.InvariantCulture)) { }

        public int Skip { get { return Int32.Parse(Value); } }
    }
}
