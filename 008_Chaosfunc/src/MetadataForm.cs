using System;
using System.Windows.Forms;

namespace Chaosfunc
{
    /// <summary>
    /// Lets the user choose one metadata name for a label line. The names are those that
    /// DgnChaosHelper.GetValueFromMetadata knows; with showAvailable false only the names that
    /// have a value in Data are listed. ReturnValue is the chosen name.
    /// </summary>
    internal partial class MetadataForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        private static readonly string[] MetadataNames =
        {
            "Anläggning", "Beskrivning", "Driftområde", "Entreprenad", "Entreprenör", "Kommun",
            "Märkning", "Placering vägområde", "Rumsbeteckning", "Vägnummer",
            "Valfri 1", "Valfri 2", "Valfri 3", "Valfri 4", "Valfri 5", "Underlittra"
        };

        private readonly bool showAvailable;

        public ComponentFormData Data { get; set; }

        public string ReturnValue { get; private set; }

        public MetadataForm(bool showAvailable)
        {
            InitializeComponent();
            Text = Globals.FORM_NAME_METADATA;
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
            this.showAvailable = showAvailable;
        }

        private void MetadataForm_Shown(object sender, EventArgs e)
        {
            foreach (string name in MetadataNames)
            {
                if (showAvailable || HasValue(name))
                    ListBox_Metadata.Items.Add(name);
            }
            Button_Ok.Enabled = false;
        }

        /// <summary>
        /// True when Data gives a non-empty value for the name; "Anläggning" needs a chosen object.
        /// </summary>
        private bool HasValue(string name)
        {
            if (Data == null || (name == "Anläggning" && Data.Object == null))
                return false;
            return !String.IsNullOrEmpty(DgnChaosHelper.GetValueFromMetadata(name, Data));
        }

        private void ListBox_Metadata_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button_Ok.Enabled = ListBox_Metadata.SelectedIndex >= 0;
        }

        private void ListBox_Metadata_DoubleClick(object sender, EventArgs e)
        {
            if (ListBox_Metadata.SelectedIndex >= 0)
                Button_Ok.PerformClick();
        }

        private void Button_Ok_Click(object sender, EventArgs e)
        {
            ReturnValue = (string)ListBox_Metadata.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
