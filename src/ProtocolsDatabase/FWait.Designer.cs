namespace PCComm.ProtocolsDatabase
{
    partial class FWait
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
            this.labProszeCzekac = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labProszeCzekac
            // 
            this.labProszeCzekac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labProszeCzekac.Location = new System.Drawing.Point(0, 0);
            this.labProszeCzekac.Name = "labProszeCzekac";
            this.labProszeCzekac.Size = new System.Drawing.Size(300, 80);
            this.labProszeCzekac.TabIndex = 0;
            this.labProszeCzekac.Text = "Proszę czekać...";
            this.labProszeCzekac.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.labProszeCzekac);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Proszę czekać";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.FWait_VisibleChanged);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labProszeCzekac;
    }
}
