using System.Windows.Forms;

namespace MSCommon64
{
    /// <summary>
    /// Moves dialog control values to and from a UserSettingsManager. The "FromSettings" methods
    /// change a control only when a value is stored; the "SynchSettingsFrom" methods store it.
    /// </summary>
    public class UserInterface
    {
        private readonly UserSettingsManager manager;

        internal UserInterface(UserSettingsManager manager)
        {
            this.manager = manager;
        }

        public void SynchCheckBoxFromSettings(string key, CheckBox checkBox, string group = "")
        {
            bool isChecked;
            if (bool.TryParse(manager.GetValue(group, key), out isChecked))
                checkBox.Checked = isChecked;
        }

        public void SynchSettingsFromCheckBox(string key, CheckBox checkBox, string group = "")
        {
            manager.SetValue(group, key, checkBox.Checked.ToString());
        }

        /// <summary>
        /// Selects the item whose text equals the stored text; the lists must be filled first.
        /// </summary>
        public void SynchComboBoxFromSettings(string key, ComboBox comboBox, string group = "")
        {
            string text = manager.GetValue(group, key);
            if (text == null)
                return;

            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i].ToString() == text)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Stores the text of the selected item; with no selection the stored value is removed.
        /// </summary>
        public void SynchSettingsFromComboBox(string key, ComboBox comboBox, string group = "")
        {
            manager.SetValue(group, key, comboBox.SelectedIndex < 0 ? null : comboBox.SelectedItem.ToString());
        }
    }
}
