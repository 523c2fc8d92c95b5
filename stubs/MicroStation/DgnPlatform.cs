// Stand-in for MicroStation: the Bentley.DgnPlatformNET types the add-in calls (design file, model,
// levels, styles, text, item types, messages, configuration), written from the add-in's callers.
// The state lives in MicroStationStandIn.Runtime; nothing here talks to a real MicroStation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.XDataTree;
using Bentley.GeometryNET;
using MicroStationStandIn;

namespace Bentley.DgnPlatformNET
{
    public enum StatusInt { Success = 0, Error = 32768 }
    public enum BentleyStatus { Success = 0, Error = 32768 }
    public enum OutputMessagePriority { None, Error, Warning, Info, Information, Debug, TempRight, TempLeft }
    public enum OutputMessageAlert { None, Dialog, Balloon, Exclaim }
    public enum NotifyTextAttributes { None }
    public enum MSElementType { CellHeader = 1, Line, Shape, Text, Dimension }
    public enum TextElementJustification { LeftTop, LeftMiddle, LeftBaseline, CenterTop, CenterMiddle, CenterBaseline, RightTop, RightMiddle, RightBaseline }
    public enum TextStyleProperty { Height }
    public enum TextReplaceStatus { Success, Fail }
    public enum DgnModelType { Normal }
    public enum DgnDrawMode { Normal, TempDraw }
    public enum DrawPurpose { Dynamics }
    public enum UsesSelection { None, Check }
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

        public static StatusInt DefineVariable(string name, string value)
        {
            Runtime.Variables[name] = value;
            return StatusInt.Success;
        }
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
        internal readonly List<string> LineStyles = new List<string>();
        internal DgnModel Model;
        internal uint ActiveLevelId;
        internal DgnTextStyle ActiveTextStyle;
        internal DimensionStyle ActiveDimensionStyle;
        private uint nextLevelId = 1;

        internal DgnFile(string fileName)
        {
            FileName = fileName;
            ActiveTextStyle = new DgnTextStyle("", ModelInfo.UorsPerMaster);
            ActiveDimensionStyle = new DimensionStyle("", "Left");
        }

        public string GetFileName() => FileName;
        public LevelCache GetLevelCache() => new LevelCache(this);
        public IEnumerable<DgnTextStyle> GetTextStyles() => TextStyles.ToArray();
        public IEnumerable<DimensionStyle> GetDimensionStyles() => DimensionStyles.ToArray();

        public DgnModelIndexCollection GetModelIndexCollection() => new DgnModelIndexCollection(Model == null ? new ModelIndex[0] : new[] { new ModelIndex(Model.ModelName) });

        public ModelId FindModelIdByName(string name) => new ModelId(Model != null && Model.ModelName.Equals(name, StringComparison.OrdinalIgnoreCase) ? 0 : -1);

        public DgnModel FindLoadedModelById(ModelId id) => id == 0 ? Model : null;

        internal LevelHandle FindLevel(string name) => Levels.Find(l => l.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        internal EditLevelHandle AddLevel(string name)
        {
            var level = new EditLevelHandle(name, nextLevelId++);
            Levels.Add(level);
            return level;
        }

        internal string LevelName(uint id) => Levels.Find(l => l.LevelId == id)?.Name;

        /// <summary>The file's copy of an item type, copying its library into the file first if needed.</summary>
        internal ItemType ImportItemType(ItemType type)
        {
            var library = ItemTypeLibrary.FindByName(type.Library.Name, this);
            if (library == null)
            {
                library = type.Library.CopyTo(this);
                ItemLibraries.Add(library);
            }
            return library.GetItemTypeByName(type.Name);
        }
    }

    public class DgnModelRef
    {
        internal DgnModelRef() { }
    }

    /// <summary>A model: the stored elements, kept as copies; callers always get fresh copies.</summary>
    public class DgnModel : DgnModelRef
    {
        internal readonly DgnFile File;
        internal string GcsName = "SWEREF 99 TM"; // the coordinate system of the seed design file
        private readonly ModelInfo info = new ModelInfo();
        private readonly Dictionary<long, Element> stored = new Dictionary<long, Element>();
        private readonly List<long> order = new List<long>();
        private readonly HashSet<long> deleted = new HashSet<long>();
        private readonly List<DgnAttachment> attachments = new List<DgnAttachment>();
        private long lastId;

        internal DgnModel(DgnFile file) { File = file; }

        public string ModelName => "Default";
        public ModelInfo GetModelInfo() => info;
        public DgnFile GetDgnFile() => File;
        public ModelElementsCollection GetGraphicElements() => new ModelElementsCollection(LiveElements().ToList());
        public DgnAttachmentCollection GetDgnAttachments() => new DgnAttachmentCollection(attachments.ToList());

