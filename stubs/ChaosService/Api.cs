// Stand-in for the Chaos web services: the component service routes ({prefix}/1/... and the
// v2 component search), answered from the in-memory register. Rights: 0 none, 1 read, 2 write.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Bratenix.Chaos.Common.Result;
using Bratenix.Chaos.WebServices.Service.Contract.Serialization;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;
using Newtonsoft.Json;

namespace ChaosService
{
    class Call
    {
        public string Method, Body;
        public string[] Seg;
        public Dictionary<string, string> Query;
        public User User;

        public string Q(string key) => Query.TryGetValue(key, out var v) && v.Length > 0 ? v : null;
        public int? I(string key) => Q(key) == null ? (int?)null : int.Parse(Q(key), CultureInfo.InvariantCulture);
        public double? D(string key) => Q(key) == null ? (double?)null : double.Parse(Q(key), CultureInfo.InvariantCulture);
        public int N(int i) => int.Parse(Seg[i], CultureInfo.InvariantCulture);
        public string S(int i) => i < Seg.Length && Seg[i].Length > 0 ? Seg[i] : null;

        /// <summary>Pattern segments: a literal, '#' (an int), '*' (anything); a last "**" takes the rest.</summary>
        public bool Is(string method, string pattern)
        {
            var p = pattern.Split('/');
            bool rest = p[p.Length - 1] == "**";
            int n = rest ? p.Length - 1 : p.Length;
            if (method != Method || (rest ? Seg.Length < n : Seg.Length != n)) return false;
            for (int i = 0; i < n; i++)
                if (p[i] == "#" ? !int.TryParse(Seg[i], out _) : p[i] != "*" && !p[i].Equals(Seg[i], StringComparison.OrdinalIgnoreCase))
                    return false;
            return true;
        }
    }

    class Api
    {
        readonly Data data;
        int lastId;

        public Api(Data data)
        {
            this.data = data;
            lastId = data.Components.Select(x => x.ComponentId).DefaultIfEmpty(0).Max();
        }

        public object Handle(Call c)
        {
            if (c.Is("GET", "component/formatid/#")) return FormatId(c);
            if (c.Is("GET", "component/reference")) return References(c);
            if (c.Is("POST", "component/componentstring")) return new Reply(200, ComponentString(c), "text/plain; charset=utf-8");
            if (c.Is("POST", "component/componentparts")) return Parts(c);
            if (c.Is("PUT", "component/obj")) return Save(c);
            if (c.Is("GET", "component/#")) return Search(c);
            if (c.Is("GET", "component/#/identities/*/*/*/*")) return Identities(c);
            if (c.Is("POST", "component/#/subcomponent")) return Create(c, true);
            if (c.Is("POST", "component/#")) return Create(c, false);
            if (c.Is("DELETE", "component/#/#")) return Delete(c);
            if (c.Is("PUT", "component/#/#")) return Position(c);
            if (c.Is("GET", "object/#/access")) return Access(c);
            if (c.Is("GET", "object/#/constructionid/**")) return ConstructionIds(c);
            if (c.Is("GET", "object/#")) return Objects(c);
            if (c.Is("GET", "vl/#")) return ValueList(c);
            if (c.Is("GET", "area/#")) return Areas(c);
            if (c.Is("GET", "location/#")) return Locations(c);
            if (c.Is("GET", "system/#/subcomponent/*/*")) return SubComponents(c);
            if (c.Is("GET", "system/#")) return Systems(c);
            if (c.Is("GET", "type/#")) return Types(c);
            if (c.Is("GET", "group/#/**")) return Groups(c);
            if (c.Is("GET", "metadata/vl")) return MetadataValues(c);
            if (c.Is("GET", "metadata")) return MetadataDefinitions(c);
            if (c.Is("GET", "coordinatesystem")) return data.CoordinateSystems;
            throw new Fail(404, ResultReason.BadRequest, "Okänd adress: " + c.Method + " " + string.Join("/", c.Seg));
        }

        // ---- components

