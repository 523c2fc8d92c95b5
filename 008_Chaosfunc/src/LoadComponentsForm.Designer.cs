namespace Chaosfunc
{
    partial class LoadComponentsForm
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
            this.components = new System.ComponentModel.Container();
            this.ComboBox_Anlaggning = new System.Windows.Forms.ComboBox();
            this.ComboBox_TeknisktSystem = new System.Windows.Forms.ComboBox();
            this.ComboBox_TeknisktSystemDel = new System.Windows.Forms.ComboBox();
            this.ComboBox_Komponentbeteckning = new System.Windows.Forms.ComboBox();
            this.ComboBox_Agare = new System.Windows.Forms.ComboBox();
            this.CheckBox_includeTunnel = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CheckBox_Planerad = new System.Windows.Forms.CheckBox();
            this.CheckBox_IDrift = new System.Windows.Forms.CheckBox();
            this.CheckBox_Skrotad = new System.Windows.Forms.CheckBox();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Close = new System.Windows.Forms.Button();
            this.Button_VisaMetadata = new System.Windows.Forms.Button();
            this.CheckBox_MarkeraNyaKomponenter = new System.Windows.Forms.CheckBox();
            this.CheckBox_SkapaOriginalKomponenter = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboBox_Anlaggning
            // 
            this.ComboBox_Anlaggning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Anlaggning.FormattingEnabled = true;
            this.ComboBox_Anlaggning.Location = new System.Drawing.Point(159, 19);
            this.ComboBox_Anlaggning.Name = "ComboBox_Anlaggning";
            this.ComboBox_Anlaggning.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Anlaggning.TabIndex = 0;
            this.ComboBox_Anlaggning.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Anlaggning_SelectedIndexChanged);
            // 
            // ComboBox_TeknisktSystem
            // 
            this.ComboBox_TeknisktSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_TeknisktSystem.FormattingEnabled = true;
            this.ComboBox_TeknisktSystem.Location = new System.Drawing.Point(159, 46);
            this.ComboBox_TeknisktSystem.Name = "ComboBox_TeknisktSystem";
            this.ComboBox_TeknisktSystem.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_TeknisktSystem.TabIndex = 1;
            this.ComboBox_TeknisktSystem.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TeknisktSystem_SelectedIndexChanged);
            // 
            // ComboBox_TeknisktSystemDel
            // 
            this.ComboBox_TeknisktSystemDel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_TeknisktSystemDel.FormattingEnabled = true;
            this.ComboBox_TeknisktSystemDel.Location = new System.Drawing.Point(159, 73);
            this.ComboBox_TeknisktSystemDel.Name = "ComboBox_TeknisktSystemDel";
            this.ComboBox_TeknisktSystemDel.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_TeknisktSystemDel.TabIndex = 2;
            this.ComboBox_TeknisktSystemDel.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TeknisktSystemDel_SelectedIndexChanged);
            // 
            // ComboBox_Komponentbeteckning
            // 
            this.ComboBox_Komponentbeteckning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Komponentbeteckning.FormattingEnabled = true;
            this.ComboBox_Komponentbeteckning.Location = new System.Drawing.Point(159, 100);
            this.ComboBox_Komponentbeteckning.Name = "ComboBox_Komponentbeteckning";
            this.ComboBox_Komponentbeteckning.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Komponentbeteckning.TabIndex = 3;
            this.ComboBox_Komponentbeteckning.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Komponentbeteckning_SelectedIndexChanged);
            // 
            // ComboBox_Agare
            // 
            this.ComboBox_Agare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Agare.FormattingEnabled = true;
            this.ComboBox_Agare.Location = new System.Drawing.Point(159, 127);
            this.ComboBox_Agare.Name = "ComboBox_Agare";
            this.ComboBox_Agare.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Agare.TabIndex = 4;
            this.ComboBox_Agare.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Agare_SelectedIndexChanged);
            // 
            // CheckBox_includeTunnel
            // 
            this.CheckBox_includeTunnel.AutoSize = true;
            this.CheckBox_includeTunnel.Location = new System.Drawing.Point(17, 160);
            this.CheckBox_includeTunnel.Name = "CheckBox_includeTunnel";
            this.CheckBox_includeTunnel.Size = new System.Drawing.Size(126, 17);
            this.CheckBox_includeTunnel.TabIndex = 5;
            this.CheckBox_includeTunnel.Text = "Inkludera TunnelDok";
            this.CheckBox_includeTunnel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Anläggning";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Teknisk System";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Tekniskt System Del";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Komponentbeteckning";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Ägare";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ComboBox_Anlaggning);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ComboBox_TeknisktSystem);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ComboBox_TeknisktSystemDel);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ComboBox_Komponentbeteckning);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ComboBox_Agare);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.CheckBox_includeTunnel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(713, 185);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Projektinformation";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CheckBox_Planerad);
            this.groupBox2.Controls.Add(this.CheckBox_IDrift);
            this.groupBox2.Controls.Add(this.CheckBox_Skrotad);
            this.groupBox2.Location = new System.Drawing.Point(12, 209);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(712, 104);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Komponentstatus";
            // 
            // CheckBox_Planerad
            // 
            this.CheckBox_Planerad.AutoSize = true;
            this.CheckBox_Planerad.Location = new System.Drawing.Point(16, 78);
            this.CheckBox_Planerad.Name = "CheckBox_Planerad";
            this.CheckBox_Planerad.Size = new System.Drawing.Size(68, 17);
            this.CheckBox_Planerad.TabIndex = 8;
            this.CheckBox_Planerad.Text = "Planerad";
            this.CheckBox_Planerad.UseVisualStyleBackColor = true;
            this.CheckBox_Planerad.CheckedChanged += new System.EventHandler(this.CheckBox_Planerad_CheckedChanged);
            // 
            // CheckBox_IDrift
            // 
            this.CheckBox_IDrift.AutoSize = true;
            this.CheckBox_IDrift.Location = new System.Drawing.Point(16, 55);
            this.CheckBox_IDrift.Name = "CheckBox_IDrift";
            this.CheckBox_IDrift.Size = new System.Drawing.Size(49, 17);
            this.CheckBox_IDrift.TabIndex = 7;
            this.CheckBox_IDrift.Text = "I drift";
            this.CheckBox_IDrift.UseVisualStyleBackColor = true;
            this.CheckBox_IDrift.CheckedChanged += new System.EventHandler(this.CheckBox_IDrift_CheckedChanged);
            // 
            // CheckBox_Skrotad
            // 
            this.CheckBox_Skrotad.AutoSize = true;
            this.CheckBox_Skrotad.Location = new System.Drawing.Point(16, 32);
            this.CheckBox_Skrotad.Name = "CheckBox_Skrotad";
            this.CheckBox_Skrotad.Size = new System.Drawing.Size(63, 17);
            this.CheckBox_Skrotad.TabIndex = 6;
            this.CheckBox_Skrotad.Text = "Skrotad";
            this.CheckBox_Skrotad.UseVisualStyleBackColor = true;
            this.CheckBox_Skrotad.CheckedChanged += new System.EventHandler(this.CheckBox_Skrotad_CheckedChanged);
            // 
            // Button_Ok
            // 
            this.Button_Ok.Location = new System.Drawing.Point(399, 361);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(193, 35);
            this.Button_Ok.TabIndex = 13;
            this.Button_Ok.Text = "Ladda komponenter";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // Button_Close
            // 
            this.Button_Close.Location = new System.Drawing.Point(609, 361);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(119, 35);
            this.Button_Close.TabIndex = 14;
            this.Button_Close.Text = "Stäng";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // Button_VisaMetadata
            // 
            this.Button_VisaMetadata.Location = new System.Drawing.Point(16, 361);
            this.Button_VisaMetadata.Name = "Button_VisaMetadata";
            this.Button_VisaMetadata.Size = new System.Drawing.Size(193, 35);
            this.Button_VisaMetadata.TabIndex = 15;
            this.Button_VisaMetadata.Text = "Inställning flagga...";
            this.Button_VisaMetadata.UseVisualStyleBackColor = true;
            this.Button_VisaMetadata.Click += new System.EventHandler(this.Button_VisaMetadata_Click);
            // 
            // CheckBox_MarkeraNyaKomponenter
            // 
            this.CheckBox_MarkeraNyaKomponenter.AutoSize = true;
            this.CheckBox_MarkeraNyaKomponenter.Location = new System.Drawing.Point(215, 371);
            this.CheckBox_MarkeraNyaKomponenter.Name = "CheckBox_MarkeraNyaKomponenter";
            this.CheckBox_MarkeraNyaKomponenter.Size = new System.Drawing.Size(150, 17);
            this.CheckBox_MarkeraNyaKomponenter.TabIndex = 16;
            this.CheckBox_MarkeraNyaKomponenter.Text = "Markera nya komponenter";
            this.CheckBox_MarkeraNyaKomponenter.UseVisualStyleBackColor = true;
            // 
            // CheckBox_SkapaOriginalKomponenter
            // 
            this.CheckBox_SkapaOriginalKomponenter.AutoSize = true;
            this.CheckBox_SkapaOriginalKomponenter.Location = new System.Drawing.Point(575, 319);
            this.CheckBox_SkapaOriginalKomponenter.Name = "CheckBox_SkapaOriginalKomponenter";
            this.CheckBox_SkapaOriginalKomponenter.Size = new System.Drawing.Size(155, 17);
            this.CheckBox_SkapaOriginalKomponenter.TabIndex = 17;
            this.CheckBox_SkapaOriginalKomponenter.Text = "Skapa originalkomponenter";
            this.CheckBox_SkapaOriginalKomponenter.UseVisualStyleBackColor = true;
            // 
            // LoadComponentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 410);
            this.Controls.Add(this.CheckBox_SkapaOriginalKomponenter);
            this.Controls.Add(this.CheckBox_MarkeraNyaKomponenter);
            this.Controls.Add(this.Button_VisaMetadata);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LoadComponentsForm";
            this.Text = "Ladda Komponenter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadComponentsForm_FormClosing);
            this.Shown += new System.EventHandler(this.LoadComponentsForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox ComboBox_Anlaggning;
        private System.Windows.Forms.ComboBox ComboBox_TeknisktSystem;
        private System.Windows.Forms.ComboBox ComboBox_TeknisktSystemDel;
        private System.Windows.Forms.ComboBox ComboBox_Komponentbeteckning;
        private System.Windows.Forms.ComboBox ComboBox_Agare;
        private System.Windows.Forms.CheckBox CheckBox_includeTunnel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox CheckBox_Skrotad;
        private System.Windows.Forms.CheckBox CheckBox_Planerad;
        private System.Windows.Forms.CheckBox CheckBox_IDrift;
        private System.Windows.Forms.Button Button_Ok;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.Button Button_VisaMetadata;
        private System.Windows.Forms.CheckBox CheckBox_MarkeraNyaKomponenter;
        private System.Windows.Forms.CheckBox CheckBox_SkapaOriginalKomponenter;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
