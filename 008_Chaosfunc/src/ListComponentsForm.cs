/*
 * Fills a list box with each component note found in the active file, wrapped in
 * DgnNoteElementWrapper. LoadComponents runs when the form is first shown and again on Uppdatera,
 * rebuilding the list and the count label together. Picking an entry hands its note element to
 * DgnHelper.ZoomToElement.
 */
using System;
using System.Collections.Generic;

using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;

using Chaosfunc.FormDataWrappers;
using MSCommon64;

namespace Chaosfunc
{
    /// <summary>
    /// Lists the component notes of the active model; selecting one zooms to it.
    /// </summary>
    public partial class ListComponentsForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        public ListComponentsForm()
        {
            InitializeComponent();
            Text = Globals.FORM_NAME_LIST;
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
        }

        private void ListComponentsForm_Shown(object sender, EventArgs e)
        {
            LoadComponents();
        }

        private void Button_Uppdatera_Click(object sender, EventArgs e)
        {
            LoadComponents();
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ListBox_Komponenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, for example after LoadComponents
            // clears the items. Casting null succeeds, so the check below catches it.
            DgnNoteElementWrapper wrapper = (DgnNoteElementWrapper)ListBox_Komponenter.SelectedItem;
            if (wrapper == null)
                return;
            DgnHelper.ZoomToElement(wrapper.NoteElement, true);
        }

        private void LoadComponents()
        {
            // Clearing first keeps a refresh from adding a second copy of every note.
            ListBox_Komponenter.Items.Clear();
            DRange3d range;
            List<NoteCellHeaderElement> notes = DgnChaosHelper.GetComponentsInFile(false, out range);
            foreach (NoteCellHeaderElement note in notes)
            {
                ListBox_Komponenter.Items.Add(new DgnNoteElementWrapper(note));
            }
            // The count appears in brackets: 12 notes give "(12)", and a file with none gives
            // "(0)", the same as the designer's initial text.
            Label_Antal.Text = "(" + notes.Count.ToString() + ")";
        }
    }
}
