namespace Bratenix.Chaos.WebServices.Service.Api.Authentication.UI
{
    partial class GetCredentialsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            tbUser = new System.Windows.Forms.TextBox();
            tbPassword = new System.Windows.Forms.TextBox();
            lbUser = new System.Windows.Forms.Label();
            lbPassword = new System.Windows.Forms.Label();
            bnLogin = new System.Windows.Forms.Button();
            bnCancel = new System.Windows.Forms.Button();
            lbError = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // tbUser
            // 
            tbUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbUser.Location = new System.Drawing.Point(96, 23);
            tbUser.Name = "tbUser";
            tbUser.Size = new System.Drawing.Size(215, 20);
            tbUser.TabIndex = 1;
            tbUser.TextChanged += tbUser_TextChanged;
            // 
            // tbPassword
            // 
            tbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbPassword.Location = new System.Drawing.Point(96, 49);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new System.Drawing.Size(215, 20);
            tbPassword.TabIndex = 3;
            tbPassword.UseSystemPasswordChar = true;
            tbPassword.TextChanged += tbPassword_TextChanged;
            // 
            // lbUser
            // 
            lbUser.AutoSize = true;
            lbUser.Location = new System.Drawing.Point(12, 26);
            lbUser.Name = "lbUser";
            lbUser.Size = new System.Drawing.Size(59, 13);
            lbUser.TabIndex = 0;
            lbUser.Text = "Användare";
            // 
            // lbPassword
            // 
            lbPassword.AutoSize = true;
            lbPassword.Location = new System.Drawing.Point(12, 52);
            lbPassword.Name = "lbPassword";
            lbPassword.Size = new System.Drawing.Size(51, 13);
            lbPassword.TabIndex = 2;
            lbPassword.Text = "Lösenord";
            // 
            // bnLogin
            // 
            bnLogin.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            bnLogin.Location = new System.Drawing.Point(155, 106);
            bnLogin.Name = "bnLogin";
            bnLogin.Size = new System.Drawing.Size(75, 23);
            bnLogin.TabIndex = 5;
            bnLogin.Text = "Logga in";
            bnLogin.UseVisualStyleBackColor = true;
            bnLogin.Click += bnLogin_Click;
            // 
            // bnCancel
            // 
            bnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            bnCancel.Location = new System.Drawing.Point(236, 106);
            bnCancel.Name = "bnCancel";
            bnCancel.Size = new System.Drawing.Size(75, 23);
            bnCancel.TabIndex = 6;
            bnCancel.Text = "Avbryt";
            bnCancel.UseVisualStyleBackColor = true;
            bnCancel.Click += bnCancel_Click;
            // 
            // lbError
            // 
            lbError.AutoSize = true;
            lbError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            lbError.Location = new System.Drawing.Point(12, 77);
            lbError.Name = "lbError";
            lbError.Size = new System.Drawing.Size(178, 13);
            lbError.TabIndex = 4;
            lbError.Text = "Ogiltigt användarnamn eller lösenord";
            lbError.Visible = false;
            // 
            // GetCredentialsForm
            // 
            AcceptButton = bnLogin;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(323, 141);
            Controls.Add(lbError);
            Controls.Add(bnCancel);
            Controls.Add(bnLogin);
            Controls.Add(lbPassword);
            Controls.Add(lbUser);
            Controls.Add(tbPassword);
            Controls.Add(tbUser);
            MinimumSize = new System.Drawing.Size(256, 180);
            Name = "GetCredentialsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Logga in";
            TopMost = true;
            Load += LoginForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.Button bnLogin;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Label lbError;
    }
}
