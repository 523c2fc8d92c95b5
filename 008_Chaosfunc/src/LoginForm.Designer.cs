namespace Chaosfunc
{
    partial class LoginForm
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
            this.Label_Server = new System.Windows.Forms.Label();
            this.Label_ServerValue = new System.Windows.Forms.Label();
            this.Label_User = new System.Windows.Forms.Label();
            this.TextBox_User = new System.Windows.Forms.TextBox();
            this.Label_Password = new System.Windows.Forms.Label();
            this.TextBox_Password = new System.Windows.Forms.TextBox();
            this.TextBox_Error = new System.Windows.Forms.TextBox();
            this.Button_Login = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label_Server
            // 
            this.Label_Server.AutoSize = true;
            this.Label_Server.Location = new System.Drawing.Point(12, 15);
            this.Label_Server.Name = "Label_Server";
            this.Label_Server.Size = new System.Drawing.Size(38, 13);
            this.Label_Server.TabIndex = 0;
            this.Label_Server.Text = "Server";
            // 
            // Label_ServerValue
            // 
            this.Label_ServerValue.AutoSize = true;
            this.Label_ServerValue.Location = new System.Drawing.Point(96, 15);
            this.Label_ServerValue.Name = "Label_ServerValue";
            this.Label_ServerValue.Size = new System.Drawing.Size(0, 13);
            this.Label_ServerValue.TabIndex = 1;
            // 
            // Label_User
            // 
            this.Label_User.AutoSize = true;
            this.Label_User.Location = new System.Drawing.Point(12, 42);
            this.Label_User.Name = "Label_User";
            this.Label_User.Size = new System.Drawing.Size(59, 13);
            this.Label_User.TabIndex = 2;
            this.Label_User.Text = "Användare";
            // 
            // TextBox_User
            // 
            this.TextBox_User.Location = new System.Drawing.Point(96, 39);
            this.TextBox_User.Name = "TextBox_User";
            this.TextBox_User.Size = new System.Drawing.Size(260, 20);
            this.TextBox_User.TabIndex = 3;
            // 
            // Label_Password
            // 
            this.Label_Password.AutoSize = true;
            this.Label_Password.Location = new System.Drawing.Point(12, 68);
            this.Label_Password.Name = "Label_Password";
            this.Label_Password.Size = new System.Drawing.Size(51, 13);
            this.Label_Password.TabIndex = 4;
            this.Label_Password.Text = "Lösenord";
            // 
            // TextBox_Password
            // 
            this.TextBox_Password.Location = new System.Drawing.Point(96, 65);
            this.TextBox_Password.Name = "TextBox_Password";
            this.TextBox_Password.PasswordChar = '*';
            this.TextBox_Password.Size = new System.Drawing.Size(260, 20);
            this.TextBox_Password.TabIndex = 5;
            // 
            // TextBox_Error
            // 
            this.TextBox_Error.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.TextBox_Error.Location = new System.Drawing.Point(15, 95);
            this.TextBox_Error.Multiline = true;
            this.TextBox_Error.Name = "TextBox_Error";
            this.TextBox_Error.ReadOnly = true;
            this.TextBox_Error.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBox_Error.Size = new System.Drawing.Size(341, 70);
            this.TextBox_Error.TabIndex = 6;
            this.TextBox_Error.TabStop = false;
            this.TextBox_Error.Visible = false;
            // 
            // Button_Login
            // 
            this.Button_Login.Location = new System.Drawing.Point(200, 175);
            this.Button_Login.Name = "Button_Login";
            this.Button_Login.Size = new System.Drawing.Size(75, 23);
            this.Button_Login.TabIndex = 7;
            this.Button_Login.Text = "Logga in";
            this.Button_Login.UseVisualStyleBackColor = true;
            this.Button_Login.Click += new System.EventHandler(this.Button_Login_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(281, 175);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 8;
            this.Button_Cancel.Text = "Avbryt";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.Button_Login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(368, 210);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Login);
            this.Controls.Add(this.TextBox_Error);
            this.Controls.Add(this.TextBox_Password);
            this.Controls.Add(this.Label_Password);
            this.Controls.Add(this.TextBox_User);
            this.Controls.Add(this.Label_User);
            this.Controls.Add(this.Label_ServerValue);
            this.Controls.Add(this.Label_Server);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logga in i Chaos";
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Label_Server;
        private System.Windows.Forms.Label Label_ServerValue;
        private System.Windows.Forms.Label Label_User;
        private System.Windows.Forms.TextBox TextBox_User;
        private System.Windows.Forms.Label Label_Password;
        private System.Windows.Forms.TextBox TextBox_Password;
        private System.Windows.Forms.TextBox TextBox_Error;
        private System.Windows.Forms.Button Button_Login;
        private System.Windows.Forms.Button Button_Cancel;
    }
}
