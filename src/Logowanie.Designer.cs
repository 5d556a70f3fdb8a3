namespace PCComm
{
    partial class Logowanie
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
            this.labLogin = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.labHaslo = new System.Windows.Forms.Label();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.btZaloguj = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labLogin
            // 
            this.labLogin.AutoSize = true;
            this.labLogin.Location = new System.Drawing.Point(12, 18);
            this.labLogin.Name = "labLogin";
            this.labLogin.Size = new System.Drawing.Size(45, 16);
            this.labLogin.TabIndex = 0;
            this.labLogin.Text = "Login";
            // 
            // tbLogin
            // 
            this.tbLogin.Location = new System.Drawing.Point(100, 15);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(200, 23);
            this.tbLogin.TabIndex = 1;
            // 
            // labHaslo
            // 
            this.labHaslo.AutoSize = true;
            this.labHaslo.Location = new System.Drawing.Point(12, 52);
            this.labHaslo.Name = "labHaslo";
            this.labHaslo.Size = new System.Drawing.Size(49, 16);
            this.labHaslo.TabIndex = 2;
            this.labHaslo.Text = "Hasło";
            // 
            // tbHaslo
            // 
            this.tbHaslo.Location = new System.Drawing.Point(100, 49);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Size = new System.Drawing.Size(200, 23);
            this.tbHaslo.TabIndex = 3;
            // 
            // btZaloguj
            // 
            this.btZaloguj.Location = new System.Drawing.Point(100, 88);
            this.btZaloguj.Name = "btZaloguj";
            this.btZaloguj.Size = new System.Drawing.Size(96, 30);
            this.btZaloguj.TabIndex = 4;
            this.btZaloguj.Text = "Zaloguj";
            this.btZaloguj.UseVisualStyleBackColor = true;
            this.btZaloguj.Click += new System.EventHandler(this.btZaloguj_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(204, 88);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(96, 30);
            this.btAnuluj.TabIndex = 5;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // Logowanie
            // 
            this.AcceptButton = this.btZaloguj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(314, 130);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZaloguj);
            this.Controls.Add(this.tbHaslo);
            this.Controls.Add(this.labHaslo);
            this.Controls.Add(this.tbLogin);
            this.Controls.Add(this.labLogin);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Logowanie";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logowanie";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labLogin;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label labHaslo;
        private System.Windows.Forms.TextBox tbHaslo;
        private System.Windows.Forms.Button btZaloguj;
        private System.Windows.Forms.Button btAnuluj;
    }
}