        List<ComponentDto> Search(Call c)
        {
            int perm = Math.Max(c.N(1), 1), returnData = c.I("returndata") ?? 0;
            int? objectId = c.I("objectid"), componentId = c.I("componentid"), tunnel = c.I("tunnelDoc");
            return data.Components.Where(x =>
            {
                var m = x.Metadata;
                return Right(c.User, x.ObjectId) >= perm
                    && (objectId == null || x.ObjectId == objectId) && (componentId == null || x.ComponentId == componentId)
                    && Eq(m.Lansbokstav, c.Q("lan")) && Eq(m.Objekt, c.Q("object")) && Eq(m.Area, c.Q("area"))
                    && Eq(m.Placering, c.Q("location")) && Eq(m.System, c.Q("mainsystem")) && Eq(m.Underniv, c.Q("subsystem"))
                    && Eq(m.Beteckning, c.Q("ktype")) && Like(m.Beskrivning, c.Q("componentdescription"))
                    && Like(m.KomponentNamn, c.Q("componentname")) && Eq(m.Grupp, c.Q("ownerGroup"))
                    && In(m.X, c.D("northmin"), c.D("northmax")) && In(m.Y, c.D("eastmin"), c.D("eastmax"))
                    && In(m.XTM, c.D("northmintm"), c.D("northmaxtm")) && In(m.YTM, c.D("eastmintm"), c.D("eastmaxtm"))
                    && (tunnel == null || (tunnel < 0 ? x.TunnelDoc == null : x.TunnelDoc == tunnel));
            }).Select(x => ToDto(x, returnData)).ToList();
        }

        /// <summary>returnData holds the client's ComponentReturnData bits: Documents 4, Attributes 0x10, Links 0x20.</summary>
        static ComponentDto ToDto(Comp x, int returnData)
        {
            bool docs = (returnData & 0x4) != 0, attributes = (returnData & 0x10) != 0, links = (returnData & 0x20) != 0;
            return new ComponentDto(x.ObjectId, x.ComponentId)
            {
                Metadata = x.Metadata,
                Documents = docs ? x.Documents : new List<ProjectDocumentDto>(),
                Attributes = attributes ? x.Attributes : new List<ComponentAttributeDto>(),
                Links = links ? x.Links : new List<ComponentLinkDto>(),
                ReturnData = returnData == 0 ? (ComponentReturnDataDto?)null
                    : (docs ? ComponentReturnDataDto.Documents : 0) | (attributes ? ComponentReturnDataDto.Attributes : 0) | (links ? ComponentReturnDataDto.Links : 0),
            };
        }

        string FormatId(Call c)
        {
            var o = Object(c.N(2));
            string area = c.Q("area"), location = c.Q("location"), main = c.Q("mainsystem"), sub = c.Q("subsystem"), ktype = c.Q("ktype"), number = c.Q("number"), subKType = c.Q("subktype");
            Check(o, area, location, main, sub, ktype, subKType, false);
            CheckNumber(o, number);
            return Ids.Format(o.Metadata.Lan, o.Metadata.Object, area, location, main, sub, ktype, number, subKType);
        }

        List<ComponentReferenceDto> References(Call c) =>
            data.Components.Where(x => Right(c.User, x.ObjectId) >= 1 && Eq(x.Metadata.KomponentNamn, c.Q("componentname") ?? ""))
                .Select(x => new ComponentReferenceDto { ObjectId = x.ObjectId, ComponentId = x.ComponentId, ReferenceId = x.Metadata.KomponentNamn }).ToList();

        /// <summary>Placering is area + location run together, as in the parts; the register splits it.</summary>
        string ComponentString(Call c)
        {
            var p = Read<ComponentIdPartsParametersDto>(c.Body);
            var location = data.Objects.FirstOrDefault(o => o.Metadata.Lan == p.Lan && o.Metadata.Object == p.Object)?
                .Locations.FirstOrDefault(l => l.Area + l.Location == p.Placering);
            return Ids.Format(p.Lan, p.Object, location?.Area, location?.Location ?? p.Placering, p.MainSystem, p.SubSystem, p.KType, p.No, p.Svans);
        }

        /// <summary>The body is the raw id (a JSON string literal is accepted too).</summary>
        ComponentIdPartsDto Parts(Call c)
        {
            string id = c.Body.Trim();
            if (id.StartsWith("\"")) id = JsonConvert.DeserializeObject<string>(id);
            var parts = Ids.Parse(id);
            var o = data.Objects.FirstOrDefault(x => x.Metadata.Lan == parts.Lan && x.Metadata.Object == parts.Anlaggning);
            // An object or a location the register does not know is no part: e.g. a common start of ids cut inside one.
            if (o == null || (parts.AnlDel != null && !o.Locations.Any(l => l.Area == parts.Delomr && l.Location == parts.AnlDel)))
                throw new Fail(400, ResultReason.BadRequest, "Id:t har fel format: " + id);
            parts.ObjectId = o?.ObjectId;
            parts.KomponentNamnStdId = o?.Metadata.NameStdId;
            parts.ComponentId = data.Components.FirstOrDefault(x => x.ObjectId == o?.ObjectId && x.Metadata.KomponentNamn == parts.KomponentId)?.ComponentId;
            return parts;
        }

