/*
 * Keeps a user's label settings: an ordered list of metadata name/value items, a text
 * justification and a label ID format, saved as JSON in the user preferences folder. Deserialize
 * loads the file or falls back to defaults, a caller or the settings form edits the object, and
 * Serialize writes it back. The UpdateMetadataValues overloads look up each item's Value by its
 * Name, after which GetValueList returns the values in list order, parallel to GetNameList. The
 * remaining methods turn the two enums into tooltip text, a text-element justification and a
 * dimension style name.
 */
using Bentley.DgnPlatformNET;
using MSCommon64;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Chaosfunc
{
    /// <summary>
    /// One entry of FlagTextList; the settings form creates it with an empty Value, which
    /// UpdateMetadataValues fills in later.
    /// </summary>
    internal class MetadataFlagItem
    {
        private string name;
        private string val;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        internal MetadataFlagItem()
        {
        }

        internal MetadataFlagItem(string _name, string _value)
        {
            Name = _name;
            Value = _value;
        }
    }

    internal class FlagSettings
    {
        internal const int JUST_LEFT = 0;
        internal const int JUST_CENTER = 1;
        internal const int JUST_RIGHT = 2;

        /// <summary>
        /// The order of this list sets the order of the tooltip lines and of the entries in
        /// GetNameList and GetValueList.
        /// </summary>
        public List<MetadataFlagItem> FlagTextList = null;
        public ComponentLabelJustification Justification;
        public ComponentLabelFormat LabelFormat = ComponentLabelFormat.All;

        internal FlagSettings()
        {
            FlagTextList = new List<MetadataFlagItem>();
            Justification = ComponentLabelJustification.Left;
            LabelFormat = ComponentLabelFormat.All;
        }

        /// <summary>
        /// Keeps a reference to the given list rather than a copy, so later changes to that list
        /// show up here.
        /// </summary>
        internal FlagSettings(List<MetadataFlagItem> flagText, ComponentLabelJustification justification, ComponentLabelFormat componentFormat)
        {
            FlagTextList = flagText;
            Justification = justification;
            LabelFormat = componentFormat;
        }

        internal void Serialize()
        {
            // The file name is appended directly to the variable's value, and Deserialize builds
            // the same path the same way, so the two must stay in step.
            var userFolderPath = DgnHelper.GetCfgVariable("_USTN_HOMEPREFS");

            string jsonFile = userFolderPath + "Flagsettings.json";

            JsonSerializer serializer = new JsonSerializer();
            // Null members, such as a null FlagTextList or a null item Name, are left out of the
            // JSON instead of being written as null.
            serializer.NullValueHandling = NullValueHandling.Ignore;

            using (StreamWriter sw = new StreamWriter(jsonFile))
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                // Replaces any existing file. Json.NET writes the public fields but not the
                // consts, and it writes enums as numbers by default, so Justification is stored as
                // 0, 6 or 12.
                serializer.Serialize(writer, this);
            }
        }

        internal static FlagSettings Deserialize()
        {
            FlagSettings settings = new FlagSettings();

            var userFolderPath = DgnHelper.GetCfgVariable("_USTN_HOMEPREFS");

            string jsonFile = userFolderPath + "Flagsettings.json";

            // With no saved file, the constructor defaults are returned: an empty list, Left and
            // All.
            if(!File.Exists(jsonFile))
            {
                return settings;
            }

            JsonSerializer serializer = new JsonSerializer();
            serializer.NullValueHandling = NullValueHandling.Ignore;

            // A read or parse error is shown to the user and the defaults are kept, so the caller
            // gets an object back instead of an exception.
            try
            {
                using (StreamReader sw = new StreamReader(jsonFile))
                using (JsonReader reader = new JsonTextReader(sw))
                {
                    settings = (FlagSettings)serializer.Deserialize(reader, settings.GetType());
                }
            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "DeserializeFlags: " + ex.Message);
            }

            return settings;
        }

        /// <summary>
        /// Refreshes each item's Value from the form data. A null lookup empties the value, and a
        /// null data argument changes nothing.
        /// </summary>
        internal void UpdateMetadataValues(ComponentFormData data)
        {
            if (data != null)
            {
                foreach (MetadataFlagItem item in this.FlagTextList)
                {
                    item.Value = DgnChaosHelper.GetValueFromMetadata(item.Name, data);
                }
            }
            
        }

        /// <summary>
        /// Same as the form-data overload, with the values looked up on a component instead; a null
        /// component changes nothing.
        /// </summary>
        internal void UpdateMetadataValues(Bratenix.Chaos.WebServices.Service.Api.Model.Component.IComponent component)
        {
            if (component != null)
            {
                foreach (MetadataFlagItem item in this.FlagTextList)
                {
                    item.Value = DgnChaosHelper.GetValueFromMetadata(item.Name, component);
                }
            }
        }

        /// <summary>
        /// Builds one "[Name]" line per item, or "[Inga metadata]" when the list is empty, then
        /// adds a format and justification line. For example, items A and B with Project and Right
        /// give "[A]", "[B]" and "ID=Projekt : Justering=Höger". Both All and None show as
        /// Komplett, and any justification other than Left or Right shows as Mitt.
        /// </summary>
        internal string GetAsToolTip()
        {
            string tooltip = "";

            foreach (MetadataFlagItem item in FlagTextList)
            {
                 tooltip = tooltip + "[" + item.Name + "]" + Environment.NewLine;
            }

            tooltip = (tooltip.Length == 0) ? "[Inga metadata]" + Environment.NewLine : tooltip;

            var label = "ID=Komplett";
            if(this.LabelFormat == ComponentLabelFormat.Project)
            {
                label = "ID=Projekt";
            }
            else if (this.LabelFormat == ComponentLabelFormat.System)
            {
                label = "ID=System";
            }

            var justification = "Justering=Mitt";
            if (this.Justification == ComponentLabelJustification.Left)
            {
                justification = "Justering=Vänster";
            }
            else if (this.Justification == ComponentLabelJustification.Right)
            {
                justification = "Justering=Höger";
            }

            var strFlag = tooltip + label + " : " + justification;

            return strFlag;
        }

        internal List<string> GetNameList()
        {
            List<string> nameList = new List<string>();

            foreach (MetadataFlagItem item in FlagTextList)
            {
                nameList.Add(item.Name);
            }

            return nameList;
        }

        internal List<string> GetValueList()
        {
            List<string> valueList = new List<string>();

            foreach (MetadataFlagItem item in this.FlagTextList)
            {
                valueList.Add(item.Value);
            }

            return valueList;
        }

        /// <summary>
        /// Every case maps to a top-aligned justification; Left and any unnamed value give LeftTop.
        /// </summary>
        internal TextElementJustification GetMSJustification()
        {
            TextElementJustification tej = TextElementJustification.LeftTop;
            switch(this.Justification)
            {
                case ComponentLabelJustification.Center:
                    tej = TextElementJustification.CenterTop;
                    break;
                case ComponentLabelJustification.Right:
                    tej = TextElementJustification.RightTop;
                    break;

                default:
                    tej = TextElementJustification.LeftTop;
                    break;
            }

            return tej;
        }

        internal string GetDimensionStyleName()
        {
            string just = "Undefined";
            switch (this.Justification)
            {
                case ComponentLabelJustification.Left:
                    just = "Component_Left";
                    break;
                case ComponentLabelJustification.Center:
                    just = "Component_Center";
                    break;
                case ComponentLabelJustification.Right:
                    just = "Component_Right";
                    break;
                
            }

            return just;
        }

        internal enum ComponentLabelFormat
        {
            None,
            All,
            Project,
            System
        }

        /// <summary>
        /// The explicit numbers are what the JSON file stores, so changing them changes how saved
        /// files are read back.
        /// </summary>
        internal enum ComponentLabelJustification
        {
            Left = 0,
            Center = 6,
            Right = 12
        }
    }
}
