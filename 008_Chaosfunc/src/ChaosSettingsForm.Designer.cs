namespace Chaosfunc
{
    partial class ChaosSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_System = new System.Windows.Forms.TabPage();
            this.CheckBox_UseEventHandler = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TextBox_ChaosServiceUrl = new System.Windows.Forms.TextBox();
            this.tabPage_CoordinateSettings = new System.Windows.Forms.TabPage();
            this.Label_GCS = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Label_2 = new System.Windows.Forms.Label();
            this.ComboBox_CoordinateSystem = new System.Windows.Forms.ComboBox();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Save = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPage_System.SuspendLayout();
            this.tabPage_CoordinateSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_System);
            this.tabControl.Controls.Add(this.tabPage_CoordinateSettings);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(579, 220);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage_System
            // 
            this.tabPage_System.Controls.Add(this.CheckBox_UseEventHandler);
            this.tabPage_System.Controls.Add(this.label1);
            this.tabPage_System.Controls.Add(this.TextBox_ChaosServiceUrl);
            this.tabPage_System.Location = new System.Drawing.Point(4, 22);
            this.tabPage_System.Name = "tabPage_System";
            this.tabPage_System.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage_System.Size = new System.Drawing.Size(571, 194);
            this.tabPage_System.TabIndex = 0;
            this.tabPage_System.Text = "Systeminställningar";
            this.tabPage_System.UseVisualStyleBackColor = true;
            // 
            // CheckBox_UseEventHandler
            // 
            this.CheckBox_UseEventHandler.AutoSize = true;
            this.CheckBox_UseEventHandler.Location = new System.Drawing.Point(129, 59);
            this.CheckBox_UseEventHandler.Name = "CheckBox_UseEventHandler";
            this.CheckBox_UseEventHandler.Size = new System.Drawing.Size(137, 17);
            this.CheckBox_UseEventHandler.TabIndex = 2;
            this.CheckBox_UseEventHandler.Text = "Använd eventhantering";
            this.CheckBox_UseEventHandler.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Chaos serviceadress";
            // 
            // TextBox_ChaosServiceUrl
            // 
            this.TextBox_ChaosServiceUrl.Location = new System.Drawing.Point(129, 24);
            this.TextBox_ChaosServiceUrl.Name = "TextBox_ChaosServiceUrl";
            this.TextBox_ChaosServiceUrl.Size = new System.Drawing.Size(428, 20);
            this.TextBox_ChaosServiceUrl.TabIndex = 0;
            // 
            // tabPage_CoordinateSettings
            // 
            this.tabPage_CoordinateSettings.Controls.Add(this.Label_GCS);
            this.tabPage_CoordinateSettings.Controls.Add(this.label3);
            this.tabPage_CoordinateSettings.Controls.Add(this.Label_2);
            this.tabPage_CoordinateSettings.Controls.Add(this.ComboBox_CoordinateSystem);
            this.tabPage_CoordinateSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPage_CoordinateSettings.Name = "tabPage_CoordinateSettings";
            this.tabPage_CoordinateSettings.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPage_CoordinateSettings.Size = new System.Drawing.Size(571, 194);
            this.tabPage_CoordinateSettings.TabIndex = 1;
            this.tabPage_CoordinateSettings.Text = "Koordinatsystem";
            this.tabPage_CoordinateSettings.UseVisualStyleBackColor = true;
            // 
            // Label_GCS
            // 
            this.Label_GCS.AutoSize = true;
            this.Label_GCS.Location = new System.Drawing.Point(105, 17);
            this.Label_GCS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_GCS.Name = "Label_GCS";
            this.Label_GCS.Size = new System.Drawing.Size(10, 13);
            this.Label_GCS.TabIndex = 3;
            this.Label_GCS.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(64, 17);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Aktivt:";
            // 
            // Label_2
            // 
            this.Label_2.AutoSize = true;
            this.Label_2.Location = new System.Drawing.Point(18, 45);
            this.Label_2.Name = "Label_2";
            this.Label_2.Size = new System.Drawing.Size(84, 13);
            this.Label_2.TabIndex = 1;
            this.Label_2.Text = "Koordinatsystem";
            // 
            // ComboBox_CoordinateSystem
            // 
            this.ComboBox_CoordinateSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_CoordinateSystem.FormattingEnabled = true;
            this.ComboBox_CoordinateSystem.Location = new System.Drawing.Point(108, 42);
            this.ComboBox_CoordinateSystem.Name = "ComboBox_CoordinateSystem";
            this.ComboBox_CoordinateSystem.Size = new System.Drawing.Size(442, 21);
            this.ComboBox_CoordinateSystem.TabIndex = 0;
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(488, 238);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(99, 30);
            this.Button_Cancel.TabIndex = 1;
            this.Button_Cancel.Text = "Avbryt";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // Button_Save
            // 
            this.Button_Save.Location = new System.Drawing.Point(367, 238);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(99, 30);
            this.Button_Save.TabIndex = 2;
            this.Button_Save.Text = "Spara";
            this.Button_Save.UseVisualStyleBackColor = true;
            this.Button_Save.Click += new System.EventHandler(this.Button_Save_Click);
            // 
            // ChaosSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 281);
            this.Controls.Add(this.Button_Save);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChaosSettingsForm";
            this.Text = "Inställningar";
            this.Load += new System.EventHandler(this.ChaosSettingsForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage_System.ResumeLayout(false);
            this.tabPage_System.PerformLayout();
            this.tabPage_CoordinateSettings.ResumeLayout(false);
            this.tabPage_CoordinateSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_System;
        private System.Windows.Forms.TabPage tabPage_CoordinateSettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextBox_ChaosServiceUrl;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_Save;
        private System.Windows.Forms.Label Label_2;
        private System.Windows.Forms.ComboBox ComboBox_CoordinateSystem;
        private System.Windows.Forms.CheckBox CheckBox_UseEventHandler;
        private System.Windows.Forms.Label Label_GCS;
        private System.Windows.Forms.Label label3;
    }
}
