namespace Chaosfunc
{
    partial class MetadataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ListBox_Metadata = new System.Windows.Forms.ListBox();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ListBox_Metadata
            // 
            this.ListBox_Metadata.FormattingEnabled = true;
            this.ListBox_Metadata.Location = new System.Drawing.Point(12, 12);
            this.ListBox_Metadata.Name = "ListBox_Metadata";
            this.ListBox_Metadata.Size = new System.Drawing.Size(240, 225);
            this.ListBox_Metadata.TabIndex = 0;
            this.ListBox_Metadata.SelectedIndexChanged += new System.EventHandler(this.ListBox_Metadata_SelectedIndexChanged);
            this.ListBox_Metadata.DoubleClick += new System.EventHandler(this.ListBox_Metadata_DoubleClick);
            // 
            // Button_Ok
            // 
            this.Button_Ok.Location = new System.Drawing.Point(96, 247);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(75, 23);
            this.Button_Ok.TabIndex = 1;
            this.Button_Ok.Text = "Ok";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(177, 247);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = "Avbryt";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // MetadataForm
            // 
            this.AcceptButton = this.Button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(264, 282);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.ListBox_Metadata);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetadataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Välj Metadata";
            this.Shown += new System.EventHandler(this.MetadataForm_Shown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox ListBox_Metadata;
        private System.Windows.Forms.Button Button_Ok;
        private System.Windows.Forms.Button Button_Cancel;
    }
}
