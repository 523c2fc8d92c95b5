/*
 * Holds the values of a component form and keeps its dependent selections consistent. Changing an
 * object clears its area (and with it the location), group and municipality entry, and changing a
 * system clears its subsystem (and with it the type). Names read from existing metadata or passed
 * to a constructor are kept until the Set* methods resolve them against lookup lists, parent
 * before child. Most changes raise a pending refresh flag that RefreshId reports once.
 * UpdateComponent copies the attributes back to a component, and IsMetadataDifferent compares two
 * forms field by field.
 */
using System;
using System.Linq;

using Bentley.GeometryNET;

using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Chaosfunc {
  public class ComponentFormData {
    #region Private Data
    /// <summary>
    /// Used by ObjectId only while no Object is selected; replacing the Object sets it to null, so
    /// the id then comes from the new Object alone.
    /// </summary>
    private int? _objectId;
    private int _componentId;

    private string _areaName;
    private string _locationName;
    private string _systemName;
    private string _subSystemName;
    private string _ktypeName;
    private string _kommunName;
    private string _placeringVagomradeName;
    private string _vagnummerName;
    private string _groupName;

    /// <summary>
    /// Pending-change flag: every constructor sets it, most selection setters OR their change into
    /// it, and only reading RefreshId clears it.
    /// </summary>
    private bool _refreshId;
    /// <summary>
    /// Starts true for new forms; the constructor taking an existing component turns it off because
    /// the number comes from that component's metadata.
    /// </summary>
    private bool _autoNumber = true;

    private IComponentObject _object;
    private IComponentArea _area;
    private IComponentLocation _location;
    private IComponentSystem _system;
    private IComponentSubSystem _subSystem;
    private IComponentType _kType;
    private string _subKType;

    private string _number;

    private IComponentGroup _group;

    private Globals.CreationTypeInfo _creationType = Globals.CreationTypeInfo.MainComponent;

    public IValueListEntry _kommun;
    public IValueListEntry _placeringVagomrade;
    public IValueListEntry _vagnummer;
    #endregion

    #region Public Constructor
    public ComponentFormData() { this._refreshId = true; }
    public ComponentFormData(int objectId, string areaName, string locationName, string systemName, string subSystemName,
                             string ktypeName, string subktype, string groupName = null) {
      this._objectId = objectId;
      this._areaName = areaName;
      this._locationName = locationName;
      this._systemName = systemName;
      this._subSystemName = subSystemName;
      this._ktypeName = ktypeName;

      this._subKType = subktype;

      this._groupName = groupName;

      this._refreshId = true;
    }
    /// <summary>
    /// No names are stored here, so every *Name getter reads from the passed objects; the system is
    /// taken from the subsystem's Parent rather than passed separately.
    /// </summary>
    public ComponentFormData(IComponentObject @object, IComponentArea area, IComponentLocation location,
                             IComponentSubSystem subSystem, IComponentType ktype, string subktype,
                             IComponentGroup group = null) {
      this._object = @object;
      this._area = area;
      this._location = location;
      this._system = subSystem?.Parent;
      this._subSystem = subSystem;
      this._kType = ktype;
      this._subKType = subktype;
      this._group = group;

      this._refreshId = true;
    }
    /// <summary>
    /// Stores names only, not lookup objects; the Set* methods must run with the matching lists
    /// before the selections are filled in.
    /// </summary>
    public ComponentFormData(IComponent component) {
      this.ComponentName = component.Metadata.KomponentNamn;
      this._objectId = component.Metadata.ObjektId;
      this._componentId = component.Metadata.KomponentId;

      this._areaName = component.Metadata.Area;
      this._locationName = component.Metadata.Placering;
      this._systemName = component.Metadata.System;
      this._subSystemName = component.Metadata.Underniv;
      this._ktypeName = component.Metadata.Beteckning;

      this._subKType = component.Metadata.Underlitt;

      this._groupName = component.Metadata.Grupp;

      this._kommunName = component.Metadata.Kommun;
      this._placeringVagomradeName = component.Metadata.PlaceringVagomr;
      this._vagnummerName = component.Metadata.Vagnr;

      this.Beskrivning = component.Metadata.Beskrivning;
      this.Driftomrade = component.Metadata.Driftomrade;
      this.Rumsbeteckning = component.Metadata.Rumsbeteckning;
      this.Markning = component.Metadata.Markning;

      this.Entreprenad = component.Metadata.Entreprenad;
      this.Entreprenor = component.Metadata.Entreprenor;

      this.Valfri1 = component.Metadata.Valfri1;
      this.Valfri2 = component.Metadata.Valfri2;
      this.Valfri3 = component.Metadata.Valfri3;
      this.Valfri4 = component.Metadata.Valfri4;
      this.Valfri5 = component.Metadata.Valfri5;

      this.Number = component.Metadata.Nr;
      this._autoNumber = false;

      this._refreshId = true;
    }

    #endregion

    #region Public Properties
    public int ComponentId {
      get { return this._componentId; }
      set { this._componentId = value; }
    }
    public IComponentObject Object {
      get { return this._object; }
      set {
        // Objects are compared by ObjectId, so assigning a different instance with the same id
        // changes nothing and keeps the current children.
        bool refresh = (this._object?.ObjectId != value?.ObjectId);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._object = value;
          this._objectId = null;
        }
        if (refresh) {
          // Clearing Area cascades further: the Area setter in turn clears Location.
          this.Area = null;
          this.Group = null;
          this.Kommun = null;
        }
      }
    }

    public IComponentGroup Group {
      get { return this._group; }
      set {
        // Unlike the other selection setters, a group change does not touch the refresh flag.
        bool refresh = (this._group?.Group != value?.Group);
        if (refresh) {
          this._group = value;
          this._groupName = null;
        }
      }
    }

    public IComponentArea Area {
      get { return this._area; }
      set {
        bool refresh = (this._area?.Area != value?.Area);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._area = value;
          this._areaName = null;
        }
        // Clearing a child that is already null counts as no change, so a stored location name
        // survives; only a previously selected location is dropped.
        if (refresh) { this.Location = null; }
      }
    }
    public IComponentLocation Location {
      get { return this._location; }
      set {
        bool refresh = (this._location?.Location != value?.Location);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._location = value;
          this._locationName = null;
        }
      }
    }
    public IComponentSystem System {
      get { return this._system; }
      set {
        bool refresh = (this._system?.MainSystem != value?.MainSystem);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._system = value;
          this._systemName = null;
        }
        if (refresh) { this.SubSystem = null; }
      }
    }
    public IComponentSubSystem SubSystem {
      get { return this._subSystem; }
      set {
        bool refresh = (this._subSystem?.SubSystem != value?.SubSystem);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._subSystem = value;
          this._subSystemName = null;
        }
        if (refresh) { this.KType = null; }
      }
    }
    public IComponentType KType {
      get { return this._kType; }
      set {
        bool refresh = (this._kType?.KType != value?.KType);
        this._refreshId = refresh || this._refreshId;
        if (refresh) {
          this._kType = value;
          this._ktypeName = null;
        }
      }
    }
    public string SubKType {
      get { return this._subKType; }
      set {
        // Null-safe comparison: null to "" counts as a change, while "" to "" does not.
        bool refresh = (this._subKType == null) ? (value != null) : !this._subKType.Equals(value);
        this._refreshId = refresh || this._refreshId;
        if (refresh) { this._subKType = value; }
      }
    }
    public bool AutoNumber {
      get { return this._autoNumber; }
      set {
        bool refresh = (this._autoNumber != value);
        this._refreshId = refresh || this._refreshId;
        if (refresh) { this._autoNumber = value; }
      }
    }
    public string Number {
      get { return this._number; }
      set {
        bool refresh = (this._number != value);
        this._refreshId = refresh || this._refreshId;
        if (refresh) { this._number = value; }
      }
    }

    public IValueListEntry Kommun {
      get { return this._kommun; }
      // The stored name is kept in step here, so KommunName stays correct even when the entry is
      // later cleared and reselected; clearing an entry never set keeps a name loaded from metadata.
      set { if (value != null || this._kommun != null) { this._kommun = value; this._kommunName = value == null ? null : value.Name; } }
    }
    public IValueListEntry PlaceringVagomrade {
      get { return this._placeringVagomrade; }
      // Unlike Kommun, assigning null here always drops the stored name, even one loaded from
      // metadata.
      set { this._placeringVagomrade = value; this._placeringVagomradeName = value == null ? null : value.Name; }
    }
    public IValueListEntry Vagnummer {
      get { return this._vagnummer; }
      set { this._vagnummer = value; this._vagnummerName = value == null ? null : value.Name; }
    }
    public string Beskrivning { get; set; }
    public string Driftomrade { get; set; }
    public string Rumsbeteckning { get; set; }
    public string Markning { get; set; }

    public string Entreprenad { get; set; }
    public string Entreprenor { get; set; }

    public string Valfri1 { get; set; }
    public string Valfri2 { get; set; }
    public string Valfri3 { get; set; }
    public string Valfri4 { get; set; }
    public string Valfri5 { get; set; }


    public Globals.CreationTypeInfo CreationType {
      get { return this._creationType; }
      set {
        if (this.SubKType == null || this.SubKType.Length == 0) { this._creationType = Globals.CreationTypeInfo.SubComponent; }
        else { this._creationType = Globals.CreationTypeInfo.MainComponent; }
      }
    }
    #endregion


    /// <summary>
    /// Each *Name getter prefers the live selection and falls back to the stored name, so a name
    /// loaded from metadata stays visible until a selection replaces it.
    /// </summary>
    public int? ObjectId { get => this.Object?.ObjectId ?? this._objectId; }
    public string AreaName { get => this.Area?.Area ?? this._areaName; }
    public string LocationName { get => this.Location?.Location ?? this._locationName; }
    public string SystemName { get => this.System?.MainSystem ?? this._systemName; }
    public string SubSystemName { get => this.SubSystem?.SubSystem ?? this._subSystemName; }
    public string KTypeName { get => this.KType?.KType ?? this._ktypeName; }
    public string KommunName { get => this.Kommun?.Name ?? this._kommunName; }
    public string PlaceringVagomradeName { get => this.PlaceringVagomrade?.Name ?? this._placeringVagomradeName; }
    public string VagnummerName { get => this.Vagnummer?.Name ?? this._vagnummerName; }
    public string GroupName { get => this.Group?.Group ?? this._groupName; }
    public string ComponentName { get; set; }
    /// <summary>
    /// Reading resets the flag: after any change the first read returns true and a second read
    /// returns false.
    /// </summary>
    public bool RefreshId {
      get {
        bool res = this._refreshId;
        this._refreshId = false;
        return res;
      }
    }
    /// <summary>
    /// Matches by the current or stored object id; with setDefault the first object is taken when
    /// nothing matches, otherwise the Object becomes null (a no-op if it was already null).
    /// </summary>
    public void SetObject(IComponentObject[] objects, bool setDefault = true) {
      int? objId = this.Object?.ObjectId ?? this._objectId;
      IComponentObject @object = objects?.FirstOrDefault(o => objId == o.ObjectId);
      this.Object = (@object == null && setDefault) ? objects?.FirstOrDefault() : @object;
    }
    public void SetGroup(IComponentGroup[] groups, bool setDefault = true) {
      string groupName = this.Group?.Group ?? this._groupName;
      // An empty or null stored name matches nothing, so the first entry is chosen by default;
      // e.g. name "G2" in [G1, G2] picks G2, and "G9" picks G1, or null when setDefault is false.
      IComponentGroup group = groups?.FirstOrDefault(g => !string.IsNullOrEmpty(groupName) && (string.CompareOrdinal(groupName, g.Group) == 0));
      this.Group = (group == null && setDefault) ? groups?.FirstOrDefault() : group;
    }
    /// <summary>
    /// Call before SetLocation: if the area changes, its setter clears the location and the
    /// location name resolved before would be lost.
    /// </summary>
    public void SetArea(IComponentArea[] areas, bool setDefault = true) {
      string areaName = this.Area?.Area ?? this._areaName;
      IComponentArea area = areas?.FirstOrDefault(a => !string.IsNullOrEmpty(areaName) && (string.CompareOrdinal(areaName, a.Area) == 0));
      this.Area = (area == null && setDefault) ? areas?.FirstOrDefault() : area;
    }
    public void SetLocation(IComponentLocation[] locations, bool setDefault = true) {
      string locationName = this.Location?.Location ?? this._locationName;
      IComponentLocation location = locations?.FirstOrDefault(a => !string.IsNullOrEmpty(locationName) && (string.CompareOrdinal(locationName, a.Location) == 0));
      this.Location = (location == null && setDefault) ? locations?.FirstOrDefault() : location;
    }
    /// <summary>
    /// Call before SetSubSystem, and that before SetKType, for the same reason as SetArea and
    /// SetLocation.
    /// </summary>
    public void SetSystem(IComponentSystem[] systems, bool setDefault = true) {
      string systemName = this.System?.MainSystem ?? this._systemName;
      IComponentSystem system = systems?.FirstOrDefault(s => !string.IsNullOrEmpty(systemName) && (string.CompareOrdinal(systemName, s.MainSystem) == 0));
      this.System = (system == null && setDefault) ? systems?.FirstOrDefault() : system;
    }
    public void SetSubSystem(IComponentSubSystem[] subSystems, bool setDefault = true) {
      string subSystemName = this.SubSystem?.SubSystem ?? this._subSystemName;
      IComponentSubSystem subSystem = subSystems?.FirstOrDefault(s => !string.IsNullOrEmpty(subSystemName) && (string.CompareOrdinal(subSystemName, s.SubSystem) == 0));
      this.SubSystem = (subSystem == null && setDefault) ? subSystems?.FirstOrDefault() : subSystem;
    }
    public void SetKType(IComponentTypeGroup[] kTypes, bool setDefault = true) {
      string ktypeName = this.KType?.KType ?? this._ktypeName;
      IComponentType ktype = null;
      // A null list is treated as empty. Unlike the other Set* methods there is no empty-name
      // guard, and the break leaves only the inner loop, so a later group holding the same type
      // replaces an earlier match.
      foreach (IComponentTypeGroup ktypeGroup in kTypes ?? new IComponentTypeGroup[0]) {
        foreach (IComponentType type in ktypeGroup.Types) {
          if (string.CompareOrdinal(ktypeName, type.KType) == 0) {
            ktype = type;
            break;
          }
        }
      }
      // The default is the first type of the first group; the trailing ?. guards against no groups
      // but not against a null Types list.
      this.KType = (ktype == null && setDefault) ? kTypes?.FirstOrDefault()?.Types.FirstOrDefault() : ktype;
    }
    public void SetKommun(IValueListEntry[] values, bool setDefault = true) {
      string valueName = this.Kommun?.Name ?? this._kommunName;
      IValueListEntry value = values?.FirstOrDefault(v => !string.IsNullOrEmpty(valueName) && (string.CompareOrdinal(valueName, v.Name) == 0));
      this.Kommun = (value == null && setDefault) ? values?.FirstOrDefault() : value;
    }
    public void SetPlaceringVagomrade(IValueListEntry[] values, bool setDefault = true) {
      string valueName = this.PlaceringVagomrade?.Name ?? this._placeringVagomradeName;
      IValueListEntry value = values?.FirstOrDefault(v => !string.IsNullOrEmpty(valueName) && (string.CompareOrdinal(valueName, v.Name) == 0));
      this.PlaceringVagomrade = (value == null && setDefault) ? values?.FirstOrDefault() : value;
    }
    public void SetVagnummer(IValueListEntry[] values, bool setDefault = true) {
      string valueName = this.Vagnummer?.Name ?? this._vagnummerName;
      IValueListEntry value = values?.FirstOrDefault(v => !string.IsNullOrEmpty(valueName) && (string.CompareOrdinal(valueName, v.Name) == 0));
      this.Vagnummer = (value == null && setDefault) ? values?.FirstOrDefault() : value;
    }


    /// <summary>
    /// Does nothing for a null component; only the coordinate fields of the metadata are written.
    /// </summary>
    public void UpdateComponentXY(IComponent component, DPoint3d point) {
      if (component == null) return;

      component.Metadata.X = point.Y;
      component.Metadata.Y = point.X;
      component.Metadata.Z = point.Z;
    }
    /// <summary>
    /// Writes the attributes first and then the coordinates; both steps ignore a null component.
    /// </summary>
    public void UpdateComponent(IComponent component, DPoint3d point) {
      this.UpdateComponent(component);
      this.UpdateComponentXY(component, point);
    }
    /// <summary>
    /// Writes the subtype, the value-list names and the free-text fields only. Area, location,
    /// system, type, group and number are not written.
    /// </summary>
    public void UpdateComponent(IComponent component) {
      if (component == null) return;

      component.Metadata.Underlitt = this._subKType;
      // Uses the selected entries, not the stored names, so a name loaded from metadata is written
      // as null unless SetKommun (or the matching Set* method) resolved it first.
      component.Metadata.Kommun = this.Kommun?.Name;
      component.Metadata.PlaceringVagomr = this.PlaceringVagomrade?.Name;
      component.Metadata.Vagnr = this.Vagnummer?.Name;

      component.Metadata.Beskrivning = this.Beskrivning;
      component.Metadata.Driftomrade = this.Driftomrade;
      component.Metadata.Rumsbeteckning = this.Rumsbeteckning;
      component.Metadata.Markning = this.Markning;

      component.Metadata.Entreprenad = this.Entreprenad;
      component.Metadata.Entreprenor = this.Entreprenor;

      component.Metadata.Valfri1 = this.Valfri1;
      component.Metadata.Valfri2 = this.Valfri2;
      component.Metadata.Valfri3 = this.Valfri3;
      component.Metadata.Valfri4 = this.Valfri4;
      component.Metadata.Valfri5 = this.Valfri5;
    }

    /// <summary>
    /// data must not be null. Names are compared through their getters, so a stored name and a
    /// selected entry with the same name count as equal; each line ORs in the earlier result, so
    /// every field is still evaluated after a difference is found.
    /// </summary>
    public bool IsMetadataDifferent(ComponentFormData data) {
      bool retVal = false;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Beskrivning) != Globals.EnsureEmptyIfNullOrSpaceString(data.Beskrivning);
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Driftomrade) != Globals.EnsureEmptyIfNullOrSpaceString(data.Driftomrade) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Rumsbeteckning) != Globals.EnsureEmptyIfNullOrSpaceString(data.Rumsbeteckning) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Markning) != Globals.EnsureEmptyIfNullOrSpaceString(data.Markning) || retVal;

      retVal = Globals.EnsureEmptyIfNullOrSpaceString(KommunName) != Globals.EnsureEmptyIfNullOrSpaceString(data.KommunName) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(VagnummerName) != Globals.EnsureEmptyIfNullOrSpaceString(data.VagnummerName) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(PlaceringVagomradeName) != Globals.EnsureEmptyIfNullOrSpaceString(data.PlaceringVagomradeName) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Entreprenad) != Globals.EnsureEmptyIfNullOrSpaceString(data.Entreprenad) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Entreprenor) != Globals.EnsureEmptyIfNullOrSpaceString(data.Entreprenor) || retVal;

      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Valfri1) != Globals.EnsureEmptyIfNullOrSpaceString(data.Valfri1) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Valfri2) != Globals.EnsureEmptyIfNullOrSpaceString(data.Valfri2) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Valfri3) != Globals.EnsureEmptyIfNullOrSpaceString(data.Valfri3) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Valfri4) != Globals.EnsureEmptyIfNullOrSpaceString(data.Valfri4) || retVal;
      retVal = Globals.EnsureEmptyIfNullOrSpaceString(Valfri5) != Globals.EnsureEmptyIfNullOrSpaceString(data.Valfri5) || retVal;

      return retVal;
    }

  }
}
