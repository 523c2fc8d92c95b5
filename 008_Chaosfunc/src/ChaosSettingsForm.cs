/*
 * Shows the Chaos settings dialog. The constructor fills the controls from Globals and shows the
 * name of the active model's GCS. Save checks the service address, re-subscribes the add-in's
 * element and selection change handlers according to the event-handling checkbox, and may prompt a
 * Chaos login. If a value changed, it offers to store both values as configuration variables. The
 * event-handling checkbox and the coordinate-system list are created and filled but hidden, so the
 * user can edit only the address.
 */
using System;
using System.Windows.Forms;
using MSCommon64;

namespace Chaosfunc
{
    /// <summary>
    /// Represents form for Chaos settings
    /// </summary>
    public partial class ChaosSettingsForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChaosSettingsForm()
        {
            InitializeComponent();
            //
            // Required to get proper parenting and ModalParent behavior.
            //
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
            //
            TextBox_ChaosServiceUrl.Text = Globals.ChaosServerUrl;
            // Although hidden, the checkbox keeps the current Globals.ChaosEventHandling value,
            // and Button_Save_Click still reads it. Saving therefore applies that value again.
            CheckBox_UseEventHandler.Visible = false;
            CheckBox_UseEventHandler.Checked = Globals.ChaosEventHandling;
            Label_2.Visible = false;
            ComboBox_CoordinateSystem.Visible = false;
            LoadCoordinateSystems();
            // Microstation.
            Bentley.Interop.MicroStationDGN.Application app = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            // The label shows only the active model's GCS name. Nothing in this form changes it,
            // and the hidden combo box below does not set it.
            var gcs = app.ActiveModelReference.GetGCS(true);
            Label_GCS.Text = gcs.Name;
        }

        private void ChaosSettingsForm_Load(object sender, EventArgs e)
        {
            // Center the Form on the DgnDisplay monitor.
            CenterToParent();
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // Save system settings
            bool bchanged = false;
            Uri uriResult;
            if (Uri.TryCreate(TextBox_ChaosServiceUrl.Text, UriKind.Absolute, out uriResult) && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps))
            {
                bchanged = !Globals.ChaosServerUrl.Equals(TextBox_ChaosServiceUrl.Text, StringComparison.CurrentCultureIgnoreCase);
                Globals.ChaosServerUrl = TextBox_ChaosServiceUrl.Text;
                // Both handlers are removed before any re-adding so that a checked box never
                // subscribes them twice. With the box unchecked, this removal alone turns event
                // handling off.
                Chaosfunc.Addin.ElementChangedEvent -= DgnChangeHandler.ElementChangeHandler;
                Chaosfunc.Addin.SelectionChangedEvent -= SelectionChangedHandler.SelectionChangedEvent;
                if (CheckBox_UseEventHandler.Checked)
                {
                    Chaosfunc.Addin.ElementChangedEvent += DgnChangeHandler.ElementChangeHandler;
                    Chaosfunc.Addin.SelectionChangedEvent += SelectionChangedHandler.SelectionChangedEvent;
                    // A login is requested only when no client exists yet. If it fails, the
                    // handlers are removed again and the box is cleared, so Globals then records
                    // event handling as off.
                    if (ChaosFuncHelper.ChaosClient == null)
                    {
                        if (!Commands.DoLogin())
                        {
                            Chaosfunc.Addin.ElementChangedEvent -= DgnChangeHandler.ElementChangeHandler;
                            Chaosfunc.Addin.SelectionChangedEvent -= SelectionChangedHandler.SelectionChangedEvent;
                            CheckBox_UseEventHandler.Checked = false;
                            MessageBox.Show("Kunde inte logga in i Chaos. Händelsehantering kommer inte slås på.", "Varning", MessageBoxButtons.OK);
                        }
                    }
                }
                // The prompt appears only if the URL text or the event-handling state now differs
                // from what Globals held.
                bchanged = (bchanged || !(Globals.ChaosEventHandling == CheckBox_UseEventHandler.Checked));
                Globals.ChaosEventHandling = CheckBox_UseEventHandler.Checked;
                // Save settings permanently
                if (bchanged)
                {
                    // Yes writes both values as configuration variables, with the flag as "True"
                    // or "False" from bool.ToString. No leaves the new values only in Globals.
                    if (MessageBox.Show("Vill du spara ändringarna permanent?", "Information", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DgnHelper.AddConfigurationVariable("CHAOS_SERVER", Globals.ChaosServerUrl, true);
                        DgnHelper.AddConfigurationVariable("CHAOS_EVENTHOOK", Globals.ChaosEventHandling.ToString(), true);
                    }
                }
                // The form closes only after a valid address; an invalid one keeps it open for
                // correction.
                Close();
            }
            else
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Felaktig serveradress: " + TextBox_ChaosServiceUrl.Text, "", Bentley.DgnPlatformNET.OutputMessageAlert.Dialog);
        }

        /// <summary>
        /// Adds twelve SWEREF 99 entries and leaves none selected. Nothing in this class reads the
        /// selection back.
        /// </summary>
        private void LoadCoordinateSystems()
        {
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 TM");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 12 00");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 13 30");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 15 00");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 16 30");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 18 00");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 14 15");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 15 45");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 17 15");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 18 45");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 20 15");
            ComboBox_CoordinateSystem.Items.Add("SWEREF 99 21 45");
            ComboBox_CoordinateSystem.SelectedIndex = -1;
        }
    }
}
