namespace Chaosfunc
{
    partial class PlaceComponentForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.ComboBox_Anlaggning = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ComboBox_Omrade = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ComboBox_Placering = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboBox_TeknisktSystem = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ComboBox_TeknisktSystemDel = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ComboBox_Komponentbeteckning = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TextBox_Underlittra = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TextBox_Nummer = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ComboBox_Agare = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CheckBox_AutoNummer = new System.Windows.Forms.CheckBox();
            this.ComboBox_Komponent = new System.Windows.Forms.ComboBox();
            this.Label_Komponentnamn = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ComboBox_Kommun = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ComboBox_PlaceringVagomrade = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ComboBox_Vagnummer = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TextBox_Beskrivning = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.TextBox_Driftomrade = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TextBox_Rumsbeteckning = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.TextBox_Markning = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.TextBox_Entreprenad = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.TextBox_Entreprenor = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.TextBox_Valfri1 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.TextBox_Valfri2 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.TextBox_Valfri3 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.TextBox_Valfri4 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.TextBox_Valfri5 = new System.Windows.Forms.TextBox();
            this.Button_Flagga = new System.Windows.Forms.Button();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Close = new System.Windows.Forms.Button();
            this.GroupBox_Komponent = new System.Windows.Forms.GroupBox();
            this.GroupBox_Metadata = new System.Windows.Forms.GroupBox();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.GroupBox_Komponent.SuspendLayout();
            this.GroupBox_Metadata.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.Text = "Anläggning";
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.Text = "Område";
            // 
            // ComboBox_Omrade
            // 
            this.ComboBox_Omrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Omrade.FormattingEnabled = true;
            this.ComboBox_Omrade.Location = new System.Drawing.Point(159, 46);
            this.ComboBox_Omrade.Name = "ComboBox_Omrade";
            this.ComboBox_Omrade.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Omrade.TabIndex = 1;
            this.ComboBox_Omrade.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Omrade_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.Text = "Placering";
            // 
            // ComboBox_Placering
            // 
            this.ComboBox_Placering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Placering.FormattingEnabled = true;
            this.ComboBox_Placering.Location = new System.Drawing.Point(159, 73);
            this.ComboBox_Placering.Name = "ComboBox_Placering";
            this.ComboBox_Placering.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Placering.TabIndex = 2;
            this.ComboBox_Placering.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Placering_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 13);
            this.label4.Text = "Tekniskt system";
            // 
            // ComboBox_TeknisktSystem
            // 
            this.ComboBox_TeknisktSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_TeknisktSystem.FormattingEnabled = true;
            this.ComboBox_TeknisktSystem.Location = new System.Drawing.Point(159, 100);
            this.ComboBox_TeknisktSystem.Name = "ComboBox_TeknisktSystem";
            this.ComboBox_TeknisktSystem.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_TeknisktSystem.TabIndex = 3;
            this.ComboBox_TeknisktSystem.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TeknisktSystem_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 13);
            this.label5.Text = "Tekniskt system del";
            // 
            // ComboBox_TeknisktSystemDel
            // 
            this.ComboBox_TeknisktSystemDel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_TeknisktSystemDel.FormattingEnabled = true;
            this.ComboBox_TeknisktSystemDel.Location = new System.Drawing.Point(159, 127);
            this.ComboBox_TeknisktSystemDel.Name = "ComboBox_TeknisktSystemDel";
            this.ComboBox_TeknisktSystemDel.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_TeknisktSystemDel.TabIndex = 4;
            this.ComboBox_TeknisktSystemDel.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TeknisktSystemDel_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 13);
            this.label6.Text = "Komponentbeteckning";
            // 
            // ComboBox_Komponentbeteckning
            // 
            this.ComboBox_Komponentbeteckning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Komponentbeteckning.FormattingEnabled = true;
            this.ComboBox_Komponentbeteckning.Location = new System.Drawing.Point(159, 154);
            this.ComboBox_Komponentbeteckning.Name = "ComboBox_Komponentbeteckning";
            this.ComboBox_Komponentbeteckning.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Komponentbeteckning.TabIndex = 5;
            this.ComboBox_Komponentbeteckning.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Komponentbeteckning_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.Text = "Underlittra";
            // 
            // TextBox_Underlittra
            // 
            this.TextBox_Underlittra.Location = new System.Drawing.Point(159, 181);
            this.TextBox_Underlittra.Name = "TextBox_Underlittra";
            this.TextBox_Underlittra.Size = new System.Drawing.Size(100, 20);
            this.TextBox_Underlittra.TabIndex = 6;
            this.TextBox_Underlittra.TextChanged += new System.EventHandler(this.TextBox_Underlittra_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 211);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.Text = "Nummer";
            // 
            // TextBox_Nummer
            // 
            this.TextBox_Nummer.Location = new System.Drawing.Point(159, 208);
            this.TextBox_Nummer.Name = "TextBox_Nummer";
            this.TextBox_Nummer.Size = new System.Drawing.Size(100, 20);
            this.TextBox_Nummer.TabIndex = 7;
            this.TextBox_Nummer.TextChanged += new System.EventHandler(this.TextBox_Nummer_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 13);
            this.label9.Text = "Ägare";
            // 
            // ComboBox_Agare
            // 
            this.ComboBox_Agare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Agare.FormattingEnabled = true;
            this.ComboBox_Agare.Location = new System.Drawing.Point(159, 235);
            this.ComboBox_Agare.Name = "ComboBox_Agare";
            this.ComboBox_Agare.Size = new System.Drawing.Size(534, 21);
            this.ComboBox_Agare.TabIndex = 8;
            this.ComboBox_Agare.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Agare_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 265);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(91, 13);
            this.label10.Text = "Komponentnamn";
            // 
            // CheckBox_AutoNummer
            // 
            this.CheckBox_AutoNummer.AutoSize = true;
            this.CheckBox_AutoNummer.Location = new System.Drawing.Point(275, 210);
            this.CheckBox_AutoNummer.Name = "CheckBox_AutoNummer";
            this.CheckBox_AutoNummer.Size = new System.Drawing.Size(128, 17);
            this.CheckBox_AutoNummer.TabIndex = 9;
            this.CheckBox_AutoNummer.Text = "Automatisk numrering";
            this.CheckBox_AutoNummer.UseVisualStyleBackColor = true;
            this.CheckBox_AutoNummer.CheckedChanged += new System.EventHandler(this.CheckBox_AutoNummer_CheckedChanged);
            // 
            // ComboBox_Komponent
            // 
            this.ComboBox_Komponent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Komponent.FormattingEnabled = true;
            this.ComboBox_Komponent.Location = new System.Drawing.Point(159, 208);
            this.ComboBox_Komponent.Name = "ComboBox_Komponent";
            this.ComboBox_Komponent.Size = new System.Drawing.Size(250, 21);
            this.ComboBox_Komponent.TabIndex = 10;
            this.ComboBox_Komponent.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Komponent_SelectedIndexChanged);
            // 
            // Label_Komponentnamn
            // 
            this.Label_Komponentnamn.AutoSize = true;
            this.Label_Komponentnamn.Location = new System.Drawing.Point(159, 265);
            this.Label_Komponentnamn.Name = "Label_Komponentnamn";
            this.Label_Komponentnamn.Size = new System.Drawing.Size(10, 13);
            this.Label_Komponentnamn.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.Text = "Kommun";
            // 
            // ComboBox_Kommun
            // 
            this.ComboBox_Kommun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Kommun.FormattingEnabled = true;
            this.ComboBox_Kommun.Location = new System.Drawing.Point(140, 19);
            this.ComboBox_Kommun.Name = "ComboBox_Kommun";
            this.ComboBox_Kommun.Size = new System.Drawing.Size(210, 21);
            this.ComboBox_Kommun.TabIndex = 11;
            this.ComboBox_Kommun.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ValueList_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(133, 13);
            this.label12.Text = "Placering vägområde";
            // 
            // ComboBox_PlaceringVagomrade
            // 
            this.ComboBox_PlaceringVagomrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_PlaceringVagomrade.FormattingEnabled = true;
            this.ComboBox_PlaceringVagomrade.Location = new System.Drawing.Point(140, 46);
            this.ComboBox_PlaceringVagomrade.Name = "ComboBox_PlaceringVagomrade";
            this.ComboBox_PlaceringVagomrade.Size = new System.Drawing.Size(210, 21);
            this.ComboBox_PlaceringVagomrade.TabIndex = 12;
            this.ComboBox_PlaceringVagomrade.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ValueList_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 76);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 13);
            this.label13.Text = "Vägnummer";
            // 
            // ComboBox_Vagnummer
            // 
            this.ComboBox_Vagnummer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Vagnummer.FormattingEnabled = true;
            this.ComboBox_Vagnummer.Location = new System.Drawing.Point(140, 73);
            this.ComboBox_Vagnummer.Name = "ComboBox_Vagnummer";
            this.ComboBox_Vagnummer.Size = new System.Drawing.Size(210, 21);
            this.ComboBox_Vagnummer.TabIndex = 13;
            this.ComboBox_Vagnummer.SelectedIndexChanged += new System.EventHandler(this.ComboBox_ValueList_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 103);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 13);
            this.label14.Text = "Beskrivning";
            // 
            // TextBox_Beskrivning
            // 
            this.TextBox_Beskrivning.Location = new System.Drawing.Point(140, 100);
            this.TextBox_Beskrivning.Name = "TextBox_Beskrivning";
            this.TextBox_Beskrivning.Size = new System.Drawing.Size(210, 20);
            this.TextBox_Beskrivning.TabIndex = 14;
            this.TextBox_Beskrivning.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 130);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 13);
            this.label15.Text = "Driftområde";
            // 
            // TextBox_Driftomrade
            // 
            this.TextBox_Driftomrade.Location = new System.Drawing.Point(140, 127);
            this.TextBox_Driftomrade.Name = "TextBox_Driftomrade";
            this.TextBox_Driftomrade.Size = new System.Drawing.Size(210, 20);
            this.TextBox_Driftomrade.TabIndex = 15;
            this.TextBox_Driftomrade.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(14, 157);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 13);
            this.label16.Text = "Rumsbeteckning";
            // 
            // TextBox_Rumsbeteckning
            // 
            this.TextBox_Rumsbeteckning.Location = new System.Drawing.Point(140, 154);
            this.TextBox_Rumsbeteckning.Name = "TextBox_Rumsbeteckning";
            this.TextBox_Rumsbeteckning.Size = new System.Drawing.Size(210, 20);
            this.TextBox_Rumsbeteckning.TabIndex = 16;
            this.TextBox_Rumsbeteckning.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(14, 184);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.Text = "Märkning";
            // 
            // TextBox_Markning
            // 
            this.TextBox_Markning.Location = new System.Drawing.Point(140, 181);
            this.TextBox_Markning.Name = "TextBox_Markning";
            this.TextBox_Markning.Size = new System.Drawing.Size(210, 20);
            this.TextBox_Markning.TabIndex = 17;
            this.TextBox_Markning.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(365, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 13);
            this.label18.Text = "Entreprenad";
            // 
            // TextBox_Entreprenad
            // 
            this.TextBox_Entreprenad.Location = new System.Drawing.Point(480, 19);
            this.TextBox_Entreprenad.Name = "TextBox_Entreprenad";
            this.TextBox_Entreprenad.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Entreprenad.TabIndex = 18;
            this.TextBox_Entreprenad.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(365, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 13);
            this.label19.Text = "Entreprenör";
            // 
            // TextBox_Entreprenor
            // 
            this.TextBox_Entreprenor.Location = new System.Drawing.Point(480, 46);
            this.TextBox_Entreprenor.Name = "TextBox_Entreprenor";
            this.TextBox_Entreprenor.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Entreprenor.TabIndex = 19;
            this.TextBox_Entreprenor.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(365, 76);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(56, 13);
            this.label20.Text = "Valfri 1";
            // 
            // TextBox_Valfri1
            // 
            this.TextBox_Valfri1.Location = new System.Drawing.Point(480, 73);
            this.TextBox_Valfri1.Name = "TextBox_Valfri1";
            this.TextBox_Valfri1.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Valfri1.TabIndex = 20;
            this.TextBox_Valfri1.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(365, 103);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(56, 13);
            this.label21.Text = "Valfri 2";
            // 
            // TextBox_Valfri2
            // 
            this.TextBox_Valfri2.Location = new System.Drawing.Point(480, 100);
            this.TextBox_Valfri2.Name = "TextBox_Valfri2";
            this.TextBox_Valfri2.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Valfri2.TabIndex = 21;
            this.TextBox_Valfri2.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(365, 130);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(56, 13);
            this.label22.Text = "Valfri 3";
            // 
            // TextBox_Valfri3
            // 
            this.TextBox_Valfri3.Location = new System.Drawing.Point(480, 127);
            this.TextBox_Valfri3.Name = "TextBox_Valfri3";
            this.TextBox_Valfri3.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Valfri3.TabIndex = 22;
            this.TextBox_Valfri3.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(365, 157);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.Text = "Valfri 4";
            // 
            // TextBox_Valfri4
            // 
            this.TextBox_Valfri4.Location = new System.Drawing.Point(480, 154);
            this.TextBox_Valfri4.Name = "TextBox_Valfri4";
            this.TextBox_Valfri4.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Valfri4.TabIndex = 23;
            this.TextBox_Valfri4.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(365, 184);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(56, 13);
            this.label24.Text = "Valfri 5";
            // 
            // TextBox_Valfri5
            // 
            this.TextBox_Valfri5.Location = new System.Drawing.Point(480, 181);
            this.TextBox_Valfri5.Name = "TextBox_Valfri5";
            this.TextBox_Valfri5.Size = new System.Drawing.Size(213, 20);
            this.TextBox_Valfri5.TabIndex = 24;
            this.TextBox_Valfri5.TextChanged += new System.EventHandler(this.TextBox_Metadata_TextChanged);
            // 
            // Button_Flagga
            // 
            this.Button_Flagga.UseVisualStyleBackColor = true;
            this.Button_Flagga.Location = new System.Drawing.Point(16, 547);
            this.Button_Flagga.Name = "Button_Flagga";
            this.Button_Flagga.Size = new System.Drawing.Size(193, 35);
            this.Button_Flagga.TabIndex = 25;
            this.Button_Flagga.Text = "Inställning flagga...";
            this.Button_Flagga.Click += new System.EventHandler(this.Button_Flagga_Click);
            // 
            // Button_Ok
            // 
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Location = new System.Drawing.Point(399, 547);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(193, 35);
            this.Button_Ok.TabIndex = 26;
            this.Button_Ok.Text = "Skapa Komponent(er)";
            this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // Button_Close
            // 
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Location = new System.Drawing.Point(609, 547);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(119, 35);
            this.Button_Close.TabIndex = 27;
            this.Button_Close.Text = "Stäng";
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // GroupBox_Komponent
            // 
            this.GroupBox_Komponent.Controls.Add(this.label1);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Anlaggning);
            this.GroupBox_Komponent.Controls.Add(this.label2);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Omrade);
            this.GroupBox_Komponent.Controls.Add(this.label3);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Placering);
            this.GroupBox_Komponent.Controls.Add(this.label4);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_TeknisktSystem);
            this.GroupBox_Komponent.Controls.Add(this.label5);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_TeknisktSystemDel);
            this.GroupBox_Komponent.Controls.Add(this.label6);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Komponentbeteckning);
            this.GroupBox_Komponent.Controls.Add(this.label7);
            this.GroupBox_Komponent.Controls.Add(this.TextBox_Underlittra);
            this.GroupBox_Komponent.Controls.Add(this.label8);
            this.GroupBox_Komponent.Controls.Add(this.TextBox_Nummer);
            this.GroupBox_Komponent.Controls.Add(this.label9);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Agare);
            this.GroupBox_Komponent.Controls.Add(this.label10);
            this.GroupBox_Komponent.Controls.Add(this.CheckBox_AutoNummer);
            this.GroupBox_Komponent.Controls.Add(this.ComboBox_Komponent);
            this.GroupBox_Komponent.Controls.Add(this.Label_Komponentnamn);
            this.GroupBox_Komponent.Location = new System.Drawing.Point(12, 12);
            this.GroupBox_Komponent.Name = "GroupBox_Komponent";
            this.GroupBox_Komponent.Size = new System.Drawing.Size(713, 305);
            this.GroupBox_Komponent.TabIndex = 28;
            this.GroupBox_Komponent.TabStop = false;
            this.GroupBox_Komponent.Text = "Komponent";
            // 
            // GroupBox_Metadata
            // 
            this.GroupBox_Metadata.Controls.Add(this.label11);
            this.GroupBox_Metadata.Controls.Add(this.ComboBox_Kommun);
            this.GroupBox_Metadata.Controls.Add(this.label12);
            this.GroupBox_Metadata.Controls.Add(this.ComboBox_PlaceringVagomrade);
            this.GroupBox_Metadata.Controls.Add(this.label13);
            this.GroupBox_Metadata.Controls.Add(this.ComboBox_Vagnummer);
            this.GroupBox_Metadata.Controls.Add(this.label14);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Beskrivning);
            this.GroupBox_Metadata.Controls.Add(this.label15);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Driftomrade);
            this.GroupBox_Metadata.Controls.Add(this.label16);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Rumsbeteckning);
            this.GroupBox_Metadata.Controls.Add(this.label17);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Markning);
            this.GroupBox_Metadata.Controls.Add(this.label18);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Entreprenad);
            this.GroupBox_Metadata.Controls.Add(this.label19);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Entreprenor);
            this.GroupBox_Metadata.Controls.Add(this.label20);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Valfri1);
            this.GroupBox_Metadata.Controls.Add(this.label21);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Valfri2);
            this.GroupBox_Metadata.Controls.Add(this.label22);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Valfri3);
            this.GroupBox_Metadata.Controls.Add(this.label23);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Valfri4);
            this.GroupBox_Metadata.Controls.Add(this.label24);
            this.GroupBox_Metadata.Controls.Add(this.TextBox_Valfri5);
            this.GroupBox_Metadata.Location = new System.Drawing.Point(12, 323);
            this.GroupBox_Metadata.Name = "GroupBox_Metadata";
            this.GroupBox_Metadata.Size = new System.Drawing.Size(713, 212);
            this.GroupBox_Metadata.TabIndex = 29;
            this.GroupBox_Metadata.TabStop = false;
            this.GroupBox_Metadata.Text = "Metadata";
            // 
            // PlaceComponentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 595);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.Button_Flagga);
            this.Controls.Add(this.GroupBox_Metadata);
            this.Controls.Add(this.GroupBox_Komponent);
            this.Name = "PlaceComponentForm";
            this.Text = "Skapa Komponenter";
            this.Load += new System.EventHandler(this.PlaceComponentForm_Load);
            this.GroupBox_Komponent.ResumeLayout(false);
            this.GroupBox_Komponent.PerformLayout();
            this.GroupBox_Metadata.ResumeLayout(false);
            this.GroupBox_Metadata.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ComboBox_Anlaggning;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ComboBox_Omrade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ComboBox_Placering;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ComboBox_TeknisktSystem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox ComboBox_TeknisktSystemDel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox ComboBox_Komponentbeteckning;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TextBox_Underlittra;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TextBox_Nummer;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ComboBox_Agare;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox CheckBox_AutoNummer;
        private System.Windows.Forms.ComboBox ComboBox_Komponent;
        private System.Windows.Forms.Label Label_Komponentnamn;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox ComboBox_Kommun;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox ComboBox_PlaceringVagomrade;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox ComboBox_Vagnummer;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox TextBox_Beskrivning;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox TextBox_Driftomrade;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox TextBox_Rumsbeteckning;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox TextBox_Markning;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox TextBox_Entreprenad;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox TextBox_Entreprenor;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox TextBox_Valfri1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox TextBox_Valfri2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox TextBox_Valfri3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox TextBox_Valfri4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox TextBox_Valfri5;
        private System.Windows.Forms.Button Button_Flagga;
        private System.Windows.Forms.Button Button_Ok;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.GroupBox GroupBox_Komponent;
        private System.Windows.Forms.GroupBox GroupBox_Metadata;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
