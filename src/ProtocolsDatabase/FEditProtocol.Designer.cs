namespace PCComm.ProtocolsDatabase
{
    partial class FEditProtocol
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
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btZapiszDodaj = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.tbUwagi = new System.Windows.Forms.TextBox();
            this.labUwagi = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.tbIloscZDokumentu = new System.Windows.Forms.TextBox();
            this.labIloscDokument = new System.Windows.Forms.Label();
            this.panelReadOnly = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.tbUzytkownik = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.tbNazwaPlikuListy = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.tbNazwaPlikuOdczytowego = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.DateTimeCzasWyslaniaEmail = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.dateTimeCzasZapisaniaPlikow = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbIlosc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tbAnkieta = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panOpcjeWodomierza = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.rbkWh = new System.Windows.Forms.RadioButton();
            this.rbGJ = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbZasilanie = new System.Windows.Forms.RadioButton();
            this.rbPowrot = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cbQ3 = new System.Windows.Forms.ComboBox();
            this.panelRadio = new System.Windows.Forms.Panel();
            this.rbRadioNie = new System.Windows.Forms.RadioButton();
            this.rbRadioTak = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labRodzajCieplomierza = new System.Windows.Forms.Label();
            this.cbHeatmeterType = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tbWykonawca = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbZamawiajacy = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbNrDokumentu = new System.Windows.Forms.TextBox();
            this.labNrDokumentu = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panelReadOnly.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panOpcjeWodomierza.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panelRadio.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.Location = new System.Drawing.Point(563, 347);
            this.btAnuluj.Margin = new System.Windows.Forms.Padding(4);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(157, 32);
            this.btAnuluj.TabIndex = 5;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapiszDodaj
            // 
            this.btZapiszDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapiszDodaj.Location = new System.Drawing.Point(723, 347);
            this.btZapiszDodaj.Margin = new System.Windows.Forms.Padding(4);
            this.btZapiszDodaj.Name = "btZapiszDodaj";
            this.btZapiszDodaj.Size = new System.Drawing.Size(157, 32);
            this.btZapiszDodaj.TabIndex = 4;
            this.btZapiszDodaj.Text = "Zapisz";
            this.btZapiszDodaj.UseVisualStyleBackColor = true;
            this.btZapiszDodaj.Click += new System.EventHandler(this.btZapiszDodaj_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel17);
            this.panel1.Controls.Add(this.panel16);
            this.panel1.Controls.Add(this.panelReadOnly);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panOpcjeWodomierza);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(4, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(875, 340);
            this.panel1.TabIndex = 3;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.Controls.Add(this.tbUwagi);
            this.panel17.Controls.Add(this.labUwagi);
            this.panel17.Location = new System.Drawing.Point(4, 164);
            this.panel17.Margin = new System.Windows.Forms.Padding(4);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(863, 58);
            this.panel17.TabIndex = 9;
            // 
            // tbUwagi
            // 
            this.tbUwagi.Location = new System.Drawing.Point(203, 4);
            this.tbUwagi.MaxLength = 1000;
            this.tbUwagi.Multiline = true;
            this.tbUwagi.Name = "tbUwagi";
            this.tbUwagi.Size = new System.Drawing.Size(656, 50);
            this.tbUwagi.TabIndex = 5;
            // 
            // labUwagi
            // 
            this.labUwagi.AutoSize = true;
            this.labUwagi.Location = new System.Drawing.Point(6, 7);
            this.labUwagi.Name = "labUwagi";
            this.labUwagi.Size = new System.Drawing.Size(46, 16);
            this.labUwagi.TabIndex = 1;
            this.labUwagi.Text = "Uwagi";
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.White;
            this.panel16.Controls.Add(this.tbIloscZDokumentu);
            this.panel16.Controls.Add(this.labIloscDokument);
            this.panel16.Location = new System.Drawing.Point(4, 132);
            this.panel16.Margin = new System.Windows.Forms.Padding(4);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(349, 31);
            this.panel16.TabIndex = 8;
            // 
            // tbIloscZDokumentu
            // 
            this.tbIloscZDokumentu.Location = new System.Drawing.Point(203, 4);
            this.tbIloscZDokumentu.MaxLength = 50;
            this.tbIloscZDokumentu.Name = "tbIloscZDokumentu";
            this.tbIloscZDokumentu.Size = new System.Drawing.Size(142, 23);
            this.tbIloscZDokumentu.TabIndex = 5;
            // 
            // labIloscDokument
            // 
            this.labIloscDokument.AutoSize = true;
            this.labIloscDokument.Location = new System.Drawing.Point(6, 7);
            this.labIloscDokument.Name = "labIloscDokument";
            this.labIloscDokument.Size = new System.Drawing.Size(127, 16);
            this.labIloscDokument.TabIndex = 1;
            this.labIloscDokument.Text = "Ilość z dokumentu";
            // 
            // panelReadOnly
            // 
            this.panelReadOnly.BackColor = System.Drawing.Color.Gainsboro;
            this.panelReadOnly.Controls.Add(this.panel14);
            this.panelReadOnly.Controls.Add(this.panel13);
            this.panelReadOnly.Controls.Add(this.panel12);
            this.panelReadOnly.Controls.Add(this.panel11);
            this.panelReadOnly.Controls.Add(this.panel10);
            this.panelReadOnly.Controls.Add(this.panel3);
            this.panelReadOnly.Enabled = false;
            this.panelReadOnly.Location = new System.Drawing.Point(5, 227);
            this.panelReadOnly.Name = "panelReadOnly";
            this.panelReadOnly.Size = new System.Drawing.Size(861, 106);
            this.panelReadOnly.TabIndex = 7;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.White;
            this.panel14.Controls.Add(this.tbUzytkownik);
            this.panel14.Controls.Add(this.label13);
            this.panel14.Location = new System.Drawing.Point(4, 70);
            this.panel14.Margin = new System.Windows.Forms.Padding(4);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(448, 31);
            this.panel14.TabIndex = 11;
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Location = new System.Drawing.Point(198, 4);
            this.tbUzytkownik.MaxLength = 250;
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Size = new System.Drawing.Size(246, 23);
            this.tbUzytkownik.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 16);
            this.label13.TabIndex = 1;
            this.label13.Text = "Użytkownik";
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.Controls.Add(this.tbNazwaPlikuListy);
            this.panel13.Controls.Add(this.label12);
            this.panel13.Location = new System.Drawing.Point(453, 37);
            this.panel13.Margin = new System.Windows.Forms.Padding(4);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(403, 31);
            this.panel13.TabIndex = 10;
            // 
            // tbNazwaPlikuListy
            // 
            this.tbNazwaPlikuListy.Location = new System.Drawing.Point(153, 4);
            this.tbNazwaPlikuListy.MaxLength = 250;
            this.tbNazwaPlikuListy.Name = "tbNazwaPlikuListy";
            this.tbNazwaPlikuListy.Size = new System.Drawing.Size(246, 23);
            this.tbNazwaPlikuListy.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(116, 16);
            this.label12.TabIndex = 1;
            this.label12.Text = "Nazwa pliku listy";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.White;
            this.panel12.Controls.Add(this.tbNazwaPlikuOdczytowego);
            this.panel12.Controls.Add(this.label11);
            this.panel12.Location = new System.Drawing.Point(4, 37);
            this.panel12.Margin = new System.Windows.Forms.Padding(4);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(448, 31);
            this.panel12.TabIndex = 9;
            // 
            // tbNazwaPlikuOdczytowego
            // 
            this.tbNazwaPlikuOdczytowego.Location = new System.Drawing.Point(198, 4);
            this.tbNazwaPlikuOdczytowego.MaxLength = 250;
            this.tbNazwaPlikuOdczytowego.Name = "tbNazwaPlikuOdczytowego";
            this.tbNazwaPlikuOdczytowego.Size = new System.Drawing.Size(246, 23);
            this.tbNazwaPlikuOdczytowego.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(177, 16);
            this.label11.TabIndex = 1;
            this.label11.Text = "Nazwa pliku odczytowego";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Controls.Add(this.DateTimeCzasWyslaniaEmail);
            this.panel11.Controls.Add(this.label10);
            this.panel11.Location = new System.Drawing.Point(453, 4);
            this.panel11.Margin = new System.Windows.Forms.Padding(4);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(404, 31);
            this.panel11.TabIndex = 8;
            // 
            // DateTimeCzasWyslaniaEmail
            // 
            this.DateTimeCzasWyslaniaEmail.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.DateTimeCzasWyslaniaEmail.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimeCzasWyslaniaEmail.Location = new System.Drawing.Point(153, 4);
            this.DateTimeCzasWyslaniaEmail.Name = "DateTimeCzasWyslaniaEmail";
            this.DateTimeCzasWyslaniaEmail.Size = new System.Drawing.Size(246, 23);
            this.DateTimeCzasWyslaniaEmail.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "Czas wysłania email";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Controls.Add(this.dateTimeCzasZapisaniaPlikow);
            this.panel10.Controls.Add(this.label9);
            this.panel10.Location = new System.Drawing.Point(4, 4);
            this.panel10.Margin = new System.Windows.Forms.Padding(4);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(448, 31);
            this.panel10.TabIndex = 7;
            // 
            // dateTimeCzasZapisaniaPlikow
            // 
            this.dateTimeCzasZapisaniaPlikow.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeCzasZapisaniaPlikow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeCzasZapisaniaPlikow.Location = new System.Drawing.Point(198, 4);
            this.dateTimeCzasZapisaniaPlikow.Name = "dateTimeCzasZapisaniaPlikow";
            this.dateTimeCzasZapisaniaPlikow.Size = new System.Drawing.Size(246, 23);
            this.dateTimeCzasZapisaniaPlikow.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(148, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "Czas zapisania plików";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.tbIlosc);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new System.Drawing.Point(455, 71);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(401, 31);
            this.panel3.TabIndex = 1;
            // 
            // tbIlosc
            // 
            this.tbIlosc.Location = new System.Drawing.Point(279, 4);
            this.tbIlosc.MaxLength = 250;
            this.tbIlosc.Name = "tbIlosc";
            this.tbIlosc.Size = new System.Drawing.Size(118, 23);
            this.tbIlosc.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ilość";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.tbAnkieta);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Location = new System.Drawing.Point(4, 100);
            this.panel7.Margin = new System.Windows.Forms.Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(349, 31);
            this.panel7.TabIndex = 6;
            // 
            // tbAnkieta
            // 
            this.tbAnkieta.Location = new System.Drawing.Point(111, 4);
            this.tbAnkieta.MaxLength = 50;
            this.tbAnkieta.Name = "tbAnkieta";
            this.tbAnkieta.Size = new System.Drawing.Size(234, 23);
            this.tbAnkieta.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "Ankieta";
            // 
            // panOpcjeWodomierza
            // 
            this.panOpcjeWodomierza.BackColor = System.Drawing.Color.White;
            this.panOpcjeWodomierza.Controls.Add(this.panel15);
            this.panOpcjeWodomierza.Controls.Add(this.panel8);
            this.panOpcjeWodomierza.Controls.Add(this.cbQ3);
            this.panOpcjeWodomierza.Controls.Add(this.panelRadio);
            this.panOpcjeWodomierza.Controls.Add(this.label6);
            this.panOpcjeWodomierza.Location = new System.Drawing.Point(355, 40);
            this.panOpcjeWodomierza.Margin = new System.Windows.Forms.Padding(4);
            this.panOpcjeWodomierza.Name = "panOpcjeWodomierza";
            this.panOpcjeWodomierza.Size = new System.Drawing.Size(512, 123);
            this.panOpcjeWodomierza.TabIndex = 5;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.rbkWh);
            this.panel15.Controls.Add(this.rbGJ);
            this.panel15.Controls.Add(this.label7);
            this.panel15.Location = new System.Drawing.Point(157, 90);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(351, 29);
            this.panel15.TabIndex = 13;
            // 
            // rbkWh
            // 
            this.rbkWh.AutoSize = true;
            this.rbkWh.Location = new System.Drawing.Point(257, 4);
            this.rbkWh.Name = "rbkWh";
            this.rbkWh.Size = new System.Drawing.Size(53, 20);
            this.rbkWh.TabIndex = 10;
            this.rbkWh.Text = "kWh";
            this.rbkWh.UseVisualStyleBackColor = true;
            // 
            // rbGJ
            // 
            this.rbGJ.AutoSize = true;
            this.rbGJ.Checked = true;
            this.rbGJ.Location = new System.Drawing.Point(164, 4);
            this.rbGJ.Name = "rbGJ";
            this.rbGJ.Size = new System.Drawing.Size(40, 20);
            this.rbGJ.TabIndex = 9;
            this.rbGJ.TabStop = true;
            this.rbGJ.Text = "GJ";
            this.rbGJ.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 16);
            this.label7.TabIndex = 8;
            this.label7.Text = "Jednostki";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rbZasilanie);
            this.panel8.Controls.Add(this.rbPowrot);
            this.panel8.Controls.Add(this.label4);
            this.panel8.Location = new System.Drawing.Point(157, 30);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(351, 29);
            this.panel8.TabIndex = 12;
            // 
            // rbZasilanie
            // 
            this.rbZasilanie.AutoSize = true;
            this.rbZasilanie.Checked = true;
            this.rbZasilanie.Location = new System.Drawing.Point(164, 4);
            this.rbZasilanie.Name = "rbZasilanie";
            this.rbZasilanie.Size = new System.Drawing.Size(82, 20);
            this.rbZasilanie.TabIndex = 10;
            this.rbZasilanie.TabStop = true;
            this.rbZasilanie.Text = "Zasilanie";
            this.rbZasilanie.UseVisualStyleBackColor = true;
            // 
            // rbPowrot
            // 
            this.rbPowrot.AutoSize = true;
            this.rbPowrot.Location = new System.Drawing.Point(258, 4);
            this.rbPowrot.Name = "rbPowrot";
            this.rbPowrot.Size = new System.Drawing.Size(71, 20);
            this.rbPowrot.TabIndex = 9;
            this.rbPowrot.Text = "Powrót";
            this.rbPowrot.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Instalacja";
            // 
            // cbQ3
            // 
            this.cbQ3.FormattingEnabled = true;
            this.cbQ3.Location = new System.Drawing.Point(291, 5);
            this.cbQ3.Name = "cbQ3";
            this.cbQ3.Size = new System.Drawing.Size(216, 24);
            this.cbQ3.TabIndex = 11;
            this.cbQ3.Click += new System.EventHandler(this.cbQ3_Click);
            this.cbQ3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbQ3_KeyPress);
            // 
            // panelRadio
            // 
            this.panelRadio.Controls.Add(this.rbRadioNie);
            this.panelRadio.Controls.Add(this.rbRadioTak);
            this.panelRadio.Controls.Add(this.label8);
            this.panelRadio.Location = new System.Drawing.Point(157, 60);
            this.panelRadio.Name = "panelRadio";
            this.panelRadio.Size = new System.Drawing.Size(351, 29);
            this.panelRadio.TabIndex = 10;
            // 
            // rbRadioNie
            // 
            this.rbRadioNie.AutoSize = true;
            this.rbRadioNie.Location = new System.Drawing.Point(257, 4);
            this.rbRadioNie.Name = "rbRadioNie";
            this.rbRadioNie.Size = new System.Drawing.Size(45, 20);
            this.rbRadioNie.TabIndex = 10;
            this.rbRadioNie.Text = "Nie";
            this.rbRadioNie.UseVisualStyleBackColor = true;
            // 
            // rbRadioTak
            // 
            this.rbRadioTak.AutoSize = true;
            this.rbRadioTak.Checked = true;
            this.rbRadioTak.Location = new System.Drawing.Point(164, 4);
            this.rbRadioTak.Name = "rbRadioTak";
            this.rbRadioTak.Size = new System.Drawing.Size(47, 20);
            this.rbRadioTak.TabIndex = 9;
            this.rbRadioTak.TabStop = true;
            this.rbRadioTak.Text = "Tak";
            this.rbRadioTak.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "Radio";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Przepływ Qp";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.labRodzajCieplomierza);
            this.panel6.Controls.Add(this.cbHeatmeterType);
            this.panel6.Location = new System.Drawing.Point(355, 4);
            this.panel6.Margin = new System.Windows.Forms.Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(512, 31);
            this.panel6.TabIndex = 4;
            // 
            // labRodzajCieplomierza
            // 
            this.labRodzajCieplomierza.AutoSize = true;
            this.labRodzajCieplomierza.Location = new System.Drawing.Point(6, 7);
            this.labRodzajCieplomierza.Name = "labRodzajCieplomierza";
            this.labRodzajCieplomierza.Size = new System.Drawing.Size(135, 16);
            this.labRodzajCieplomierza.TabIndex = 13;
            this.labRodzajCieplomierza.Text = "Rodzaj ciepłomierza";
            // 
            // cbHeatmeterType
            // 
            this.cbHeatmeterType.FormattingEnabled = true;
            this.cbHeatmeterType.Items.AddRange(new object[] {
            "Hydrocal M3",
            "Hydrosplit M3"});
            this.cbHeatmeterType.Location = new System.Drawing.Point(291, 4);
            this.cbHeatmeterType.Name = "cbHeatmeterType";
            this.cbHeatmeterType.Size = new System.Drawing.Size(217, 24);
            this.cbHeatmeterType.TabIndex = 12;
            this.cbHeatmeterType.SelectedIndexChanged += new System.EventHandler(this.cbHeatmeterType_SelectedIndexChanged);
            this.cbHeatmeterType.Click += new System.EventHandler(this.cbHeatmeterType_Click);
            this.cbHeatmeterType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHeatmeterType_KeyPress);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.tbWykonawca);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Location = new System.Drawing.Point(4, 68);
            this.panel5.Margin = new System.Windows.Forms.Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(349, 31);
            this.panel5.TabIndex = 3;
            // 
            // tbWykonawca
            // 
            this.tbWykonawca.Location = new System.Drawing.Point(111, 4);
            this.tbWykonawca.MaxLength = 100;
            this.tbWykonawca.Name = "tbWykonawca";
            this.tbWykonawca.Size = new System.Drawing.Size(234, 23);
            this.tbWykonawca.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Wykonawca";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.tbZamawiajacy);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Location = new System.Drawing.Point(4, 36);
            this.panel4.Margin = new System.Windows.Forms.Padding(4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(349, 31);
            this.panel4.TabIndex = 2;
            // 
            // tbZamawiajacy
            // 
            this.tbZamawiajacy.Location = new System.Drawing.Point(111, 4);
            this.tbZamawiajacy.MaxLength = 100;
            this.tbZamawiajacy.Name = "tbZamawiajacy";
            this.tbZamawiajacy.Size = new System.Drawing.Size(234, 23);
            this.tbZamawiajacy.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Zamawiający";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.tbNrDokumentu);
            this.panel2.Controls.Add(this.labNrDokumentu);
            this.panel2.Location = new System.Drawing.Point(4, 4);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(349, 31);
            this.panel2.TabIndex = 0;
            // 
            // tbNrDokumentu
            // 
            this.tbNrDokumentu.Location = new System.Drawing.Point(111, 4);
            this.tbNrDokumentu.MaxLength = 50;
            this.tbNrDokumentu.Name = "tbNrDokumentu";
            this.tbNrDokumentu.Size = new System.Drawing.Size(234, 23);
            this.tbNrDokumentu.TabIndex = 2;
            // 
            // labNrDokumentu
            // 
            this.labNrDokumentu.AutoSize = true;
            this.labNrDokumentu.Location = new System.Drawing.Point(6, 7);
            this.labNrDokumentu.Name = "labNrDokumentu";
            this.labNrDokumentu.Size = new System.Drawing.Size(98, 16);
            this.labNrDokumentu.TabIndex = 1;
            this.labNrDokumentu.Text = "Nr dokumentu";
            // 
            // FEditProtocol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 384);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapiszDodaj);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FEditProtocol";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dodawanie i edycja protokołu";
            this.panel1.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panelReadOnly.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panOpcjeWodomierza.ResumeLayout(false);
            this.panOpcjeWodomierza.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panelRadio.ResumeLayout(false);
            this.panelRadio.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btZapiszDodaj;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.TextBox tbUwagi;
        private System.Windows.Forms.Label labUwagi;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TextBox tbIloscZDokumentu;
        private System.Windows.Forms.Label labIloscDokument;
        private System.Windows.Forms.Panel panelReadOnly;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.TextBox tbUzytkownik;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.TextBox tbNazwaPlikuListy;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.TextBox tbNazwaPlikuOdczytowego;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.DateTimePicker DateTimeCzasWyslaniaEmail;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DateTimePicker dateTimeCzasZapisaniaPlikow;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox tbIlosc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox tbAnkieta;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panOpcjeWodomierza;
        private System.Windows.Forms.ComboBox cbQ3;
        private System.Windows.Forms.Panel panelRadio;
        private System.Windows.Forms.RadioButton rbRadioNie;
        private System.Windows.Forms.RadioButton rbRadioTak;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox tbWykonawca;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox tbZamawiajacy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbNrDokumentu;
        private System.Windows.Forms.Label labNrDokumentu;
        private System.Windows.Forms.Label labRodzajCieplomierza;
        private System.Windows.Forms.ComboBox cbHeatmeterType;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton rbZasilanie;
        private System.Windows.Forms.RadioButton rbPowrot;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.RadioButton rbkWh;
        private System.Windows.Forms.RadioButton rbGJ;
        private System.Windows.Forms.Label label7;
    }
}
