using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Chaosfunc.FormDataWrappers;
using MSCommon64;

namespace Chaosfunc
{
    /// <summary>
    /// Modeless form for creating a component (Create), placing a copy note of an existing
    /// component (Copy) or editing the component of a picked note (Edit). The choices are kept in
    /// a ComponentFormData; in Create and Copy mode the action button starts a placement tool whose
    /// first data point is the component point and second the note point.
    /// </summary>
    internal partial class PlaceComponentForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        private ComponentFormMode formMode = ComponentFormMode.Create;
        private ComponentFormData data = new ComponentFormData();
        private FlagSettings flagSettings = null;

        // Edit mode: the component, the note's ChaosInfo and the note's element id.
        private IComponent component = null;
        private ChaosInfo chaosInfo = null;
        private long elementId;

        // True while lists are filled, so the change handlers do not act on the filling itself.
        private bool loading = false;
        private bool isLoaded = false;

        public PlaceComponentForm()
        {
            InitializeComponent();
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
            flagSettings = FlagSettings.Deserialize();
            FormMode = ComponentFormMode.Create;
        }

        /// <summary>
        /// Edit mode for the component of a picked note. The note's own flag settings are used, so
        /// its text keeps the metadata lines it has.
        /// </summary>
        internal PlaceComponentForm(ChaosInfo chaosInfo, long elementId) : this()
        {
            this.chaosInfo = chaosInfo;
            this.elementId = elementId;
            flagSettings = chaosInfo.flagSettings;
            FormMode = ComponentFormMode.Edit;

            component = ChaosFuncHelper.GetComponent(chaosInfo.ObjectId, chaosInfo.ComponentId)?.FirstOrDefault();
            if (component != null)
                data = new ComponentFormData(component);
            else
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte hämta komponenten " + chaosInfo.ComponentName + " från Chaos", "", OutputMessageAlert.Balloon);
        }

        /// <summary>
        /// Sets the window title (which Globals.CheckOpened finds the form by) and the action
        /// button's text. The identity choices are fixed in Edit mode; Copy mode chooses an
        /// existing component instead of a number and has no metadata to write.
        /// </summary>
        internal ComponentFormMode FormMode
        {
            get { return formMode; }
            set
            {
                formMode = value;
                bool create = formMode == ComponentFormMode.Create;
                bool copy = formMode == ComponentFormMode.Copy;
                bool edit = formMode == ComponentFormMode.Edit;

                Text = edit ? Globals.FORM_NAME_EDIT : copy ? Globals.FORM_NAME_COPY : Globals.FORM_NAME_CREATE;
                Button_Ok.Text = edit ? Globals.EDIT_BUTTON_TEXT : copy ? Globals.COPY_BUTTON_TEXT : Globals.CREATE_BUTTON_TEXT;

                foreach (Control control in new Control[] { ComboBox_Anlaggning, ComboBox_Omrade, ComboBox_Placering, ComboBox_TeknisktSystem, ComboBox_TeknisktSystemDel, ComboBox_Komponentbeteckning })
                    control.Enabled = !edit;
                TextBox_Underlittra.Enabled = create;
                ComboBox_Agare.Enabled = create;
                CheckBox_AutoNummer.Enabled = create;
                TextBox_Nummer.Enabled = create && !CheckBox_AutoNummer.Checked;
                TextBox_Nummer.Visible = !copy;
                CheckBox_AutoNummer.Visible = !copy;
                ComboBox_Komponent.Visible = copy;
                GroupBox_Metadata.Enabled = !copy;
            }
        }

        /// <summary>
        /// Replaces the form's values, e.g. with those of a matched component, and refills the
        /// lists so that they show them.
        /// </summary>
        internal void LoadComponentData(ComponentFormData newData)
        {
            data = newData;
            if (isLoaded)
                LoadAll();
        }

        private void PlaceComponentForm_Load(object sender, EventArgs e)
        {
            isLoaded = true;
            ToolTip.SetToolTip(Button_Flagga, flagSettings.GetAsToolTip());
            LoadAll();
        }

        #region Lists

        /// <summary>
        /// In Edit mode the lookups are narrowed to the edited component.
        /// </summary>
        private IComponent Narrow { get { return formMode == ComponentFormMode.Edit ? component : null; } }

