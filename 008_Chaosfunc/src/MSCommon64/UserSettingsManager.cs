using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace MSCommon64
{
    /// <summary>
    /// Dialog state of one dialog, kept per user in "&lt;name&gt;.json" under _USTN_HOMEPREFS as
    /// group → key → value. Without _USTN_HOMEPREFS the state lives only as long as the manager.
    /// </summary>
    public class UserSettingsManager
    {
        private readonly string fileName = null;
        private Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>();

        public UserInterface UI { get; }

        /// <summary>
        /// Loads the stored settings; a missing or unreadable file gives empty settings.
        /// </summary>
        public UserSettingsManager(string name)
        {
            UI = new UserInterface(this);

            string folder = DgnHelper.GetCfgVariable("_USTN_HOMEPREFS");
            if (String.IsNullOrEmpty(folder))
                return;

            fileName = Path.Combine(folder, name + ".json");
            try
            {
                if (File.Exists(fileName))
                    settings = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(fileName)) ?? settings;
            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "UserSettingsManager: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the settings to the user's file; errors are only reported.
        /// </summary>
        public void Save()
        {
            if (fileName == null)
                return;

            try
            {
                File.WriteAllText(fileName, JsonConvert.SerializeObject(settings, Formatting.Indented));
            }
            catch (Exception ex)
            {
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "UserSettingsManager.Save: " + ex.Message);
            }
        }

        internal string GetValue(string group, string key)
        {
            Dictionary<string, string> values;
            string value;
            if (settings.TryGetValue(group ?? "", out values) && values.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        internal void SetValue(string group, string key, string value)
        {
            Dictionary<string, string> values;
            if (!settings.TryGetValue(group ?? "", out values))
            {
                values = new Dictionary<string, string>();
                settings[group ?? ""] = values;
            }
            if (value == null)
                values.Remove(key);
            else
                values[key] = value;
        }
    }
}