        public DgnAttachment CreateDgnAttachment(DgnDocumentMoniker moniker, string modelName)
        {
            var attachment = new DgnAttachment(moniker.FileName, modelName);
            attachments.Add(attachment);
            return attachment;
        }

        public StatusInt DeleteDgnAttachment(DgnAttachment attachment) => attachments.Remove(attachment) ? StatusInt.Success : StatusInt.Error;

        public void ReadAndLoadDgnAttachments(DgnAttachmentLoadOptions options) { }

        internal long NextId() => ++lastId;

        internal void Store(Element element, string verb = "Add")
        {
            if (element.Id == 0)
                element.Id = NextId();
            element.Model = this;
            stored[element.Id] = element.StoredForm();
            if (!order.Contains(element.Id))
                order.Add(element.Id);
            Runtime.Write("[" + verb + "] " + stored[element.Id].Describe());
        }

        internal StatusInt Replace(Element element, Element original)
        {
            if (original.Model != this || !stored.ContainsKey(original.Id) || deleted.Contains(original.Id))
                return StatusInt.Error;
            element.Id = original.Id;
            Store(element, "Replace");
            return StatusInt.Success;
        }

        internal StatusInt Delete(Element element)
        {
            if (element.Model != this || !stored.ContainsKey(element.Id) || !deleted.Add(element.Id))
                return StatusInt.Error;
            Runtime.Write("[Delete] " + stored[element.Id].Describe());
            Runtime.Unselect(element.Id);
            return StatusInt.Success;
        }

        internal bool IsDeleted(long id) => deleted.Contains(id);

        /// <summary>A copy of the element as stored, deleted ones included (null if unknown).</summary>
        internal Element Get(long id) => stored.TryGetValue(id, out var element) ? element.Copy() : null;

        internal Element GetLive(long id) => deleted.Contains(id) ? null : Get(id);

        internal IEnumerable<Element> LiveElements() => order.Where(id => !deleted.Contains(id)).Select(Get);
    }

    public class ModelInfo
    {
        internal const double UorsPerMaster = 1000;

        public double UorPerMaster => UorsPerMaster;
        public DPoint3d GlobalOrigin => new DPoint3d(0, 0, 0);
        public double AnnotationScaleFactor => 1.0;
    }

    public class ModelElementsCollection : IEnumerable<Element>
    {
        private readonly List<Element> elements;
        internal ModelElementsCollection(List<Element> elements) { this.elements = elements; }
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ModelIndex
    {
        internal ModelIndex(string name) { Name = name; }
        public string Name { get; }
        public DgnModelType ModelType => DgnModelType.Normal;
    }

