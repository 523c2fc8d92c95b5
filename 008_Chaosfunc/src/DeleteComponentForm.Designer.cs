namespace Chaosfunc
	{
	partial class DeleteComponentForm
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
			this.CheckBox_DeleteInModel = new System.Windows.Forms.CheckBox();
			this.CheckBox_DeleteInChaos = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// CheckBox_DeleteInModel
			// 
			this.CheckBox_DeleteInModel.AutoSize = true;
			this.CheckBox_DeleteInModel.Location = new System.Drawing.Point(12, 12);
			this.CheckBox_DeleteInModel.Name = "CheckBox_DeleteInModel";
			this.CheckBox_DeleteInModel.Size = new System.Drawing.Size(111, 17);
			this.CheckBox_DeleteInModel.TabIndex = 0;
			this.CheckBox_DeleteInModel.Text = "Radera i modellen";
			this.CheckBox_DeleteInModel.UseVisualStyleBackColor = true;
			// 
			// CheckBox_DeleteInChaos
			// 
			this.CheckBox_DeleteInChaos.AutoSize = true;
			this.CheckBox_DeleteInChaos.Location = new System.Drawing.Point(12, 35);
			this.CheckBox_DeleteInChaos.Name = "CheckBox_DeleteInChaos";
			this.CheckBox_DeleteInChaos.Size = new System.Drawing.Size(99, 17);
			this.CheckBox_DeleteInChaos.TabIndex = 1;
			this.CheckBox_DeleteInChaos.Text = "Radera i Chaos";
			this.CheckBox_DeleteInChaos.UseVisualStyleBackColor = true;
			// 
			// DeleteComponentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(201, 65);
			this.Controls.Add(this.CheckBox_DeleteInChaos);
			this.Controls.Add(this.CheckBox_DeleteInModel);
			this.Name = "DeleteComponentForm";
			this.Text = "Radera komponent";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox CheckBox_DeleteInModel;
		private System.Windows.Forms.CheckBox CheckBox_DeleteInChaos;
		}
	}