        List<string> Identities(Call c) =>
            data.Components.Where(x => x.ObjectId == c.N(1) && Right(c.User, x.ObjectId) >= 1 && x.Metadata.Area + x.Metadata.Placering == c.Seg[3]
                    && x.Metadata.System == c.Seg[4] && x.Metadata.Underniv == c.Seg[5] && x.Metadata.Beteckning == c.Seg[6])
                .Select(x => x.Metadata.KomponentNamn).OrderBy(n => n, StringComparer.Ordinal).ToList();

        /// <summary>Create and create-subcomponent: number XXX or none gets the next free number.</summary>
        ComponentNumberDto Create(Call c, bool subComponent)
        {
            var o = Object(c.N(1));
            string group = c.Q("group");
            CheckWrite(c.User, o, group);
            if (subComponent && !o.Flags.HasFlag(ComponentObjectFlagsDto.SubComponents))
                throw new Fail(400, ResultReason.BadRequest, "Objektet har inga underkomponenter");
            string area = Required(c, "area"), location = Required(c, "location"), main = Required(c, "mainsystem"),
                sub = Required(c, "subsystem"), ktype = Required(c, "ktype"), subKType = subComponent ? Required(c, "subcomponent") : c.Q("subktype");
            Check(o, area, location, main, sub, ktype, subKType, subComponent);
            if (group != null && o.Groups.All(g => g.Group != group))
                throw new Fail(400, ResultReason.BadRequest, "Okänd grupp: " + group);
            string number = CheckNumber(o, c.Q("number"));
            if (number == null)
            {
                int next = 1 + data.Components.Where(x => x.ObjectId == o.ObjectId && x.Metadata.Area == area && x.Metadata.Placering == location
                        && x.Metadata.System == main && x.Metadata.Underniv == sub && x.Metadata.Beteckning == ktype)
                    .Select(x => int.TryParse(x.Metadata.Nr, out int nr) ? nr : 0).DefaultIfEmpty(0).Max();
                if (next > 999) throw new Fail(400, ResultReason.ComponentNumberInvalidLength, "Inga lediga komponentnummer");
                number = next.ToString("D3");
            }
            int id = lastId + 1;
            var m = new ComponentMetadataDto
            {
                Lansbokstav = o.Metadata.Lan, Objekt = o.Metadata.Object, ObjektId = o.ObjectId, KomponentId = id,
                Area = area, Placering = location, System = main, Underniv = sub, Beteckning = ktype, Nr = number,
                Underlitt = subKType, Grupp = group, KomponentStatus = 2,
            };
            m.KomponentNamn = Ids.Name(o, m);
            if (data.Components.Any(x => x.ObjectId == o.ObjectId && x.Metadata.KomponentNamn == m.KomponentNamn))
                throw new Fail(409, ResultReason.BadRequest, "Komponenten finns redan: " + m.KomponentNamn);
            var comp = new Comp { ObjectId = o.ObjectId, ComponentId = id, Metadata = m };
            string file = c.Q("filename");
            if (file != null)
                comp.Documents.Add(new ProjectDocumentDto(null, null, null, file, Path.GetExtension(file).TrimStart('.')));
            data.Components.Add(comp);
            lastId = id;
            return new ComponentNumberDto(id, number);
        }

