/*
 * Small extension methods: null and default checks, a distinct-by-key LINQ helper, hex and
 * duration string conversions, and URI joining and query helpers. Each works on its input alone,
 * with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bratenix.Common.Extensions
{
	public static class IsNullExtension
	{
		/// <summary>
		/// For a non-nullable value type T this is always false; a null Nullable&lt;T&gt; gives
		/// true.
		/// </summary>
		public static bool IsNull<T>(this T obj)
		{
			return obj == null;
		}
	}

    public static class IsDefaultExtension
    {
        public static bool IsDefault<T>(this T value) where T : struct
        {
            return value.Equals(default(T));
        }
    }

	public static class LinqExtensions
	{
		public static IEnumerable<T> DistinctBy<T>(this IEnumerable<T> collection, Func<T, object> propertySelector)
		{
			// The first item of each group wins; results follow the order in which their keys
			// first appear.
			return collection.GroupBy(propertySelector).Select(x => x.First());
		}
	}

	public static class StringExtension
	{
		public static string UrlEncode(this string value)
		{
			return Uri.EscapeDataString(value);
		}

		public static string AsString(this Byte[] bytes)
		{
			// Two uppercase hex digits per byte, e.g. {0xAB, 0x01} gives "AB01".
			var sb = new StringBuilder(bytes.Length * 2);

			foreach (var value in bytes)
			{
				sb.AppendFormat("{0:X2}", value);
			}

			return sb.ToString();
		}

		public static byte[] AsBytes(this string str)
		{
			string s = str;
			// A Guid or anything else, in SqlServer, always contains an even number of chars.
			if (s.Length % 2 == 1)
			{
				// Example: "ABC" becomes "0ABC", parsed as {0x0A, 0xBC}; a non-hex pair makes
				// byte.Parse throw.
				s = s.Insert(0, "0");
			}
			byte[] buffer = new byte[s.Length / 2];
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = byte.Parse(s.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
			}
			return buffer;
		}

		public static string AsString(this TimeSpan duration)
		{
			StringBuilder sb = new StringBuilder();
			bool isNegative = duration < TimeSpan.Zero;
			if (isNegative)
			{
				sb.Append("-");
			}

			// Picks the largest unit in which the absolute duration is at least 1: 90 seconds
			// falls in the minute branch and, with 30 spare seconds, reads "1.50 Minutes", while 5
			// minutes reads "5 Minutes".
			if (Math.Abs(duration.TotalSeconds) < 1)
			{
				sb.Append(TimespanAsStringHelper("Millisecond", true, Math.Abs(duration.Milliseconds), Math.Abs(duration.TotalMilliseconds)));
			}
			else if (Math.Abs(duration.TotalMinutes) < 1)
			{
				sb.Append(TimespanAsStringHelper("Second", duration.Milliseconds == 0, Math.Abs(duration.Seconds), Math.Abs(duration.TotalSeconds)));
			}
			else if (Math.Abs(duration.TotalHours) < 1)
			{
				sb.Append(TimespanAsStringHelper("Minute", duration.Milliseconds == 0 && duration.Seconds == 0, Math.Abs(duration.Minutes), Math.Abs(duration.TotalMinutes)));
			}
			else if (Math.Abs(duration.TotalDays) < 1)
			{
				sb.Append(TimespanAsStringHelper("Hour", duration.Milliseconds == 0 && duration.Seconds == 0 && duration.Minutes == 0, Math.Abs(duration.Hours), Math.Abs(duration.TotalHours)));
			}
			else
			{
				sb.Append(TimespanAsStringHelper("Day", duration.Milliseconds == 0 && duration.Seconds == 0 && duration.Minutes == 0 && duration.Hours == 0, Math.Abs(duration.Days), Math.Abs(duration.TotalDays)));
			}

			return sb.ToString();
		}

		private static string TimespanAsStringHelper(string unit, bool noFractions, int value, double valueWithFractions)
		{
			// Whole values print as integers, with "s" only above 1; fractional values print with
			// two decimals and always take the plural.
			return noFractions ?
				String.Format("{0} {1}{2}", value, unit, value > 1 ? "s" : String.Empty) :
				String.Format("{0:0.00} {1}s", valueWithFractions, unit);
		}
	}

	public static class UriExtension
	{
		public static Uri Combine(this Uri baseUri, Uri relativeUri)
		{
			if (baseUri == null)
				throw new ArgumentNullException("baseUri");
			if (relativeUri == null)
				throw new ArgumentNullException("relativeUri");

			return baseUri.Combine(relativeUri.ToString());
		}

		public static Uri Combine(this Uri uri, params string[] paths)
		{
			// Each join trims slashes on both sides so exactly one separates the parts: a base
			// ending in "/a/" and the part "/b" join as "/a/b".
			return new Uri(paths.Aggregate(uri.AbsoluteUri, (current, path) => current.TrimEnd('/') + "/" + path.TrimStart('/')));
		}

		public static Uri AddQuery(this Uri baseUri, string query)
		{
			// A non-empty query is resolved relative to the base, which keeps its path and
			// replaces any existing query.
			return String.IsNullOrEmpty(query) ? new Uri(baseUri.ToString()) : new Uri(baseUri, "?" + query);
		}
	}
}
