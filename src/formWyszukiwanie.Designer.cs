namespace PCComm
{
    partial class formWyszukiwanie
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
            this.btSzukaj = new System.Windows.Forms.Button();
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.btNastepny = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btSzukaj
            // 
            this.btSzukaj.Location = new System.Drawing.Point(472, 5);
            this.btSzukaj.Name = "btSzukaj";
            this.btSzukaj.Size = new System.Drawing.Size(76, 24);
            this.btSzukaj.TabIndex = 1;
            this.btSzukaj.Text = "Szukaj";
            this.btSzukaj.UseVisualStyleBackColor = true;
            this.btSzukaj.Click += new System.EventHandler(this.btSzukaj_Click);
            // 
            // tbTekst
            // 
            this.tbTekst.BackColor = System.Drawing.Color.White;
            this.tbTekst.Location = new System.Drawing.Point(12, 6);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(366, 23);
            this.tbTekst.TabIndex = 2;
            this.tbTekst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSzukany_KeyPress);
            // 
            // btNastepny
            // 
            this.btNastepny.Location = new System.Drawing.Point(384, 5);
            this.btNastepny.Name = "btNastepny";
            this.btNastepny.Size = new System.Drawing.Size(82, 24);
            this.btNastepny.TabIndex = 3;
            this.btNastepny.Text = "Następny";
            this.btNastepny.UseVisualStyleBackColor = true;
            this.btNastepny.Click += new System.EventHandler(this.btNastepny_Click);
            // 
            // btExit
            // 
            this.btExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExit.BackgroundImage = global::PCComm.Properties.Resources.closebutton;
            this.btExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btExit.Location = new System.Drawing.Point(560, -1);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(50, 36);
            this.btExit.TabIndex = 9;
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // formWyszukiwanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(609, 34);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.btNastepny);
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btSzukaj);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "formWyszukiwanie";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "s";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Gainsboro;
            this.Load += new System.EventHandler(this.formWyszukiwanie_Load);
            this.Shown += new System.EventHandler(this.formWyszukiwanie_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btSzukaj;
        private System.Windows.Forms.TextBox tbTekst;
        private System.Windows.Forms.Button btNastepny;
        private System.Windows.Forms.Button btExit;
    }
}