        /// <summary>PUT component/obj: the identity stays; the lists flagged in ReturnData are replaced.</summary>
        bool Save(Call c)
        {
            var dto = Read<ComponentDto>(c.Body);
            var x = Find(dto.ObjectId, dto.ComponentId);
            var o = Object(x.ObjectId);
            CheckWrite(c.User, o, x.Metadata.Grupp);
            var m = dto.Metadata ?? throw new Fail(400, ResultReason.MissingRequiredParameter, "Metadata saknas");
            var old = x.Metadata;
            if (m.Grupp != old.Grupp) CheckWrite(c.User, o, m.Grupp);
            m.ObjektId = old.ObjektId; m.KomponentId = old.KomponentId; m.Lansbokstav = old.Lansbokstav; m.Objekt = old.Objekt;
            m.Area = old.Area; m.Placering = old.Placering; m.System = old.System; m.Underniv = old.Underniv; m.Beteckning = old.Beteckning; m.Nr = old.Nr;
            foreach (var def in data.MetadataDefinitions)
            {
                var property = typeof(ComponentMetadataDto).GetProperty(def.Tag);
                string value = property?.GetValue(m) as string, before = property?.GetValue(old) as string;
                if (def.ReadOnly != 0 && value != before)
                    throw new Fail(400, ResultReason.MetadataValueIsReadonly, def.DisplayName + " får inte ändras");
                if (def.MaxLen != null && value?.Length > def.MaxLen)
                    throw new Fail(400, ResultReason.MetadataValueExceedsMaxLen, def.DisplayName + " får ha högst " + def.MaxLen + " tecken");
                if (def.Flags == ComponentMetadataFlagsDto.ForcedValueList && !string.IsNullOrEmpty(value)
                    && (!data.MetadataValueLists.TryGetValue(def.Tag, out var list) || list.All(e => e.Name != value)))
                    throw new Fail(400, ResultReason.ValueNotInForcedValueList, def.DisplayName + ": värdet finns inte i värdelistan: " + value);
            }
            m.KomponentNamn = Ids.Name(o, m);
            x.Metadata = m;
            var flags = dto.ReturnData ?? ComponentReturnDataDto.None;
            if (flags.HasFlag(ComponentReturnDataDto.Documents)) x.Documents = dto.Documents ?? new List<ProjectDocumentDto>();
            if (flags.HasFlag(ComponentReturnDataDto.Attributes)) x.Attributes = dto.Attributes ?? new List<ComponentAttributeDto>();
            if (flags.HasFlag(ComponentReturnDataDto.Links)) x.Links = dto.Links ?? new List<ComponentLinkDto>();
            return true;
        }

        bool Position(Call c)
        {
            var x = Find(c.N(1), c.N(2));
            CheckWrite(c.User, Object(x.ObjectId), x.Metadata.Grupp);
            var m = x.Metadata;
            m.X = c.D("north") ?? m.X; m.Y = c.D("east") ?? m.Y; m.Z = c.D("height") ?? m.Z;
            m.SlutX = c.D("northend") ?? 0; m.SlutY = c.D("eastend") ?? 0; m.SlutZ = c.D("heightend") ?? 0;
            return true;
        }

        bool Delete(Call c)
        {
            var x = Find(c.N(1), c.N(2));
            CheckWrite(c.User, Object(x.ObjectId), x.Metadata.Grupp);
            return data.Components.Remove(x);
        }

        // ---- objects and their register

        List<ComponentObjectDto> Objects(Call c) =>
            data.Objects.Where(o => Right(c.User, o.ObjectId) >= c.N(1) && Eq(o.Metadata.Lan, c.Q("lan")) && Eq(o.Metadata.Object, c.Q("object"))
                    && Like(o.Metadata.ObjectDescription, c.Q("objectdescription")))
                .Select(o => new ComponentObjectDto(o.ObjectId, o.Metadata, null, null, o.Flags, Right(c.User, o.ObjectId))).ToList();

        /// <summary>access: flags Read 1, Write 2, Delete 4; write and delete need write on the object.</summary>
        bool Access(Call c)
        {
            long access = long.Parse(c.Q("access") ?? "0", CultureInfo.InvariantCulture);
            return Right(c.User, Object(c.N(1)).ObjectId) >= ((access & 6) != 0 ? 2 : (access & 1) != 0 ? 1 : 0);
        }

        List<ComponentObjectConstructionIdDto> ConstructionIds(Call c)
        {
            var o = Object(c.N(1));
            return o.ConstructionIds.Where(x => Eq(x.Area, c.S(3)) && Eq(x.Id, c.S(4)))
                .Select(x => new ComponentObjectConstructionIdDto { ObjectId = o.ObjectId, ConstructionId = x.Id, Description = x.Description }).ToList();
        }

        List<ComponentAreaDto> Areas(Call c)
        {
            var o = Object(c.N(1));
            return o.Areas.Where(a => Eq(a.Area, c.Q("area")) && Like(a.Description, c.Q("areadescription"))
                && (c.Q("onlyinuse") != "1" || data.Components.Any(x => x.ObjectId == o.ObjectId && x.Metadata.Area == a.Area))).ToList();
        }