    public class DgnModelIndexCollection : IEnumerable<ModelIndex>
    {
        private readonly ModelIndex[] items;
        internal DgnModelIndexCollection(ModelIndex[] items) { this.items = items; }
        public IEnumerator<ModelIndex> GetEnumerator() => ((IEnumerable<ModelIndex>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public struct ModelId
    {
        private readonly int value;
        internal ModelId(int value) { this.value = value; }
        public static implicit operator int(ModelId id) => id.value;
    }

    public class DgnDocumentMoniker
    {
        internal string FileName;
        public static DgnDocumentMoniker CreateFromFileName(string fileName, string searchPath) => new DgnDocumentMoniker { FileName = fileName };
    }

    public class DgnAttachmentLoadOptions
    {
        public DgnAttachmentLoadOptions(bool loadCaches, bool loadRasterRefs, bool loadUndisplayed) { }
    }

    public class DgnAttachment
    {
        internal readonly string FileName, ModelName;
        internal bool LocateLock, SnapLock;
        internal DgnAttachment(string fileName, string modelName) { FileName = fileName; ModelName = modelName; }
        public string LogicalName { get; set; } = "";
        public string AttachDescription { get; set; }
        public StatusInt SetLocateLock(bool on) { LocateLock = on; return StatusInt.Success; }
        public StatusInt SetSnapLock(bool on) { SnapLock = on; return StatusInt.Success; }
        public StatusInt WriteToModel(bool saveChanges) => StatusInt.Success;
    }

    public class DgnAttachmentCollection : IEnumerable<DgnAttachment>
    {
        private readonly List<DgnAttachment> items;
        internal DgnAttachmentCollection(List<DgnAttachment> items) { this.items = items; }
        public IEnumerator<DgnAttachment> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A live view of a file's level table.</summary>
    public class LevelCache
    {
        private readonly DgnFile file;
        internal LevelCache(DgnFile file) { this.file = file; }

        /// <summary>A level of the file; a level that only a workspace library has is copied into the design file.</summary>
        public LevelHandle GetLevelByName(string name)
        {
            if (name == null)
                return null;
            var level = file.FindLevel(name);
            if (level == null && file == Runtime.ActiveFile)
            {
                var library = Runtime.Libraries.FirstOrDefault(l => l.FindLevel(name) != null);
                if (library != null)
                {
                    level = file.AddLevel(library.FindLevel(name).Name);
                    Runtime.Write("[Level] " + level.Name + " copied from " + library.FileName);
                }
            }
            return level;
        }

        public EditLevelHandle CreateLevel(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || file.FindLevel(name) != null)
                return null;
            Runtime.Write("[Level] " + name + " created");
            return file.AddLevel(name);
        }

        public StatusInt Write() => StatusInt.Success;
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
        internal int Style;
    }

    public class ElementPropertiesSetter
    {
        private uint? level, color, weight;
        private int? style;

        public void SetChangeEntireElement(bool changeEntireElement) { }
        public void SetLevel(uint levelId) => level = levelId;
        public void SetColor(uint value) => color = value;
        public void SetWeight(uint value) => weight = value;
        public void SetLinestyle(int value, LineStyleParams parameters) => style = value;

        public bool Apply(Element element)
        {
            if (level.HasValue) element.LevelId = level.Value;
            if (color.HasValue) element.Color = color.Value;
            if (weight.HasValue) element.Weight = weight.Value;
            if (style.HasValue) element.Style = style.Value;
            return true;
        }
    }

    public class ElementPropertiesGetter
    {
        private readonly Element element;
        public ElementPropertiesGetter(Element element) { this.element = element; }
        public LineStyleParams LineStyle => new LineStyleParams { Style = element.Style };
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
            int gray = (int)(rawColor & 0xFF);
            return System.Drawing.Color.FromArgb(255, gray, gray, gray);
        }
    }

    /// <summary>The line styles named in the workspace libraries.</summary>
    public class LsSystemMap
    {
        public static LsSystemMap GetSystemMap() => new LsSystemMap();
        public IEnumerable<LsMapEntry> GetLsMapEntries() => Runtime.Libraries.SelectMany(l => l.LineStyles).Select(n => new LsMapEntry(n)).ToList();
    }

    public class LsMapEntry
    {
        internal LsMapEntry(string name) { StyleName = name; }
        public string StyleName { get; }
    }

    public class DgnTextStyle
    {
        private static uint lastId;
        internal readonly uint Id;
        internal readonly double Height; // UORs

        internal DgnTextStyle(string name, double heightUors) : this(name, heightUors, ++lastId) { }
        private DgnTextStyle(string name, double heightUors, uint id) { Name = name; Height = heightUors; Id = id; }

        public string Name { get; }

        /// <summary>Copies the style into the file (replacing one of the same name), keeping its id.</summary>
        public StatusInt Add(DgnFile file)
        {
            file.TextStyles.RemoveAll(s => s.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
            file.TextStyles.Add(new DgnTextStyle(Name, Height, Id));
            return StatusInt.Success;
        }

        public static DgnTextStyle GetById(uint id, DgnFile file) =>
            file.TextStyles.Concat(Runtime.Libraries.SelectMany(l => l.TextStyles)).Concat(new[] { file.ActiveTextStyle })
                .FirstOrDefault(s => s.Id == id);

        public static DgnTextStyle GetSettings(DgnFile file) => file.ActiveTextStyle;

        public StatusInt GetProperty(TextStyleProperty property, out double value)
        {
            value = Height;
            return StatusInt.Success;
        }
    }

    public class DimensionStyle
    {
        internal readonly string Justification; // Left, Center or Right: where the note text sits

        internal DimensionStyle(string name, string justification) { Name = name; Justification = justification; }

        public string Name { get; }

        public StatusInt Add(DgnFile file)
        {
            file.DimensionStyles.RemoveAll(s => s.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
            file.DimensionStyles.Add(new DimensionStyle(Name, Justification));
            return StatusInt.Success;
        }

        public static DimensionStyle GetSettings(DgnFile file) => file.ActiveDimensionStyle;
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
        private readonly StringBuilder text = new StringBuilder();
        internal readonly DgnTextStyle Style;
        internal DPoint3d UserOrigin;

        public TextBlock(TextBlockProperties textBlockProperties, ParagraphProperties paragraphProperties, RunProperties runProperties, DgnModel model)
        {
            Style = runProperties?.Style;
        }

        internal TextBlock(string text, DgnTextStyle style)
        {
            this.text.Append(text);
            Style = style;
        }

        public void AppendText(string value) => text.Append(value);
        public TextBlockProperties GetProperties() => new TextBlockProperties(null) { TextStyleId = Style?.Id ?? 0 };
        public void SetUserOrigin(DPoint3d origin) => UserOrigin = origin;
        public override string ToString() => text.ToString();

        internal double Height => Style != null && Style.Height > 0 ? Style.Height : ModelInfo.UorsPerMaster;
    }

    public class TextQueryOptions
    {
        public bool ShouldIncludeEmptyParts { get; set; }
        public bool ShouldRequireFieldSupport { get; set; }
    }

    public class TextPartId
    {
        internal readonly int Index;
        internal TextPartId(int index) { Index = index; }
    }

    public class TextPartIdCollection : IEnumerable<TextPartId>
    {
        private readonly List<TextPartId> ids;
        internal TextPartIdCollection(int count) { ids = Enumerable.Range(0, count).Select(i => new TextPartId(i)).ToList(); }
        public int Count => ids.Count;
        public TextPartId this[int index] => ids[index];
        public IEnumerator<TextPartId> GetEnumerator() => ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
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

        public bool Write()
        {
            if (!File.ItemLibraries.Contains(this))
                File.ItemLibraries.Add(this);
            return true;
        }

        public void Dispose() { }

        internal ItemTypeLibrary CopyTo(DgnFile file)
        {
            var copy = new ItemTypeLibrary(Name, file);
            foreach (var type in ItemTypes)
            {
                var t = copy.AddItemType(type.Name);
                foreach (var p in type.Properties)
                {
                    var cp = t.AddProperty(p.PropertyName);
                    cp.Type = p.Type;
                    cp.IsArray = p.IsArray;
                    cp.DefaultValue = p.DefaultValue;
                }
            }
            return copy;
        }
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
            if (FindProperty(name) != null)
                return null;
            var property = new CustomProperty(name);
            Properties.Add(property);
            return property;
        }

        internal CustomProperty FindProperty(string name) => Properties.Find(p => p.PropertyName == name);

        string Bentley.ECObjects.Schema.IECClass.DisplayLabel => Name;
        IEnumerable<Bentley.ECObjects.Schema.IECProperty> Bentley.ECObjects.Schema.IECClass.Properties(bool includeInherited) => Properties.ToList();
    }

    public class CustomProperty : Bentley.ECObjects.Schema.IECProperty, Bentley.ECObjects.Schema.IECType
    {
        public enum TypeKind { String, Integer, Double, Boolean }

        internal readonly string PropertyName;
        internal CustomProperty(string name) { PropertyName = name; }

        public TypeKind Type { get; set; }
        public object DefaultValue { get; set; }
        public bool IsArray { get; set; }

        string Bentley.ECObjects.Schema.IECProperty.Name => PropertyName;
        string Bentley.ECObjects.Schema.IECProperty.DisplayLabel => PropertyName;
        Bentley.ECObjects.Schema.IECType Bentley.ECObjects.Schema.IECProperty.Type => this;
        string Bentley.ECObjects.Schema.IECType.Name => Type == TypeKind.Integer ? "int" : Type.ToString().ToLowerInvariant();
    }

    /// <summary>
    /// Copies elements (a stored element as it is stored now); with WriteElements the copy is added
    /// to the target model.
    /// </summary>
    public class ElementCopyContext : IDisposable
    {
        private readonly DgnModel target;

        public ElementCopyContext(DgnModelRef target) { this.target = (DgnModel)target; }

        public bool WriteElements { get; set; } = true;
        public bool DisableAnnotationScaling { get; set; }
        public bool PreserveElementIds { get; set; }
        public bool AssignNewGraphicGroups { get; set; }
        public bool ForceDependentsToRemap { get; set; }

        public Element DoCopy(Element element)
        {
            var copy = (element.Id != 0 ? element.Model?.GetLive(element.Id) : null) ?? element.Copy();
            copy.Model = target;
            if (!PreserveElementIds)
                copy.Id = 0;
            if (WriteElements)
                target.Store(copy);
            return copy;
        }

        public void Dispose() { }
    }

    public class TransformInfo
    {
        internal readonly DTransform3d Transform;
        public TransformInfo(DTransform3d transform) { Transform = transform; }
    }

    public class BitMask
    {
        private readonly List<bool> bits = new List<bool>();
        private readonly bool defaultValue;

        public BitMask(bool defaultBitValue) { defaultValue = defaultBitValue; }

        public void EnsureCapacity(uint numBits)
        {
            while (bits.Count < numBits)
                bits.Add(defaultValue);
        }

        public void SetBit(uint index, bool value)
        {
            EnsureCapacity(index + 1);
            bits[(int)index] = value;
        }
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
