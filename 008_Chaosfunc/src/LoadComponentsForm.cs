/*
 * Lets the user pick filters in cascading combo boxes (site, system, subsystem, component type,
 * owner) plus status check boxes, then fetches components inside the active fence and places a
 * note element for each one that passes the status filter. Each parent selection re-queries the
 * list for the combo boxes below it, and each child combo box keeps a blank first row meaning "no
 * filter". The *Result fields hold the query results in the same order as the combo box rows, so
 * handlers turn a selected index into a result object with ElementAt. Saved selections are
 * restored when the form is shown and saved again when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.GeometryNET;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using MSCommon64;
using IComponent = Bratenix.Chaos.WebServices.Service.Api.Model.Component.IComponent;

using Data = Chaosfunc.FormDataWrappers;

namespace Chaosfunc
{
    public partial class LoadComponentsForm : Adapter
    {
        /// <summary>
        /// One bit per component status, so several statuses can be selected at once in
        /// SelectedStatus and tested with a single AND in CreateComponents.
        /// </summary>
        const uint BITMASK_IDRIFT = 0b0000_0001;
        const uint BITMASK_PLANERAD = 0b0000_0010;
        const uint BITMASK_SKROTAD = 0b0000_0100;

        /// <summary>
        /// Keys under which each combo box selection is stored in the user settings, both when
        /// saving and when restoring.
        /// </summary>
        private readonly string KeyComboAnlaggning = "Anlaggning";
        private readonly string KeyComboSystem = "System";
        private readonly string KeyComboSystemDel = "SystemDel";
        private readonly string KeyComboKomponent = "Komponent";
        private readonly string KeyComboAgare = "Agare";

        private UserSettingsManager mgr = null;
        /// <summary>
        /// Last query results for each combo box. Child lists are offset by one against their combo
        /// box because of the blank first row; ObjectResult has no blank row and maps one to one.
        /// </summary>
        private IEnumerable<IComponentObject> ObjectResult = null;
        private IEnumerable<IComponentSystem> SystemResult = null;
        private IEnumerable<IComponentSubSystem> SubSystemResult = null;
        private IEnumerable<IComponentType> TypeResult = null;
        private IEnumerable<IComponentGroup> GroupResult = null;
        /// <summary>
        /// Selection state shared with FlagSettingsForm when the flag settings dialog opens.
        /// </summary>
        private ComponentFormData Data = null;
        /// <summary>
        /// Stays null until the flag settings dialog returns OK; Button_Ok_Click otherwise loads
        /// the stored settings before creating notes.
        /// </summary>
        private FlagSettings flagSettings = null;
        /// <summary>
        /// Starts with only the "in operation" bit, matching CheckBox_IDrift being checked in
        /// LoadComponentsForm_Shown.
        /// </summary>
        private uint SelectedStatus = BITMASK_IDRIFT;
        
        public LoadComponentsForm()
        {
            InitializeComponent();
            Text = "Ladda Komponenter";
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
            // Settings are stored under the "LoadComponents" name and are read in
            // LoadComponentsForm_Shown and written in LoadComponentsForm_FormClosing.
            mgr = new UserSettingsManager("LoadComponents");
        }

        private void LoadComponentsForm_Shown(object sender, EventArgs e)
        {
            Data = new ComponentFormData();
            BeginEndFormUpdate(true);
            //Add first empty row to combobox.
            ComboBox_TeknisktSystem.Items.Add(new Data.ComponentSystemWrapper(null));
            // The blank rows must exist before LoadAllLists, because selecting "no system" sets
            // ComboBox_TeknisktSystemDel.SelectedIndex to 0, which needs a row 0 to exist.
            ComboBox_TeknisktSystemDel.Items.Add(new Data.ComponentSubSystemWrapper(null));
            ComboBox_Komponentbeteckning.Items.Add(new Data.ComponentTypeWrapper(null));
            ComboBox_Agare.Items.Add(new Data.ComponentGroupWrapper(null));

            // Lists must be filled before SynchDialogFromSettings, otherwise there would be no
            // rows for the saved selections to match.
            LoadAllLists();
            SynchDialogFromSettings(mgr);
            // Closes the BeginUpdate batch opened above; the two calls must stay paired.
            BeginEndFormUpdate(false);
            FlagSettings fs = FlagSettings.Deserialize();
            ToolTip.SetToolTip(Button_VisaMetadata, fs.GetAsToolTip());
            CheckBox_IDrift.Checked = true; // Setting in gui does not trigger event. Do it here to update the parameter "SelectedStatus"
        }

        private void LoadComponentsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mgr != null)
            {
                SynchSettingsFromDialog(mgr);
                mgr.Save();
            }
        }

        private void ComboBox_Anlaggning_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_Anlaggning.SelectedIndex > -1)
            {
                // No blank row in this combo box, so the index maps straight to ObjectResult.
                Data.Object = ObjectResult.ElementAt(ComboBox_Anlaggning.SelectedIndex);
                // A new site changes which systems and owners apply, so both lists are queried
                // again.
                LoadTeknisktSystem();
                LoadAgare();
            }
            else
            {
                Data.Object = null;
            }
        }

        private void ComboBox_TeknisktSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_TeknisktSystem.SelectedIndex > 0)
            {
                // Subtracts one for the blank row: row 3 is the third system, SystemResult element
                // 2.
                Data.System = SystemResult.ElementAt(ComboBox_TeknisktSystem.SelectedIndex - 1);
                LoadTeknisktSystemDel();
            }
            else
            {
                Data.System = null;
                // Clearing the system also resets the subsystem box to its blank row, which in
                // turn clears Data.SubSystem through its own handler.
                ComboBox_TeknisktSystemDel.SelectedIndex = 0;
            }
        }


        private void ComboBox_TeknisktSystemDel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_TeknisktSystemDel.SelectedIndex > 0)
            {
                Data.SubSystem = SubSystemResult.ElementAt(ComboBox_TeknisktSystemDel.SelectedIndex - 1);
                LoadKomponentbeteckning();
            }
            else
            {
                Data.SubSystem = null;
            }
        }

        private void ComboBox_Komponentbeteckning_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void ComboBox_Agare_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void CheckBox_Skrotad_CheckedChanged(object sender, EventArgs e)
        {
            // Checking sets the bit with OR; unchecking flips it with XOR, which clears it because
            // the earlier check had set it. Same pattern in the two handlers below.
            SelectedStatus = CheckBox_Skrotad.Checked ? SelectedStatus | BITMASK_SKROTAD : SelectedStatus ^ BITMASK_SKROTAD;
        }

        private void CheckBox_IDrift_CheckedChanged(object sender, EventArgs e)
        {
            SelectedStatus = CheckBox_IDrift.Checked ? SelectedStatus | BITMASK_IDRIFT : SelectedStatus ^ BITMASK_IDRIFT;
        }


        private void CheckBox_Planerad_CheckedChanged(object sender, EventArgs e)
        {
            SelectedStatus = CheckBox_Planerad.Checked ? SelectedStatus | BITMASK_PLANERAD : SelectedStatus ^ BITMASK_PLANERAD;
        }



        private void Button_VisaMetadata_Click(object sender, EventArgs e)
        {
            // Data is handed over so the dialog can see the current selections.
            FlagSettingsForm form = new FlagSettingsForm(null, true);
            form.Data = Data;
            DialogResult dr = form.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Only an OK result replaces the flag settings and refreshes the tooltip; cancel
                // keeps the previous ones.
                flagSettings = form.ReturnValue;
                ToolTip.SetToolTip(Button_VisaMetadata, flagSettings.GetAsToolTip());
            }
        }


        private void Button_Ok_Click(object sender, EventArgs e)
        {
            // Re-reads every selection from the combo boxes instead of from Data; index 0 in the
            // child boxes yields null, meaning that filter is left out of the query.
            IComponentObject anl = ComboBox_Anlaggning.SelectedIndex >= 0 ? ObjectResult?.ElementAt(ComboBox_Anlaggning.SelectedIndex) : null;
            IComponentSystem sys = ComboBox_TeknisktSystem.SelectedIndex > 0 ? SystemResult?.ElementAt(ComboBox_TeknisktSystem.SelectedIndex - 1) : null;
            IComponentSubSystem subs = ComboBox_TeknisktSystemDel.SelectedIndex > 0 ? SubSystemResult.ElementAt(ComboBox_TeknisktSystemDel.SelectedIndex - 1) : null;
            IComponentType type = ComboBox_Komponentbeteckning.SelectedIndex > 0 ? TypeResult?.ElementAt(ComboBox_Komponentbeteckning.SelectedIndex - 1) : null;
            IComponentGroup group = ComboBox_Agare.SelectedIndex > 0 ? GroupResult?.ElementAt(ComboBox_Agare.SelectedIndex - 1) : null;

            // With the tunnel box unchecked, -2 is passed as the tunnel id; when checked, null is
            // passed.
            int? tunnelId = null;
            if(!CheckBox_includeTunnel.Checked)
                tunnelId = -2;

            // The fence supplies the spatial range of the query, so nothing is fetched without
            // one.
            if (!FenceManager.IsFenceActive)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Information, "Detta kommande kräver ett fence", "", OutputMessageAlert.Balloon);
                return;
            }
            DRange3d range = DgnHelper.GetFencePointsAsRange(true);
            // Large fences need confirmation. The message divides by 1000 and rounds to whole
            // units, so a diagonal of 7200 is shown as "ca 7 km".
            if(range.DiagonalVector.Magnitude > 3000)
            {
                string message = string.Format("Fencet täcker ett område med en utsträckning på ca {0:0} km" + Environment.NewLine + "Detta kan ta lång tid att hämta från Chaos" + Environment.NewLine + "Vill du fortsätta?", range.DiagonalVector.Magnitude / 1000);
                if(MessageBox.Show(message, "Varning", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            
            // Disabled for the whole load and enabled again at the end; an exception thrown before
            // then leaves it disabled.
            Button_Ok.Enabled = false;

            IEnumerable<IComponent> result = ChaosFuncHelper.GetComponents(anl?.Metadata.Lan, anl?.Metadata.Object, null, null, sys?.MainSystem, subs?.SubSystem, type?.KType, range, group?.Group, tunnelId);

            if (CheckBox_MarkeraNyaKomponenter.Checked)
            {
                // The selection set is emptied first so that only the notes created by this load
                // end up selected.
                SelectionSetManager.EmptyAll();
            }
            if (flagSettings == null)
            {
                flagSettings = FlagSettings.Deserialize();
            }
            Stopwatch sw = new Stopwatch();
            sw.Start();
            DgnHelper.ShowMessage(OutputMessagePriority.Information, "Laddar...", "", OutputMessageAlert.None);

            // The checkbox that decides whether notes carry the real ids also decides the level
            // they are placed on.
            LevelHandle noteLevel = DgnHelper.GetLevelByName(CheckBox_SkapaOriginalKomponenter.Checked ? "Komponent" : "Komponentkopia");

            NoteParameters noteParameters = new NoteParameters(flagSettings.GetDimensionStyleName(), noteLevel);
            LoadArguments workerArgs;
            workerArgs.result = result;
            workerArgs.noteParameters = noteParameters;
            
            // Runs synchronously on the UI thread with a null sender, so progress is reported as
            // status messages rather than through a progress form.
            CreateComponents(null, new DoWorkEventArgs(workerArgs));

            
            sw.Stop();
            // Seconds with two decimals: 1234 ms gives 1.23.
            string elapsedTime = string.Format("{0:0.00}", sw.ElapsedMilliseconds / 1000d);

            // The count is of every returned component, including those skipped by the status
            // filter.
            DgnHelper.ShowMessage(OutputMessagePriority.Information, result?.Count() + " komponenter laddade på " + elapsedTime + " sekunder", "", OutputMessageAlert.Balloon);
            DgnHelper.RunKeyinCommand("null");
            Button_Ok.Enabled = true;
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ResetComboBox(ComboBox ComboBox)
        {
            ComboBox.Items.Clear();
            // Clearing the items alone does not guarantee that the selection and displayed text
            // are reset, so both are cleared explicitly.
            ComboBox.SelectedIndex = -1;
            ComboBox.ResetText();
        }

        private void LoadAllLists()
        {
            // The site selection made in LoadAnlaggning raises its change handler, but systems and
            // owners are loaded here again so they are filled even if that event did not run.
            LoadAnlaggning();
            LoadTeknisktSystem();
            LoadAgare();
        }

        private void LoadAnlaggning()
        {
            ComboBox_Anlaggning.Items.Clear();
            
            ObjectResult = ChaosFuncHelper.GetObjects();
            if (ObjectResult != null)
            {
                foreach (IComponentObject object_ in ObjectResult)
                {
                    ComboBox_Anlaggning.Items.Add(new Data.ComponentObjectWrapper(object_));
                }
            }
            // Selecting the first site raises ComboBox_Anlaggning_SelectedIndexChanged whenever
            // the index changes, which loads the dependent lists.
            if (ComboBox_Anlaggning.Items.Count > 0) ComboBox_Anlaggning.SelectedIndex = 0;
        }

        private void LoadTeknisktSystem()
        {
            if (ComboBox_Anlaggning.SelectedIndex < 0)
            {
                return;
            }
            ResetComboBox(ComboBox_TeknisktSystem);
            SystemResult = ChaosFuncHelper.GetSystems(((Data.ComponentObjectWrapper)ComboBox_Anlaggning.SelectedItem).Object);
            // The blank row is added again because ResetComboBox removed it along with the old
            // rows.
            ComboBox_TeknisktSystem.Items.Add(new Data.ComponentSystemWrapper(null));
            if (SystemResult != null)
            {
                foreach (IComponentSystem system in SystemResult)
                {
                    ComboBox_TeknisktSystem.Items.Add(new Data.ComponentSystemWrapper(system));
                }
            }
            // Always at least the blank row here, so this selects "no system" and triggers the
            // reset of the subsystem box.
            if (ComboBox_TeknisktSystem.Items.Count > 0) ComboBox_TeknisktSystem.SelectedIndex = 0;
        }

        private void LoadTeknisktSystemDel()
        {
            if (ComboBox_Anlaggning.SelectedIndex < 0 || ComboBox_TeknisktSystem.SelectedIndex < 0)
            {
                return;
            }
            ResetComboBox(ComboBox_TeknisktSystemDel);
            // With the blank system row selected, the wrapper holds null, so a null main system is
            // passed.
            SubSystemResult = ChaosFuncHelper.GetSubSystems(((Data.ComponentObjectWrapper)ComboBox_Anlaggning.SelectedItem).Object, ((Data.ComponentSystemWrapper)ComboBox_TeknisktSystem.SelectedItem).Object?.MainSystem);
            ComboBox_TeknisktSystemDel.Items.Add(new Data.ComponentSubSystemWrapper(null));
            if (SubSystemResult != null)
            {
                foreach (IComponentSubSystem subSystem in SubSystemResult)
                {
                    ComboBox_TeknisktSystemDel.Items.Add(new Data.ComponentSubSystemWrapper(subSystem));
                }
            }
            if (ComboBox_TeknisktSystemDel.Items.Count > 0) ComboBox_TeknisktSystemDel.SelectedIndex = 0;
        }

        private void LoadKomponentbeteckning()
        {
            if (ComboBox_Anlaggning.SelectedIndex < 0 || ComboBox_TeknisktSystemDel.SelectedIndex < 0)
            {
                return;
            }
            ResetComboBox(ComboBox_Komponentbeteckning);
            TypeResult = ChaosFuncHelper.GetComponentTypes(((Data.ComponentObjectWrapper)ComboBox_Anlaggning.SelectedItem).Object, ((Data.ComponentSubSystemWrapper)ComboBox_TeknisktSystemDel.SelectedItem).Object);
            ComboBox_Komponentbeteckning.Items.Add(new Data.ComponentTypeWrapper(null));
            if (TypeResult != null)
            {
                foreach (IComponentType type in TypeResult)
                {
                    ComboBox_Komponentbeteckning.Items.Add(new Data.ComponentTypeWrapper(type));
                }
            }
            if (ComboBox_Komponentbeteckning.Items.Count > 0) ComboBox_Komponentbeteckning.SelectedIndex = 0;
        }

        private void LoadAgare()
        {
            // Depends on both sites and systems having been queried; called before that, it leaves
            // the owner list unchanged.
            if (ObjectResult == null || SystemResult == null)
            {
                return;
            }
            ResetComboBox(ComboBox_Agare);
            // Only groups the user may read are listed as owners.
            GroupResult = ChaosFuncHelper.GetComponentGroups(((Data.ComponentObjectWrapper)ComboBox_Anlaggning.SelectedItem).Object, Permission.Read);
            ComboBox_Agare.Items.Add(new Data.ComponentGroupWrapper(null));
            if (GroupResult != null)
            {
                foreach (IComponentGroup group in GroupResult)
                {
                    ComboBox_Agare.Items.Add(new Data.ComponentGroupWrapper(group));
                }
            }
            if (ComboBox_Agare.Items.Count > 0) ComboBox_Agare.SelectedIndex = 0;
        }

        /// <summary>
        /// Signature matches a background-worker style callback, but it can also be called directly
        /// with sender null. Returned components are processed in order, and a note is created only
        /// for those whose status bit is set in SelectedStatus.
        /// </summary>
        private void CreateComponents(ProgressForm sender, DoWorkEventArgs e)
        {
            LoadArguments args = (LoadArguments)e.Argument;
            int i = 0;
            // Counting walks the sequence once before the loop enumerates it again.
            int count = args.result.Count();

            try
            {
                foreach (IComponent comp in args.result)
                {
                    uint compStatus;
                    // Any status other than in operation or planned is treated as scrapped.
                    if (comp.Metadata.KomponentStatus == KomponentStatus.IDrift)
                        compStatus = BITMASK_IDRIFT;
                    else if (comp.Metadata.KomponentStatus == KomponentStatus.Planerad)
                        compStatus = BITMASK_PLANERAD;
                    else
                        compStatus = BITMASK_SKROTAD;

                    // True only when the component's status bit is also set in the selection: with
                    // in operation and scrapped checked (0b101), a planned component (0b010) gives
                    // 0 and is skipped.
                    if ((compStatus & SelectedStatus) == compStatus)
                    {
                        Element noteElement = null;
                        ChaosInfo chaosInfo = null;

                        if (CheckBox_SkapaOriginalKomponenter.Checked)
                        {
                            // Create with correct chaosinfo
                            chaosInfo = new ChaosInfo(comp.Metadata.KomponentNamn, comp.Metadata.ObjektId, comp.Metadata.KomponentId);
                        }
                        else
                        {
                            // All components get 0 as Objektid and 0 as KomponentId
                            chaosInfo = new ChaosInfo(comp.Metadata.KomponentNamn, 0, 0);
                        }
                        // The shared flagSettings is rewritten for each component and must be
                        // updated before SetFlagSettings copies it into that component's info.
                        flagSettings.UpdateMetadataValues(comp);

                        chaosInfo.SetFlagSettings(flagSettings);
                        double textStyleHeight;
                        args.noteParameters.TextStyle.GetProperty(TextStyleProperty.Height, out textStyleHeight);
                        // Leader offset in master units: text height times the default offset
                        // factor times the model annotation scale. For example, height 2.5 with
                        // factor 2 and scale 1 gives 5, so the leader end lies 5 units along both
                        // x and y from the component point.
                        double noteOffsetMU = DgnHelper.UOR2MU(textStyleHeight) * Globals.DefaultNoteOffset * DgnHelper.GetActiveModel().GetModelInfo().AnnotationScaleFactor;
                        // The point takes Metadata.Y as its first coordinate and Metadata.X as its
                        // second.
                        DPoint3d midPoint = new DPoint3d(comp.Metadata.Y, comp.Metadata.X, comp.Metadata.Z);
                        DPoint3d end = DPoint3d.Add(midPoint, new DPoint3d(noteOffsetMU, noteOffsetMU, 0));
                        DSegment3d textLine = new DSegment3d(midPoint, end);

                        noteElement = DgnChaosHelper.CreateComponentNoteElement(comp.Metadata.KomponentNamn, textLine, chaosInfo, args.noteParameters, false);
                        // Only notes that were actually created are added to the selection.
                        if (CheckBox_MarkeraNyaKomponenter.Checked & noteElement != null)
                        {
                            SelectionSetManager.AddElement(noteElement, DgnHelper.GetActiveModel());
                        }
                        if (sender == null)
                        {
                            // The counter advances only on this path, and a status message is
                            // shown on every tenth created note.
                            if (++i % 10 == 0)
                            {
                                DgnHelper.ShowMessage(OutputMessagePriority.TempRight, "Laddat " + i, "", OutputMessageAlert.None);                                
                            }
                        }
                        else
                        {
                            sender.SetProgress((i / count) * 100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole loop; notes created so far are kept and the rest
                // are skipped.
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "CreateComponents: " + ex.Message, "", OutputMessageAlert.None);
            }

        }

        /// <summary>
        /// Bundles the query result and note parameters so that both fit into the single Argument
        /// of DoWorkEventArgs.
        /// </summary>
        private struct LoadArguments
        {
            public NoteParameters noteParameters;
            public IEnumerable<IComponent> result;
        }

        /// <summary>
        /// Suspends or resumes redrawing of all five combo boxes; each begin call must be followed
        /// by an end call.
        /// </summary>
        private void BeginEndFormUpdate(bool begin)
        {
            if (begin)
            {
                ComboBox_Anlaggning.BeginUpdate();
                ComboBox_TeknisktSystem.BeginUpdate();
                ComboBox_TeknisktSystemDel.BeginUpdate();
                ComboBox_Komponentbeteckning.BeginUpdate();
                ComboBox_Agare.BeginUpdate();
            }
            else
            {
                ComboBox_Anlaggning.EndUpdate();
                ComboBox_TeknisktSystem.EndUpdate();
                ComboBox_TeknisktSystemDel.EndUpdate();
                ComboBox_Komponentbeteckning.EndUpdate();
                ComboBox_Agare.EndUpdate();
            }
        }

        private void SynchDialogFromSettings(UserSettingsManager mgr)
        {
            if (mgr != null)
            {
                UserInterface ui = mgr.UI;
                // Checked only in debug builds; in a release build a null UI would surface on the
                // next call.
                Debug.Assert(ui != null, "SynchDialogFromSettings UI is null");
                ui.SynchComboBoxFromSettings(KeyComboAnlaggning, ComboBox_Anlaggning);
                ui.SynchComboBoxFromSettings(KeyComboSystem, ComboBox_TeknisktSystem);
                ui.SynchComboBoxFromSettings(KeyComboSystemDel, ComboBox_TeknisktSystemDel);
                ui.SynchComboBoxFromSettings(KeyComboKomponent, ComboBox_Komponentbeteckning);
                ui.SynchComboBoxFromSettings(KeyComboAgare, ComboBox_Agare);
            }
        }

        /// <summary>
        /// Counterpart of SynchDialogFromSettings with the same keys; the values are written to
        /// storage only by the later mgr.Save call.
        /// </summary>
        private void SynchSettingsFromDialog(UserSettingsManager mgr)
        {
            if (mgr != null)
            {
                UserInterface ui = mgr.UI;
                Debug.Assert(ui != null, "SynchSettingsFromDialog UI is null");
                ui.SynchSettingsFromComboBox(KeyComboAnlaggning, ComboBox_Anlaggning);
                ui.SynchSettingsFromComboBox(KeyComboSystem, ComboBox_TeknisktSystem);
                ui.SynchSettingsFromComboBox(KeyComboSystemDel, ComboBox_TeknisktSystemDel);
                ui.SynchSettingsFromComboBox(KeyComboKomponent, ComboBox_Komponentbeteckning);
                ui.SynchSettingsFromComboBox(KeyComboAgare, ComboBox_Agare);
            }
        }
        
    }
}
