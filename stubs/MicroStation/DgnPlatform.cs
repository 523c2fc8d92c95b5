// Stand-in for MicroStation: the Bentley.DgnPlatformNET types the add-in calls (design file, model,
// levels, styles, text, item types, messages, configuration), written from the add-in's callers.
// The state lives in MicroStationStandIn.Runtime; nothing here talks to a real MicroStation.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.XDataTree;
using Bentley.GeometryNET;
using MicroStationStandIn;

namespace Bentley.DgnPlatformNET
{
    public enum StatusInt { Success = 0, Error = 32768 }
    public enum BentleyStatus { Success = 0 }
    public enum OutputMessagePriority { Error, Warning, Info, Information, Debug, TempRight, TempLeft }
    public enum OutputMessageAlert { None, Dialog, Balloon, Exclaim }
    public enum NotifyTextAttributes { None }
    public enum MSElementType { CellHeader = 1, Line, Shape, Text, Dimension }
    public enum TextElementJustification { LeftTop, LeftMiddle, CenterTop, CenterMiddle, RightTop, RightMiddle }
    public enum TextStyleProperty { Height }
    public enum TextReplaceStatus { Success }
    public enum DgnModelType { Normal }
    public enum DgnDrawMode { TempDraw }
    public enum DrawPurpose { Dynamics }
    public enum UsesSelection { None }
    public enum ElementSource { Pick, SelectionSet, Locate }
    public enum ColorType { ByLevel, Indexed, Rgb }

    /// <summary>Symbology values that mean "take it from the level".</summary>
    public static class SymbologyValue
    {
        public const uint ColorByLevel = 0xFFFFFFFF;
        public const uint WeightByLevel = 0xFFFFFFFF;
        public const uint StyleByLevel = 0x7FFFFFFF;
    }

    /// <summary>Configuration variables: those defined in the session, else the environment.</summary>
    public static class ConfigurationManager
    {
        public static bool IsVariableDefined(string name) => GetVariable(name) != null;

        public static string GetVariable(string name)
        {
            if (Runtime.Variables.TryGetValue(name, out var value))
                return value;
            return Environment.GetEnvironmentVariable(name);
        }

        public static void DefineVariable(string name, string value) => Runtime.Variables[name] = value;
    }

    public class NotifyMessageDetails
    {
        internal readonly OutputMessagePriority Priority;
        internal readonly string Brief, Detailed;
        internal readonly OutputMessageAlert Alert;

        public NotifyMessageDetails(OutputMessagePriority priority, string briefMessage, string detailedMessage, NotifyTextAttributes attributes, OutputMessageAlert alert)
        {
            Priority = priority;
            Brief = briefMessage;
            Detailed = detailedMessage;
            Alert = alert;
        }
    }

    /// <summary>Messages and prompts go to the host's output, one line each.</summary>
    public static class NotificationManager
    {
        public static void OutputMessage(NotifyMessageDetails message)
        {
            string label;
            switch (message.Priority)
            {
                case OutputMessagePriority.Error: label = "Error"; break;
                case OutputMessagePriority.Warning: label = "Warning"; break;
                case OutputMessagePriority.Debug: label = "Debug"; break;
                default: label = "Info"; break;
            }
            string line = "[" + label + "] " + message.Brief;
            if (!string.IsNullOrEmpty(message.Detailed))
                line += " | " + message.Detailed;
            if (message.Alert != OutputMessageAlert.None)
                line += " (" + message.Alert + ")";
            Runtime.Write(line.Replace(Environment.NewLine, " ").Replace("\n", " "));
        }

        public static void OutputPrompt(string prompt) => Runtime.Write("[Prompt] " + prompt);
    }

