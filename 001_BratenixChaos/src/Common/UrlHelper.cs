using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bratenix.Chaos.Common
{
    public class UrlHelper
    {
        public static string CombineUrls(string baseurl, string relurl)
        {
            if (string.IsNullOrEmpty(baseurl))
                return relurl;

            if (string.IsNullOrEmpty(relurl))
                return baseurl;

            return $"{baseurl.TrimEnd(new char[] { '/' })}/{relurl.TrimStart(new char[] { '/' })}";
        }

        /// <summary>
        /// Finds the common path from a set of strings
        /// </summary>
        /// <param name="Separator">Token of which strings will be split (e.g. "/" or "\" etc)</param>
        /// <param name="Paths">List of strings which which common base path will be checked</param>        
        /// <returns></returns>
        /// <example>
        /// Finds the common base path from the set { "content/styles/site.css", "content/Scripts/Jquery/myscript.js", "content/styles/views/home.less" } 
        /// Result: "content"
        /// </example>        
        public static string FindCommonPath(string Separator, List<string> Paths)
        {
            string CommonPath = string.Empty;
            // The longest path is split into segments; an empty Paths list throws from Max, and
            // separators at the ends are dropped.
            List<string> SeperatedPath = Paths
                .First(str => str.Length == Paths.Max(st2 => st2.Length))
                .Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries)
                .ToList();

            foreach (string PathSegment in SeperatedPath.AsEnumerable())
            {
                // A separator is appended on both sides so only whole segments match ("con" does not
                // match "content"); the comparison is culture-sensitive.
                if (CommonPath.Length == 0 && Paths.All(str => (str + Separator).StartsWith(PathSegment + Separator)))
                {
                    CommonPath = PathSegment;
                }
                else if (Paths.All(str => (str + Separator).StartsWith(CommonPath + Separator + PathSegment + Separator)))
                {
                    CommonPath = CommonPath + Separator + PathSegment;
                }
                else
                {
                    break;
                }
            }

            return CommonPath;
        }


        // The following code is only for Url / email purpose but can be used for simple blending purpose also

        public static string Base64EncodeString(string cleartext)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(cleartext);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64DecodeString(string base64encodedstring)
        {
            // Throws FormatException for text that is not valid Base64; a null argument throws as
            // well.
            var plainTextBytes = System.Convert.FromBase64String(base64encodedstring);
            return System.Text.Encoding.UTF8.GetString(plainTextBytes);
        }
    }
}
