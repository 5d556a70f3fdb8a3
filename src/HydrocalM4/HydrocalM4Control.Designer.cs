namespace HydrocalM4
{
    partial class HydrocalM4Control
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
            this.grHasloNFC = new System.Windows.Forms.GroupBox();
            this.labHasloNFC = new System.Windows.Forms.Label();
            this.tbHasloNFC = new System.Windows.Forms.TextBox();
            this.chOdblokuj = new System.Windows.Forms.CheckBox();
            this.btUstawHasloNFC = new System.Windows.Forms.Button();
            this.grSzyfrowanie = new System.Windows.Forms.GroupBox();
            this.rbSzyfrowanieWl = new System.Windows.Forms.RadioButton();
            this.rbSzyfrowanieWyl = new System.Windows.Forms.RadioButton();
            this.labTypKlucza = new System.Windows.Forms.Label();
            this.cbTypKlucza = new System.Windows.Forms.ComboBox();
            this.btZapiszKonfiguracje = new System.Windows.Forms.Button();
            this.grModul = new System.Windows.Forms.GroupBox();
            this.labNumerSeryjny = new System.Windows.Forms.Label();
            this.tbNumerSeryjny = new System.Windows.Forms.TextBox();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.grHasloNFC.SuspendLayout();
            this.grSzyfrowanie.SuspendLayout();
            this.grModul.SuspendLayout();
            this.SuspendLayout();
            // 
            // grHasloNFC
            // 
            this.grHasloNFC.Controls.Add(this.labHasloNFC);
            this.grHasloNFC.Controls.Add(this.tbHasloNFC);
            this.grHasloNFC.Controls.Add(this.chOdblokuj);
            this.grHasloNFC.Controls.Add(this.btUstawHasloNFC);
            this.grHasloNFC.Location = new System.Drawing.Point(6, 6);
            this.grHasloNFC.Name = "grHasloNFC";
            this.grHasloNFC.Size = new System.Drawing.Size(620, 95);
            this.grHasloNFC.TabIndex = 0;
            this.grHasloNFC.TabStop = false;
            this.grHasloNFC.Text = "Hasło NFC";
            // 
            // labHasloNFC
            // 
            this.labHasloNFC.AutoSize = true;
            this.labHasloNFC.Location = new System.Drawing.Point(12, 30);
            this.labHasloNFC.Name = "labHasloNFC";
            this.labHasloNFC.Size = new System.Drawing.Size(84, 16);
            this.labHasloNFC.TabIndex = 0;
            this.labHasloNFC.Text = "Hasło NFC:";
            // 
            // tbHasloNFC
            // 
            this.tbHasloNFC.Location = new System.Drawing.Point(140, 27);
            this.tbHasloNFC.MaxLength = 8;
            this.tbHasloNFC.Name = "tbHasloNFC";
            this.tbHasloNFC.Size = new System.Drawing.Size(120, 23);
            this.tbHasloNFC.TabIndex = 1;
            // 
            // chOdblokuj
            // 
            this.chOdblokuj.AutoSize = true;
            this.chOdblokuj.Location = new System.Drawing.Point(280, 29);
            this.chOdblokuj.Name = "chOdblokuj";
            this.chOdblokuj.Size = new System.Drawing.Size(220, 20);
            this.chOdblokuj.TabIndex = 2;
            this.chOdblokuj.Text = "Przywróć hasło fabryczne";
            this.chOdblokuj.UseVisualStyleBackColor = true;
            this.chOdblokuj.Visible = false;
            // 
            // btUstawHasloNFC
            // 
            this.btUstawHasloNFC.Location = new System.Drawing.Point(140, 56);
            this.btUstawHasloNFC.Name = "btUstawHasloNFC";
            this.btUstawHasloNFC.Size = new System.Drawing.Size(200, 30);
            this.btUstawHasloNFC.TabIndex = 3;
            this.btUstawHasloNFC.Text = "Ustaw hasło NFC";
            this.btUstawHasloNFC.UseVisualStyleBackColor = true;
            this.btUstawHasloNFC.Click += new System.EventHandler(this.btUstawHasloNFC_Click);
            // 
            // grSzyfrowanie
            // 
            this.grSzyfrowanie.Controls.Add(this.rbSzyfrowanieWl);
            this.grSzyfrowanie.Controls.Add(this.rbSzyfrowanieWyl);
            this.grSzyfrowanie.Controls.Add(this.labTypKlucza);
            this.grSzyfrowanie.Controls.Add(this.cbTypKlucza);
            this.grSzyfrowanie.Controls.Add(this.btZapiszKonfiguracje);
            this.grSzyfrowanie.Location = new System.Drawing.Point(6, 107);
            this.grSzyfrowanie.Name = "grSzyfrowanie";
            this.grSzyfrowanie.Size = new System.Drawing.Size(620, 130);
            this.grSzyfrowanie.TabIndex = 1;
            this.grSzyfrowanie.TabStop = false;
            this.grSzyfrowanie.Text = "Szyfrowanie AES";
            // 
            // rbSzyfrowanieWl
            // 
            this.rbSzyfrowanieWl.AutoSize = true;
            this.rbSzyfrowanieWl.Checked = true;
            this.rbSzyfrowanieWl.Location = new System.Drawing.Point(12, 28);
            this.rbSzyfrowanieWl.Name = "rbSzyfrowanieWl";
            this.rbSzyfrowanieWl.Size = new System.Drawing.Size(180, 20);
            this.rbSzyfrowanieWl.TabIndex = 0;
            this.rbSzyfrowanieWl.TabStop = true;
            this.rbSzyfrowanieWl.Text = "Szyfrowanie włączone";
            this.rbSzyfrowanieWl.UseVisualStyleBackColor = true;
            // 
            // rbSzyfrowanieWyl
            // 
            this.rbSzyfrowanieWyl.AutoSize = true;
            this.rbSzyfrowanieWyl.Location = new System.Drawing.Point(12, 56);
            this.rbSzyfrowanieWyl.Name = "rbSzyfrowanieWyl";
            this.rbSzyfrowanieWyl.Size = new System.Drawing.Size(180, 20);
            this.rbSzyfrowanieWyl.TabIndex = 1;
            this.rbSzyfrowanieWyl.Text = "Szyfrowanie wyłączone";
            this.rbSzyfrowanieWyl.UseVisualStyleBackColor = true;
            // 
            // labTypKlucza
            // 
            this.labTypKlucza.AutoSize = true;
            this.labTypKlucza.Location = new System.Drawing.Point(280, 30);
            this.labTypKlucza.Name = "labTypKlucza";
            this.labTypKlucza.Size = new System.Drawing.Size(85, 16);
            this.labTypKlucza.TabIndex = 2;
            this.labTypKlucza.Text = "Typ klucza:";
            // 
            // cbTypKlucza
            // 
            this.cbTypKlucza.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypKlucza.FormattingEnabled = true;
            this.cbTypKlucza.Location = new System.Drawing.Point(380, 27);
            this.cbTypKlucza.Name = "cbTypKlucza";
            this.cbTypKlucza.Size = new System.Drawing.Size(224, 24);
            this.cbTypKlucza.TabIndex = 3;
            // 
            // btZapiszKonfiguracje
            // 
            this.btZapiszKonfiguracje.Location = new System.Drawing.Point(12, 88);
            this.btZapiszKonfiguracje.Name = "btZapiszKonfiguracje";
            this.btZapiszKonfiguracje.Size = new System.Drawing.Size(328, 30);
            this.btZapiszKonfiguracje.TabIndex = 4;
            this.btZapiszKonfiguracje.Text = "Odczytaj moduł i zapisz konfigurację";
            this.btZapiszKonfiguracje.UseVisualStyleBackColor = true;
            this.btZapiszKonfiguracje.Click += new System.EventHandler(this.btZapiszKonfiguracje_Click);
            // 
            // grModul
            // 
            this.grModul.Controls.Add(this.labNumerSeryjny);
            this.grModul.Controls.Add(this.tbNumerSeryjny);
            this.grModul.Controls.Add(this.rtbLog);
            this.grModul.Location = new System.Drawing.Point(6, 243);
            this.grModul.Name = "grModul";
            this.grModul.Size = new System.Drawing.Size(620, 215);
            this.grModul.TabIndex = 2;
            this.grModul.TabStop = false;
            this.grModul.Text = "Moduł";
            // 
            // labNumerSeryjny
            // 
            this.labNumerSeryjny.AutoSize = true;
            this.labNumerSeryjny.Location = new System.Drawing.Point(12, 30);
            this.labNumerSeryjny.Name = "labNumerSeryjny";
            this.labNumerSeryjny.Size = new System.Drawing.Size(113, 16);
            this.labNumerSeryjny.TabIndex = 0;
            this.labNumerSeryjny.Text = "Numer seryjny:";
            // 
            // tbNumerSeryjny
            // 
            this.tbNumerSeryjny.Location = new System.Drawing.Point(140, 27);
            this.tbNumerSeryjny.Name = "tbNumerSeryjny";
            this.tbNumerSeryjny.ReadOnly = true;
            this.tbNumerSeryjny.Size = new System.Drawing.Size(120, 23);
            this.tbNumerSeryjny.TabIndex = 1;
            // 
            // rtbLog
            // 
            this.rtbLog.BackColor = System.Drawing.Color.White;
            this.rtbLog.Location = new System.Drawing.Point(12, 60);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.ReadOnly = true;
            this.rtbLog.Size = new System.Drawing.Size(596, 145);
            this.rtbLog.TabIndex = 2;
            this.rtbLog.Text = "";
            // 
            // HydrocalM4Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grModul);
            this.Controls.Add(this.grSzyfrowanie);
            this.Controls.Add(this.grHasloNFC);
            this.Name = "HydrocalM4Control";
            this.Size = new System.Drawing.Size(636, 466);
            this.grHasloNFC.ResumeLayout(false);
            this.grHasloNFC.PerformLayout();
            this.grSzyfrowanie.ResumeLayout(false);
            this.grSzyfrowanie.PerformLayout();
            this.grModul.ResumeLayout(false);
            this.grModul.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grHasloNFC;
        private System.Windows.Forms.Label labHasloNFC;
        private System.Windows.Forms.TextBox tbHasloNFC;
        private System.Windows.Forms.CheckBox chOdblokuj;
        private System.Windows.Forms.Button btUstawHasloNFC;
        private System.Windows.Forms.GroupBox grSzyfrowanie;
        private System.Windows.Forms.RadioButton rbSzyfrowanieWl;
        private System.Windows.Forms.RadioButton rbSzyfrowanieWyl;
        private System.Windows.Forms.Label labTypKlucza;
        private System.Windows.Forms.ComboBox cbTypKlucza;
        private System.Windows.Forms.Button btZapiszKonfiguracje;
        private System.Windows.Forms.GroupBox grModul;
        private System.Windows.Forms.Label labNumerSeryjny;
        private System.Windows.Forms.TextBox tbNumerSeryjny;
        private System.Windows.Forms.RichTextBox rtbLog;
    }
}
