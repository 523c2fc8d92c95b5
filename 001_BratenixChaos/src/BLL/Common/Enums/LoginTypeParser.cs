using System;

namespace Bratenix.Chaos.BLL.Common.Enums
{
    public class LoginTypeParser
    {
        /// <summary>
        /// Any value other than "pw2" after optional lowercasing maps to pw1, so unknown strings
        /// never fail. A null loginType throws when ignoreCase is true.
        /// </summary>
        public LoginType parse(string loginType, bool ignoreCase = true)
        {
            // Default is pw1
            var lt = ignoreCase ? loginType.ToLower() : loginType;
            switch (lt)
            {
                case "pw2":
                    return LoginType.pw2;
                case "pw1":
                default:
                    return LoginType.pw1;
            }
        }
        
        public string toString(LoginType loginType)
        {
            // This is OK for now, as the enum string value is the one we use in all places
            return loginType.ToString();
        }
    }
}
