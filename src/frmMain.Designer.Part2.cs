namespace PCComm{
 public partial class frmMain : System.Windows.Forms.Form
 {
  private void InitializeComponentPart2()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();

      this.groupBox2.Controls.Add(this.btPortRefreshIR);
      this.groupBox2.Controls.Add(this.cboPortIR);
      this.groupBox2.Controls.Add(this.cmdOpenIR);
      this.groupBox2.Controls.Add(this.cmdCloseIR);
      this.groupBox2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.groupBox2.Location = new System.Drawing.Point(413, 187);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(189, 142);
      this.groupBox2.TabIndex = 26;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Port IR";
      // 
      // btPortRefreshIR
      // 
      this.btPortRefreshIR.Image = global::PCComm.Properties.Resources.refresh_icon;
      this.btPortRefreshIR.Location = new System.Drawing.Point(146, 15);
      this.btPortRefreshIR.Name = "btPortRefreshIR";
      this.btPortRefreshIR.Size = new System.Drawing.Size(37, 26);
      this.btPortRefreshIR.TabIndex = 25;
      this.btPortRefreshIR.UseVisualStyleBackColor = true;
      this.btPortRefreshIR.Click += new System.EventHandler(this.btPortRefreshIR_Click);
      // 
      // cboPortIR
      // 
      this.cboPortIR.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cboPortIR.FormattingEnabled = true;
      this.cboPortIR.Location = new System.Drawing.Point(64, 16);
      this.cboPortIR.Name = "cboPortIR";
      this.cboPortIR.Size = new System.Drawing.Size(76, 24);
      this.cboPortIR.TabIndex = 10;
      // 
      // cmdOpenIR
      // 
      this.cmdOpenIR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdOpenIR.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmdOpenIR.Location = new System.Drawing.Point(7, 57);
      this.cmdOpenIR.Name = "cmdOpenIR";
      this.cmdOpenIR.Size = new System.Drawing.Size(176, 28);
      this.cmdOpenIR.TabIndex = 13;
      this.cmdOpenIR.Text = "Infrared ON";
      this.cmdOpenIR.UseVisualStyleBackColor = true;
      this.cmdOpenIR.Click += new System.EventHandler(this.cmdOpenIR_Click);
      // 
      // cmdCloseIR
      // 
      this.cmdCloseIR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdCloseIR.Enabled = false;
      this.cmdCloseIR.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmdCloseIR.Location = new System.Drawing.Point(7, 92);
      this.cmdCloseIR.Name = "cmdCloseIR";
      this.cmdCloseIR.Size = new System.Drawing.Size(176, 31);
      this.cmdCloseIR.TabIndex = 10;
      this.cmdCloseIR.Text = "Infrared OFF";
      this.cmdCloseIR.UseVisualStyleBackColor = true;
      this.cmdCloseIR.Click += new System.EventHandler(this.cmdCloseIR_Click);
      // 
      // grPortRF
      // 
      this.grPortRF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.grPortRF.Controls.Add(this.label12);
      this.grPortRF.Controls.Add(this.radioTypeControl1);
      this.grPortRF.Controls.Add(this.btPortRefresh);
      this.grPortRF.Controls.Add(this.cboPort);
      this.grPortRF.Controls.Add(this.cmdOpen);
      this.grPortRF.Controls.Add(this.cmdClose);
      this.grPortRF.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.grPortRF.Location = new System.Drawing.Point(7, 187);
      this.grPortRF.Name = "grPortRF";
      this.grPortRF.Size = new System.Drawing.Size(407, 142);
      this.grPortRF.TabIndex = 11;
      this.grPortRF.TabStop = false;
      this.grPortRF.Text = "Port";
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(5, 34);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(31, 16);
      this.label12.TabIndex = 27;
      this.label12.Text = "Typ";
      // 
      // radioTypeControl1
      // 
      this.radioTypeControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.radioTypeControl1.Location = new System.Drawing.Point(2, 47);
      this.radioTypeControl1.Margin = new System.Windows.Forms.Padding(5);
      this.radioTypeControl1.Name = "radioTypeControl1";
      this.radioTypeControl1.Size = new System.Drawing.Size(229, 95);
      this.radioTypeControl1.TabIndex = 28;
      // 
      // btPortRefresh
      // 
      this.btPortRefresh.Image = global::PCComm.Properties.Resources.refresh_icon;
      this.btPortRefresh.Location = new System.Drawing.Point(163, 13);
      this.btPortRefresh.Name = "btPortRefresh";
      this.btPortRefresh.Size = new System.Drawing.Size(37, 26);
      this.btPortRefresh.TabIndex = 25;
      this.btPortRefresh.UseVisualStyleBackColor = true;
      this.btPortRefresh.Click += new System.EventHandler(this.btPortRefresh_Click);
      // 
      // cboPort
      // 
      this.cboPort.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cboPort.FormattingEnabled = true;
      this.cboPort.Location = new System.Drawing.Point(64, 14);
      this.cboPort.Name = "cboPort";
      this.cboPort.Size = new System.Drawing.Size(76, 24);
      this.cboPort.TabIndex = 10;
      this.cboPort.SelectedIndexChanged += new System.EventHandler(this.cboPort_SelectedIndexChanged);
      // 
      // cmdOpen
      // 
      this.cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdOpen.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmdOpen.Location = new System.Drawing.Point(239, 57);
      this.cmdOpen.Name = "cmdOpen";
      this.cmdOpen.Size = new System.Drawing.Size(149, 28);
      this.cmdOpen.TabIndex = 13;
      this.cmdOpen.Text = "Radio ON";
      this.cmdOpen.UseVisualStyleBackColor = true;
      this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
      // 
      // cmdClose
      // 
      this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdClose.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmdClose.Location = new System.Drawing.Point(239, 92);
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.Size = new System.Drawing.Size(149, 31);
      this.cmdClose.TabIndex = 10;
      this.cmdClose.Text = "Radio OFF";
      this.cmdClose.UseVisualStyleBackColor = true;
      this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
      // 
      // btWczytajPredefiniowane
      // 
      this.btWczytajPredefiniowane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btWczytajPredefiniowane.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btWczytajPredefiniowane.Location = new System.Drawing.Point(7, 363);
      this.btWczytajPredefiniowane.Name = "btWczytajPredefiniowane";
      this.btWczytajPredefiniowane.Size = new System.Drawing.Size(272, 26);
      this.btWczytajPredefiniowane.TabIndex = 23;
      this.btWczytajPredefiniowane.Text = "Wczytaj predefiniowane";
      this.btWczytajPredefiniowane.UseVisualStyleBackColor = true;
      this.btWczytajPredefiniowane.Visible = false;
      this.btWczytajPredefiniowane.Click += new System.EventHandler(this.btWczytajPredefiniowane_Click);
      // 
      // btImportujListeDoOdczytow
      // 
      this.btImportujListeDoOdczytow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btImportujListeDoOdczytow.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btImportujListeDoOdczytow.Location = new System.Drawing.Point(322, 334);
      this.btImportujListeDoOdczytow.Name = "btImportujListeDoOdczytow";
      this.btImportujListeDoOdczytow.Size = new System.Drawing.Size(273, 26);
      this.btImportujListeDoOdczytow.TabIndex = 22;
      this.btImportujListeDoOdczytow.Text = "Importuj listę do odczytów";
      this.btImportujListeDoOdczytow.UseVisualStyleBackColor = true;
      this.btImportujListeDoOdczytow.Click += new System.EventHandler(this.button4_Click_5);
      // 
      // btWczytajListeDoOdczytow
      // 
      this.btWczytajListeDoOdczytow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btWczytajListeDoOdczytow.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btWczytajListeDoOdczytow.Location = new System.Drawing.Point(7, 334);
      this.btWczytajListeDoOdczytow.Name = "btWczytajListeDoOdczytow";
      this.btWczytajListeDoOdczytow.Size = new System.Drawing.Size(272, 26);
      this.btWczytajListeDoOdczytow.TabIndex = 21;
      this.btWczytajListeDoOdczytow.Text = "Wczytaj listę do odczytów";
      this.btWczytajListeDoOdczytow.UseVisualStyleBackColor = true;
      this.btWczytajListeDoOdczytow.Click += new System.EventHandler(this.button4_Click_4);
      // 
      // panel14
      // 
      this.panel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panel14.BackColor = System.Drawing.Color.White;
      this.panel14.Controls.Add(this.pictureBox2);
      this.panel14.Controls.Add(this.pictureBox1);
      this.panel14.Location = new System.Drawing.Point(617, 5);
      this.panel14.Name = "panel14";
      this.panel14.Size = new System.Drawing.Size(346, 169);
      this.panel14.TabIndex = 19;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = global::PCComm.Properties.Resources.logo_hydrolink1;
      this.pictureBox2.Location = new System.Drawing.Point(4, 102);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(336, 59);
      this.pictureBox2.TabIndex = 1;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::PCComm.Properties.Resources.NUOVO_LOGO_WELNOTIX_modBRIRERA;
      this.pictureBox1.Location = new System.Drawing.Point(3, 1);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(336, 82);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // gbRadioAktywnosc
      // 
      this.gbRadioAktywnosc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbRadioAktywnosc.Controls.Add(this.rtbDisplay);
      this.gbRadioAktywnosc.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.gbRadioAktywnosc.Location = new System.Drawing.Point(7, 3);
      this.gbRadioAktywnosc.Name = "gbRadioAktywnosc";
      this.gbRadioAktywnosc.Size = new System.Drawing.Size(594, 183);
      this.gbRadioAktywnosc.TabIndex = 9;
      this.gbRadioAktywnosc.TabStop = false;
      this.gbRadioAktywnosc.Text = "Radio activity";
      // 
      // rtbDisplay
      // 
      this.rtbDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtbDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.rtbDisplay.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.rtbDisplay.Location = new System.Drawing.Point(6, 15);
      this.rtbDisplay.Name = "rtbDisplay";
      this.rtbDisplay.ReadOnly = true;
      this.rtbDisplay.Size = new System.Drawing.Size(582, 163);
      this.rtbDisplay.TabIndex = 3;
      this.rtbDisplay.Text = "";
      // 
      // panel12
      // 
      this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panel12.Controls.Add(this.btBufferSave);
      this.panel12.Controls.Add(this.btCzyscBufor);
      this.panel12.Controls.Add(this.btBufferLoad);
      this.panel12.Controls.Add(this.labLicznikOdczytow);
      this.panel12.Location = new System.Drawing.Point(617, 277);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(346, 87);
      this.panel12.TabIndex = 18;
      // 
      // btBufferSave
      // 
      this.btBufferSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btBufferSave.Image = global::PCComm.Properties.Resources.floppy_save;
      this.btBufferSave.Location = new System.Drawing.Point(303, 4);
      this.btBufferSave.Name = "btBufferSave";
      this.btBufferSave.Size = new System.Drawing.Size(39, 33);
      this.btBufferSave.TabIndex = 33;
      this.btBufferSave.UseVisualStyleBackColor = true;
      this.btBufferSave.Click += new System.EventHandler(this.btBufferSave_Click);
      // 
      // btCzyscBufor
      // 
      this.btCzyscBufor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btCzyscBufor.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btCzyscBufor.Location = new System.Drawing.Point(7, 51);
      this.btCzyscBufor.Name = "btCzyscBufor";
      this.btCzyscBufor.Size = new System.Drawing.Size(335, 29);
      this.btCzyscBufor.TabIndex = 21;
      this.btCzyscBufor.Text = "ERASE BUFFER";
      this.btCzyscBufor.UseVisualStyleBackColor = true;
      this.btCzyscBufor.Click += new System.EventHandler(this.btCzyscBufor_Click);
      // 
      // btBufferLoad
      // 
      this.btBufferLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btBufferLoad.Image = global::PCComm.Properties.Resources.floppy_load;
      this.btBufferLoad.Location = new System.Drawing.Point(264, 4);
      this.btBufferLoad.Name = "btBufferLoad";
      this.btBufferLoad.Size = new System.Drawing.Size(39, 33);
      this.btBufferLoad.TabIndex = 32;
      this.btBufferLoad.UseVisualStyleBackColor = true;
      this.btBufferLoad.Click += new System.EventHandler(this.btBufferLoad_Click);
      // 
      // labLicznikOdczytow
      // 
      this.labLicznikOdczytow.AutoSize = true;
      this.labLicznikOdczytow.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labLicznikOdczytow.Location = new System.Drawing.Point(1, 3);
      this.labLicznikOdczytow.Name = "labLicznikOdczytow";
      this.labLicznikOdczytow.Size = new System.Drawing.Size(189, 20);
      this.labLicznikOdczytow.TabIndex = 18;
      this.labLicznikOdczytow.Text = "Odczytów w buforze: 0";
      // 
      // picAntena
      // 
      this.picAntena.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.picAntena.Image = ((System.Drawing.Image)(resources.GetObject("picAntena.Image")));
      this.picAntena.Location = new System.Drawing.Point(617, 180);
      this.picAntena.Name = "picAntena";
      this.picAntena.Size = new System.Drawing.Size(121, 64);
      this.picAntena.TabIndex = 14;
      this.picAntena.TabStop = false;
      this.picAntena.Visible = false;
      // 
      // button3
      // 
      this.button3.Location = new System.Drawing.Point(91, 417);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(75, 23);
      this.button3.TabIndex = 20;
      this.button3.Text = "chng";
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Visible = false;
      this.button3.Click += new System.EventHandler(this.button3_Click_2);
      // 
      // button2
      // 
      this.button2.Location = new System.Drawing.Point(10, 417);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(75, 23);
      this.button2.TabIndex = 19;
      this.button2.Text = "clr";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Visible = false;
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // tabOdczyt
      // 
      this.tabOdczyt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.tabOdczyt.Controls.Add(this.panelOdczyt);
      this.tabOdczyt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tabOdczyt.Location = new System.Drawing.Point(4, 22);
      this.tabOdczyt.Name = "tabOdczyt";
      this.tabOdczyt.Padding = new System.Windows.Forms.Padding(3);
      this.tabOdczyt.Size = new System.Drawing.Size(975, 529);
      this.tabOdczyt.TabIndex = 1;
      this.tabOdczyt.Text = "Readings";
      // 
      // panelOdczyt
      // 
      this.panelOdczyt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelOdczyt.Controls.Add(this.btQR);
      this.panelOdczyt.Controls.Add(this.btAutoWidth);
      this.panelOdczyt.Controls.Add(this.btPrzywrocKonfiguracjeSzerokosciKolumn);
      this.panelOdczyt.Controls.Add(this.btZapiszKonfiguracjeSzerokosciKolumn);
      this.panelOdczyt.Controls.Add(this.panSpozaListy);
      this.panelOdczyt.Controls.Add(this.panelOdczytyOnline);
      this.panelOdczyt.Controls.Add(this.panelOdczytyPrawy);
      this.panelOdczyt.Controls.Add(this.panelProgresPrzypisania);
      this.panelOdczyt.Controls.Add(this.btPrzelaczSpozaListy);
      this.panelOdczyt.Controls.Add(this.panelWydruk);
      this.panelOdczyt.Controls.Add(this.gvOdczyty);
      this.panelOdczyt.Controls.Add(this.btWczytaj);
      this.panelOdczyt.Controls.Add(this.tbLicznikOdczytow);
      this.panelOdczyt.Location = new System.Drawing.Point(1, 0);
      this.panelOdczyt.Name = "panelOdczyt";
      this.panelOdczyt.Size = new System.Drawing.Size(974, 529);
      this.panelOdczyt.TabIndex = 28;
      // 
      // btQR
      // 
      this.btQR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btQR.Location = new System.Drawing.Point(856, 394);
      this.btQR.Name = "btQR";
      this.btQR.Size = new System.Drawing.Size(113, 26);
      this.btQR.TabIndex = 126;
      this.btQR.Text = "QR";
      this.btQR.UseVisualStyleBackColor = true;
      this.btQR.Visible = false;
      this.btQR.Click += new System.EventHandler(this.btQR_Click);
      // 
      // btAutoWidth
      // 
      this.btAutoWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btAutoWidth.Location = new System.Drawing.Point(856, 493);
      this.btAutoWidth.Name = "btAutoWidth";
      this.btAutoWidth.Size = new System.Drawing.Size(113, 34);
      this.btAutoWidth.TabIndex = 36;
      this.btAutoWidth.Text = "automatyczna szerokość";
      this.btAutoWidth.UseVisualStyleBackColor = true;
      this.btAutoWidth.Click += new System.EventHandler(this.btAutoWidth_Click);
      // 
      // btPrzywrocKonfiguracjeSzerokosciKolumn
      // 
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Location = new System.Drawing.Point(856, 457);
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Name = "btPrzywrocKonfiguracjeSzerokosciKolumn";
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Size = new System.Drawing.Size(113, 35);
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.TabIndex = 33;
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Text = "resetuj szerokość kolumn";
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.UseVisualStyleBackColor = true;
      this.btPrzywrocKonfiguracjeSzerokosciKolumn.Click += new System.EventHandler(this.btPrzywrocKonfiguracjeSzerokosciKolumn_Click);
      // 
      // btZapiszKonfiguracjeSzerokosciKolumn
      // 
      this.btZapiszKonfiguracjeSzerokosciKolumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btZapiszKonfiguracjeSzerokosciKolumn.Location = new System.Drawing.Point(856, 421);
      this.btZapiszKonfiguracjeSzerokosciKolumn.Name = "btZapiszKonfiguracjeSzerokosciKolumn";
      this.btZapiszKonfiguracjeSzerokosciKolumn.Size = new System.Drawing.Size(113, 35);
      this.btZapiszKonfiguracjeSzerokosciKolumn.TabIndex = 32;
      this.btZapiszKonfiguracjeSzerokosciKolumn.Text = "zapamiętaj szerokość kolumn";
      this.btZapiszKonfiguracjeSzerokosciKolumn.UseVisualStyleBackColor = true;
      this.btZapiszKonfiguracjeSzerokosciKolumn.Click += new System.EventHandler(this.btZapiszKonfiguracjeSzerokosciKolumn_Click);
      // 
      // panSpozaListy
      // 
      this.panSpozaListy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panSpozaListy.Controls.Add(this.chPauzaPrzypisan);
      this.panSpozaListy.Controls.Add(this.btUnlockReadings);
      this.panSpozaListy.Controls.Add(this.gvSpozaListy);
      this.panSpozaListy.Controls.Add(this.chRejestrujSpozaListy);
      this.panSpozaListy.Controls.Add(this.btNieskojarzonyDoListy);
      this.panSpozaListy.Controls.Add(this.btZapiszSpozaListy);
      this.panSpozaListy.Controls.Add(this.btPrzerzucWszystkie);
      this.panSpozaListy.Controls.Add(this.btCzyscSpozaListy);
      this.panSpozaListy.Location = new System.Drawing.Point(1, 422);
      this.panSpozaListy.Name = "panSpozaListy";
      this.panSpozaListy.Size = new System.Drawing.Size(851, 104);
      this.panSpozaListy.TabIndex = 27;
      // 
      // chPauzaPrzypisan
      // 
      this.chPauzaPrzypisan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.chPauzaPrzypisan.Location = new System.Drawing.Point(640, 63);
      this.chPauzaPrzypisan.Name = "chPauzaPrzypisan";
      this.chPauzaPrzypisan.Size = new System.Drawing.Size(69, 17);
      this.chPauzaPrzypisan.TabIndex = 18;
      this.chPauzaPrzypisan.Text = "pause";
      this.chPauzaPrzypisan.UseVisualStyleBackColor = true;
      this.chPauzaPrzypisan.Visible = false;
      // 
      // btUnlockReadings
      // 
      this.btUnlockReadings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btUnlockReadings.ImageIndex = 0;
      this.btUnlockReadings.ImageList = this.imageList1;
      this.btUnlockReadings.Location = new System.Drawing.Point(735, 33);
      this.btUnlockReadings.Name = "btUnlockReadings";
      this.btUnlockReadings.Size = new System.Drawing.Size(32, 28);
      this.btUnlockReadings.TabIndex = 45;
      this.btUnlockReadings.UseVisualStyleBackColor = true;
      this.btUnlockReadings.Click += new System.EventHandler(this.btUnlockReadings_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "locked.png");
      this.imageList1.Images.SetKeyName(1, "unlocked.png");
      // 
      // gvSpozaListy
      // 
      this.gvSpozaListy.AllowUserToAddRows = false;
      this.gvSpozaListy.AllowUserToDeleteRows = false;
      this.gvSpozaListy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gvSpozaListy.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.gvSpozaListy.BorderStyle = System.Windows.Forms.BorderStyle.None;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gvSpozaListy.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.gvSpozaListy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gvSpozaListy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._nrRadia,
            this._litry,
            this._dataczas,
            this.raw});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.gvSpozaListy.DefaultCellStyle = dataGridViewCellStyle2;
      this.gvSpozaListy.Location = new System.Drawing.Point(198, 0);
      this.gvSpozaListy.MultiSelect = false;
      this.gvSpozaListy.Name = "gvSpozaListy";
      this.gvSpozaListy.ReadOnly = true;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gvSpozaListy.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.gvSpozaListy.RowHeadersWidth = 10;
      this.gvSpozaListy.Size = new System.Drawing.Size(653, 104);
      this.gvSpozaListy.TabIndex = 7;
      this.gvSpozaListy.DoubleClick += new System.EventHandler(this.gvSpozaListy_DoubleClick);
      // 
      // _nrRadia
      // 
      this._nrRadia.HeaderText = "Radio No.";
      this._nrRadia.MaxInputLength = 8;
      this._nrRadia.Name = "_nrRadia";
      this._nrRadia.ReadOnly = true;
      // 
      // _litry
      // 
      this._litry.HeaderText = "Energy";
      this._litry.MaxInputLength = 8;
      this._litry.Name = "_litry";
      this._litry.ReadOnly = true;
      this._litry.Width = 70;
      // 
      // _dataczas
      // 
      this._dataczas.FillWeight = 120F;
      this._dataczas.HeaderText = "Reading time";
      this._dataczas.Name = "_dataczas";
      this._dataczas.ReadOnly = true;
      this._dataczas.Width = 120;
      // 
      // raw
      // 
      this.raw.FillWeight = 350F;
      this.raw.HeaderText = "RAW";
      this.raw.MaxInputLength = 32;
      this.raw.Name = "raw";
      this.raw.ReadOnly = true;
      this.raw.Width = 350;
      // 
      // chRejestrujSpozaListy
      // 
      this.chRejestrujSpozaListy.AutoSize = true;
      this.chRejestrujSpozaListy.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.chRejestrujSpozaListy.Location = new System.Drawing.Point(4, 1);
      this.chRejestrujSpozaListy.Name = "chRejestrujSpozaListy";
      this.chRejestrujSpozaListy.Size = new System.Drawing.Size(176, 18);
      this.chRejestrujSpozaListy.TabIndex = 13;
      this.chRejestrujSpozaListy.Text = "show outlisted modules";
      this.chRejestrujSpozaListy.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.chRejestrujSpozaListy.UseVisualStyleBackColor = true;
      this.chRejestrujSpozaListy.CheckedChanged += new System.EventHandler(this.chRejestrujSpozaListy_CheckedChanged);
      // 
      // btNieskojarzonyDoListy
      // 
      this.btNieskojarzonyDoListy.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btNieskojarzonyDoListy.Location = new System.Drawing.Point(3, 59);
      this.btNieskojarzonyDoListy.Name = "btNieskojarzonyDoListy";
      this.btNieskojarzonyDoListy.Size = new System.Drawing.Size(79, 41);
      this.btNieskojarzonyDoListy.TabIndex = 15;
      this.btNieskojarzonyDoListy.Text = "to list";
      this.btNieskojarzonyDoListy.UseVisualStyleBackColor = true;
      this.btNieskojarzonyDoListy.Click += new System.EventHandler(this.btNieskojarzonyDoListy_Click);
      // 
      // btZapiszSpozaListy
      // 
      this.btZapiszSpozaListy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btZapiszSpozaListy.Location = new System.Drawing.Point(84, 18);
      this.btZapiszSpozaListy.Name = "btZapiszSpozaListy";
      this.btZapiszSpozaListy.Size = new System.Drawing.Size(111, 39);
      this.btZapiszSpozaListy.TabIndex = 10;
      this.btZapiszSpozaListy.Text = "Save to CSV";
      this.btZapiszSpozaListy.UseVisualStyleBackColor = true;
      this.btZapiszSpozaListy.Click += new System.EventHandler(this.btZapiszSpozaListy_Click);
      // 
      // btPrzerzucWszystkie
      // 
      this.btPrzerzucWszystkie.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btPrzerzucWszystkie.Location = new System.Drawing.Point(3, 18);
      this.btPrzerzucWszystkie.Name = "btPrzerzucWszystkie";
      this.btPrzerzucWszystkie.Size = new System.Drawing.Size(79, 39);
      this.btPrzerzucWszystkie.TabIndex = 24;
      this.btPrzerzucWszystkie.Text = "All to readings";
      this.btPrzerzucWszystkie.UseVisualStyleBackColor = true;
      this.btPrzerzucWszystkie.Click += new System.EventHandler(this.btPrzerzucWszystkie_Click);
      // 
      // btCzyscSpozaListy
      // 
      this.btCzyscSpozaListy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btCzyscSpozaListy.Location = new System.Drawing.Point(84, 59);
      this.btCzyscSpozaListy.Name = "btCzyscSpozaListy";
      this.btCzyscSpozaListy.Size = new System.Drawing.Size(111, 41);
      this.btCzyscSpozaListy.TabIndex = 8;
      this.btCzyscSpozaListy.Text = "Clear";
      this.btCzyscSpozaListy.UseVisualStyleBackColor = true;
      this.btCzyscSpozaListy.Click += new System.EventHandler(this.btCzyscSpozaListy_Click);
      // 
      // panelOdczytyOnline
      // 
      this.panelOdczytyOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panelOdczytyOnline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.panelOdczytyOnline.Controls.Add(this.btPrzerwij);
      this.panelOdczytyOnline.Controls.Add(this.btPobierzMaile);
      this.panelOdczytyOnline.Controls.Add(this.panel18);
      this.panelOdczytyOnline.Controls.Add(this.tbHaslo);
      this.panelOdczytyOnline.Controls.Add(this.panel16);
      this.panelOdczytyOnline.Controls.Add(this.labHaslo);
      this.panelOdczytyOnline.Controls.Add(this.labLogin);
      this.panelOdczytyOnline.Controls.Add(this.tbLogin);
      this.panelOdczytyOnline.Controls.Add(this.monthCalendar1);
      this.panelOdczytyOnline.Location = new System.Drawing.Point(400, 136);
      this.panelOdczytyOnline.Name = "panelOdczytyOnline";
      this.panelOdczytyOnline.Size = new System.Drawing.Size(267, 226);
      this.panelOdczytyOnline.TabIndex = 125;
      this.panelOdczytyOnline.Visible = false;
      // 
      // btPrzerwij
      // 
      this.btPrzerwij.Enabled = false;
      this.btPrzerwij.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btPrzerwij.Location = new System.Drawing.Point(193, 200);
      this.btPrzerwij.Name = "btPrzerwij";
      this.btPrzerwij.Size = new System.Drawing.Size(71, 26);
      this.btPrzerwij.TabIndex = 130;
      this.btPrzerwij.Text = "przerwij";
      this.btPrzerwij.UseVisualStyleBackColor = true;
      this.btPrzerwij.Click += new System.EventHandler(this.btPrzerwij_Click);
      // 
      // btPobierzMaile
      // 
      this.btPobierzMaile.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btPobierzMaile.Location = new System.Drawing.Point(-1, 200);
      this.btPobierzMaile.Name = "btPobierzMaile";
      this.btPobierzMaile.Size = new System.Drawing.Size(162, 26);
      this.btPobierzMaile.TabIndex = 129;
      this.btPobierzMaile.Text = "pobierz z serwera";
      this.btPobierzMaile.UseVisualStyleBackColor = true;
      this.btPobierzMaile.Click += new System.EventHandler(this.btPobierzMaile_Click);
      // 
      // panel18
      // 
      this.panel18.Location = new System.Drawing.Point(-1, 199);
      this.panel18.Name = "panel18";
      this.panel18.Size = new System.Drawing.Size(269, 10);
      this.panel18.TabIndex = 132;
      // 
      // tbHaslo
      // 
      this.tbHaslo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbHaslo.Location = new System.Drawing.Point(105, 28);
      this.tbHaslo.Name = "tbHaslo";
      this.tbHaslo.PasswordChar = '*';
      this.tbHaslo.Size = new System.Drawing.Size(162, 23);
      this.tbHaslo.TabIndex = 127;
      // 
      // panel16
      // 
      this.panel16.Location = new System.Drawing.Point(-3, 46);
      this.panel16.Name = "panel16";
      this.panel16.Size = new System.Drawing.Size(269, 10);
      this.panel16.TabIndex = 131;
      // 
      // labHaslo
      // 
      this.labHaslo.AutoSize = true;
      this.labHaslo.Location = new System.Drawing.Point(3, 33);
      this.labHaslo.Name = "labHaslo";
      this.labHaslo.Size = new System.Drawing.Size(36, 13);
      this.labHaslo.TabIndex = 128;
      this.labHaslo.Text = "Hasło";
      // 
      // labLogin
      // 
      this.labLogin.AutoSize = true;
      this.labLogin.Location = new System.Drawing.Point(3, 6);
      this.labLogin.Name = "labLogin";
      this.labLogin.Size = new System.Drawing.Size(33, 13);
      this.labLogin.TabIndex = 126;
      this.labLogin.Text = "Login";
      // 
      // tbLogin
      // 
      this.tbLogin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbLogin.Location = new System.Drawing.Point(105, 0);
      this.tbLogin.Name = "tbLogin";
      this.tbLogin.Size = new System.Drawing.Size(162, 23);
      this.tbLogin.TabIndex = 125;
      // 
      // monthCalendar1
      // 
      this.monthCalendar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.monthCalendar1.Location = new System.Drawing.Point(-1, 47);
      this.monthCalendar1.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
      this.monthCalendar1.MaxSelectionCount = 1;
      this.monthCalendar1.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
      this.monthCalendar1.Name = "monthCalendar1";
      this.monthCalendar1.ShowToday = false;
      this.monthCalendar1.ShowTodayCircle = false;
      this.monthCalendar1.TabIndex = 124;
      // 
      // panelOdczytyPrawy
      // 
      this.panelOdczytyPrawy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panelOdczytyPrawy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.panelOdczytyPrawy.Controls.Add(this.btSzukaj);
      this.panelOdczytyPrawy.Controls.Add(this.panelLegenda);
      this.panelOdczytyPrawy.Controls.Add(this.panelFiltr);
      this.panelOdczytyPrawy.Controls.Add(this.chZaznaczone);
      this.panelOdczytyPrawy.Controls.Add(this.chUkrywajOdczytane);
      this.panelOdczytyPrawy.Controls.Add(this.btZapiszOdczyty);
      this.panelOdczytyPrawy.Location = new System.Drawing.Point(852, 51);
      this.panelOdczytyPrawy.Name = "panelOdczytyPrawy";
      this.panelOdczytyPrawy.Size = new System.Drawing.Size(267, 336);
      this.panelOdczytyPrawy.TabIndex = 125;
      // 
      // btSzukaj
      // 
      this.btSzukaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btSzukaj.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btSzukaj.Location = new System.Drawing.Point(148, 43);
      this.btSzukaj.Name = "btSzukaj";
      this.btSzukaj.Size = new System.Drawing.Size(116, 36);
      this.btSzukaj.TabIndex = 26;
      this.btSzukaj.Text = "Search";
      this.btSzukaj.UseVisualStyleBackColor = true;
      this.btSzukaj.Click += new System.EventHandler(this.bt_Click);
      // 
      // panelLegenda
      // 
      this.panelLegenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panelLegenda.BackColor = System.Drawing.Color.White;
      this.panelLegenda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelLegenda.Controls.Add(this.labAlBateria);
      this.panelLegenda.Controls.Add(this.panel3);
      this.panelLegenda.Controls.Add(this.labAlPlomba);
      this.panelLegenda.Controls.Add(this.panel9);
      this.panelLegenda.Controls.Add(this.labAlSensor);
      this.panelLegenda.Controls.Add(this.labAlOdczytOK);
      this.panelLegenda.Controls.Add(this.panel6);
      this.panelLegenda.Controls.Add(this.panel5);
      this.panelLegenda.Location = new System.Drawing.Point(146, 125);
      this.panelLegenda.Name = "panelLegenda";
      this.panelLegenda.Size = new System.Drawing.Size(117, 92);
      this.panelLegenda.TabIndex = 12;
      // 
      // labAlBateria
      // 
      this.labAlBateria.AutoSize = true;
      this.labAlBateria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labAlBateria.Location = new System.Drawing.Point(24, 68);
      this.labAlBateria.Name = "labAlBateria";
      this.labAlBateria.Size = new System.Drawing.Size(39, 13);
      this.labAlBateria.TabIndex = 11;
      this.labAlBateria.Text = "bateria";
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.Olive;
      this.panel3.Location = new System.Drawing.Point(2, 67);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(20, 19);
      this.panel3.TabIndex = 10;
      // 
      // labAlPlomba
      // 
      this.labAlPlomba.AutoSize = true;
      this.labAlPlomba.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labAlPlomba.Location = new System.Drawing.Point(24, 47);
      this.labAlPlomba.Name = "labAlPlomba";
      this.labAlPlomba.Size = new System.Drawing.Size(41, 13);
      this.labAlPlomba.TabIndex = 9;
      this.labAlPlomba.Text = "plomba";
      // 
      // panel9
      // 
      this.panel9.BackColor = System.Drawing.Color.Yellow;
      this.panel9.Location = new System.Drawing.Point(2, 46);
      this.panel9.Name = "panel9";
      this.panel9.Size = new System.Drawing.Size(20, 19);
      this.panel9.TabIndex = 8;
      // 
      // labAlSensor
      // 
      this.labAlSensor.AutoSize = true;
      this.labAlSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labAlSensor.Location = new System.Drawing.Point(23, 25);
      this.labAlSensor.Name = "labAlSensor";
      this.labAlSensor.Size = new System.Drawing.Size(38, 13);
      this.labAlSensor.TabIndex = 3;
      this.labAlSensor.Text = "sensor";
      // 
      // labAlOdczytOK
      // 
      this.labAlOdczytOK.AutoSize = true;
      this.labAlOdczytOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labAlOdczytOK.Location = new System.Drawing.Point(23, 4);
      this.labAlOdczytOK.Name = "labAlOdczytOK";
      this.labAlOdczytOK.Size = new System.Drawing.Size(56, 13);
      this.labAlOdczytOK.TabIndex = 2;
      this.labAlOdczytOK.Text = "odczyt OK";
      // 
      // panel6
      // 
      this.panel6.BackColor = System.Drawing.Color.Crimson;
      this.panel6.Location = new System.Drawing.Point(2, 25);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(20, 19);
      this.panel6.TabIndex = 1;
      // 
      // panel5
      // 
      this.panel5.BackColor = System.Drawing.Color.Green;
      this.panel5.Location = new System.Drawing.Point(2, 4);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(20, 19);
      this.panel5.TabIndex = 0;
      // 
      // panelFiltr
      // 
      this.panelFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panelFiltr.Controls.Add(this.cbSpisUlic);
      this.panelFiltr.Controls.Add(this.chFiltrujUlice);
      this.panelFiltr.Location = new System.Drawing.Point(148, 77);
      this.panelFiltr.Name = "panelFiltr";
      this.panelFiltr.Size = new System.Drawing.Size(116, 45);
      this.panelFiltr.TabIndex = 44;
      // 
      // cbSpisUlic
      // 
      this.cbSpisUlic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cbSpisUlic.FormattingEnabled = true;
      this.cbSpisUlic.Location = new System.Drawing.Point(1, 22);
      this.cbSpisUlic.Name = "cbSpisUlic";
      this.cbSpisUlic.Size = new System.Drawing.Size(115, 21);
      this.cbSpisUlic.TabIndex = 1;
      this.cbSpisUlic.DropDown += new System.EventHandler(this.cbSpisUlic_DropDown);
      this.cbSpisUlic.SelectedIndexChanged += new System.EventHandler(this.cbSpisUlic_SelectedIndexChanged);
      this.cbSpisUlic.DropDownClosed += new System.EventHandler(this.cbSpisUlic_DropDownClosed);
      this.cbSpisUlic.Click += new System.EventHandler(this.cbSpisUlic_Click);
      this.cbSpisUlic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSpisUlic_KeyPress);
      // 
      // chFiltrujUlice
      // 
      this.chFiltrujUlice.AutoSize = true;
      this.chFiltrujUlice.Location = new System.Drawing.Point(1, 4);
      this.chFiltrujUlice.Name = "chFiltrujUlice";
      this.chFiltrujUlice.Size = new System.Drawing.Size(50, 17);
      this.chFiltrujUlice.TabIndex = 0;
      this.chFiltrujUlice.Text = "Filtruj";
      this.chFiltrujUlice.UseVisualStyleBackColor = true;
      this.chFiltrujUlice.CheckedChanged += new System.EventHandler(this.chFiltrujUlice_CheckedChanged);
      // 
      // chZaznaczone
      // 
      this.chZaznaczone.AutoSize = true;
      this.chZaznaczone.Location = new System.Drawing.Point(3, 12);
      this.chZaznaczone.Name = "chZaznaczone";
      this.chZaznaczone.Size = new System.Drawing.Size(88, 17);
      this.chZaznaczone.TabIndex = 17;
      this.chZaznaczone.Text = "selected only";
      this.chZaznaczone.UseVisualStyleBackColor = true;
      // 
      // chUkrywajOdczytane
      // 
      this.chUkrywajOdczytane.AutoSize = true;
      this.chUkrywajOdczytane.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.chUkrywajOdczytane.Location = new System.Drawing.Point(3, 50);
      this.chUkrywajOdczytane.Name = "chUkrywajOdczytane";
      this.chUkrywajOdczytane.Size = new System.Drawing.Size(75, 30);
      this.chUkrywajOdczytane.TabIndex = 34;
      this.chUkrywajOdczytane.Text = "ukrywaj\r\nodczytane";
      this.chUkrywajOdczytane.UseVisualStyleBackColor = true;
      this.chUkrywajOdczytane.CheckedChanged += new System.EventHandler(this.chUkrywajOdczytane_CheckedChanged);
      // 
      // btZapiszOdczyty
      // 
      this.btZapiszOdczyty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btZapiszOdczyty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btZapiszOdczyty.Location = new System.Drawing.Point(148, 2);
      this.btZapiszOdczyty.Name = "btZapiszOdczyty";
      this.btZapiszOdczyty.Size = new System.Drawing.Size(116, 41);
      this.btZapiszOdczyty.TabIndex = 6;
      this.btZapiszOdczyty.Text = "Save readings";
      this.btZapiszOdczyty.UseVisualStyleBackColor = true;
      this.btZapiszOdczyty.Click += new System.EventHandler(this.btZapiszWlasnyFormatOdczytow_Click);
      // 
      // panelProgresPrzypisania
      // 
      this.panelProgresPrzypisania.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelProgresPrzypisania.Controls.Add(this.progressBarPrzypisania);
      this.panelProgresPrzypisania.Location = new System.Drawing.Point(276, 118);
      this.panelProgresPrzypisania.Name = "panelProgresPrzypisania";
      this.panelProgresPrzypisania.Size = new System.Drawing.Size(428, 48);
      this.panelProgresPrzypisania.TabIndex = 47;
      this.panelProgresPrzypisania.Visible = false;
      // 
      // progressBarPrzypisania
      // 
      this.progressBarPrzypisania.Location = new System.Drawing.Point(13, 9);
      this.progressBarPrzypisania.Name = "progressBarPrzypisania";
      this.progressBarPrzypisania.Size = new System.Drawing.Size(400, 27);
      this.progressBarPrzypisania.TabIndex = 0;
      // 
      // btPrzelaczSpozaListy
      // 
      this.btPrzelaczSpozaListy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btPrzelaczSpozaListy.Location = new System.Drawing.Point(812, 375);
      this.btPrzelaczSpozaListy.Name = "btPrzelaczSpozaListy";
      this.btPrzelaczSpozaListy.Size = new System.Drawing.Size(25, 24);
      this.btPrzelaczSpozaListy.TabIndex = 43;
      this.btPrzelaczSpozaListy.Text = "\\/";
      this.btPrzelaczSpozaListy.UseVisualStyleBackColor = true;
      this.btPrzelaczSpozaListy.Click += new System.EventHandler(this.btPrzelaczSpozaListy_Click);
      // 
      // panelWydruk
      // 
      this.panelWydruk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.panelWydruk.BackColor = System.Drawing.Color.LightGray;
      this.panelWydruk.Controls.Add(this.btRozwin);
      this.panelWydruk.Location = new System.Drawing.Point(736, 362);
      this.panelWydruk.Name = "panelWydruk";
      this.panelWydruk.Size = new System.Drawing.Size(60, 34);
      this.panelWydruk.TabIndex = 28;
      this.panelWydruk.Visible = false;
      // 
      // btRozwin
      // 
      this.btRozwin.Location = new System.Drawing.Point(3, 3);
      this.btRozwin.Name = "btRozwin";
      this.btRozwin.Size = new System.Drawing.Size(15, 26);
      this.btRozwin.TabIndex = 1;
      this.btRozwin.Text = "<";
      this.btRozwin.UseVisualStyleBackColor = true;
      this.btRozwin.Click += new System.EventHandler(this.btRozwin_Click);
      // 
      // gvOdczyty
      // 
      this.gvOdczyty.AllowUserToAddRows = false;
      this.gvOdczyty.AllowUserToDeleteRows = false;
      this.gvOdczyty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gvOdczyty.BackgroundColor = System.Drawing.Color.White;
      this.gvOdczyty.BorderStyle = System.Windows.Forms.BorderStyle.None;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gvOdczyty.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
      this.gvOdczyty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gvOdczyty.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.odczytyID,
            this.odczytyCieplomierz,
            this.odczytyRadio,
            this.odczytyUlica,
            this.odczytyNr,
            this.odczytyNazwisko,
            this.odczytyImie,
            this.odczytyMiasto,
            this.odczytyCieplo,
            this.odczytyObjetosc,
            this.odczytyChlodzenie,
            this.colCoolingVolume,
            this.odczytyJednostkiCiepla,
            this.odczytyManual,
            this.odczytyDescription,
            this.odczytyDataCzas,
            this.odczytyAlarmy,
            this.odczytyAlarmBaterii,
            this.odczytyAlarmPlomby,
            this.odczytyAlarmCzujnika,
            this.odczytyAlarmWsteczny,
            this.odczytyAlarmQmax,
            this.odczytyAlarmTimer,
            this.odczytyStatusM4,
            this.colOdczytyINSTANTFLOWRATE,
            this.colOdczytyINSTANTPOWER,
            this.odczytyAktTempZasilania,
            this.odczytyTempPowrotu,
            this.colPulse1Volume,
            this.colPulse2Volume,
            this.odczytyCieploNaKoniecOkresu,
            this.odczytyZimnoNaKoniecOkresu,
            this.odczytyDataBledu,
            this.odczytyNapiecieBaterii,
            this.odczytyDataWyczerpaniaBaterii,
            this.odczytyAktualnyCzasCieplomierza,
            this.odczytyCieploHistoria1,
            this.odczytyCieploHistoria2,
            this.odczytyCieploHistoria3,
            this.odczytyCieploHistoria4,
            this.odczytyCieploHistoria5,
            this.odczytyCieploHistoria6,
            this.odczytyCieploHistoria7,
            this.odczytyCieploHistoria8,
            this.odczytyCieploHistoria9,
            this.odczytyCieploHistoria10,
            this.odczytyCieploHistoria11,
            this.odczytyCieploHistoria12,
            this.odczytyCieploHistoria13,
            this.odczytyZimnoHistoria1,
            this.odczytyZimnoHistoria2,
            this.odczytyZimnoHistoria3,
            this.odczytyZimnoHistoria4,
            this.odczytyZimnoHistoria5,
            this.odczytyZimnoHistoria6,
            this.odczytyZimnoHistoria7,
            this.odczytyZimnoHistoria8,
            this.odczytyZimnoHistoria9,
            this.odczytyZimnoHistoria10,
            this.odczytyZimnoHistoria11,
            this.odczytyZimnoHistoria12,
            this.odczytyZimnoHistoria13,
            this.odczytyImpuls1Historia1,
            this.odczytyImpuls1Historia2,
            this.odczytyImpuls1Historia3,
            this.odczytyImpuls1Historia4,
            this.odczytyImpuls1Historia5,
            this.odczytyImpuls1Historia6,
            this.odczytyImpuls2Historia1,
            this.odczytyImpuls2Historia2,
            this.odczytyImpuls2Historia3,
            this.odczytyImpuls2Historia4,
            this.odczytyImpuls2Historia5,
            this.odczytyImpuls2Historia6,
            this.odczytyCieploHistoriaObjetosc1,
            this.odczytyCieploHistoriaObjetosc2,
            this.odczytyCieploHistoriaObjetosc3,
            this.odczytyCieploHistoriaObjetosc4,
            this.odczytyCieploHistoriaObjetosc5,
            this.odczytyCieploHistoriaObjetosc6,
            this.odczytyCieploHistoriaObjetosc7,
            this.odczytyCieploHistoriaObjetosc8,
            this.odczytyCieploHistoriaObjetosc9,
            this.odczytyCieploHistoriaObjetosc10,
            this.odczytyCieploHistoriaObjetosc11,
            this.odczytyCieploHistoriaObjetosc12,
            this.odczytyZimnoHistoriaObjetosc1,
            this.odczytyZimnoHistoriaObjetosc2,
            this.odczytyZimnoHistoriaObjetosc3,
            this.odczytyZimnoHistoriaObjetosc4,
            this.odczytyZimnoHistoriaObjetosc5,
            this.odczytyZimnoHistoriaObjetosc6,
            this.odczytyZimnoHistoriaObjetosc7,
            this.odczytyZimnoHistoriaObjetosc8,
            this.odczytyZimnoHistoriaObjetosc9,
            this.odczytyZimnoHistoriaObjetosc10,
            this.odczytyZimnoHistoriaObjetosc11,
            this.odczytyZimnoHistoriaObjetosc12});
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.gvOdczyty.DefaultCellStyle = dataGridViewCellStyle5;
      this.gvOdczyty.Location = new System.Drawing.Point(3, 3);
      this.gvOdczyty.Name = "gvOdczyty";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gvOdczyty.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
      this.gvOdczyty.RowHeadersWidth = 10;
      this.gvOdczyty.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.gvOdczyty.Size = new System.Drawing.Size(849, 415);
      this.gvOdczyty.TabIndex = 1;
      this.gvOdczyty.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gvOdczyty_CellBeginEdit);
      this.gvOdczyty.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvOdczyty_CellDoubleClick);
      this.gvOdczyty.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvOdczyty_CellEndEdit);
      this.gvOdczyty.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gvOdczyty_CellPainting);
      this.gvOdczyty.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvOdczyty_ColumnHeaderMouseClick);
      this.gvOdczyty.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvOdczyty_RowEnter);
      this.gvOdczyty.Enter += new System.EventHandler(this.gvOdczyty_Enter);
      // 
      // odczytyID
      // 
      this.odczytyID.FillWeight = 50F;
      this.odczytyID.HeaderText = "ID";
      this.odczytyID.Name = "odczytyID";
      this.odczytyID.ReadOnly = true;
      this.odczytyID.Width = 50;
      // 
      // odczytyCieplomierz
      // 
      this.odczytyCieplomierz.HeaderText = "Heatmeter";
      this.odczytyCieplomierz.Name = "odczytyCieplomierz";
      this.odczytyCieplomierz.ReadOnly = true;
      // 
      // odczytyRadio
      // 
      this.odczytyRadio.HeaderText = "Radio No.";
      this.odczytyRadio.MaxInputLength = 8;
      this.odczytyRadio.Name = "odczytyRadio";
      this.odczytyRadio.ReadOnly = true;
      // 
      // odczytyUlica
      // 
      this.odczytyUlica.HeaderText = "Street";
      this.odczytyUlica.MaxInputLength = 30;
      this.odczytyUlica.Name = "odczytyUlica";
      this.odczytyUlica.ReadOnly = true;
      // 
      // odczytyNr
      // 
      this.odczytyNr.FillWeight = 40F;
      this.odczytyNr.HeaderText = "Flat";
      this.odczytyNr.MaxInputLength = 6;
      this.odczytyNr.Name = "odczytyNr";
      this.odczytyNr.ReadOnly = true;
      this.odczytyNr.Width = 40;
      // 
      // odczytyNazwisko
      // 
      this.odczytyNazwisko.HeaderText = "Surname";
      this.odczytyNazwisko.MaxInputLength = 30;
      this.odczytyNazwisko.Name = "odczytyNazwisko";
      this.odczytyNazwisko.ReadOnly = true;
      // 
      // odczytyImie
      // 
      this.odczytyImie.HeaderText = "Name";
      this.odczytyImie.Name = "odczytyImie";
      this.odczytyImie.ReadOnly = true;
      // 
      // odczytyMiasto
      // 
      this.odczytyMiasto.HeaderText = "City";
      this.odczytyMiasto.Name = "odczytyMiasto";
      this.odczytyMiasto.ReadOnly = true;
      // 
      // odczytyCieplo
      // 
      this.odczytyCieplo.HeaderText = "Heat";
      this.odczytyCieplo.Name = "odczytyCieplo";
      this.odczytyCieplo.ReadOnly = true;
      // 
      // odczytyObjetosc
      // 
      this.odczytyObjetosc.HeaderText = "Volume";
      this.odczytyObjetosc.Name = "odczytyObjetosc";
      this.odczytyObjetosc.ReadOnly = true;
      // 
      // odczytyChlodzenie
      // 
      this.odczytyChlodzenie.HeaderText = "Cooling energy";
      this.odczytyChlodzenie.Name = "odczytyChlodzenie";
      this.odczytyChlodzenie.ReadOnly = true;
      // 
      // colCoolingVolume
      // 
      this.colCoolingVolume.HeaderText = "Cooling Volume";
      this.colCoolingVolume.Name = "colCoolingVolume";
      this.colCoolingVolume.ReadOnly = true;
      // 
      // odczytyJednostkiCiepla
      // 
      this.odczytyJednostkiCiepla.FillWeight = 40F;
      this.odczytyJednostkiCiepla.HeaderText = "units";
      this.odczytyJednostkiCiepla.Name = "odczytyJednostkiCiepla";
      this.odczytyJednostkiCiepla.ReadOnly = true;
      this.odczytyJednostkiCiepla.Width = 40;
      // 
      // odczytyManual
      // 
      this.odczytyManual.HeaderText = "Manual";
      this.odczytyManual.Name = "odczytyManual";
      // 
      // odczytyDescription
      // 
      this.odczytyDescription.HeaderText = "Description";
      this.odczytyDescription.Name = "odczytyDescription";
      // 
      // odczytyDataCzas
      // 
      this.odczytyDataCzas.HeaderText = "Reading time";
      this.odczytyDataCzas.Name = "odczytyDataCzas";
      this.odczytyDataCzas.ReadOnly = true;
      // 
      // odczytyAlarmy
      // 
      this.odczytyAlarmy.HeaderText = "Alarms";
      this.odczytyAlarmy.Name = "odczytyAlarmy";
      this.odczytyAlarmy.ReadOnly = true;
      // 
      // odczytyAlarmBaterii
      // 
      this.odczytyAlarmBaterii.HeaderText = "Battery";
      this.odczytyAlarmBaterii.Name = "odczytyAlarmBaterii";
      this.odczytyAlarmBaterii.ReadOnly = true;
      // 
      // odczytyAlarmPlomby
      // 
      this.odczytyAlarmPlomby.HeaderText = "Open";
      this.odczytyAlarmPlomby.Name = "odczytyAlarmPlomby";
      this.odczytyAlarmPlomby.ReadOnly = true;
      // 
      // odczytyAlarmCzujnika
      // 
      this.odczytyAlarmCzujnika.HeaderText = "Sensor";
      this.odczytyAlarmCzujnika.Name = "odczytyAlarmCzujnika";
      this.odczytyAlarmCzujnika.ReadOnly = true;
      // 
      // odczytyAlarmWsteczny
      // 
      this.odczytyAlarmWsteczny.HeaderText = "Wsteczny";
      this.odczytyAlarmWsteczny.Name = "odczytyAlarmWsteczny";
      this.odczytyAlarmWsteczny.ReadOnly = true;
      // 
      // odczytyAlarmQmax
      // 
      this.odczytyAlarmQmax.HeaderText = "Qmax";
      this.odczytyAlarmQmax.Name = "odczytyAlarmQmax";
      this.odczytyAlarmQmax.ReadOnly = true;
      // 
      // odczytyAlarmTimer
      // 
      this.odczytyAlarmTimer.HeaderText = "Timer";
      this.odczytyAlarmTimer.Name = "odczytyAlarmTimer";
      this.odczytyAlarmTimer.ReadOnly = true;
      // 
      // odczytyStatusM4
      // 
      this.odczytyStatusM4.HeaderText = "M4 Status";
      this.odczytyStatusM4.Name = "odczytyStatusM4";
      this.odczytyStatusM4.ReadOnly = true;
      // 
      // colOdczytyINSTANTFLOWRATE
      // 
      this.colOdczytyINSTANTFLOWRATE.HeaderText = "Flow rate";
      this.colOdczytyINSTANTFLOWRATE.Name = "colOdczytyINSTANTFLOWRATE";
      // 
      // colOdczytyINSTANTPOWER
      // 
      this.colOdczytyINSTANTPOWER.HeaderText = "Power";
      this.colOdczytyINSTANTPOWER.Name = "colOdczytyINSTANTPOWER";
      // 
      // odczytyAktTempZasilania
      // 
      this.odczytyAktTempZasilania.HeaderText = "Supply temp.";
      this.odczytyAktTempZasilania.Name = "odczytyAktTempZasilania";
      this.odczytyAktTempZasilania.ReadOnly = true;
      // 
      // odczytyTempPowrotu
      // 
      this.odczytyTempPowrotu.HeaderText = "Return temp.";
      this.odczytyTempPowrotu.Name = "odczytyTempPowrotu";
      this.odczytyTempPowrotu.ReadOnly = true;
      // 
      // colPulse1Volume
      // 
      this.colPulse1Volume.HeaderText = "Pulse 1 Volume";
      this.colPulse1Volume.Name = "colPulse1Volume";
      this.colPulse1Volume.ReadOnly = true;
      // 
      // colPulse2Volume
      // 
      this.colPulse2Volume.HeaderText = "Pulse 2 Volume";
      this.colPulse2Volume.Name = "colPulse2Volume";
      this.colPulse2Volume.ReadOnly = true;
      // 
      // odczytyCieploNaKoniecOkresu
      // 
      this.odczytyCieploNaKoniecOkresu.HeaderText = "Heating energy on memory day";
      this.odczytyCieploNaKoniecOkresu.Name = "odczytyCieploNaKoniecOkresu";
      this.odczytyCieploNaKoniecOkresu.ReadOnly = true;
      // 
      // odczytyZimnoNaKoniecOkresu
      // 
      this.odczytyZimnoNaKoniecOkresu.HeaderText = "Cooling energy on memory day";
      this.odczytyZimnoNaKoniecOkresu.Name = "odczytyZimnoNaKoniecOkresu";
      this.odczytyZimnoNaKoniecOkresu.ReadOnly = true;
      // 
      // odczytyDataBledu
      // 
      this.odczytyDataBledu.HeaderText = "Error date";
      this.odczytyDataBledu.Name = "odczytyDataBledu";
      this.odczytyDataBledu.ReadOnly = true;
      // 
      // odczytyNapiecieBaterii
      // 
      this.odczytyNapiecieBaterii.HeaderText = "Battery voltage";
      this.odczytyNapiecieBaterii.Name = "odczytyNapiecieBaterii";
      this.odczytyNapiecieBaterii.ReadOnly = true;
      // 
      // odczytyDataWyczerpaniaBaterii
      // 
      this.odczytyDataWyczerpaniaBaterii.HeaderText = "Discharged battery date";
      this.odczytyDataWyczerpaniaBaterii.Name = "odczytyDataWyczerpaniaBaterii";
      this.odczytyDataWyczerpaniaBaterii.ReadOnly = true;
      // 
      // odczytyAktualnyCzasCieplomierza
      // 
      this.odczytyAktualnyCzasCieplomierza.HeaderText = "Internal Time";
      this.odczytyAktualnyCzasCieplomierza.Name = "odczytyAktualnyCzasCieplomierza";
      this.odczytyAktualnyCzasCieplomierza.ReadOnly = true;
      // 
      // odczytyCieploHistoria1
      // 
      this.odczytyCieploHistoria1.HeaderText = "Heat value for the previous month";
      this.odczytyCieploHistoria1.Name = "odczytyCieploHistoria1";
      this.odczytyCieploHistoria1.ReadOnly = true;
      // 
      // odczytyCieploHistoria2
      // 
      this.odczytyCieploHistoria2.HeaderText = "Heat value for the 2nd previous month";
      this.odczytyCieploHistoria2.Name = "odczytyCieploHistoria2";
      this.odczytyCieploHistoria2.ReadOnly = true;
      // 
      // odczytyCieploHistoria3
      // 
      this.odczytyCieploHistoria3.HeaderText = "Heat value for the 3rd previous month";
      this.odczytyCieploHistoria3.Name = "odczytyCieploHistoria3";
      this.odczytyCieploHistoria3.ReadOnly = true;
      this.odczytyCieploHistoria3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      // 
      // odczytyCieploHistoria4
      // 
      this.odczytyCieploHistoria4.HeaderText = "Heat value for the 4th previous month";
      this.odczytyCieploHistoria4.Name = "odczytyCieploHistoria4";
      this.odczytyCieploHistoria4.ReadOnly = true;
      // 
      // odczytyCieploHistoria5
      // 
      this.odczytyCieploHistoria5.HeaderText = "Heat value for the 5th previous month";
      this.odczytyCieploHistoria5.Name = "odczytyCieploHistoria5";
      this.odczytyCieploHistoria5.ReadOnly = true;
      // 
      // odczytyCieploHistoria6
      // 
      this.odczytyCieploHistoria6.HeaderText = "Heat value for the 6th previous month";
      this.odczytyCieploHistoria6.Name = "odczytyCieploHistoria6";
      this.odczytyCieploHistoria6.ReadOnly = true;
  }
 }
}
