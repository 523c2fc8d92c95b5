// Stand-in for the Chaos web services: the in-memory register, loaded at start from the JSON data
// file (users, objects with their areas, locations, groups and construction ids, systems, types,
// sub-components, value lists, metadata definitions, coordinate systems and components).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;
using Newtonsoft.Json;

#pragma warning disable CS0649 // the fields are filled from the data file

namespace ChaosService
{
    class Data
    {
        public int TokenMinutes = 60;
        public List<string> Clients;
        public List<User> Users = new List<User>();
        public List<Obj> Objects = new List<Obj>();
        public List<Sys> Systems = new List<Sys>();
        public List<TypeGroup> Types = new List<TypeGroup>();
        public Dictionary<int, List<Entry>> ValueLists = new Dictionary<int, List<Entry>>();
        public List<ComponentMetadataDefinitionDto> MetadataDefinitions = new List<ComponentMetadataDefinitionDto>();
        public Dictionary<string, List<Entry>> MetadataValueLists = new Dictionary<string, List<Entry>>();
        public List<ComponentCoordinateSystemDto> CoordinateSystems = new List<ComponentCoordinateSystemDto>();
        public List<Comp> Components = new List<Comp>();

        public static Data Load(string file)
        {
            var data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(file));
            foreach (var c in data.Components)
            {
                var o = data.Objects.First(x => x.ObjectId == c.ObjectId);
                c.Metadata.ObjektId = c.ObjectId;
                c.Metadata.KomponentId = c.ComponentId;
                c.Metadata.Lansbokstav = o.Metadata.Lan;
                c.Metadata.Objekt = o.Metadata.Object;
                c.Metadata.KomponentNamn = Ids.Name(o, c.Metadata);
            }
            return data;
        }
    }

    class User
    {
        public string Name, Password;
        public bool Disabled;
        // Object id -> right on the object: 0 none, 1 read, 2 write.
        public Dictionary<int, int> Rights = new Dictionary<int, int>();
    }

    class Obj
    {
        public int ObjectId;
        public ComponentObjectMetadataDto Metadata;
        public ComponentObjectFlagsDto Flags;
        public List<ComponentAreaDto> Areas = new List<ComponentAreaDto>();
        public List<Loc> Locations = new List<Loc>();
        public List<Grp> Groups = new List<Grp>();
        public List<ConstructionId> ConstructionIds = new List<ConstructionId>();
    }

    class Loc
    {
        public string Area, Location, Description;
        public decimal? OffsetFlag;
        // Main systems allowed at this location; null allows all.
        public List<string> Systems;
    }

    class Grp
    {
        public string Group, Description;
        // Users that may write to the group; null lets everyone with write on the object.
        public List<string> Writers;
    }

    class ConstructionId
    {
        public string Area, Id, Description;
    }

    class Sys
    {
        public int NameStdId;
        public string MainSystem, Description;
        public List<ComponentSubSystemDto> SubSystems = new List<ComponentSubSystemDto>();
    }

    class TypeGroup
    {
        public int NameStdId;
        public string MainSystem, SubSystem;
        public List<ComponentTypeDto> Types = new List<ComponentTypeDto>();
        // Component type -> its sub-components.
        public Dictionary<string, List<SubComponentDto>> SubComponents = new Dictionary<string, List<SubComponentDto>>();
    }

    class Entry
    {
        public string Name, Description, Lan, Filter1, Filter2;
    }

    class Comp
    {
        public int ObjectId, ComponentId;
        // Tunnel documentation set the component belongs to; null when none.
        public int? TunnelDoc;
        public ComponentMetadataDto Metadata;
        public List<ProjectDocumentDto> Documents = new List<ProjectDocumentDto>();
        public List<ComponentAttributeDto> Attributes = new List<ComponentAttributeDto>();
        public List<ComponentLinkDto> Links = new List<ComponentLinkDto>();
    }
}