        List<ComponentLocationDto> Locations(Call c)
        {
            var o = Object(c.N(1));
            return o.Locations.Where(l => Eq(l.Area, c.Q("area")) && Eq(l.Location, c.Q("location")) && Like(l.Description, c.Q("locationdescription"))
                    && (c.Q("onlyinuse") != "1" || data.Components.Any(x => x.ObjectId == o.ObjectId && x.Metadata.Area == l.Area && x.Metadata.Placering == l.Location)))
                .Select(l => new ComponentLocationDto(l.Area, l.Location, l.Description, l.OffsetFlag)).ToList();
        }

        List<ComponentSystemDto> Systems(Call c)
        {
            var allowed = AllowedSystems(c);
            bool fetch = c.Q("fetchsubsystem") == "1";
            return data.Systems.Where(s => s.NameStdId == c.N(1) && Eq(s.MainSystem, c.Q("mainsystem")) && Like(s.Description, c.Q("mainsystemdescription"))
                    && (c.Q("subsystem") == null || s.SubSystems.Any(u => Eq(u.SubSystem, c.Q("subsystem")))) && (allowed == null || allowed.Contains(s.MainSystem)))
                .Select(s => new ComponentSystemDto(s.MainSystem, s.Description, fetch ? s.SubSystems.Where(u => Eq(u.SubSystem, c.Q("subsystem"))).ToList() : null))
                .ToList();
        }

        List<ComponentTypeGroupDto> Types(Call c)
        {
            var allowed = AllowedSystems(c);
            return data.Types.Where(g => g.NameStdId == c.N(1) && Eq(g.MainSystem, c.Q("mainsystem")) && Eq(g.SubSystem, c.Q("subsystem"))
                    && (allowed == null || allowed.Contains(g.MainSystem)))
                .Select(g => new ComponentTypeGroupDto(g.MainSystem, g.SubSystem,
                    g.Types.Where(t => Eq(t.KType, c.Q("ktype")) && Like(t.Description, c.Q("ktypedescription"))).ToList()))
                .Where(g => g.Types.Count > 0).ToList();
        }

        /// <summary>With objectid, area and location: the main systems allowed at that location (null: all).</summary>
        List<string> AllowedSystems(Call c)
        {
            var objectId = c.I("objectid");
            var o = data.Objects.FirstOrDefault(x => x.ObjectId == objectId);
            return o?.Locations.FirstOrDefault(l => l.Area == c.Q("area") && l.Location == c.Q("location"))?.Systems;
        }

        Dictionary<string, List<SubComponentDto>> SubComponents(Call c) =>
            data.Types.FirstOrDefault(g => g.NameStdId == c.N(1) && g.MainSystem == c.Seg[3] && g.SubSystem == c.Seg[4])?.SubComponents
            ?? new Dictionary<string, List<SubComponentDto>>();

        List<ComponentGroupDto> Groups(Call c)
        {
            var o = Object(c.N(1));
            int? perm = c.S(2) == null ? (int?)null : c.N(2);
            return o.Groups.Where(g => perm == null || GroupRight(c.User, o, g) >= perm)
                .Select(g => new ComponentGroupDto(g.Group, g.Description)).ToList();
        }

        List<ValueListEntryDto> ValueList(Call c) =>
            (data.ValueLists.TryGetValue(c.N(1), out var list) ? list : new List<Entry>())
                .Where(e => e.Lan == null || Eq(e.Lan, c.Q("lan")))
                .Select(e => new ValueListEntryDto(e.Name, e.Description)).ToList();

        List<ComponentMetadataDefinitionDto> MetadataDefinitions(Call c) =>
            data.MetadataDefinitions.Where(d => Eq(d.Tag, c.Q("tag"))).ToList();

        List<ValueListEntryDto> MetadataValues(Call c) =>
            data.MetadataValueLists.Where(p => Eq(p.Key, c.Q("tag"))).SelectMany(p => p.Value)
                .Where(e => (e.Filter1 == null || Eq(e.Filter1, c.Q("filter1"))) && (e.Filter2 == null || Eq(e.Filter2, c.Q("filter2"))))
                .Select(e => new ValueListEntryDto(e.Name, e.Description)).ToList();

        // ---- helpers

