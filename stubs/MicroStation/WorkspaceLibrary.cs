// Stand-in for MicroStation: reads a workspace library (.dgnlib) in the stand-in's own plain text format.
//
// Format: one entry per line; words are separated by blanks, a word with blanks is written in double
// quotes; blank lines and lines starting with '#' are ignored; indentation means nothing.
//   Level <name>
//   TextStyle <name> Height=<text height in master units>
//   DimensionStyle <name> [Justification=Left|Center|Right]   (a note's text starts at, is centred on, or
//                                                            ends at the note origin; default Left)
//   ItemTypeLibrary <name>
//   ItemType <name>                                          (belongs to the last ItemTypeLibrary)
//   Property <name> <string|int>[[]]                         (belongs to the last ItemType; [] = array)
//   ElementTemplate <path> Level=<name>                      (path as in Chaosfunc\Component_Left)
// Example:
//   ItemTypeLibrary ChaosFunc
//     ItemType ChaosInfo
//       Property Komponentnamn string
//       Property ObjektID int
//       Property Metadata string[]
//   Level Komponent
//   TextStyle Komponent Height=2.5
//   DimensionStyle Component_Left Justification=Left
//   ElementTemplate Chaosfunc\Component_Left Level=Komponent
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.XDataTree;

namespace MicroStationStandIn
{
    internal static class WorkspaceLibrary
    {
        /// <summary>The libraries named by MS_DGNLIBLIST: files or folders (all *.dgnlib in them), separated by ';'.</summary>
        internal static List<DgnFile> LoadAll()
        {
            var libraries = new List<DgnFile>();
            var list = ConfigurationManager.GetVariable("MS_DGNLIBLIST") ?? "";
            foreach (var entry in list.Split(';').Select(e => e.Trim()).Where(e => e.Length > 0))
            {
                if (Directory.Exists(entry))
                    libraries.AddRange(Directory.GetFiles(entry, "*.dgnlib").OrderBy(f => f, StringComparer.Ordinal).Select(Read));
                else if (File.Exists(entry))
                    libraries.Add(Read(entry));
                else
                    Runtime.Write("[Host] MS_DGNLIBLIST: not found: " + entry);
            }
            return libraries;
        }

        internal static DgnFile Read(string path)
        {
            var file = new DgnFile(Path.GetFullPath(path));
            ItemTypeLibrary library = null;
            ItemType itemType = null;
            int number = 0;
            foreach (var line in File.ReadAllLines(path))
            {
                number++;
                var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToList();
                if (words.Count == 0 || words[0].StartsWith("#"))
                    continue;
                var values = words.Skip(2).Where(w => w.Contains('=')).Select(w => w.Split(new[] { '=' }, 2)).ToList();
                string Value(string key) =>
                    values.Where(v => v[0].Equals(key, StringComparison.OrdinalIgnoreCase)).Select(v => v[1]).LastOrDefault();
                try
                {
                    string name = words.Count > 1 ? words[1] : throw new FormatException("name missing");
                    switch (words[0].ToLowerInvariant())
                    {
                        case "level":
                            file.AddLevel(name);
                            break;
                        case "textstyle":
                            var height = double.Parse(Value("Height") ?? throw new FormatException("Height missing"), CultureInfo.InvariantCulture);
                            file.TextStyles.Add(new DgnTextStyle(name, height * ModelInfo.UorsPerMaster));
                            break;
                        case "dimensionstyle":
                            var justification = Value("Justification") ?? "Left";
                            if (!new[] { "Left", "Center", "Right" }.Contains(justification))
                                throw new FormatException("Justification must be Left, Center or Right");
                            file.DimensionStyles.Add(new DimensionStyle(name, justification));
                            break;
                        case "itemtypelibrary":
                            library = new ItemTypeLibrary(name, file);
                            file.ItemLibraries.Add(library);
                            itemType = null;
                            break;
                        case "itemtype":
                            itemType = (library ?? throw new FormatException("ItemType before ItemTypeLibrary")).AddItemType(name)
                                       ?? throw new FormatException("item type defined twice");
                            break;
                        case "property":
                            if (itemType == null)
                                throw new FormatException("Property before ItemType");
                            var kind = words.Count > 2 ? words[2] : throw new FormatException("type missing");
                            var scalar = kind.TrimEnd('[', ']').ToLowerInvariant();
                            if (scalar != "string" && scalar != "int")
                                throw new FormatException("unknown type " + kind);
                            var property = itemType.AddProperty(name) ?? throw new FormatException("property defined twice");
                            property.IsArray = kind.EndsWith("[]");
                            property.Type = scalar == "int" ? CustomProperty.TypeKind.Integer : CustomProperty.TypeKind.String;
                            break;
                        case "elementtemplate":
                            file.Templates.Add(new XDataTreeNode(name, Value("Level") ?? throw new FormatException("Level missing")));
                            break;
                        default:
                            throw new FormatException("unknown entry " + words[0]);
                    }
                }
                catch (FormatException e)
                {
                    Runtime.Write("[Host] " + path + ":" + number + ": " + e.Message);
                }
            }
            return file;
        }
    }
}
