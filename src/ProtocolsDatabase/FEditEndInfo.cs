/*
 * Dialog for editing the closing details of one protocol row. It copies the grid's current row
 * into text boxes and radio buttons, and OK sends the edited values to
 * DataManager.UpdateEndInfoAboutProtocol. Cancel closes without saving.
 */
using PCComm.ProtocolsDatabase.Database;
using System;
using System.Windows.Forms;

namespace PCComm.ProtocolsDatabase
{
    public class FEditEndInfo : Form
    {
        private DataGridView gvProtokoly;
        /// <summary>
        /// Key of the edited row. GetData reads it and SetData passes it back, so the update
        /// targets the same row.
        /// </summary>
        private long id;
        private Panel panel2;
        private TextBox tbNrDokumentu;
        private Label labNrDokumentu;
        private Button btAnuluj;
        private Button btOK;
        private Panel panel17;
        private TextBox tbUwagi;
        private Label labUwagi;
        private Panel panel16;
        private TextBox tbIloscZDokumentu;
        private Label labIloscDokument;
        private Panel panel8;
        private RadioButton rbZasilanie;
        private RadioButton rbPowrot;
        private Label label4;
        private Panel panelRadio;
        private RadioButton rbRadioNie;
        private RadioButton rbRadioTak;
        private Label label8;
        private Panel panel15;
        private RadioButton rbkWh;
        private RadioButton rbGJ;
        private Label label7;
        private System.ComponentModel.IContainer components = null;

        public FEditEndInfo(DataGridView gv)
        {
            // The controls must exist before GetData writes into them, so this call comes first.
            InitializeComponent();
            gvProtokoly = gv;
            GetData();
        }

        private void GetData()
        {
            // Convert.ToUInt32 throws on empty, non-numeric or negative text, and any cell whose
            // Value is null throws in ToString.
            id = Convert.ToUInt32(gvProtokoly.CurrentRow.Cells["id"].Value.ToString().Trim());
            tbNrDokumentu.Text = gvProtokoly.CurrentRow.Cells["NrDokumentu"].Value.ToString().Trim();
            // For this device version the Radio choice is locked, but it is still set from the row
            // below and still saved.
            if (gvProtokoly.CurrentRow.Cells["WersjaUrzadzenia"].Value.ToString().Trim().Equals("Hydrocal M4"))
            {
                panelRadio.Enabled = false;
            }
            else
            {
                panelRadio.Enabled = true;
            }
            // The match is trimmed and case-insensitive, so "True" or " true " check Tak. Any
            // other text, empty included, falls to Nie; the Instalacja and Jednostki checks below
            // work the same way.
            if (gvProtokoly.CurrentRow.Cells["Radio"].Value.ToString().Trim().ToUpper().CompareTo("TRUE") == 0) rbRadioTak.Checked = true;
            else rbRadioNie.Checked = true;
            if (gvProtokoly.CurrentRow.Cells["Instalacja"].Value.ToString().Trim().ToUpper().CompareTo("ZASILANIE") == 0) rbZasilanie.Checked = true;
            else rbPowrot.Checked = true;
            if (gvProtokoly.CurrentRow.Cells["Jednostki"].Value.ToString().Trim().ToUpper().CompareTo("GJ") == 0) rbGJ.Checked = true;
            else rbkWh.Checked = true;
            tbUwagi.Text = gvProtokoly.CurrentRow.Cells["Uwagi"].Value.ToString().Trim();
            tbIloscZDokumentu.Text = gvProtokoly.CurrentRow.Cells["IloscZDokumentu"].Value.ToString().Trim();
        }

