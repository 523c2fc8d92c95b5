namespace Chaosfunc
{
    partial class ListComponentsForm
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
            this.Label_Komponenter = new System.Windows.Forms.Label();
            this.Label_Antal = new System.Windows.Forms.Label();
            this.ListBox_Komponenter = new System.Windows.Forms.ListBox();
            this.Button_Uppdatera = new System.Windows.Forms.Button();
            this.Button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label_Komponenter
            // 
            this.Label_Komponenter.AutoSize = true;
            this.Label_Komponenter.Location = new System.Drawing.Point(12, 9);
            this.Label_Komponenter.Name = "Label_Komponenter";
            this.Label_Komponenter.Size = new System.Drawing.Size(128, 13);
            this.Label_Komponenter.TabIndex = 0;
            this.Label_Komponenter.Text = "Komponenter i modellen";
            // 
            // Label_Antal
            // 
            this.Label_Antal.AutoSize = true;
            this.Label_Antal.Location = new System.Drawing.Point(146, 9);
            this.Label_Antal.Name = "Label_Antal";
            this.Label_Antal.Size = new System.Drawing.Size(19, 13);
            this.Label_Antal.TabIndex = 1;
            this.Label_Antal.Text = "(0)";
            // 
            // ListBox_Komponenter
            // 
            this.ListBox_Komponenter.FormattingEnabled = true;
            this.ListBox_Komponenter.Location = new System.Drawing.Point(12, 28);
            this.ListBox_Komponenter.Name = "ListBox_Komponenter";
            this.ListBox_Komponenter.Size = new System.Drawing.Size(360, 290);
            this.ListBox_Komponenter.TabIndex = 2;
            this.ListBox_Komponenter.SelectedIndexChanged += new System.EventHandler(this.ListBox_Komponenter_SelectedIndexChanged);
            // 
            // Button_Uppdatera
            // 
            this.Button_Uppdatera.Location = new System.Drawing.Point(216, 328);
            this.Button_Uppdatera.Name = "Button_Uppdatera";
            this.Button_Uppdatera.Size = new System.Drawing.Size(75, 23);
            this.Button_Uppdatera.TabIndex = 3;
            this.Button_Uppdatera.Text = "Uppdatera";
            this.Button_Uppdatera.UseVisualStyleBackColor = true;
            this.Button_Uppdatera.Click += new System.EventHandler(this.Button_Uppdatera_Click);
            // 
            // Button_Close
            // 
            this.Button_Close.Location = new System.Drawing.Point(297, 328);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(75, 23);
            this.Button_Close.TabIndex = 4;
            this.Button_Close.Text = "Stäng";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // ListComponentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 363);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.Button_Uppdatera);
            this.Controls.Add(this.ListBox_Komponenter);
            this.Controls.Add(this.Label_Antal);
            this.Controls.Add(this.Label_Komponenter);
            this.Name = "ListComponentsForm";
            this.Text = "Lista Komponenter";
            this.Shown += new System.EventHandler(this.ListComponentsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Label_Komponenter;
        private System.Windows.Forms.Label Label_Antal;
        private System.Windows.Forms.ListBox ListBox_Komponenter;
        private System.Windows.Forms.Button Button_Uppdatera;
        private System.Windows.Forms.Button Button_Close;
    }
}
