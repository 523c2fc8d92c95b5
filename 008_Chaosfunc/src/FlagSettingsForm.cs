/*
 * Dialog for editing a FlagSettings object: a list of metadata entries that can be added, edited,
 * removed and reordered, plus a label ID format and a text justification. The constructor uses the
 * given settings or loads the saved ones, and Shown fills the controls from them. Format and
 * justification changes are written straight into that object, while list changes stay in the list
 * box until FormClosing copies them into FlagTextList. ReturnValue then hands back the edited
 * object.
 */
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.WinForms;
using Chaosfunc.FormDataWrappers;
using MSCommon64;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chaosfunc
{
    internal class FlagSettingsForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        private Label Label_Justering;
        private ListBox ListBox_Flaggor;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button Button_Ok;
        private Button Button_Cancel;
        private RadioButton RadioButton_Komplett;
        private RadioButton RadioButton_System;
        private RadioButton RadioButton_Projekt;
        private Button Button_LeftJust;
        private Button Button_RightJust;
        private Button Button_CenterJust;
        private Button Button_Add;
        private Button Button_Remove;
        private Button Button_Edit;
        private Button Button_MoveDown;
        private Button Button_MoveUp;

        /// <summary>
        /// Returns the object the form edits in place, not a copy, so an instance passed to the
        /// constructor is changed as well.
        /// </summary>
        internal FlagSettings ReturnValue { get { return this.flagSettings; } }
        /// <summary>
        /// Only passed on to each MetadataForm that Add and Edit open; it stays null unless set.
        /// </summary>
        public ComponentFormData Data { set { this.data = value; } }
        /// <summary>
        /// Replacing the object after Shown leaves the list box showing the old entries, and
        /// FormClosing then writes those entries into the new object.
        /// </summary>
        public FlagSettings FlagSettings { set { this.flagSettings = value; } }

        private FlagSettings flagSettings = null;
        private ComponentFormData data = null;

        private bool showAvailable = true;

        IContainer components = null;

        public FlagSettingsForm(FlagSettings _flagSettings, bool showAvailable)
        {
            InitializeComponent();

            Text = "Flaginställningar";

            AttachAsTopLevelForm(Chaosfunc.Addin, true);

            // With no settings given, the saved file is read, or the defaults are used when there
            // is no file.
            flagSettings = _flagSettings ?? FlagSettings.Deserialize();

            this.showAvailable = showAvailable;
        }

        private void FlagSettingsForm_Shown(object sender, EventArgs e)
        {
            LoadMetadataList();

            Label_Justering.Text = flagSettings.Justification.ToString();
            // Setting Checked raises CheckedChanged, and those handlers write LabelFormat without
            // testing Checked. When the format is None, Komplett is already checked by the
            // designer, so no event fires and None is kept until the user picks a format.
            if (flagSettings.LabelFormat == FlagSettings.ComponentLabelFormat.System)
            {
                RadioButton_System.Checked = true;
            }
            else if (flagSettings.LabelFormat == FlagSettings.ComponentLabelFormat.Project)
            {
                RadioButton_Projekt.Checked = true;
            }
            else
            {
                RadioButton_Komplett.Checked = true;
            }

        }

        /// <summary>
        /// Runs on every close, whichever button closed the dialog. The list is cleared and
        /// refilled in the list box's order; items loaded in Shown are the same objects, while
        /// added or edited items are new.
        /// </summary>
        private void FlagSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            flagSettings.FlagTextList.Clear();
            foreach (var item in ListBox_Flaggor.Items)
            {
                MetadataFlagItem mfi = ((FlagItemWrapper)item).FlagItem;
                flagSettings.FlagTextList.Add(mfi);
            }
        }

        /// <summary>
        /// The new entry gets the chosen name and an empty Value. The MetadataForm is disposed here
        /// because a form shown with ShowDialog is not disposed when it closes.
        /// </summary>
        private void Button_Add_Click(object sender, EventArgs e)
        {
            MetadataForm metadataForm = new MetadataForm(this.showAvailable);
            metadataForm.Data = this.data;
            DialogResult result = metadataForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                string _name = metadataForm.ReturnValue;
                MetadataFlagItem mfi = new MetadataFlagItem();
                mfi.Name = _name;
                mfi.Value = "";
                this.ListBox_Flaggor.Items.Add(new FlagItemWrapper(mfi));
            }
            metadataForm.Dispose();
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so nothing is removed in that case.
        /// </summary>
        private void Button_Remove_Click(object sender, EventArgs e)
        {
            if (ListBox_Flaggor.SelectedIndex >= 0 && ListBox_Flaggor.Items.Count > 0)
            {
                this.ListBox_Flaggor.Items.RemoveAt(ListBox_Flaggor.SelectedIndex);
            }
        }

        /// <summary>
        /// The selected entry is replaced by a new item with an empty Value instead of being
        /// renamed, so the old Value is dropped.
        /// </summary>
        private void Button_Edit_Click(object sender, EventArgs e)
        {
            int listIndex = ListBox_Flaggor.SelectedIndex;
            if (listIndex == -1)
            {
            }
            else
            {
                MetadataForm metadataForm = new MetadataForm(this.showAvailable);
                metadataForm.Data = this.data;
                DialogResult result = metadataForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string _name = metadataForm.ReturnValue;
                    MetadataFlagItem mfi = new MetadataFlagItem();
                    mfi.Name = _name;
                    mfi.Value = "";
                    this.ListBox_Flaggor.Items[listIndex] = new FlagItemWrapper(mfi);
                }
                metadataForm.Dispose();
            }
        }

        /// <summary>
        /// Swaps the selected entry with the one above it and moves the selection along. For
        /// example, with index 2 selected, entries 1 and 2 swap and index 1 becomes selected; index
        /// 0 and -1 are left alone.
        /// </summary>
        private void Button_MoveUp_Click(object sender, EventArgs e)
        {
            int curSelIndex = ListBox_Flaggor.SelectedIndex;
            if (curSelIndex > 0)
            {
                object tmpItem = ListBox_Flaggor.Items[curSelIndex - 1];
                ListBox_Flaggor.Items[curSelIndex - 1] = ListBox_Flaggor.Items[curSelIndex];
                ListBox_Flaggor.Items[curSelIndex] = tmpItem;

                ListBox_Flaggor.SelectedIndex = curSelIndex - 1;
            }
        }

        /// <summary>
        /// Mirrors MoveUp: the last index (Count - 1) and -1 are left alone; otherwise index i
        /// swaps with i + 1 and the selection moves to i + 1.
        /// </summary>
        private void Button_MoveDown_Click(object sender, EventArgs e)
        {
            int curSelIndex = ListBox_Flaggor.SelectedIndex;
            if (curSelIndex >= 0 && curSelIndex < ListBox_Flaggor.Items.Count - 1)
            {
                object tmpItem = ListBox_Flaggor.Items[curSelIndex + 1];
                ListBox_Flaggor.Items[curSelIndex + 1] = ListBox_Flaggor.Items[curSelIndex];
                ListBox_Flaggor.Items[curSelIndex] = tmpItem;

                ListBox_Flaggor.SelectedIndex = curSelIndex + 1;
            }
        }

        private void RadioButton_Komplett_CheckedChanged(object sender, EventArgs e)
        {
            this.flagSettings.LabelFormat = FlagSettings.ComponentLabelFormat.All;
        }

        private void RadioButton_Projekt_CheckedChanged(object sender, EventArgs e)
        {
            this.flagSettings.LabelFormat = FlagSettings.ComponentLabelFormat.Project;
        }

        private void RadioButton_System_CheckedChanged(object sender, EventArgs e)
        {
            this.flagSettings.LabelFormat = FlagSettings.ComponentLabelFormat.System;
        }

        /// <summary>
        /// Takes effect on the shared settings object at once, before the dialog closes; the label
        /// then shows the member name.
        /// </summary>
        private void Button_LeftJust_Click(object sender, EventArgs e)
        {
            this.flagSettings.Justification = FlagSettings.ComponentLabelJustification.Left;
            this.Label_Justering.Text = this.flagSettings.Justification.ToString();
        }

        private void Button_CenterJust_Click(object sender, EventArgs e)
        {
            this.flagSettings.Justification = FlagSettings.ComponentLabelJustification.Center;
            this.Label_Justering.Text = this.flagSettings.Justification.ToString();
        }

        private void Button_RightJust_Click(object sender, EventArgs e)
        {
            this.flagSettings.Justification = FlagSettings.ComponentLabelJustification.Right;
            this.Label_Justering.Text = this.flagSettings.Justification.ToString();
        }

        /// <summary>
        /// Wraps the existing items rather than copying them, so the list box and FlagTextList
        /// share the same item objects.
        /// </summary>
        private void LoadMetadataList()
        {
            if (this.flagSettings != null)
            {
                foreach (MetadataFlagItem item in flagSettings.FlagTextList)
                {
                    ListBox_Flaggor.Items.Add(new FlagItemWrapper(item));
                }
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ListBox_Flaggor = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RadioButton_System = new System.Windows.Forms.RadioButton();
            this.RadioButton_Projekt = new System.Windows.Forms.RadioButton();
            this.RadioButton_Komplett = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Button_RightJust = new System.Windows.Forms.Button();
            this.Button_CenterJust = new System.Windows.Forms.Button();
            this.Button_LeftJust = new System.Windows.Forms.Button();
            this.Label_Justering = new System.Windows.Forms.Label();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_MoveUp = new System.Windows.Forms.Button();
            this.Button_MoveDown = new System.Windows.Forms.Button();
            this.Button_Edit = new System.Windows.Forms.Button();
            this.Button_Remove = new System.Windows.Forms.Button();
            this.Button_Add = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListBox_Flaggor
            // 
            this.ListBox_Flaggor.FormattingEnabled = true;
            this.ListBox_Flaggor.Location = new System.Drawing.Point(12, 12);
            this.ListBox_Flaggor.Name = "ListBox_Flaggor";
            this.ListBox_Flaggor.Size = new System.Drawing.Size(479, 225);
            this.ListBox_Flaggor.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RadioButton_System);
            this.groupBox1.Controls.Add(this.RadioButton_Projekt);
            this.groupBox1.Controls.Add(this.RadioButton_Komplett);
            this.groupBox1.Location = new System.Drawing.Point(12, 243);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 74);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ReferensID";
            // 
            // RadioButton_System
            // 
            this.RadioButton_System.AutoSize = true;
            this.RadioButton_System.Location = new System.Drawing.Point(186, 28);
            this.RadioButton_System.Name = "RadioButton_System";
            this.RadioButton_System.Size = new System.Drawing.Size(59, 17);
            this.RadioButton_System.TabIndex = 2;
            this.RadioButton_System.TabStop = true;
            this.RadioButton_System.Text = "System";
            this.RadioButton_System.UseVisualStyleBackColor = true;
            this.RadioButton_System.CheckedChanged += new System.EventHandler(this.RadioButton_System_CheckedChanged);
            // 
            // RadioButton_Projekt
            // 
            this.RadioButton_Projekt.AutoSize = true;
            this.RadioButton_Projekt.Location = new System.Drawing.Point(94, 28);
            this.RadioButton_Projekt.Name = "RadioButton_Projekt";
            this.RadioButton_Projekt.Size = new System.Drawing.Size(58, 17);
            this.RadioButton_Projekt.TabIndex = 1;
            this.RadioButton_Projekt.TabStop = true;
            this.RadioButton_Projekt.Text = "Projekt";
            this.RadioButton_Projekt.UseVisualStyleBackColor = true;
            this.RadioButton_Projekt.CheckedChanged += new System.EventHandler(this.RadioButton_Projekt_CheckedChanged);
            // 
            // RadioButton_Komplett
            // 
            this.RadioButton_Komplett.AutoSize = true;
            this.RadioButton_Komplett.Checked = true;
            this.RadioButton_Komplett.Location = new System.Drawing.Point(6, 28);
            this.RadioButton_Komplett.Name = "RadioButton_Komplett";
            this.RadioButton_Komplett.Size = new System.Drawing.Size(66, 17);
            this.RadioButton_Komplett.TabIndex = 0;
            this.RadioButton_Komplett.TabStop = true;
            this.RadioButton_Komplett.Text = "Komplett";
            this.RadioButton_Komplett.UseVisualStyleBackColor = true;
            this.RadioButton_Komplett.CheckedChanged += new System.EventHandler(this.RadioButton_Komplett_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Button_RightJust);
            this.groupBox2.Controls.Add(this.Button_CenterJust);
            this.groupBox2.Controls.Add(this.Button_LeftJust);
            this.groupBox2.Controls.Add(this.Label_Justering);
            this.groupBox2.Location = new System.Drawing.Point(276, 243);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 74);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Textjustering";
            // 
            // Button_RightJust
            // 
            this.Button_RightJust.Image = global::Chaosfunc.Properties.Resources.Right_just;
            this.Button_RightJust.Location = new System.Drawing.Point(94, 25);
            this.Button_RightJust.Name = "Button_RightJust";
            this.Button_RightJust.Size = new System.Drawing.Size(34, 34);
            this.Button_RightJust.TabIndex = 3;
            this.Button_RightJust.UseVisualStyleBackColor = true;
            this.Button_RightJust.Click += new System.EventHandler(this.Button_RightJust_Click);
            // 
            // Button_CenterJust
            // 
            this.Button_CenterJust.Image = global::Chaosfunc.Properties.Resources.Center_just;
            this.Button_CenterJust.Location = new System.Drawing.Point(53, 25);
            this.Button_CenterJust.Name = "Button_CenterJust";
            this.Button_CenterJust.Size = new System.Drawing.Size(34, 34);
            this.Button_CenterJust.TabIndex = 2;
            this.Button_CenterJust.UseVisualStyleBackColor = true;
            this.Button_CenterJust.Click += new System.EventHandler(this.Button_CenterJust_Click);
            // 
            // Button_LeftJust
            // 
            this.Button_LeftJust.Image = global::Chaosfunc.Properties.Resources.Left_just;
            this.Button_LeftJust.Location = new System.Drawing.Point(12, 25);
            this.Button_LeftJust.Name = "Button_LeftJust";
            this.Button_LeftJust.Size = new System.Drawing.Size(34, 34);
            this.Button_LeftJust.TabIndex = 1;
            this.Button_LeftJust.UseVisualStyleBackColor = true;
            this.Button_LeftJust.Click += new System.EventHandler(this.Button_LeftJust_Click);
            // 
            // Label_Justering
            // 
            this.Label_Justering.AutoSize = true;
            this.Label_Justering.Location = new System.Drawing.Point(163, 32);
            this.Label_Justering.Name = "Label_Justering";
            this.Label_Justering.Size = new System.Drawing.Size(35, 13);
            this.Label_Justering.TabIndex = 0;
            this.Label_Justering.Text = "label1";
            this.Label_Justering.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Button_Ok
            // 
            this.Button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button_Ok.Location = new System.Drawing.Point(276, 323);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(121, 41);
            this.Button_Ok.TabIndex = 3;
            this.Button_Ok.Text = "Ok";
            this.Button_Ok.UseVisualStyleBackColor = true;
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(416, 323);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(117, 41);
            this.Button_Cancel.TabIndex = 4;
            this.Button_Cancel.Text = "Avbryt";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Button_MoveUp
            // 
            this.Button_MoveUp.Image = global::Chaosfunc.Properties.Resources.Up_32x32_72;
            this.Button_MoveUp.Location = new System.Drawing.Point(497, 167);
            this.Button_MoveUp.Name = "Button_MoveUp";
            this.Button_MoveUp.Size = new System.Drawing.Size(34, 34);
            this.Button_MoveUp.TabIndex = 9;
            this.Button_MoveUp.UseVisualStyleBackColor = true;
            this.Button_MoveUp.Click += new System.EventHandler(this.Button_MoveUp_Click);
            // 
            // Button_MoveDown
            // 
            this.Button_MoveDown.Image = global::Chaosfunc.Properties.Resources.Down_32x32_72;
            this.Button_MoveDown.Location = new System.Drawing.Point(497, 205);
            this.Button_MoveDown.Name = "Button_MoveDown";
            this.Button_MoveDown.Size = new System.Drawing.Size(34, 34);
            this.Button_MoveDown.TabIndex = 8;
            this.Button_MoveDown.UseVisualStyleBackColor = true;
            this.Button_MoveDown.Click += new System.EventHandler(this.Button_MoveDown_Click);
            // 
            // Button_Edit
            // 
            this.Button_Edit.Image = global::Chaosfunc.Properties.Resources.Pencil_32;
            this.Button_Edit.Location = new System.Drawing.Point(497, 88);
            this.Button_Edit.Name = "Button_Edit";
            this.Button_Edit.Size = new System.Drawing.Size(34, 34);
            this.Button_Edit.TabIndex = 7;
            this.Button_Edit.UseVisualStyleBackColor = true;
            this.Button_Edit.Click += new System.EventHandler(this.Button_Edit_Click);
            // 
            // Button_Remove
            // 
            this.Button_Remove.Image = global::Chaosfunc.Properties.Resources.Minus_Red_32x32_72;
            this.Button_Remove.Location = new System.Drawing.Point(497, 50);
            this.Button_Remove.Name = "Button_Remove";
            this.Button_Remove.Size = new System.Drawing.Size(34, 34);
            this.Button_Remove.TabIndex = 6;
            this.Button_Remove.UseVisualStyleBackColor = true;
            this.Button_Remove.Click += new System.EventHandler(this.Button_Remove_Click);
            // 
            // Button_Add
            // 
            this.Button_Add.Image = global::Chaosfunc.Properties.Resources.Plus_Green_32x32_72;
            this.Button_Add.Location = new System.Drawing.Point(497, 12);
            this.Button_Add.Name = "Button_Add";
            this.Button_Add.Size = new System.Drawing.Size(34, 34);
            this.Button_Add.TabIndex = 5;
            this.Button_Add.UseVisualStyleBackColor = true;
            this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
            // 
            // FlagSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 373);
            this.Controls.Add(this.Button_MoveUp);
            this.Controls.Add(this.Button_MoveDown);
            this.Controls.Add(this.Button_Edit);
            this.Controls.Add(this.Button_Remove);
            this.Controls.Add(this.Button_Add);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ListBox_Flaggor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FlagSettingsForm";
            this.Text = "Inställningar för flagga";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlagSettingsForm_FormClosing);
            this.Shown += new System.EventHandler(this.FlagSettingsForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