    /// <summary>A design file or a workspace library (DgnLib).</summary>
    public class DgnFile
    {
        internal readonly string FileName;
        internal readonly List<LevelHandle> Levels = new List<LevelHandle>();
        internal readonly List<DgnTextStyle> TextStyles = new List<DgnTextStyle>();
        internal readonly List<DimensionStyle> DimensionStyles = new List<DimensionStyle>();
        internal readonly List<ItemTypeLibrary> ItemLibraries = new List<ItemTypeLibrary>();
        internal readonly List<XDataTreeNode> Templates = new List<XDataTreeNode>();
        internal readonly DgnTextStyle ActiveTextStyle = new DgnTextStyle("", ModelInfo.UorsPerMaster);
        internal DgnModel Model;
        internal uint ActiveLevelId;

        internal DgnFile(string fileName) { FileName = fileName; }

        public string GetFileName() => FileName;
        public LevelCache GetLevelCache() => new LevelCache(this);
        public IEnumerable<DgnTextStyle> GetTextStyles() => TextStyles;
        public IEnumerable<DimensionStyle> GetDimensionStyles() => DimensionStyles;

        public DgnModelIndexCollection GetModelIndexCollection() => new DgnModelIndexCollection(new ModelIndex(Model.ModelName));

        public ModelId FindModelIdByName(string name) => new ModelId(Model.ModelName.Equals(name, StringComparison.OrdinalIgnoreCase) ? 0 : -1);

        public DgnModel FindLoadedModelById(ModelId id) => id == 0 ? Model : null;

        internal LevelHandle FindLevel(string name) => Levels.Find(l => l.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        internal EditLevelHandle AddLevel(string name)
        {
            var level = new EditLevelHandle(name, (uint)Levels.Count + 1);
            Levels.Add(level);
            return level;
        }

        internal string LevelName(uint id) => Levels.Find(l => l.LevelId == id)?.Name;
    }

    /// <summary>A model: the stored elements in id order, kept as copies; callers always get fresh copies.</summary>
    public class DgnModel
    {
        internal const string GcsName = "SWEREF 99 TM"; // the coordinate system of the seed design file
        internal readonly DgnFile File;
        private readonly SortedDictionary<long, Element> stored = new SortedDictionary<long, Element>();
        private readonly HashSet<long> deleted = new HashSet<long>();
        private readonly List<DgnAttachment> attachments = new List<DgnAttachment>();
        private long lastId;

        internal DgnModel(DgnFile file) { File = file; }

        public string ModelName => "Default";
        public ModelInfo GetModelInfo() => new ModelInfo();
        public DgnFile GetDgnFile() => File;
        public ModelElementsCollection GetGraphicElements() => new ModelElementsCollection(LiveElements().ToList());
        public DgnAttachmentCollection GetDgnAttachments() => new DgnAttachmentCollection(attachments);

        /// <summary>
        /// The moniker and model name are ignored, so the attachment refers to no file and only
        /// carries the names the caller sets; MicroStation attaches the named model of the named
        /// file as a reference.
        /// </summary>
        public DgnAttachment CreateDgnAttachment(DgnDocumentMoniker moniker, string modelName)
        {
            var attachment = new DgnAttachment();
            attachments.Add(attachment);
            return attachment;
        }

        public StatusInt DeleteDgnAttachment(DgnAttachment attachment) => attachments.Remove(attachment) ? StatusInt.Success : StatusInt.Error;

        /// <summary>
        /// The load options are ignored and nothing is loaded; MicroStation loads the attached
        /// models here so that their elements can be displayed, snapped to and located.
        /// </summary>
        public void ReadAndLoadDgnAttachments(DgnAttachmentLoadOptions options) { }

        internal long NextId() => ++lastId;

        internal void Store(Element element, string verb = "Add")
        {
            element.Model = this;
            stored[element.Id] = element.StoredForm();
            Runtime.Write("[" + verb + "] " + stored[element.Id].Describe());
        }

        internal StatusInt Replace(Element element, Element original)
        {
            if (!stored.ContainsKey(original.Id) || deleted.Contains(original.Id))
                return StatusInt.Error;
            element.Id = original.Id;
            Store(element, "Replace");
            return StatusInt.Success;
        }

