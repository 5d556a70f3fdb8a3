namespace PCComm
{
    partial class RadioTypeControl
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
            this.grTypOdbiornika = new System.Windows.Forms.GroupBox();
            this.rbRx3 = new System.Windows.Forms.RadioButton();
            this.rbRx2 = new System.Windows.Forms.RadioButton();
            this.grTypOdbiornika.SuspendLayout();
            this.SuspendLayout();
            // 
            // grTypOdbiornika
            // 
            this.grTypOdbiornika.Controls.Add(this.rbRx3);
            this.grTypOdbiornika.Controls.Add(this.rbRx2);
            this.grTypOdbiornika.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grTypOdbiornika.Location = new System.Drawing.Point(0, 0);
            this.grTypOdbiornika.Name = "grTypOdbiornika";
            this.grTypOdbiornika.Size = new System.Drawing.Size(229, 95);
            this.grTypOdbiornika.TabIndex = 0;
            this.grTypOdbiornika.TabStop = false;
            this.grTypOdbiornika.Text = "Typ odbiornika";
            // 
            // rbRx3
            // 
            this.rbRx3.AutoSize = true;
            this.rbRx3.Location = new System.Drawing.Point(14, 58);
            this.rbRx3.Name = "rbRx3";
            this.rbRx3.Size = new System.Drawing.Size(89, 20);
            this.rbRx3.TabIndex = 1;
            this.rbRx3.Text = "RFM-RX3";
            this.rbRx3.UseVisualStyleBackColor = true;
            // 
            // rbRx2
            // 
            this.rbRx2.AutoSize = true;
            this.rbRx2.Checked = true;
            this.rbRx2.Location = new System.Drawing.Point(14, 28);
            this.rbRx2.Name = "rbRx2";
            this.rbRx2.Size = new System.Drawing.Size(89, 20);
            this.rbRx2.TabIndex = 0;
            this.rbRx2.TabStop = true;
            this.rbRx2.Text = "RFM-RX2";
            this.rbRx2.UseVisualStyleBackColor = true;
            // 
            // RadioTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grTypOdbiornika);
            this.Name = "RadioTypeControl";
            this.Size = new System.Drawing.Size(229, 95);
            this.grTypOdbiornika.ResumeLayout(false);
            this.grTypOdbiornika.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grTypOdbiornika;
        private System.Windows.Forms.RadioButton rbRx3;
        private System.Windows.Forms.RadioButton rbRx2;
    }
}