        static int Right(User u, int objectId) => u.Rights.TryGetValue(objectId, out int r) ? r : 0;

        static int GroupRight(User u, Obj o, Grp g) => Math.Min(Right(u, o.ObjectId), g.Writers == null || g.Writers.Contains(u.Name) ? 2 : 1);

        static void CheckWrite(User u, Obj o, string group)
        {
            var g = o.Groups.FirstOrDefault(x => x.Group == group);
            if (Right(u, o.ObjectId) < 2 || (g != null && GroupRight(u, o, g) < 2))
                throw new Fail(403, ResultReason.BadRequest, "Skrivbehörighet saknas");
        }

        Obj Object(int id) =>
            data.Objects.FirstOrDefault(o => o.ObjectId == id) ?? throw new Fail(404, ResultReason.BadRequest, "Objektet finns inte: " + id);

        Comp Find(int objectId, int componentId) =>
            data.Components.FirstOrDefault(x => x.ObjectId == objectId && x.ComponentId == componentId)
            ?? throw new Fail(404, ResultReason.BadRequest, "Komponenten finns inte: " + objectId + "/" + componentId);

        /// <summary>The given parts must exist in the object's register; empty parts are not checked.</summary>
        void Check(Obj o, string area, string location, string main, string sub, string ktype, string subKType, bool subComponent)
        {
            int std = o.Metadata.NameStdId;
            var system = data.Systems.FirstOrDefault(s => s.NameStdId == std && s.MainSystem == main);
            var group = data.Types.FirstOrDefault(g => g.NameStdId == std && g.MainSystem == main && g.SubSystem == sub);
            var type = group?.Types.FirstOrDefault(t => t.KType == ktype);
            var loc = o.Locations.FirstOrDefault(l => l.Area == area && l.Location == location);
            string error =
                area != null && o.Areas.All(a => a.Area != area) ? "Okänt område: " + area
                : location != null && loc == null ? "Okänd placering: " + area + location
                : main != null && system == null ? "Okänt system: " + main
                : main != null && loc?.Systems != null && !loc.Systems.Contains(main) ? "Systemet " + main + " finns inte på placeringen " + area + location
                : sub != null && (system == null || system.SubSystems.All(s => s.SubSystem != sub)) ? "Okänd systemdel: " + sub
                : ktype != null && type == null ? "Okänd komponentbeteckning: " + ktype
                : subKType == null || type == null ? null
                : subComponent ? (group.SubComponents.TryGetValue(ktype, out var subs) && subs.Any(s => s.Name == subKType) ? null : "Okänd underkomponent: " + subKType)
                : type.SvansOk ? null : "Komponentbeteckningen tillåter ingen underlittera: " + ktype;
            if (error != null) throw new Fail(400, ResultReason.BadRequest, error);
        }

        /// <summary>Null for none or the placeholder XXX; otherwise three digits (letters too with AlfaNo).</summary>
        static string CheckNumber(Obj o, string number)
        {
            if (number == null || number == "XXX") return null;
            if (number.Length != 3)
                throw new Fail(400, ResultReason.ComponentNumberInvalidLength, "Komponentnumret ska ha 3 tecken: " + number);
            if (!number.All(ch => o.Flags.HasFlag(ComponentObjectFlagsDto.AlfaNo) ? char.IsLetterOrDigit(ch) : char.IsDigit(ch)))
                throw new Fail(400, ResultReason.BadRequest, "Ogiltigt komponentnummer: " + number);
            return number;
        }

        static string Required(Call c, string key) =>
            c.Q(key) ?? throw new Fail(400, ResultReason.MissingRequiredParameter, "Parameter saknas: " + key);

        static T Read<T>(string json) =>
            ContractSerializer.DefaultSerializer.Deserialize<T>(new JsonTextReader(new StringReader(json)))
            ?? throw new Fail(400, ResultReason.BadRequest, "Innehåll saknas");

        static bool Eq(string value, string filter) => filter == null || string.Equals(value, filter, StringComparison.OrdinalIgnoreCase);

        /// <summary>'*' is a wildcard; without one the filter matches any value that contains it.</summary>
        static bool Like(string value, string filter) =>
            filter == null || (value != null && (filter.Contains("*")
                ? Regex.IsMatch(value, "^" + Regex.Escape(filter).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase)
                : value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0));

        static bool In(double value, double? min, double? max) => (min == null || value >= min) && (max == null || value <= max);
    }
}