        private void LoadAll()
        {
            IComponentObject[] objects = ChaosFuncHelper.GetObjects(Narrow)?.ToArray();
            data.SetObject(objects);
            FillComboBox(ComboBox_Anlaggning, objects, o => new ComponentObjectWrapper(o), o => o.ObjectId == data.ObjectId, false);
            LoadObjectLists();

            loading = true;
            TextBox_Underlittra.Text = data.SubKType;
            CheckBox_AutoNummer.Checked = data.AutoNumber;
            TextBox_Nummer.Text = data.AutoNumber ? "" : data.Number;
            TextBox_Nummer.Enabled = formMode == ComponentFormMode.Create && !data.AutoNumber;
            TextBox_Beskrivning.Text = data.Beskrivning;
            TextBox_Driftomrade.Text = data.Driftomrade;
            TextBox_Rumsbeteckning.Text = data.Rumsbeteckning;
            TextBox_Markning.Text = data.Markning;
            TextBox_Entreprenad.Text = data.Entreprenad;
            TextBox_Entreprenor.Text = data.Entreprenor;
            TextBox_Valfri1.Text = data.Valfri1;
            TextBox_Valfri2.Text = data.Valfri2;
            TextBox_Valfri3.Text = data.Valfri3;
            TextBox_Valfri4.Text = data.Valfri4;
            TextBox_Valfri5.Text = data.Valfri5;
            loading = false;

            SelectionChanged();
        }

        /// <summary>
        /// Everything that depends on the object: areas (and locations), systems (and their
        /// sub-systems and types), groups and the value lists.
        /// </summary>
        private void LoadObjectLists()
        {
            LoadAreas();
            LoadSystems();

            IComponentGroup[] groups = data.Object == null ? null : ChaosFuncHelper.GetComponentGroups(data.Object, formMode == ComponentFormMode.Create ? Permission.Write : Permission.Read)?.ToArray();
            data.SetGroup(groups, false);
            FillComboBox(ComboBox_Agare, groups, g => new ComponentGroupWrapper(g), g => g.Group == data.Group?.Group);

            LoadValueList(ComboBox_Kommun, ValueList.Kommun, data.KommunName);
            LoadValueList(ComboBox_PlaceringVagomrade, ValueList.PlaceringVagomrade, data.PlaceringVagomradeName);
            LoadValueList(ComboBox_Vagnummer, ValueList.Vagnummer, data.VagnummerName);
            ReadValueLists();
        }

        private void LoadAreas()
        {
            IComponentArea[] areas = data.Object == null ? null : ChaosFuncHelper.GetAreas(data.Object, Narrow)?.ToArray();
            data.SetArea(areas, false);
            FillComboBox(ComboBox_Omrade, areas, a => new ComponentAreaWrapper(a), a => a.Area == data.Area?.Area);
            LoadLocations();
        }

        private void LoadLocations()
        {
            IComponentLocation[] locations = data.Object == null || data.Area == null ? null : ChaosFuncHelper.GetLocations(data.Object, data.AreaName, Narrow)?.ToArray();
            data.SetLocation(locations, false);
            FillComboBox(ComboBox_Placering, locations, l => new ComponentLocationWrapper(l), l => l.Location == data.Location?.Location);
        }

        private void LoadSystems()
        {
            IComponentSystem[] systems = data.Object == null ? null : ChaosFuncHelper.GetSystems(data.Object, Narrow?.Metadata.Area, Narrow)?.ToArray();
            data.SetSystem(systems, false);
            FillComboBox(ComboBox_TeknisktSystem, systems, s => new ComponentSystemWrapper(s), s => s.MainSystem == data.System?.MainSystem);
            LoadSubSystems();
        }

        private void LoadSubSystems()
        {
            IComponentSubSystem[] subSystems = data.Object == null || data.System == null ? null : ChaosFuncHelper.GetSubSystems(data.Object, data.SystemName, Narrow)?.ToArray();
            data.SetSubSystem(subSystems, false);
            FillComboBox(ComboBox_TeknisktSystemDel, subSystems, s => new ComponentSubSystemWrapper(s), s => s.SubSystem == data.SubSystem?.SubSystem);
            LoadTypes();
        }

        private void LoadTypes()
        {
            IComponentType[] types = data.Object == null || data.SubSystem == null ? null : ChaosFuncHelper.GetComponentTypes(data.Object, data.SubSystem, Narrow)?.ToArray();
            // SetKType takes type groups, while the lookup returns the types of the first group,
            // so the stored type name is matched here.
            string ktypeName = data.KTypeName;
            data.KType = types?.FirstOrDefault(t => ktypeName != null && string.CompareOrdinal(ktypeName, t.KType) == 0);
            FillComboBox(ComboBox_Komponentbeteckning, types, t => new ComponentTypeWrapper(t), t => t.KType == data.KType?.KType);
        }

