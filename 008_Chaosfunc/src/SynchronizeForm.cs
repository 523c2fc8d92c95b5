/*
 * Compares component note cells in the active DGN file with component records fetched from Chaos,
 * and lets the user push corrections in either direction. A check started from Button_CheckFile
 * reads the file's note cells and fetches Chaos components for a view, fence or whole-file range.
 * It fills ListBox_Flyttade with components whose XY position differs and, in whole-file mode
 * only, ListBox_Borttagna with notes that have no matching record. The counters nMoved and
 * nDeleted mirror those lists and drive the count labels. Button_Synkronisera then writes drawing
 * positions back to Chaos and deletes listed notes, so the lists hold nothing until a check has
 * run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MSCommon64;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.MstnPlatformNET;
using Bentley.ECObjects.Schema;
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Chaosfunc.FormDataWrappers;

namespace Chaosfunc
{
    /// <summary>
    /// Hosted in MicroStation through the Adapter base class, which the constructor attaches as a
    /// top-level form.
    /// </summary>
    public class SynchronizeForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        #region Field definitions

        /// <summary>
        /// ListBox_Flyttade holds ComponentWrapper items built from Chaos components and
        /// ListBox_Borttagna holds DgnNoteElementWrapper items built from drawing note cells; the
        /// selection handlers and synchronize methods cast back to exactly these types.
        /// </summary>
        private ListBox ListBox_Flyttade;
        private GroupBox GroupBox_Moved;
        private GroupBox GroupBox_Deleted;
        private ListBox ListBox_Borttagna;
        private CheckBox CheckBox_UtforFlyttade;
        private CheckBox CheckBox_UtforBorttagna;
        private Button Button_Close;
        private Button Button_Synkronisera;
        private Label Label_AntalFlyttade;
        private Label Label_AntalBorttagna;
        private Button Button_CheckFile;
        private ComboBox ComboBox_CheckMethod;

        /// <summary>
        /// Each counter starts as the number of entries added to its list during a check and is
        /// decremented once for each item the synchronize step handles, so zero afterwards means
        /// every entry succeeded.
        /// </summary>
        private int nMoved = 0;
        private int nDeleted = 0;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// The title is set after InitializeComponent so it replaces the designer's text, and the
        /// form is then attached to the add-in as a top-level window.
        /// </summary>
        public SynchronizeForm()
        {
            InitializeComponent();
            this.Text = "Synkronisera Komponenter";
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
        }

        #endregion

        #region Control eventhandlers

        private void SynchronizeForm_Shown(object sender, EventArgs e)
        {
            // The item order must match the RangeCheckMethod values, because the selected index is
            // cast straight to that enum.
            ComboBox_CheckMethod.Items.Add("Vy");
            ComboBox_CheckMethod.Items.Add("Fence");
            ComboBox_CheckMethod.Items.Add("Hela filen");
            // Setting the index raises SelectedIndexChanged, which disables the deleted-components
            // group for the default View mode.
            ComboBox_CheckMethod.SelectedIndex = (int)RangeCheckMethod.View;
        }

        private void Button_CheckFile_Click(object sender, EventArgs e)
        {
            // Both lists and their counters are reset together, so the labels written at the end
            // of the check match the lists.
            ListBox_Flyttade.Items.Clear();
            ListBox_Borttagna.Items.Clear();
            nMoved = 0;
            nDeleted = 0;
            LoadComponentsFast((RangeCheckMethod)ComboBox_CheckMethod.SelectedIndex);
        }

        private void ComboBox_CheckMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadComponentsFast adds deletion candidates only for a whole-file check, so the
            // deleted group is enabled only for All.
            if (ComboBox_CheckMethod.SelectedIndex == (int)RangeCheckMethod.All)
            {
                GroupBox_Deleted.Enabled = true;
                Label_AntalBorttagna.Enabled = true;
                CheckBox_UtforBorttagna.Enabled = true;
                ListBox_Borttagna.Enabled = true;
            }
            else
            {
                GroupBox_Deleted.Enabled = false;
                Label_AntalBorttagna.Enabled = false;
                CheckBox_UtforBorttagna.Enabled = false;
                ListBox_Borttagna.Enabled = false;
            }
        }
       private void ListBox_Flyttade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected.
            ComponentWrapper wrapper  = (ComponentWrapper)ListBox_Flyttade.SelectedItem;
            if (wrapper == null)
                return;
            IComponent comp = wrapper.Object;
            // The drawing element is looked up again from the component's object and component ids
            // rather than stored in the wrapper, then zoomed to.
            Bentley.DgnPlatformNET.Elements.Element el = DgnChaosHelper.FindComponentElement(
                                                            comp.Metadata.ObjektId,
                                                            comp.Metadata.KomponentId);
            DgnHelper.ZoomToElement(el, true);
        }

        private void ListBox_Borttagna_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deletion entries already carry the note element, so no lookup is needed before
            // zooming.
            DgnNoteElementWrapper wrapper = (DgnNoteElementWrapper)ListBox_Borttagna.SelectedItem;
            if (wrapper == null)
                return;
            var note = wrapper.NoteElement;
            DgnHelper.ZoomToElement(note, true);
        }
        private void Button_Synkronisera_Click(object sender, EventArgs e)
        {
            // Each half runs only when its checkbox is ticked, and moved components are handled
            // before deletions.
            if (CheckBox_UtforFlyttade.Checked)
            {
                SynchronizeMovedComponents();
            }
            if (CheckBox_UtforBorttagna.Checked)
            {
                SynchronizeDeletedComponents();
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// The values equal the ComboBox_CheckMethod item indices: 0 Vy, 1 Fence, 2 Hela filen.
        /// </summary>
        private enum RangeCheckMethod : int
        {
            View = 0,
            Fence = 1,
            All = 2
        }
        /// <summary>
        /// Runs one check. It reads all component note cells in the file, fetches Chaos components
        /// in a single query limited to the chosen range, then pairs each note with a record by
        /// object and component id. Results are appended to the two lists and counters, which the
        /// caller clears first.
        /// </summary>
        private void LoadComponentsFast(RangeCheckMethod method)
        {
            DRange3d range = new Bentley.GeometryNET.DRange3d();
            IEnumerable<IComponent> components = null;

            //Läs in alla komponenter i filen
            if (method == RangeCheckMethod.Fence && !FenceManager.IsFenceActive)
            {
                // Fence mode stops here when no fence is active, before the file is read, because
                // GetCheckRange needs the fence points.
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Det finns inget fence definierat",
                                       "", OutputMessageAlert.Balloon);
                return;
            }
            // Every component note cell in the file is read whatever the method; the range
            // returned here is replaced on the next line by the range of the chosen method.
            List<NoteCellHeaderElement> noteCells = DgnChaosHelper.GetComponentsInFile(false, out range);
            range = GetCheckRange(method);
            // The warning fires for any whole-file check, or when the range diagonal exceeds
            // 10000; a range 8000 by 7000 has a diagonal of about 10630 and asks for confirmation.
            // Cancel leaves the cleared lists empty.
            if (range.DiagonalVector.Magnitude > 10000.0 || method == RangeCheckMethod.All)
            {
                String msg = String.Format("Sökningen täcker ett mycket stort område." +
                                                Environment.NewLine + "Detta kan ta lång tid att hämta från Chaos" + Environment.NewLine +
                                                "Vill du fortsätta?");
                if (MessageBox.Show(msg, "Varning", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // The note cells are reduced to one common ID string, which is split into the name
            // parts used as the Chaos query filter.
            string cID = DgnChaosHelper.GetCommonIDString(noteCells, true);
            DgnHelper.ShowMessage(OutputMessagePriority.Debug, "Common string is: " + cID, "", OutputMessageAlert.None);
            try
            {
                string lan, @object, area, location, system, subSystem;
                DgnChaosHelper.ParseComponentName(cID, out lan, out @object, out area, out location, out system, out subSystem);
                // The range is sent only for View and Fence; a whole-file check queries without a
                // range.
                components = ChaosFuncHelper.GetComponents(lan, @object, area, location, system, subSystem, null,
                            method != RangeCheckMethod.All ? (DRange3d?)range : null);
            }
            catch (Exception E)
            {
                // Any failure in parsing or fetching ends the check with empty lists and the count
                // labels left from the previous run.
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kan inte hämta komponenter för modellområdet: " + E.Message, "", OutputMessageAlert.None);
                return;
            }

            //Och jämför mot valda komponenter i filen
            int nComp = 0;
            DgnHelper.ShowMessage(OutputMessagePriority.Info, "Kontrollerar komponenter...", "", OutputMessageAlert.None);
            // Each note is matched by a linear scan of the fetched components, so the work grows
            // with notes times components.
            foreach (NoteCellHeaderElement item in noteCells)
            {
                DPoint3d org;
                bool found = false;
                DgnHelper.ShowMessage(OutputMessagePriority.TempRight, "Kontrollerar komponent " + (++nComp).ToString(), "", OutputMessageAlert.None);
                var chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(item);
                foreach (IComponent component in components)
                {
                    // A match needs both the object id and the component id to agree, and the
                    // break below stops at the first match.
                    if (chaosInfo.ObjectId == component.Metadata.ObjektId && chaosInfo.ComponentId == component.Metadata.KomponentId)
                    {
                        found = true;
                        // When the origin can't be read the note still counts as found, so it is
                        // listed neither as moved nor as deleted.
                        if (DgnChaosHelper.TryGetComponentOrigin(item, out org))
                        {
                            // The axes are swapped: Metadata.Y becomes drawing X and Metadata.X
                            // becomes drawing Y, so Metadata X 6580000, Y 150000 gives the point
                            // (150000, 6580000).
                            DPoint3d fromDb = new DPoint3d(component.Metadata.Y, component.Metadata.X,
                                                           component.Metadata.Z);
                            // Only XY is compared, as in LoadComponentsSlow; a note at another
                            // elevation than the database Z is not moved.
                            if (!org.IsWithinToleranceXY(fromDb, Globals.CoordinateTolerance))
                            {
                                // Both points are logged with three decimals to show which
                                // coordinates differed.
                                string msg = String.Format("{0:0.000}, {1:0.000}, {2:0.000} != {3:0.000}, {4:0.000}, {5:0.000}",
                                                           org.X, org.Y, org.Z, fromDb.X, fromDb.Y, fromDb.Z);
                                DgnHelper.ShowMessage(OutputMessagePriority.Info, msg, "", OutputMessageAlert.None);
                                // The Chaos component is listed, not the drawing element;
                                // SynchronizeMovedComponents finds the element again by its ids.
                                ListBox_Flyttade.Items.Add(new ComponentWrapper(component));
                                nMoved++;
                            }
                        }
                        else
                        {
                            DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kan inte hämta placeringspunkten för komponent: " +
                                               component.Metadata.KomponentNamn, "", OutputMessageAlert.None);
                        }
                        break;
                    }
                }
                //Komponenten textobjektet inte kunde hittas i Chaos, ska vi ta bort elementet?
                if (!found && method == RangeCheckMethod.All)
                {
                    // Only a whole-file query is sent without a range, so only then is a note
                    // without a matching record listed for deletion.
                    ListBox_Borttagna.Items.Add(new DgnNoteElementWrapper(item));
                    nDeleted++;
                }
            }
            // The labels show counts in parentheses, for example (3).
            Label_AntalFlyttade.Text = "(" + nMoved.ToString() + ")";
            Label_AntalBorttagna.Text = "(" + nDeleted.ToString() + ")";
            // A single space overwrites the temporary progress text.
            DgnHelper.ShowMessage(OutputMessagePriority.TempRight, " ", "", OutputMessageAlert.None);
            DgnHelper.ShowMessage(OutputMessagePriority.Info, "Alla komponenter kontrollerade", "", OutputMessageAlert.Balloon);
        }

        /// <summary>
        /// Queries Chaos once per note by its ids instead of once for a range. Any exception,
        /// including ElementAt(0) throwing on an empty result, puts the note on the deletion list.
        /// It neither clears the lists nor resets the counters itself.
        /// </summary>
        private void LoadComponentsSlow()
        {
            DRange3d range = new Bentley.GeometryNET.DRange3d();
            List<NoteCellHeaderElement> noteCells = DgnChaosHelper.GetComponentsInFile(false, out range);
            // The wait cursor is shown for the duration of the per-note queries.
            base.UseWaitCursor = true;
            int nCompare = 0;
            foreach (NoteCellHeaderElement item in noteCells)
            {
                var chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(item);
                DgnHelper.ShowMessage(OutputMessagePriority.TempLeft, "Kontrollerar komponent " + (++nCompare).ToString(), "", OutputMessageAlert.None);
                try
                {
                    IEnumerable<IComponent> components = ChaosFuncHelper.GetComponent(
                                                                chaosInfo.ObjectId,
                                                                chaosInfo.ComponentId);
                    IComponent chaosData = components.ElementAt(0);
                    DPoint3d org;
                    if (DgnChaosHelper.TryGetComponentOrigin(item, out org))
                    {
                        // This uses the same swapped X/Y mapping as the range-based check.
                        DPoint3d fromDb = new DPoint3d(chaosData.Metadata.Y, chaosData.Metadata.X, chaosData.Metadata.Z);
                        if (!org.IsWithinToleranceXY(fromDb, Globals.CoordinateTolerance))
                        {
                            ListBox_Flyttade.Items.Add(new ComponentWrapper(chaosData));
                            nMoved++;
                        }
                    }
                    else
                    {
                        DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kan inte hämta komponentorigo från komponenttexten.", "", OutputMessageAlert.None);
                    }
                }
                catch (Exception E)
                {
                    DgnHelper.ShowMessage(OutputMessagePriority.Error,
                            "GetComponent(" + chaosInfo.ObjectId.ToString() + "," + chaosInfo.ComponentId.ToString() + "): " + E.Message,
                            "", OutputMessageAlert.None);
                    ListBox_Borttagna.Items.Add(new DgnNoteElementWrapper(item));
                    nDeleted++;
                }
            }
            base.UseWaitCursor = false;
            Label_AntalFlyttade.Text = "(" + nMoved.ToString() + ")";
            Label_AntalBorttagna.Text = "(" + nDeleted.ToString() + ")";
            DgnHelper.ShowMessage(OutputMessagePriority.TempLeft, " ", "", OutputMessageAlert.None);
        }

        /// <summary>
        /// For each listed component, reads the current origin of its note, writes it into the
        /// Chaos metadata and saves. Entries whose element or origin can't be found are skipped and
        /// keep nMoved above zero.
        /// </summary>
        private void SynchronizeMovedComponents()
        {
            foreach (object item in ListBox_Flyttade.Items)
            {
                DPoint3d dgnOrg;
                ComponentWrapper cw = (ComponentWrapper)item;
                IComponent component = cw.Object;
                Bentley.DgnPlatformNET.Elements.Element el = DgnChaosHelper.FindComponentElement(
                                                                     component.Metadata.ObjektId,
                                                                     component.Metadata.KomponentId);
                if (el != null)
                {
                    if (DgnChaosHelper.TryGetComponentOrigin(el, out dgnOrg))
                    {
                        // Drawing Y goes to Metadata.X and drawing X to Metadata.Y, mirroring how
                        // fromDb is built during the check.
                        component.Metadata.X = dgnOrg.Y;
                        component.Metadata.Y = dgnOrg.X;
                        component.Metadata.Z = dgnOrg.Z;
                        ChaosFuncHelper.SaveComponent(component);
                        // The label is decremented after each save, so it shows how many remain.
                        Label_AntalFlyttade.Text = "(" + (--nMoved).ToString() + ")";
                    }
                }
            }
            // The list is cleared and the checkbox unticked only when every entry was saved;
            // otherwise the list is kept and a dialog reports it.
            if (nMoved == 0)
            {
                ListBox_Flyttade.Items.Clear();
                CheckBox_UtforFlyttade.Checked = false;
            }
            else
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kunde inte hantera alla komponenter", "", OutputMessageAlert.Dialog);
            }
        }

        /// <summary>
        /// Deletes each listed note element and decrements nDeleted once for each one that
        /// DeleteNoteElement reports as removed.
        /// </summary>
        private void SynchronizeDeletedComponents()
        {
            foreach (object item in ListBox_Borttagna.Items)
            {
                DgnNoteElementWrapper ptd = (DgnNoteElementWrapper)item;
                string s = ptd.ToString();
                Bentley.DgnPlatformNET.Elements.Element el = ptd.NoteElement;
                if (DgnChaosHelper.DeleteNoteElement(el))
                    nDeleted--;
            }
            // The list is cleared only when every deletion succeeded; otherwise a dialog warns and
            // the list is left as it was.
            if (nDeleted == 0)
            {
                Label_AntalBorttagna.Text = "(0)";
                ListBox_Borttagna.Items.Clear();
                CheckBox_UtforBorttagna.Checked = false;
            }
            else
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Kunde inte hantera alla element", "", OutputMessageAlert.Dialog);
            }
        }

        /// <summary>
        /// Builds the 2D range sent with the query. View uses the active viewport's extents, and
        /// Fence takes the minimum and maximum of the fence points and converts both corners with
        /// FromUor. All matches no case and returns the default-constructed range, which
        /// LoadComponentsFast does not send.
        /// </summary>
        private DRange3d GetCheckRange(RangeCheckMethod method)
        {
            DRange3d range = new Bentley.GeometryNET.DRange3d();

            switch (method)
            {
                case RangeCheckMethod.View:
                    double xMin = 0.0, yMin = 0.0, xMax = 0.0, yMax = 0.0;
                    DgnHelper.GetViewRange(Session.GetActiveViewport().GetViewInformation().ViewNumber,
                                           ref xMin, ref yMin, ref xMax, ref yMax);
                    range.Low = new DPoint3d(xMin, yMin);
                    range.High = new DPoint3d(xMax, yMax);
                    break;
                case RangeCheckMethod.Fence:
                    DPoint3d[] fenceRange = DgnHelper.GetFencePoints();
                    // Corners are taken per axis, so a rotated or polygonal fence becomes its
                    // axis-aligned bounding box; only X and Y are given.
                    range.Low = new DPoint3d(fenceRange.Min(pnt => pnt.X), fenceRange.Min(pnt => pnt.Y));
                    range.Low = DgnHelper.FromUor(range.Low);
                    range.High = new DPoint3d(fenceRange.Max(pnt => pnt.X), fenceRange.Max(pnt => pnt.Y));
                    range.High = DgnHelper.FromUor(range.High);
                    break;
            }
            return range;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ListBox_Flyttade = new System.Windows.Forms.ListBox();
            this.GroupBox_Moved = new System.Windows.Forms.GroupBox();
            this.Label_AntalFlyttade = new System.Windows.Forms.Label();
            this.CheckBox_UtforFlyttade = new System.Windows.Forms.CheckBox();
            this.GroupBox_Deleted = new System.Windows.Forms.GroupBox();
            this.Label_AntalBorttagna = new System.Windows.Forms.Label();
            this.CheckBox_UtforBorttagna = new System.Windows.Forms.CheckBox();
            this.ListBox_Borttagna = new System.Windows.Forms.ListBox();
            this.Button_Close = new System.Windows.Forms.Button();
            this.Button_Synkronisera = new System.Windows.Forms.Button();
            this.Button_CheckFile = new System.Windows.Forms.Button();
            this.ComboBox_CheckMethod = new System.Windows.Forms.ComboBox();
            this.GroupBox_Moved.SuspendLayout();
            this.GroupBox_Deleted.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListBox_Flyttade
            // 
            this.ListBox_Flyttade.FormattingEnabled = true;
            this.ListBox_Flyttade.Location = new System.Drawing.Point(6, 19);
            this.ListBox_Flyttade.Name = "ListBox_Flyttade";
            this.ListBox_Flyttade.Size = new System.Drawing.Size(319, 329);
            this.ListBox_Flyttade.TabIndex = 0;
            this.ListBox_Flyttade.SelectedIndexChanged += new System.EventHandler(this.ListBox_Flyttade_SelectedIndexChanged);
            // 
            // GroupBox_Moved
            // 
            this.GroupBox_Moved.Controls.Add(this.Label_AntalFlyttade);
            this.GroupBox_Moved.Controls.Add(this.CheckBox_UtforFlyttade);
            this.GroupBox_Moved.Controls.Add(this.ListBox_Flyttade);
            this.GroupBox_Moved.Location = new System.Drawing.Point(12, 16);
            this.GroupBox_Moved.Name = "GroupBox_Moved";
            this.GroupBox_Moved.Size = new System.Drawing.Size(350, 386);
            this.GroupBox_Moved.TabIndex = 2;
            this.GroupBox_Moved.TabStop = false;
            this.GroupBox_Moved.Text = "Flyttade komponenter";
            // 
            // Label_AntalFlyttade
            // 
            this.Label_AntalFlyttade.AutoSize = true;
            this.Label_AntalFlyttade.Location = new System.Drawing.Point(54, 355);
            this.Label_AntalFlyttade.Name = "Label_AntalFlyttade";
            this.Label_AntalFlyttade.Size = new System.Drawing.Size(19, 13);
            this.Label_AntalFlyttade.TabIndex = 2;
            this.Label_AntalFlyttade.Text = "(0)";
            // 
            // CheckBox_UtforFlyttade
            // 
            this.CheckBox_UtforFlyttade.AutoSize = true;
            this.CheckBox_UtforFlyttade.Location = new System.Drawing.Point(6, 354);
            this.CheckBox_UtforFlyttade.Name = "CheckBox_UtforFlyttade";
            this.CheckBox_UtforFlyttade.Size = new System.Drawing.Size(49, 17);
            this.CheckBox_UtforFlyttade.TabIndex = 1;
            this.CheckBox_UtforFlyttade.Text = "Utför";
            this.CheckBox_UtforFlyttade.UseVisualStyleBackColor = true;
            // 
            // GroupBox_Deleted
            // 
            this.GroupBox_Deleted.Controls.Add(this.Label_AntalBorttagna);
            this.GroupBox_Deleted.Controls.Add(this.CheckBox_UtforBorttagna);
            this.GroupBox_Deleted.Controls.Add(this.ListBox_Borttagna);
            this.GroupBox_Deleted.Location = new System.Drawing.Point(368, 16);
            this.GroupBox_Deleted.Name = "GroupBox_Deleted";
            this.GroupBox_Deleted.Size = new System.Drawing.Size(350, 386);
            this.GroupBox_Deleted.TabIndex = 3;
            this.GroupBox_Deleted.TabStop = false;
            this.GroupBox_Deleted.Text = "Borttagna komponenter";
            // 
            // Label_AntalBorttagna
            // 
            this.Label_AntalBorttagna.AutoSize = true;
            this.Label_AntalBorttagna.Location = new System.Drawing.Point(56, 355);
            this.Label_AntalBorttagna.Name = "Label_AntalBorttagna";
            this.Label_AntalBorttagna.Size = new System.Drawing.Size(19, 13);
            this.Label_AntalBorttagna.TabIndex = 3;
            this.Label_AntalBorttagna.Text = "(0)";
            // 
            // CheckBox_UtforBorttagna
            // 
            this.CheckBox_UtforBorttagna.AutoSize = true;
            this.CheckBox_UtforBorttagna.Location = new System.Drawing.Point(6, 354);
            this.CheckBox_UtforBorttagna.Name = "CheckBox_UtforBorttagna";
            this.CheckBox_UtforBorttagna.Size = new System.Drawing.Size(49, 17);
            this.CheckBox_UtforBorttagna.TabIndex = 2;
            this.CheckBox_UtforBorttagna.Text = "Utför";
            this.CheckBox_UtforBorttagna.UseVisualStyleBackColor = true;
            // 
            // ListBox_Borttagna
            // 
            this.ListBox_Borttagna.FormattingEnabled = true;
            this.ListBox_Borttagna.Location = new System.Drawing.Point(6, 19);
            this.ListBox_Borttagna.Name = "ListBox_Borttagna";
            this.ListBox_Borttagna.Size = new System.Drawing.Size(319, 329);
            this.ListBox_Borttagna.TabIndex = 0;
            this.ListBox_Borttagna.SelectedIndexChanged += new System.EventHandler(this.ListBox_Borttagna_SelectedIndexChanged);
            // 
            // Button_Close
            // 
            this.Button_Close.Location = new System.Drawing.Point(639, 412);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(79, 31);
            this.Button_Close.TabIndex = 4;
            this.Button_Close.Text = "Stäng";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // Button_Synkronisera
            // 
            this.Button_Synkronisera.Location = new System.Drawing.Point(464, 412);
            this.Button_Synkronisera.Name = "Button_Synkronisera";
            this.Button_Synkronisera.Size = new System.Drawing.Size(169, 31);
            this.Button_Synkronisera.TabIndex = 5;
            this.Button_Synkronisera.Text = "Synkronisera";
            this.Button_Synkronisera.UseVisualStyleBackColor = true;
            this.Button_Synkronisera.Click += new System.EventHandler(this.Button_Synkronisera_Click);
            // 
            // Button_CheckFile
            // 
            this.Button_CheckFile.Location = new System.Drawing.Point(12, 412);
            this.Button_CheckFile.Name = "Button_CheckFile";
            this.Button_CheckFile.Size = new System.Drawing.Size(169, 31);
            this.Button_CheckFile.TabIndex = 7;
            this.Button_CheckFile.Text = "Kontrollera fil";
            this.Button_CheckFile.UseVisualStyleBackColor = true;
            this.Button_CheckFile.Click += new System.EventHandler(this.Button_CheckFile_Click);
            // 
            // ComboBox_CheckMethod
            // 
            this.ComboBox_CheckMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_CheckMethod.FormattingEnabled = true;
            this.ComboBox_CheckMethod.Location = new System.Drawing.Point(187, 418);
            this.ComboBox_CheckMethod.Name = "ComboBox_CheckMethod";
            this.ComboBox_CheckMethod.Size = new System.Drawing.Size(85, 21);
            this.ComboBox_CheckMethod.TabIndex = 8;
            this.ComboBox_CheckMethod.SelectedIndexChanged += new System.EventHandler(this.ComboBox_CheckMethod_SelectedIndexChanged);
            // 
            // SynchronizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 450);
            this.Controls.Add(this.ComboBox_CheckMethod);
            this.Controls.Add(this.Button_CheckFile);
            this.Controls.Add(this.Button_Synkronisera);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.GroupBox_Deleted);
            this.Controls.Add(this.GroupBox_Moved);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SynchronizeForm";
            this.Text = "Synkronisera komponenter";
            this.Shown += new System.EventHandler(this.SynchronizeForm_Shown);
            this.GroupBox_Moved.ResumeLayout(false);
            this.GroupBox_Moved.PerformLayout();
            this.GroupBox_Deleted.ResumeLayout(false);
            this.GroupBox_Deleted.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