        internal StatusInt Delete(Element element)
        {
            if (!stored.ContainsKey(element.Id) || !deleted.Add(element.Id))
                return StatusInt.Error;
            Runtime.Write("[Delete] " + stored[element.Id].Describe());
            Runtime.Unselect(element.Id);
            return StatusInt.Success;
        }

        internal bool IsDeleted(long id) => deleted.Contains(id);

        /// <summary>A copy of the element as stored, deleted ones included (null if unknown).</summary>
        internal Element Get(long id) => stored.TryGetValue(id, out var element) ? element.Copy() : null;

        internal Element GetLive(long id) => deleted.Contains(id) ? null : Get(id);

        internal IEnumerable<Element> LiveElements() => stored.Where(e => !deleted.Contains(e.Key)).Select(e => e.Value.Copy());
    }

    /// <summary>1000 UORs per master unit, the global origin at 0.</summary>
    public class ModelInfo
    {
        /// <summary>
        /// Every model gets these fixed values (1000 UORs per master unit, origin at 0 and
        /// annotation scale 1), whatever the file holds; MicroStation takes them from each model's
        /// own unit and origin settings.
        /// </summary>
        internal const double UorsPerMaster = 1000;

        public double UorPerMaster => UorsPerMaster;
        public DPoint3d GlobalOrigin => new DPoint3d(0, 0, 0);
        public double AnnotationScaleFactor => 1.0;
    }

    public class ModelElementsCollection : ReadOnlyCollection<Element>
    {
        internal ModelElementsCollection(IList<Element> elements) : base(elements) { }
    }

    public class ModelIndex
    {
        internal ModelIndex(string name) { Name = name; }
        public string Name { get; }
        public DgnModelType ModelType => DgnModelType.Normal;
    }

    public class DgnModelIndexCollection : ReadOnlyCollection<ModelIndex>
    {
        internal DgnModelIndexCollection(params ModelIndex[] items) : base(items) { }
    }

    public struct ModelId
    {
        private readonly int value;
        internal ModelId(int value) { this.value = value; }
        public static implicit operator int(ModelId id) => id.value;
    }

    public class DgnDocumentMoniker
    {
        public static DgnDocumentMoniker CreateFromFileName(string fileName, string searchPath) => new DgnDocumentMoniker();
    }

    public class DgnAttachmentLoadOptions
    {
        public DgnAttachmentLoadOptions(bool loadCaches, bool loadRasterRefs, bool loadUndisplayed) { }
    }

    /// <summary>A reference attachment; the stand-in shows no references, so only its names are kept.</summary>
    public class DgnAttachment
    {
        internal DgnAttachment() { }
        public string LogicalName { get; set; } = "";
        public string AttachDescription { get; set; }
        /// <summary>
        /// Both locks and WriteToModel do nothing here; MicroStation applies the locate and snap
        /// locks to the reference and writes the attachment into the model.
        /// </summary>
        public void SetLocateLock(bool on) { }
        public void SetSnapLock(bool on) { }
        public void WriteToModel(bool saveChanges) { }
    }

    public class DgnAttachmentCollection : ReadOnlyCollection<DgnAttachment>
    {
        internal DgnAttachmentCollection(IList<DgnAttachment> items) : base(items) { }
    }

    /// <summary>A live view of the design file's level table.</summary>
    public class LevelCache
    {
        private readonly DgnFile file;
        internal LevelCache(DgnFile file) { this.file = file; }

        /// <summary>A level of the file; a level that only a workspace library has is copied into the design file.</summary>
        public LevelHandle GetLevelByName(string name)
        {
            // An unknown name, found in neither the file nor a library, gives null in this stub,
            // unlike MicroStation, which returns a handle whose IsValid is false.
            var level = file.FindLevel(name);
            var library = level == null ? Runtime.Libraries.FirstOrDefault(l => l.FindLevel(name) != null) : null;
            if (library != null)
            {
                level = file.AddLevel(library.FindLevel(name).Name);
                Runtime.Write("[Level] " + level.Name + " copied from " + library.FileName);
            }
            return level;
        }

