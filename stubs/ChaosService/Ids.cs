// Stand-in for the Chaos web services: the component id format of this stand-in.
//   {Lan}.{Object}+{Area}.{Location}={MainSystem}.{SubSystem}.{KType}.{Number}[.{SubKType}]
// e.g. AB.123+T.A01=K.B.BEL.001 or AB.123+T.A01=K.B.BEL.001.a. The '+' part (location) and the
// '=' part (system) are left out when all their parts are empty; the add-in's ComponentLabel
// splits on these two markers. Parts may not hold '.', '+' or '='.
using System;
using System.Linq;
using Bratenix.Chaos.Common.Result;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;

namespace ChaosService
{
    static class Ids
    {
        public static string Name(Obj o, ComponentMetadataDto m) =>
            Format(o.Metadata.Lan, o.Metadata.Object, m.Area, m.Placering, m.System, m.Underniv, m.Beteckning, m.Nr, m.Underlitt);

        public static string Format(string lan, string @object, string area, string location, string main, string sub, string ktype, string number, string subKType)
        {
            var parts = new[] { lan, @object, area, location, main, sub, ktype, number, subKType };
            if (parts.Any(p => p != null && p.IndexOfAny(new[] { '.', '+', '=' }) >= 0))
                throw new Fail(400, ResultReason.BadRequest, "Id-delar får inte innehålla '.', '+' eller '='");
            string id = lan + "." + @object;
            if (!string.IsNullOrEmpty(area) || !string.IsNullOrEmpty(location))
                id += "+" + area + "." + location;
            if (parts.Skip(4).Any(p => !string.IsNullOrEmpty(p)))
                id += "=" + string.Join(".", main, sub, ktype, number) + (string.IsNullOrEmpty(subKType) ? "" : "." + subKType);
            return id;
        }

        /// <summary>Splits an id of the format above; the registry ids are filled in by the caller.</summary>
        public static ComponentIdPartsDto Parse(string id)
        {
            int plus = id.IndexOf('+'), eq = id.IndexOf('=');
            int end = plus >= 0 ? plus : eq >= 0 ? eq : id.Length;
            string[] o = id.Substring(0, end).Split('.');
            string[] l = plus < 0 ? new string[2] : id.Substring(plus + 1, (eq > plus ? eq : id.Length) - plus - 1).Split('.');
            string[] s = eq < 0 ? new string[5] : id.Substring(eq + 1).Split('.');
            if (o.Length != 2 || l.Length != 2 || s.Length < 4 || s.Length > 5 || (eq >= 0 && plus > eq) || id.Count(ch => ch == '+') > 1 || id.Count(ch => ch == '=') > 1)
                throw new Fail(400, ResultReason.BadRequest, "Id:t har fel format: " + id);
            Func<string, string> n = p => string.IsNullOrEmpty(p) ? null : p;
            return new ComponentIdPartsDto
            {
                Lan = n(o[0]),
                Anlaggning = n(o[1]),
                Delomr = n(l[0]),
                AnlDel = n(l[1]),
                Placering = n(l[0] + l[1]),
                MainSystem = n(s[0]),
                SubSystem = n(s[1]),
                KomponentBeteckning = n(s[2]),
                LenBeteckning = n(s[2])?.Length,
                No = n(s[3]),
                Underlittera = s.Length > 4 ? n(s[4]) : null,
                KomponentId = Format(o[0], o[1], l[0], l[1], s[0], s[1], s[2], s[3], s.Length > 4 ? s[4] : null),
            };
        }
    }
}