        /// <summary>
        /// Returns false only for a duplicate document number, after showing the message. Every
        /// other result code returns true.
        /// </summary>
        private bool SetData()
        {
            var radio = rbRadioTak.Checked;
            // The lowercase text stored here matches the upper-cased comparison in GetData, so the
            // value survives reopening the dialog.
            var instalacja = rbZasilanie.Checked ? "zasilanie" : "powrót";
            var uwagi = tbUwagi.Text.Trim();
            var iloscZDok = tbIloscZDokumentu.Text.Trim();
            var nrDokumentu = tbNrDokumentu.Text.Trim();
            var jednostki = rbGJ.Checked ? "GJ" : "kWh";
            if (DataManager.UpdateEndInfoAboutProtocol(id, iloscZDok, uwagi, radio, instalacja, nrDokumentu, jednostki) == Database.Model.OperationResultCode.DocumentNrAlreadyExistsError)
            {
                MessageBox.Show("Istnieje już dokument o takim numerze, nie można dodać");
                return false;
            }
            else return true;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open after a duplicate number so the user can change it and retry.
            if (SetData()) Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FEditEndInfo_Load(object sender, EventArgs e)
        {
        }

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
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbNrDokumentu = new System.Windows.Forms.TextBox();
            this.labNrDokumentu = new System.Windows.Forms.Label();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.panel17 = new System.Windows.Forms.Panel();
            this.tbUwagi = new System.Windows.Forms.TextBox();
            this.labUwagi = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.tbIloscZDokumentu = new System.Windows.Forms.TextBox();
            this.labIloscDokument = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbZasilanie = new System.Windows.Forms.RadioButton();
            this.rbPowrot = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panelRadio = new System.Windows.Forms.Panel();
            this.rbRadioNie = new System.Windows.Forms.RadioButton();
            this.rbRadioTak = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.rbkWh = new System.Windows.Forms.RadioButton();
            this.rbGJ = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panelRadio.SuspendLayout();
            this.panel15.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.tbNrDokumentu);
            this.panel2.Controls.Add(this.labNrDokumentu);
            this.panel2.Location = new System.Drawing.Point(489, 4);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(380, 31);
            this.panel2.TabIndex = 25;
            // 
            // tbNrDokumentu
            // 
            this.tbNrDokumentu.Location = new System.Drawing.Point(159, 4);
            this.tbNrDokumentu.MaxLength = 50;
            this.tbNrDokumentu.Name = "tbNrDokumentu";
            this.tbNrDokumentu.Size = new System.Drawing.Size(217, 23);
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
            // btAnuluj
            // 
            this.btAnuluj.Location = new System.Drawing.Point(592, 198);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(136, 27);
            this.btAnuluj.TabIndex = 24;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(734, 198);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(136, 27);
            this.btOK.TabIndex = 23;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.Controls.Add(this.tbUwagi);
            this.panel17.Controls.Add(this.labUwagi);
            this.panel17.Location = new System.Drawing.Point(6, 125);
            this.panel17.Margin = new System.Windows.Forms.Padding(4);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(863, 58);
            this.panel17.TabIndex = 22;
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
            this.panel16.Location = new System.Drawing.Point(489, 91);
            this.panel16.Margin = new System.Windows.Forms.Padding(4);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(380, 31);
            this.panel16.TabIndex = 21;
            // 
            // tbIloscZDokumentu
            // 
            this.tbIloscZDokumentu.Location = new System.Drawing.Point(159, 4);
            this.tbIloscZDokumentu.MaxLength = 50;
            this.tbIloscZDokumentu.Name = "tbIloscZDokumentu";
            this.tbIloscZDokumentu.Size = new System.Drawing.Size(217, 23);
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
            // panel8
            // 
            this.panel8.Controls.Add(this.rbZasilanie);
            this.panel8.Controls.Add(this.rbPowrot);
            this.panel8.Controls.Add(this.label4);
            this.panel8.Location = new System.Drawing.Point(6, 6);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(351, 29);
            this.panel8.TabIndex = 27;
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
            // panelRadio
            // 
            this.panelRadio.Controls.Add(this.rbRadioNie);
            this.panelRadio.Controls.Add(this.rbRadioTak);
            this.panelRadio.Controls.Add(this.label8);
            this.panelRadio.Location = new System.Drawing.Point(6, 41);
            this.panelRadio.Name = "panelRadio";
            this.panelRadio.Size = new System.Drawing.Size(351, 29);
            this.panelRadio.TabIndex = 26;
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
            // panel15
            // 
            this.panel15.Controls.Add(this.rbkWh);
            this.panel15.Controls.Add(this.rbGJ);
            this.panel15.Controls.Add(this.label7);
            this.panel15.Location = new System.Drawing.Point(6, 76);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(351, 29);
            this.panel15.TabIndex = 28;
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
            // FEditEndInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 232);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panelRadio);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.panel16);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FEditEndInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Potwierdzenie informacji";
            this.Load += new System.EventHandler(this.FEditEndInfo_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panelRadio.ResumeLayout(false);
            this.panelRadio.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