        public EditLevelHandle CreateLevel(string name)
        {
            Runtime.Write("[Level] " + name + " created");
            return file.AddLevel(name);
        }

        /// <summary>
        /// This does nothing because AddLevel changes the file's list at once; MicroStation needs
        /// this call to store level-table changes in the file.
        /// </summary>
        public void Write() { }
    }

    public class LevelHandle
    {
        internal LevelHandle(string name, uint id) { Name = name; LevelId = id; }
        public string Name { get; }
        public uint LevelId { get; }
        public int Status => 0;
    }

    public class EditLevelHandle : LevelHandle
    {
        internal EditLevelHandle(string name, uint id) : base(name, id) { }
    }

    public class LineStyleParams
    {
    }

    /// <summary>Sets the level of elements; the stand-in keeps no colour, weight or line style.</summary>
    public class ElementPropertiesSetter
    {
        private uint level;

        public void SetChangeEntireElement(bool changeEntireElement) { }
        public void SetLevel(uint levelId) => level = levelId;
        /// <summary>
        /// Colour, weight and line style are dropped, so Apply only changes the level; MicroStation
        /// applies each property that was set.
        /// </summary>
        public void SetColor(uint value) { }
        public void SetWeight(uint value) { }
        public void SetLinestyle(int value, LineStyleParams parameters) { }
        public void Apply(Element element) => element.LevelId = level;
    }

    public class ElementPropertiesGetter
    {
        public ElementPropertiesGetter(Element element) { }
        public LineStyleParams LineStyle => new LineStyleParams();
    }

    /// <summary>Raw colours: 0-255 are colour-table indexes, 0x1RRGGBB is an RGB colour.</summary>
    public static class ColorUtils
    {
        private const uint RgbFlag = 0x1000000;

        public static ColorType GetColorTypeFromRawColor(uint rawColor, DgnModel model) =>
            rawColor == SymbologyValue.ColorByLevel ? ColorType.ByLevel : (rawColor & RgbFlag) != 0 ? ColorType.Rgb : ColorType.Indexed;

        public static uint GetRawColorFromSystemColor(System.Drawing.Color color, DgnModel model) => RgbFlag | (uint)(color.ToArgb() & 0xFFFFFF);

        public static System.Drawing.Color GetSystemColorFromRawColor(uint rawColor, DgnModel model)
        {
            if ((rawColor & RgbFlag) != 0)
                return System.Drawing.Color.FromArgb(unchecked((int)(0xFF000000 | (rawColor & 0xFFFFFF))));
            // An indexed colour becomes a grey whose intensity is the index itself, for example
            // index 3 gives RGB 3,3,3; MicroStation looks the index up in the design file's colour
            // table.
            int gray = (int)(rawColor & 0xFF);
            return System.Drawing.Color.FromArgb(255, gray, gray, gray);
        }
    }

    /// <summary>The line styles; the stand-in has none.</summary>
    public class LsSystemMap
    {
        public static LsSystemMap GetSystemMap() => new LsSystemMap();
        public IEnumerable<LsMapEntry> GetLsMapEntries() => new LsMapEntry[0];
    }

    public class LsMapEntry
    {
        public string StyleName { get; }
    }

    public class DgnTextStyle
    {
        private static uint lastId;
        internal readonly uint Id = ++lastId;
        internal readonly double Height; // UORs

        internal DgnTextStyle(string name, double heightUors) { Name = name; Height = heightUors; }

        public string Name { get; }