        private void LoadValueList(ComboBox comboBox, ValueList valueList, string selectedName)
        {
            IValueListEntry[] values = data.Object == null ? null : ChaosFuncHelper.GetComponentValueList(valueList, data.Object)?.ToArray();
            FillComboBox(comboBox, values, v => new ValueListEntryWrapper(v), v => selectedName != null && v.Name == selectedName);
        }

        /// <summary>
        /// Copy mode: the registry components that match the current choices.
        /// </summary>
        private void LoadCopyComponents()
        {
            IComponent[] components = data.Object == null ? null : ChaosFuncHelper.GetComponents(data.Object.Metadata.Lan, data.Object.Metadata.Object, data.AreaName, data.LocationName, data.SystemName, data.SubSystemName, data.KTypeName)?.ToArray();
            FillComboBox(ComboBox_Komponent, components, c => new ComponentNumberWrapper(c), c => false, false);
        }

        /// <summary>
        /// Fills a list with wrapped items, with a first "*" entry (no choice) unless addEmpty is
        /// false, and selects the item that isSelected picks. Items are compared by their codes,
        /// because the form data keeps its object when a reloaded list holds an equal one.
        /// </summary>
        private void FillComboBox<T>(ComboBox comboBox, IEnumerable<T> items, Func<T, object> wrap, Func<T, bool> isSelected, bool addEmpty = true) where T : class
        {
            bool wasLoading = loading;
            loading = true;
            comboBox.Items.Clear();
            int index = -1;
            if (addEmpty)
                comboBox.Items.Add(wrap(null));
            if (items != null)
            {
                foreach (T item in items)
                {
                    comboBox.Items.Add(wrap(item));
                    if (index < 0 && isSelected(item))
                        index = comboBox.Items.Count - 1;
                }
            }
            comboBox.SelectedIndex = (index < 0 && addEmpty) ? 0 : index;
            loading = wasLoading;
        }

        private void ReadValueLists()
        {
            data.Kommun = (ComboBox_Kommun.SelectedItem as ValueListEntryWrapper)?.Object;
            data.PlaceringVagomrade = (ComboBox_PlaceringVagomrade.SelectedItem as ValueListEntryWrapper)?.Object;
            data.Vagnummer = (ComboBox_Vagnummer.SelectedItem as ValueListEntryWrapper)?.Object;
        }

        private IComponent CopyComponent { get { return (ComboBox_Komponent.SelectedItem as ComponentNumberWrapper)?.Object; } }

        /// <summary>
        /// Refreshes the name preview after a change; Copy mode also refreshes its component list.
        /// </summary>
        private void SelectionChanged()
        {
            if (formMode == ComponentFormMode.Copy)
            {
                LoadCopyComponents();
                UpdateName();
            }
            else if (data.RefreshId)
            {
                UpdateName();
            }
        }

        private void UpdateName()
        {
            string name = formMode == ComponentFormMode.Copy ? CopyComponent?.Metadata.KomponentNamn : ChaosFuncHelper.CreateComponentNameString(data);
            Label_Komponentnamn.Text = name ?? "";
        }

        #endregion

        #region Control eventhandlers

