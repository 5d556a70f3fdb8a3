namespace PCComm
{
    partial class FWybierzMiesiac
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
            this.grStan = new System.Windows.Forms.GroupBox();
            this.rb12 = new System.Windows.Forms.RadioButton();
            this.rb9 = new System.Windows.Forms.RadioButton();
            this.rb6 = new System.Windows.Forms.RadioButton();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.rb11 = new System.Windows.Forms.RadioButton();
            this.rb8 = new System.Windows.Forms.RadioButton();
            this.rb5 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb10 = new System.Windows.Forms.RadioButton();
            this.rb7 = new System.Windows.Forms.RadioButton();
            this.rb4 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.rb0 = new System.Windows.Forms.RadioButton();
            this.btWybierz = new System.Windows.Forms.Button();
            this.grPoleIndeksowe = new System.Windows.Forms.GroupBox();
            this.rbIndexNrCieplomierza = new System.Windows.Forms.RadioButton();
            this.rbIndexNrModulu = new System.Windows.Forms.RadioButton();
            this.grKonkretnaDataOdczytu = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.rbDataOdczytuWskazana = new System.Windows.Forms.RadioButton();
            this.rbDataOdczytuZPliku = new System.Windows.Forms.RadioButton();
            this.rb13 = new System.Windows.Forms.RadioButton();
            this.grStan.SuspendLayout();
            this.grPoleIndeksowe.SuspendLayout();
            this.grKonkretnaDataOdczytu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grStan
            // 
            this.grStan.Controls.Add(this.rb13);
            this.grStan.Controls.Add(this.rb12);
            this.grStan.Controls.Add(this.rb9);
            this.grStan.Controls.Add(this.rb6);
            this.grStan.Controls.Add(this.rb3);
            this.grStan.Controls.Add(this.rb11);
            this.grStan.Controls.Add(this.rb8);
            this.grStan.Controls.Add(this.rb5);
            this.grStan.Controls.Add(this.rb2);
            this.grStan.Controls.Add(this.rb10);
            this.grStan.Controls.Add(this.rb7);
            this.grStan.Controls.Add(this.rb4);
            this.grStan.Controls.Add(this.rb1);
            this.grStan.Controls.Add(this.rb0);
            this.grStan.Location = new System.Drawing.Point(7, 10);
            this.grStan.Margin = new System.Windows.Forms.Padding(4);
            this.grStan.Name = "grStan";
            this.grStan.Padding = new System.Windows.Forms.Padding(4);
            this.grStan.Size = new System.Drawing.Size(776, 215);
            this.grStan.TabIndex = 0;
            this.grStan.TabStop = false;
            this.grStan.Text = "Stan na koniec miesiąca:";
            // 
            // rb12
            // 
            this.rb12.AutoSize = true;
            this.rb12.Location = new System.Drawing.Point(534, 155);
            this.rb12.Name = "rb12";
            this.rb12.Size = new System.Drawing.Size(97, 20);
            this.rb12.TabIndex = 12;
            this.rb12.Text = "miesiac-12";
            this.rb12.UseVisualStyleBackColor = true;
            // 
            // rb9
            // 
            this.rb9.AutoSize = true;
            this.rb9.Location = new System.Drawing.Point(534, 123);
            this.rb9.Name = "rb9";
            this.rb9.Size = new System.Drawing.Size(89, 20);
            this.rb9.TabIndex = 11;
            this.rb9.Text = "miesiac-9";
            this.rb9.UseVisualStyleBackColor = true;
            // 
            // rb6
            // 
            this.rb6.AutoSize = true;
            this.rb6.Location = new System.Drawing.Point(534, 91);
            this.rb6.Name = "rb6";
            this.rb6.Size = new System.Drawing.Size(89, 20);
            this.rb6.TabIndex = 10;
            this.rb6.Text = "miesiac-6";
            this.rb6.UseVisualStyleBackColor = true;
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Location = new System.Drawing.Point(534, 58);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(89, 20);
            this.rb3.TabIndex = 9;
            this.rb3.Text = "miesiac-3";
            this.rb3.UseVisualStyleBackColor = true;
            // 
            // rb11
            // 
            this.rb11.AutoSize = true;
            this.rb11.Location = new System.Drawing.Point(296, 155);
            this.rb11.Name = "rb11";
            this.rb11.Size = new System.Drawing.Size(97, 20);
            this.rb11.TabIndex = 8;
            this.rb11.Text = "miesiac-11";
            this.rb11.UseVisualStyleBackColor = true;
            // 
            // rb8
            // 
            this.rb8.AutoSize = true;
            this.rb8.Location = new System.Drawing.Point(296, 123);
            this.rb8.Name = "rb8";
            this.rb8.Size = new System.Drawing.Size(89, 20);
            this.rb8.TabIndex = 7;
            this.rb8.Text = "miesiac-8";
            this.rb8.UseVisualStyleBackColor = true;
            // 
            // rb5
            // 
            this.rb5.AutoSize = true;
            this.rb5.Location = new System.Drawing.Point(296, 91);
            this.rb5.Name = "rb5";
            this.rb5.Size = new System.Drawing.Size(89, 20);
            this.rb5.TabIndex = 6;
            this.rb5.Text = "miesiac-5";
            this.rb5.UseVisualStyleBackColor = true;
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Location = new System.Drawing.Point(296, 58);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(89, 20);
            this.rb2.TabIndex = 5;
            this.rb2.Text = "miesiac-2";
            this.rb2.UseVisualStyleBackColor = true;
            // 
            // rb10
            // 
            this.rb10.AutoSize = true;
            this.rb10.Location = new System.Drawing.Point(14, 155);
            this.rb10.Name = "rb10";
            this.rb10.Size = new System.Drawing.Size(97, 20);
            this.rb10.TabIndex = 4;
            this.rb10.Text = "miesiac-10";
            this.rb10.UseVisualStyleBackColor = true;
            // 
            // rb7
            // 
            this.rb7.AutoSize = true;
            this.rb7.Location = new System.Drawing.Point(14, 123);
            this.rb7.Name = "rb7";
            this.rb7.Size = new System.Drawing.Size(89, 20);
            this.rb7.TabIndex = 3;
            this.rb7.Text = "miesiac-7";
            this.rb7.UseVisualStyleBackColor = true;
            // 
            // rb4
            // 
            this.rb4.AutoSize = true;
            this.rb4.Location = new System.Drawing.Point(14, 91);
            this.rb4.Name = "rb4";
            this.rb4.Size = new System.Drawing.Size(89, 20);
            this.rb4.TabIndex = 2;
            this.rb4.Text = "miesiac-4";
            this.rb4.UseVisualStyleBackColor = true;
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Location = new System.Drawing.Point(14, 58);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(89, 20);
            this.rb1.TabIndex = 1;
            this.rb1.Text = "miesiac-1";
            this.rb1.UseVisualStyleBackColor = true;
            // 
            // rb0
            // 
            this.rb0.AutoSize = true;
            this.rb0.Checked = true;
            this.rb0.Location = new System.Drawing.Point(14, 26);
            this.rb0.Name = "rb0";
            this.rb0.Size = new System.Drawing.Size(126, 20);
            this.rb0.TabIndex = 0;
            this.rb0.TabStop = true;
            this.rb0.Text = "odczyt bieżący";
            this.rb0.UseVisualStyleBackColor = true;
            // 
            // btWybierz
            // 
            this.btWybierz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWybierz.Location = new System.Drawing.Point(649, 336);
            this.btWybierz.Name = "btWybierz";
            this.btWybierz.Size = new System.Drawing.Size(134, 34);
            this.btWybierz.TabIndex = 1;
            this.btWybierz.Text = "Wybierz";
            this.btWybierz.UseVisualStyleBackColor = true;
            this.btWybierz.Click += new System.EventHandler(this.button1_Click);
            // 
            // grPoleIndeksowe
            // 
            this.grPoleIndeksowe.Controls.Add(this.rbIndexNrCieplomierza);
            this.grPoleIndeksowe.Controls.Add(this.rbIndexNrModulu);
            this.grPoleIndeksowe.Location = new System.Drawing.Point(7, 233);
            this.grPoleIndeksowe.Name = "grPoleIndeksowe";
            this.grPoleIndeksowe.Size = new System.Drawing.Size(481, 65);
            this.grPoleIndeksowe.TabIndex = 2;
            this.grPoleIndeksowe.TabStop = false;
            this.grPoleIndeksowe.Text = "Wybierz pole indeksowe";
            this.grPoleIndeksowe.Visible = false;
            // 
            // rbIndexNrCieplomierza
            // 
            this.rbIndexNrCieplomierza.AutoSize = true;
            this.rbIndexNrCieplomierza.Location = new System.Drawing.Point(165, 33);
            this.rbIndexNrCieplomierza.Name = "rbIndexNrCieplomierza";
            this.rbIndexNrCieplomierza.Size = new System.Drawing.Size(125, 20);
            this.rbIndexNrCieplomierza.TabIndex = 1;
            this.rbIndexNrCieplomierza.TabStop = true;
            this.rbIndexNrCieplomierza.Text = "Nr ciepłomierza";
            this.rbIndexNrCieplomierza.UseVisualStyleBackColor = true;
            // 
            // rbIndexNrModulu
            // 
            this.rbIndexNrModulu.AutoSize = true;
            this.rbIndexNrModulu.Checked = true;
            this.rbIndexNrModulu.Location = new System.Drawing.Point(10, 33);
            this.rbIndexNrModulu.Name = "rbIndexNrModulu";
            this.rbIndexNrModulu.Size = new System.Drawing.Size(91, 20);
            this.rbIndexNrModulu.TabIndex = 0;
            this.rbIndexNrModulu.TabStop = true;
            this.rbIndexNrModulu.Text = "Nr modułu";
            this.rbIndexNrModulu.UseVisualStyleBackColor = true;
            // 
            // grKonkretnaDataOdczytu
            // 
            this.grKonkretnaDataOdczytu.Controls.Add(this.dateTimePicker1);
            this.grKonkretnaDataOdczytu.Controls.Add(this.rbDataOdczytuWskazana);
            this.grKonkretnaDataOdczytu.Controls.Add(this.rbDataOdczytuZPliku);
            this.grKonkretnaDataOdczytu.Location = new System.Drawing.Point(7, 306);
            this.grKonkretnaDataOdczytu.Name = "grKonkretnaDataOdczytu";
            this.grKonkretnaDataOdczytu.Size = new System.Drawing.Size(481, 65);
            this.grKonkretnaDataOdczytu.TabIndex = 3;
            this.grKonkretnaDataOdczytu.TabStop = false;
            this.grKonkretnaDataOdczytu.Text = "Wybierz datę odczytu widoczną w pliku";
            this.grKonkretnaDataOdczytu.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(229, 30);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(238, 23);
            this.dateTimePicker1.TabIndex = 2;
            // 
            // rbDataOdczytuWskazana
            // 
            this.rbDataOdczytuWskazana.AutoSize = true;
            this.rbDataOdczytuWskazana.Location = new System.Drawing.Point(124, 33);
            this.rbDataOdczytuWskazana.Name = "rbDataOdczytuWskazana";
            this.rbDataOdczytuWskazana.Size = new System.Drawing.Size(88, 20);
            this.rbDataOdczytuWskazana.TabIndex = 1;
            this.rbDataOdczytuWskazana.TabStop = true;
            this.rbDataOdczytuWskazana.Text = "manualna";
            this.rbDataOdczytuWskazana.UseVisualStyleBackColor = true;
            this.rbDataOdczytuWskazana.Click += new System.EventHandler(this.rbDataOdczytuWskazana_Click);
            // 
            // rbDataOdczytuZPliku
            // 
            this.rbDataOdczytuZPliku.AutoSize = true;
            this.rbDataOdczytuZPliku.Checked = true;
            this.rbDataOdczytuZPliku.Location = new System.Drawing.Point(10, 33);
            this.rbDataOdczytuZPliku.Name = "rbDataOdczytuZPliku";
            this.rbDataOdczytuZPliku.Size = new System.Drawing.Size(102, 20);
            this.rbDataOdczytuZPliku.TabIndex = 0;
            this.rbDataOdczytuZPliku.TabStop = true;
            this.rbDataOdczytuZPliku.Text = "z odczytów";
            this.rbDataOdczytuZPliku.UseVisualStyleBackColor = true;
            // 
            // rb13
            // 
            this.rb13.AutoSize = true;
            this.rb13.Location = new System.Drawing.Point(534, 186);
            this.rb13.Name = "rb13";
            this.rb13.Size = new System.Drawing.Size(97, 20);
            this.rb13.TabIndex = 13;
            this.rb13.Text = "miesiac-13";
            this.rb13.UseVisualStyleBackColor = true;
            // 
            // FWybierzMiesiac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(791, 378);
            this.Controls.Add(this.grKonkretnaDataOdczytu);
            this.Controls.Add(this.grPoleIndeksowe);
            this.Controls.Add(this.btWybierz);
            this.Controls.Add(this.grStan);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(502, 302);
            this.Name = "FWybierzMiesiac";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybierz miesiąc";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FWybierzMiesiac_FormClosing);
            this.Load += new System.EventHandler(this.FWybierzMiesiac_Load);
            this.grStan.ResumeLayout(false);
            this.grStan.PerformLayout();
            this.grPoleIndeksowe.ResumeLayout(false);
            this.grPoleIndeksowe.PerformLayout();
            this.grKonkretnaDataOdczytu.ResumeLayout(false);
            this.grKonkretnaDataOdczytu.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grStan;
        private System.Windows.Forms.RadioButton rb12;
        private System.Windows.Forms.RadioButton rb9;
        private System.Windows.Forms.RadioButton rb6;
        private System.Windows.Forms.RadioButton rb3;
        private System.Windows.Forms.RadioButton rb11;
        private System.Windows.Forms.RadioButton rb8;
        private System.Windows.Forms.RadioButton rb5;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.RadioButton rb10;
        private System.Windows.Forms.RadioButton rb7;
        private System.Windows.Forms.RadioButton rb4;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.RadioButton rb0;
        private System.Windows.Forms.Button btWybierz;
        private System.Windows.Forms.GroupBox grPoleIndeksowe;
        private System.Windows.Forms.RadioButton rbIndexNrCieplomierza;
        private System.Windows.Forms.RadioButton rbIndexNrModulu;
        private System.Windows.Forms.GroupBox grKonkretnaDataOdczytu;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.RadioButton rbDataOdczytuWskazana;
        private System.Windows.Forms.RadioButton rbDataOdczytuZPliku;
        private System.Windows.Forms.RadioButton rb13;
    }
}