        /// <summary>Puts the style into the file, in place of one of the same name.</summary>
        public void Add(DgnFile file)
        {
            file.TextStyles.RemoveAll(s => s.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
            file.TextStyles.Add(this);
        }

        public static DgnTextStyle GetById(uint id, DgnFile file) =>
            file.TextStyles.Concat(Runtime.Libraries.SelectMany(l => l.TextStyles)).Concat(new[] { file.ActiveTextStyle })
                .FirstOrDefault(s => s.Id == id);

        public static DgnTextStyle GetSettings(DgnFile file) => file.ActiveTextStyle;

        public void GetProperty(TextStyleProperty property, out double value) => value = Height;
    }

    public class DimensionStyle
    {
        internal readonly string Justification; // Left, Center or Right: where the note text sits

        internal DimensionStyle(string name, string justification) { Name = name; Justification = justification; }

        public string Name { get; }

        public void Add(DgnFile file)
        {
            file.DimensionStyles.RemoveAll(s => s.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
            file.DimensionStyles.Add(this);
        }

        /// <summary>
        /// Each call returns a new unnamed style with Left justification, whatever the file holds;
        /// MicroStation returns the file's active dimension settings.
        /// </summary>
        public static DimensionStyle GetSettings(DgnFile file) => new DimensionStyle("", "Left");
    }

    public class TextBlockProperties
    {
        public TextBlockProperties(DgnModel model) { }
        public uint TextStyleId { get; internal set; }
    }

    public class ParagraphProperties
    {
        public ParagraphProperties(DgnModel model) { }
    }

    public class RunProperties
    {
        internal readonly DgnTextStyle Style;
        public RunProperties(DgnTextStyle style, DgnModel model) { Style = style; }
    }

    /// <summary>Text with its style; lines are separated by "\n".</summary>
    public class TextBlock
    {
        private string text = "";
        internal readonly DgnTextStyle Style;
        internal DPoint3d UserOrigin;

        public TextBlock(TextBlockProperties textBlockProperties, ParagraphProperties paragraphProperties, RunProperties runProperties, DgnModel model)
        {
            Style = runProperties.Style;
        }

        internal TextBlock(string text, DgnTextStyle style)
        {
            this.text = text;
            Style = style;
        }

        public void AppendText(string value) => text += value;
        public TextBlockProperties GetProperties() => new TextBlockProperties(null) { TextStyleId = Style?.Id ?? 0 };
        public void SetUserOrigin(DPoint3d origin) => UserOrigin = origin;
        public override string ToString() => text;
    }

    public class TextQueryOptions
    {
        public bool ShouldIncludeEmptyParts { get; set; }
        public bool ShouldRequireFieldSupport { get; set; }
    }

    public class TextPartId
    {
        internal TextPartId() { }
    }

    /// <summary>The text parts of a note: it has one.</summary>
    public class TextPartIdCollection : ReadOnlyCollection<TextPartId>
    {
        internal TextPartIdCollection() : base(new[] { new TextPartId() }) { }
    }

    public class ItemTypeLibrary : IDisposable
    {
        private static uint lastId;
        internal readonly DgnFile File;
        internal readonly List<ItemType> ItemTypes = new List<ItemType>();

        internal ItemTypeLibrary(string name, DgnFile file) { Name = name; File = file; }

        public string Name { get; }

