namespace PCComm
{
    partial class formDodajWodomierz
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
            this.labID = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.labNrWodomierza = new System.Windows.Forms.Label();
            this.tbRok = new System.Windows.Forms.TextBox();
            this.tbNrWodomierza = new System.Windows.Forms.TextBox();
            this.labRadio = new System.Windows.Forms.Label();
            this.tbRadio = new System.Windows.Forms.TextBox();
            this.labUlica = new System.Windows.Forms.Label();
            this.tbUlica = new System.Windows.Forms.TextBox();
            this.labNr = new System.Windows.Forms.Label();
            this.tbNr = new System.Windows.Forms.TextBox();
            this.labNazwisko = new System.Windows.Forms.Label();
            this.tbNazwisko = new System.Windows.Forms.TextBox();
            this.labImie = new System.Windows.Forms.Label();
            this.tbImie = new System.Windows.Forms.TextBox();
            this.labMiasto = new System.Windows.Forms.Label();
            this.tbMiasto = new System.Windows.Forms.TextBox();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labID
            // 
            this.labID.AutoSize = true;
            this.labID.Location = new System.Drawing.Point(12, 18);
            this.labID.Name = "labID";
            this.labID.Size = new System.Drawing.Size(100, 16);
            this.labID.TabIndex = 0;
            this.labID.Text = "ID";
            // 
            // tbID
            // 
            this.tbID.Location = new System.Drawing.Point(200, 15);
            this.tbID.MaxLength = 6;
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(260, 23);
            this.tbID.TabIndex = 1;
            this.tbID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labNrWodomierza
            // 
            this.labNrWodomierza.AutoSize = true;
            this.labNrWodomierza.Location = new System.Drawing.Point(12, 52);
            this.labNrWodomierza.Name = "labNrWodomierza";
            this.labNrWodomierza.Size = new System.Drawing.Size(100, 16);
            this.labNrWodomierza.TabIndex = 2;
            this.labNrWodomierza.Text = "Nr wodomierza";
            // 
            // tbRok
            // 
            this.tbRok.Location = new System.Drawing.Point(200, 49);
            this.tbRok.MaxLength = 2;
            this.tbRok.Name = "tbRok";
            this.tbRok.Size = new System.Drawing.Size(40, 23);
            this.tbRok.TabIndex = 3;
            this.tbRok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nrWodomierza_KeyPress);
            // 
            // tbNrWodomierza
            // 
            this.tbNrWodomierza.Location = new System.Drawing.Point(246, 49);
            this.tbNrWodomierza.Name = "tbNrWodomierza";
            this.tbNrWodomierza.Size = new System.Drawing.Size(214, 23);
            this.tbNrWodomierza.TabIndex = 4;
            this.tbNrWodomierza.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nrWodomierza_KeyPress);
            // 
            // labRadio
            // 
            this.labRadio.AutoSize = true;
            this.labRadio.Location = new System.Drawing.Point(12, 86);
            this.labRadio.Name = "labRadio";
            this.labRadio.Size = new System.Drawing.Size(100, 16);
            this.labRadio.TabIndex = 5;
            this.labRadio.Text = "Nr radia";
            // 
            // tbRadio
            // 
            this.tbRadio.Location = new System.Drawing.Point(200, 83);
            this.tbRadio.Name = "tbRadio";
            this.tbRadio.Size = new System.Drawing.Size(260, 23);
            this.tbRadio.TabIndex = 6;
            this.tbRadio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labUlica
            // 
            this.labUlica.AutoSize = true;
            this.labUlica.Location = new System.Drawing.Point(12, 120);
            this.labUlica.Name = "labUlica";
            this.labUlica.Size = new System.Drawing.Size(100, 16);
            this.labUlica.TabIndex = 7;
            this.labUlica.Text = "Ulica";
            // 
            // tbUlica
            // 
            this.tbUlica.Location = new System.Drawing.Point(200, 117);
            this.tbUlica.Name = "tbUlica";
            this.tbUlica.Size = new System.Drawing.Size(260, 23);
            this.tbUlica.TabIndex = 8;
            this.tbUlica.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labNr
            // 
            this.labNr.AutoSize = true;
            this.labNr.Location = new System.Drawing.Point(12, 154);
            this.labNr.Name = "labNr";
            this.labNr.Size = new System.Drawing.Size(100, 16);
            this.labNr.TabIndex = 9;
            this.labNr.Text = "Nr";
            // 
            // tbNr
            // 
            this.tbNr.Location = new System.Drawing.Point(200, 151);
            this.tbNr.Name = "tbNr";
            this.tbNr.Size = new System.Drawing.Size(260, 23);
            this.tbNr.TabIndex = 10;
            this.tbNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labNazwisko
            // 
            this.labNazwisko.AutoSize = true;
            this.labNazwisko.Location = new System.Drawing.Point(12, 188);
            this.labNazwisko.Name = "labNazwisko";
            this.labNazwisko.Size = new System.Drawing.Size(100, 16);
            this.labNazwisko.TabIndex = 11;
            this.labNazwisko.Text = "Nazwisko";
            // 
            // tbNazwisko
            // 
            this.tbNazwisko.Location = new System.Drawing.Point(200, 185);
            this.tbNazwisko.Name = "tbNazwisko";
            this.tbNazwisko.Size = new System.Drawing.Size(260, 23);
            this.tbNazwisko.TabIndex = 12;
            this.tbNazwisko.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labImie
            // 
            this.labImie.AutoSize = true;
            this.labImie.Location = new System.Drawing.Point(12, 222);
            this.labImie.Name = "labImie";
            this.labImie.Size = new System.Drawing.Size(100, 16);
            this.labImie.TabIndex = 13;
            this.labImie.Text = "Imię";
            // 
            // tbImie
            // 
            this.tbImie.Location = new System.Drawing.Point(200, 219);
            this.tbImie.Name = "tbImie";
            this.tbImie.Size = new System.Drawing.Size(260, 23);
            this.tbImie.TabIndex = 14;
            this.tbImie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // labMiasto
            // 
            this.labMiasto.AutoSize = true;
            this.labMiasto.Location = new System.Drawing.Point(12, 256);
            this.labMiasto.Name = "labMiasto";
            this.labMiasto.Size = new System.Drawing.Size(100, 16);
            this.labMiasto.TabIndex = 15;
            this.labMiasto.Text = "Miasto";
            // 
            // tbMiasto
            // 
            this.tbMiasto.Location = new System.Drawing.Point(200, 253);
            this.tbMiasto.Name = "tbMiasto";
            this.tbMiasto.Size = new System.Drawing.Size(260, 23);
            this.tbMiasto.TabIndex = 16;
            this.tbMiasto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pole_KeyPress);
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new System.Drawing.Point(190, 293);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(134, 34);
            this.btZapisz.TabIndex = 17;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(326, 293);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(134, 34);
            this.btAnuluj.TabIndex = 18;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // formDodajWodomierz
            // 
            this.AcceptButton = this.btZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(474, 339);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.tbMiasto);
            this.Controls.Add(this.labMiasto);
            this.Controls.Add(this.tbImie);
            this.Controls.Add(this.labImie);
            this.Controls.Add(this.tbNazwisko);
            this.Controls.Add(this.labNazwisko);
            this.Controls.Add(this.tbNr);
            this.Controls.Add(this.labNr);
            this.Controls.Add(this.tbUlica);
            this.Controls.Add(this.labUlica);
            this.Controls.Add(this.tbRadio);
            this.Controls.Add(this.labRadio);
            this.Controls.Add(this.tbNrWodomierza);
            this.Controls.Add(this.tbRok);
            this.Controls.Add(this.labNrWodomierza);
            this.Controls.Add(this.tbID);
            this.Controls.Add(this.labID);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formDodajWodomierz";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wodomierz";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labID;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label labNrWodomierza;
        private System.Windows.Forms.TextBox tbRok;
        private System.Windows.Forms.TextBox tbNrWodomierza;
        private System.Windows.Forms.Label labRadio;
        private System.Windows.Forms.TextBox tbRadio;
        private System.Windows.Forms.Label labUlica;
        private System.Windows.Forms.TextBox tbUlica;
        private System.Windows.Forms.Label labNr;
        private System.Windows.Forms.TextBox tbNr;
        private System.Windows.Forms.Label labNazwisko;
        private System.Windows.Forms.TextBox tbNazwisko;
        private System.Windows.Forms.Label labImie;
        private System.Windows.Forms.TextBox tbImie;
        private System.Windows.Forms.Label labMiasto;
        private System.Windows.Forms.TextBox tbMiasto;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btAnuluj;
    }
}