        private void ComboBox_Anlaggning_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.Object = (ComboBox_Anlaggning.SelectedItem as ComponentObjectWrapper)?.Object;
            LoadObjectLists();
            SelectionChanged();
        }

        private void ComboBox_Omrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.Area = (ComboBox_Omrade.SelectedItem as ComponentAreaWrapper)?.Object;
            LoadLocations();
            SelectionChanged();
        }

        private void ComboBox_Placering_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.Location = (ComboBox_Placering.SelectedItem as ComponentLocationWrapper)?.Object;
            SelectionChanged();
        }

        private void ComboBox_TeknisktSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.System = (ComboBox_TeknisktSystem.SelectedItem as ComponentSystemWrapper)?.Object;
            LoadSubSystems();
            SelectionChanged();
        }

        private void ComboBox_TeknisktSystemDel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.SubSystem = (ComboBox_TeknisktSystemDel.SelectedItem as ComponentSubSystemWrapper)?.Object;
            LoadTypes();
            SelectionChanged();
        }

        private void ComboBox_Komponentbeteckning_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.KType = (ComboBox_Komponentbeteckning.SelectedItem as ComponentTypeWrapper)?.Object;
            SelectionChanged();
        }

        private void ComboBox_Agare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.Group = (ComboBox_Agare.SelectedItem as ComponentGroupWrapper)?.Object;
        }

        private void ComboBox_Komponent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            UpdateName();
        }

        private void ComboBox_ValueList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            ReadValueLists();
        }

        private void TextBox_Underlittra_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.SubKType = Globals.EnsureNullIfEmptyOrSpaceString(TextBox_Underlittra.Text);
            SelectionChanged();
        }

        /// <summary>
        /// With auto-numbering no number is sent, and the registry gives the component one.
        /// </summary>
        private void CheckBox_AutoNummer_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.AutoNumber = CheckBox_AutoNummer.Checked;
            data.Number = data.AutoNumber ? null : Globals.EnsureNullIfEmptyOrSpaceString(TextBox_Nummer.Text);
            TextBox_Nummer.Enabled = formMode == ComponentFormMode.Create && !data.AutoNumber;
            SelectionChanged();
        }

        private void TextBox_Nummer_TextChanged(object sender, EventArgs e)
        {
            if (loading || data.AutoNumber) return;
            data.Number = Globals.EnsureNullIfEmptyOrSpaceString(TextBox_Nummer.Text);
            SelectionChanged();
        }

        private void TextBox_Metadata_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            data.Beskrivning = TextBox_Beskrivning.Text;
            data.Driftomrade = TextBox_Driftomrade.Text;
            data.Rumsbeteckning = TextBox_Rumsbeteckning.Text;
            data.Markning = TextBox_Markning.Text;
            data.Entreprenad = TextBox_Entreprenad.Text;
            data.Entreprenor = TextBox_Entreprenor.Text;
            data.Valfri1 = TextBox_Valfri1.Text;
            data.Valfri2 = TextBox_Valfri2.Text;
            data.Valfri3 = TextBox_Valfri3.Text;
            data.Valfri4 = TextBox_Valfri4.Text;
            data.Valfri5 = TextBox_Valfri5.Text;
        }

        /// <summary>
        /// Flag settings chosen for new notes are saved for the user; in Edit mode they belong to
        /// the note and are written with Uppdatera.
        /// </summary>
        private void Button_Flagga_Click(object sender, EventArgs e)
        {
            FlagSettingsForm form = new FlagSettingsForm(flagSettings, false);
            form.Data = data;
            if (form.ShowDialog() == DialogResult.OK)
            {
                flagSettings = form.ReturnValue;
                if (formMode != ComponentFormMode.Edit)
                    flagSettings.Serialize();
            }
            ToolTip.SetToolTip(Button_Flagga, flagSettings.GetAsToolTip());
        }

        private void Button_Ok_Click(object sender, EventArgs e)
        {
            if (formMode == ComponentFormMode.Edit)
            {
                UpdateComponent();
                return;
            }
            if (formMode == ComponentFormMode.Create && Globals.ChaosReadOnly)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Chaos är skrivskyddat (CHAOSFUNC READONLY ON). Inga komponenter skapas.", "", OutputMessageAlert.Balloon);
                return;
            }
            if (!CheckRequired())
                return;

            new PlacementTool(this).InstallTool();
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Create, copy and update

        /// <summary>
        /// Reports the missing choices; true when a component can be created (or, in Copy mode,
        /// when a component to copy is chosen).
        /// </summary>
        private bool CheckRequired()
        {
            List<string> missing = new List<string>();
            if (formMode == ComponentFormMode.Copy)
            {
                if (CopyComponent == null) missing.Add("komponent att kopiera");
            }
            else
            {
                if (data.Object == null) missing.Add("anläggning");
                if (data.Area == null) missing.Add("område");
                if (data.Location == null) missing.Add("placering");
                if (data.System == null) missing.Add("tekniskt system");
                if (data.SubSystem == null) missing.Add("tekniskt system del");
                if (data.KType == null) missing.Add("komponentbeteckning");
                if (!data.AutoNumber && data.Number == null) missing.Add("nummer");
            }
            if (missing.Count > 0)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Välj " + string.Join(", ", missing) + ". Ingen komponent skapas.", "", OutputMessageAlert.Balloon);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called by the placement tool with the segment from the component point to the note
        /// point, in master units. Create writes the component to Chaos and places its note on
        /// level Komponent; Copy places a note without registry ids on level Komponentkopia.
        /// </summary>
        internal void PlaceComponent(DSegment3d segment)
        {
            if (!CheckRequired())
                return;

            if (formMode == ComponentFormMode.Copy)
            {
                IComponent copy = CopyComponent;
                flagSettings.UpdateMetadataValues(copy);
                ChaosInfo copyInfo = new ChaosInfo(copy.Metadata.KomponentNamn, 0, 0);
                copyInfo.SetFlagSettings(flagSettings);
                NoteParameters copyParameters = new NoteParameters(flagSettings.GetDimensionStyleName(), DgnHelper.GetLevelByName(Globals.LEVEL_NAME_COMPONENT_COPY));
                DgnChaosHelper.CreateComponentNoteElement(GetLabel(copy), segment, copyInfo, copyParameters, false);
                return;
            }

            IComponent created = ChaosFuncHelper.CreateComponent(data, segment.StartPoint, out ChaosInfo info);
            if (created == null)
                return;

            flagSettings.UpdateMetadataValues(data);
            info.SetFlagSettings(flagSettings);
            NoteParameters noteParameters = new NoteParameters(flagSettings.GetDimensionStyleName(), DgnHelper.GetLevelByName(Globals.LEVEL_NAME_COMPONENT));
            DgnChaosHelper.CreateComponentNoteElement(GetLabel(created), segment, info, noteParameters, true);
            DgnHelper.ShowMessage(OutputMessagePriority.Info, "Komponenten " + created.Metadata.KomponentNamn + " skapad i Chaos", "", OutputMessageAlert.None);
        }

        /// <summary>
        /// The note's first line: the component name in the format the flag settings give.
        /// </summary>
        private string GetLabel(IComponent c)
        {
            return new ComponentLabel(c.Metadata.KomponentNamn).GetLabel(flagSettings.LabelFormat);
        }

        /// <summary>
        /// Edit mode: saves changed metadata to Chaos, then rewrites the note's text and its
        /// ChaosInfo item with the current flag settings.
        /// </summary>
        private void UpdateComponent()
        {
            if (component == null)
                return;

            if (data.IsMetadataDifferent(new ComponentFormData(component)))
            {
                data.UpdateComponent(component);
                ChaosFuncHelper.SaveComponent(component);
            }

            Element note = null;
            foreach (Element el in DgnHelper.GetActiveModel().GetGraphicElements())
            {
                if (el.ElementId == elementId)
                    note = el;
            }
            if (note == null)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kan inte hitta texten för komponenten " + chaosInfo.ComponentName + " i modellen", "", OutputMessageAlert.Balloon);
                return;
            }

            flagSettings.UpdateMetadataValues(data);
            DgnChaosHelper.UpdateTextElement(note, GetLabel(component), flagSettings);
            DgnHelper.ShowMessage(OutputMessagePriority.Info, "Komponenten " + component.Metadata.KomponentNamn + " uppdaterad", "", OutputMessageAlert.None);
        }

        #endregion

        /// <summary>
        /// Placement tool started by the action button: the first data point is the component
        /// point, the second the note point. It then starts again for the next component until
        /// reset.
        /// </summary>
        private class PlacementTool : DgnElementSetTool
        {
            private readonly PlaceComponentForm form;
            private DPoint3d componentPoint;
            private bool hasComponentPoint = false;

            internal PlacementTool(PlaceComponentForm form) : base()
            {
                this.form = form;
            }

            protected override string GetToolName()
            {
                return "Placera Komponent";
            }

            protected override void SetupAndPromptForNextAction()
            {
                NotificationManager.OutputPrompt(hasComponentPoint ? "Ange textens position..." : "Ange komponentens position...");
            }

            protected override bool OnDataButton(DgnButtonEvent ev)
            {
                if (!hasComponentPoint)
                {
                    componentPoint = ev.Point;
                    hasComponentPoint = true;
                    SetupAndPromptForNextAction();
                    return true;
                }

                // Data points come in UORs; the note and the registry take master units.
                form.PlaceComponent(new DSegment3d(DgnHelper.FromUor(componentPoint), DgnHelper.FromUor(ev.Point)));
                new PlacementTool(form).InstallTool();
                return true;
            }

            /// <summary>
            /// A reset after the component point starts over; a reset before it ends the tool.
            /// </summary>
            protected override bool OnResetButton(DgnButtonEvent ev)
            {
                if (hasComponentPoint)
                    new PlacementTool(form).InstallTool();
                else
                    ExitTool();
                return true;
            }

            public override StatusInt OnElementModify(Element element)
            {
                return StatusInt.Error;
            }

            protected override void OnRestartTool()
            {
                new PlacementTool(form).InstallTool();
            }
        }
    }
}