        public static ItemTypeLibrary FindByName(string name, DgnFile file) => file.ItemLibraries.Find(l => l.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        public static ItemTypeLibrary Create(string name, DgnFile file) => FindByName(name, file) == null ? new ItemTypeLibrary(name, file) : null;

        public ItemType GetItemTypeByName(string name) => ItemTypes.Find(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        public ItemType GetItemTypeById(uint id) => ItemTypes.Find(t => t.Id == id);

        public ItemType AddItemType(string name)
        {
            if (GetItemTypeByName(name) != null)
                return null;
            var type = new ItemType(this, name, ++lastId);
            ItemTypes.Add(type);
            return type;
        }

        /// <summary>
        /// Write only adds the library to the file's in-memory list and always returns true;
        /// MicroStation stores the library in the design file and reports whether that worked.
        /// </summary>
        public bool Write()
        {
            if (!File.ItemLibraries.Contains(this))
                File.ItemLibraries.Add(this);
            return true;
        }

        public void Dispose() { }
    }

    public class ItemType : Bentley.ECObjects.Schema.IECClass
    {
        internal readonly ItemTypeLibrary Library;
        internal readonly List<CustomProperty> Properties = new List<CustomProperty>();

        internal ItemType(ItemTypeLibrary library, string name, uint id) { Library = library; Name = name; Id = id; }

        public string Name { get; }
        public uint Id { get; }

        public CustomProperty AddProperty(string name)
        {
            if (Properties.Exists(p => p.PropertyName == name))
                return null;
            var property = new CustomProperty(name);
            Properties.Add(property);
            return property;
        }

        string Bentley.ECObjects.Schema.IECClass.DisplayLabel => Name;
        IEnumerable<Bentley.ECObjects.Schema.IECProperty> Bentley.ECObjects.Schema.IECClass.Properties(bool includeInherited) => Properties;
    }

    public class CustomProperty : Bentley.ECObjects.Schema.IECProperty, Bentley.ECObjects.Schema.IECType
    {
        public enum TypeKind { String, Integer }

        internal readonly string PropertyName;
        internal CustomProperty(string name) { PropertyName = name; }

        public TypeKind Type { get; set; }
        public object DefaultValue { get; set; }
        public bool IsArray { get; set; }

        string Bentley.ECObjects.Schema.IECProperty.Name => PropertyName;
        string Bentley.ECObjects.Schema.IECProperty.DisplayLabel => PropertyName;
        Bentley.ECObjects.Schema.IECType Bentley.ECObjects.Schema.IECProperty.Type => this;
        string Bentley.ECObjects.Schema.IECType.Name => Type.ToString();
    }

    /// <summary>
    /// Copies an element as it is stored now. The add-in's copies are not written (WriteElements =
    /// false) and get new ids (PreserveElementIds = false).
    /// </summary>
    public class ElementCopyContext : IDisposable
    {
        private readonly DgnModel target;

        public ElementCopyContext(DgnModel target) { this.target = target; }

        public bool WriteElements { get; set; }
        public bool DisableAnnotationScaling { get; set; }
        public bool PreserveElementIds { get; set; }
        public bool AssignNewGraphicGroups { get; set; }
        public bool ForceDependentsToRemap { get; set; }

        /// <summary>
        /// None of the settings above is read: the copy always gets id 0 and is never written to
        /// the target; MicroStation writes the copy when WriteElements is true and keeps the id
        /// when PreserveElementIds is true.
        /// </summary>
        public Element DoCopy(Element element)
        {
            var copy = element.Model.GetLive(element.Id) ?? element.Copy();
            copy.Model = target;
            copy.Id = 0;
            return copy;
        }

        public void Dispose() { }
    }

    public class TransformInfo
    {
        public TransformInfo(DTransform3d transform) { }
    }

    /// <summary>A bit mask for element scans; nothing in the stand-in reads it.</summary>
    public class BitMask
    {
        public BitMask(bool defaultBitValue) { }
        public void EnsureCapacity(uint numBits) { }
        public void SetBit(uint index, bool value) { }
    }
}

namespace Bentley.DgnPlatformNET.XDataTree
{
    /// <summary>An element template read from a workspace library: a path and the level it sets.</summary>
    public class XDataTreeNode
    {
        internal readonly string Path, LevelName;
        internal XDataTreeNode(string path, string levelName) { Path = path; LevelName = levelName; }
    }
}

namespace Bentley.Internal.MstnPlatformNET
{
    internal static class Placeholder { }
}

namespace Bentley.MicroStation
{
    internal static class Placeholder { }
}
