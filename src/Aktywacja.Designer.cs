namespace PCComm
{
    partial class Aktywacja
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btWyjdz = new System.Windows.Forms.Button();
            this.btDalej = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labKlucz = new System.Windows.Forms.Label();
            this.tbKey2 = new System.Windows.Forms.TextBox();
            this.tbKey3 = new System.Windows.Forms.TextBox();
            this.tbKey1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labID = new System.Windows.Forms.Label();
            this.labAktywacja = new System.Windows.Forms.Label();
            this.tbKey4 = new System.Windows.Forms.TextBox();
            this.labDataUzytnosci = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.labDataUzytnosci);
            this.panel1.Controls.Add(this.btWyjdz);
            this.panel1.Controls.Add(this.btDalej);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.labAktywacja);
            this.panel1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel1.Location = new System.Drawing.Point(8, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(518, 249);
            this.panel1.TabIndex = 0;
            // 
            // btWyjdz
            // 
            this.btWyjdz.Location = new System.Drawing.Point(7, 209);
            this.btWyjdz.Name = "btWyjdz";
            this.btWyjdz.Size = new System.Drawing.Size(119, 30);
            this.btWyjdz.TabIndex = 7;
            this.btWyjdz.Text = "Anuluj";
            this.btWyjdz.UseVisualStyleBackColor = true;
            this.btWyjdz.Click += new System.EventHandler(this.btWyjdz_Click);
            // 
            // btDalej
            // 
            this.btDalej.Enabled = false;
            this.btDalej.Location = new System.Drawing.Point(389, 209);
            this.btDalej.Name = "btDalej";
            this.btDalej.Size = new System.Drawing.Size(119, 30);
            this.btDalej.TabIndex = 6;
            this.btDalej.Text = "Dalej";
            this.btDalej.UseVisualStyleBackColor = true;
            this.btDalej.Click += new System.EventHandler(this.btDalej_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.tbKey4);
            this.panel2.Controls.Add(this.labKlucz);
            this.panel2.Controls.Add(this.tbKey2);
            this.panel2.Controls.Add(this.tbKey3);
            this.panel2.Controls.Add(this.tbKey1);
            this.panel2.Location = new System.Drawing.Point(7, 142);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(501, 37);
            this.panel2.TabIndex = 5;
            // 
            // labKlucz
            // 
            this.labKlucz.AutoSize = true;
            this.labKlucz.Location = new System.Drawing.Point(3, 8);
            this.labKlucz.Name = "labKlucz";
            this.labKlucz.Size = new System.Drawing.Size(140, 18);
            this.labKlucz.TabIndex = 6;
            this.labKlucz.Text = "Wprowadź klucz";
            // 
            // tbKey2
            // 
            this.tbKey2.Location = new System.Drawing.Point(243, 5);
            this.tbKey2.MaxLength = 4;
            this.tbKey2.Name = "tbKey2";
            this.tbKey2.Size = new System.Drawing.Size(68, 27);
            this.tbKey2.TabIndex = 3;
            this.tbKey2.TextChanged += new System.EventHandler(this.tbKey2_TextChanged);
            this.tbKey2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKey2_KeyPress);
            // 
            // tbKey3
            // 
            this.tbKey3.Location = new System.Drawing.Point(316, 5);
            this.tbKey3.MaxLength = 4;
            this.tbKey3.Name = "tbKey3";
            this.tbKey3.Size = new System.Drawing.Size(67, 27);
            this.tbKey3.TabIndex = 4;
            this.tbKey3.TextChanged += new System.EventHandler(this.tbKey3_TextChanged);
            this.tbKey3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKey3_KeyPress);
            // 
            // tbKey1
            // 
            this.tbKey1.Location = new System.Drawing.Point(175, 5);
            this.tbKey1.MaxLength = 4;
            this.tbKey1.Name = "tbKey1";
            this.tbKey1.Size = new System.Drawing.Size(63, 27);
            this.tbKey1.TabIndex = 2;
            this.tbKey1.TextChanged += new System.EventHandler(this.tbKey1_TextChanged);
            this.tbKey1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKey1_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labID);
            this.groupBox1.Location = new System.Drawing.Point(7, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(501, 52);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ID";
            // 
            // labID
            // 
            this.labID.AutoSize = true;
            this.labID.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labID.Location = new System.Drawing.Point(58, 20);
            this.labID.Name = "labID";
            this.labID.Size = new System.Drawing.Size(23, 23);
            this.labID.TabIndex = 0;
            this.labID.Text = "_";
            // 
            // labAktywacja
            // 
            this.labAktywacja.AutoSize = true;
            this.labAktywacja.Location = new System.Drawing.Point(12, 16);
            this.labAktywacja.Name = "labAktywacja";
            this.labAktywacja.Size = new System.Drawing.Size(362, 54);
            this.labAktywacja.TabIndex = 0;
            this.labAktywacja.Text = "W celu uzyskania idywidualnego klucza dla\r\ntego komputera należy skontaktować się \r\nz dostawcą oprogramowania i podać ID\r\n";
            // 
            // tbKey4
            // 
            this.tbKey4.Location = new System.Drawing.Point(388, 5);
            this.tbKey4.MaxLength = 6;
            this.tbKey4.Name = "tbKey4";
            this.tbKey4.Size = new System.Drawing.Size(96, 27);
            this.tbKey4.TabIndex = 8;
            this.tbKey4.TextChanged += new System.EventHandler(this.tbKey4_TextChanged);
            this.tbKey4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKey4_KeyPress);
            // 
            // labDataUzytnosci
            // 
            this.labDataUzytnosci.AutoSize = true;
            this.labDataUzytnosci.Location = new System.Drawing.Point(157, 215);
            this.labDataUzytnosci.Name = "labDataUzytnosci";
            this.labDataUzytnosci.Size = new System.Drawing.Size(90, 18);
            this.labDataUzytnosci.TabIndex = 9;
            this.labDataUzytnosci.Text = "expiration";
            // 
            // Aktywacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(534, 262);
            this.Controls.Add(this.panel1);
            this.MaximumSize = new System.Drawing.Size(550, 300);
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "Aktywacja";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aktywacja";
            this.Activated += new System.EventHandler(this.Aktywacja_Activated);
            this.Load += new System.EventHandler(this.Aktywacja_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labAktywacja;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbKey3;
        private System.Windows.Forms.TextBox tbKey2;
        private System.Windows.Forms.TextBox tbKey1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labKlucz;
        private System.Windows.Forms.Button btWyjdz;
        private System.Windows.Forms.Button btDalej;
        private System.Windows.Forms.Label labID;
        private System.Windows.Forms.TextBox tbKey4;
        private System.Windows.Forms.Label labDataUzytnosci;
    }
}
