/*
 * Shows a dialog for choosing the current reading or one of thirteen earlier month-end states, and
 * optionally an index column (module number or meter number) and a manually chosen reading date.
 * The constructor hides unused option groups and shrinks the form to match, then presets the index
 * column from the current user's registry. The chosen options are written into fields of the
 * parent form in FormClosing, so the parent receives them however the dialog is closed. The
 * index-column default is saved back to the registry only when the button is clicked.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq.Expressions;
using Microsoft.Win32;

namespace PCComm
{
    public partial class FWybierzMiesiac : Form
    {
        frmMain m_parent;

       

        /// <summary>
        /// wyswietlWyborKolumny shows the index-column group, and pokazWyborDatyDoPliku shows the
        /// date group; the form loses 65 pixels of height for each group left hidden, so with both
        /// hidden it is 130 pixels shorter.
        /// </summary>
        public FWybierzMiesiac(frmMain frm1, bool wyswietlWyborKolumny, bool pokazWyborDatyDoPliku = false)
        {
            InitializeComponent();
            m_parent = frm1;



            if (wyswietlWyborKolumny)
                grPoleIndeksowe.Visible = true;
            else
            {
                // The date group moves up into the space the hidden index group would have taken,
                // so the gap does not stay empty.
                this.Height = this.Height-65;
                grKonkretnaDataOdczytu.Top = grKonkretnaDataOdczytu.Top-65;
            }
           

            ustawJezyk();


            RegistryKey Klucz1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.m_parent.kluczRejestru, true);
            String wartosc = "0";
            try
            {
                // If the value is missing, GetValue returns null and ToString throws; the catch
                // then falls back to "0", which selects the module number.
                wartosc = Klucz1.GetValue("ReadingsSaveDefaulMeter").ToString();
            }
            catch
            {
                wartosc = "0";
            }
            // "0" selects the module number and any other stored text selects the meter number,
            // which matches the "0"/"1" written in button1_Click.
            if (wartosc.CompareTo("0") == 0)
                rbIndexNrModulu.Checked = true;
            else
                rbIndexNrCieplomierza.Checked = true;


            if (pokazWyborDatyDoPliku)
            {
                grKonkretnaDataOdczytu.Visible = true;
            }
            else
                this.Height = this.Height - 65;


            dateTimePicker1.Value = DateTime.Now;
            Klucz1.Close();
        }

        private void ustawJezyk()
        {
            // The form title and the grStan caption both use the key "langGrStan".
            this.Text = m_parent.ed("langGrStan");
            grPoleIndeksowe.Text = m_parent.ed("langGrPoleIndeksowe");
            btWybierz.Text = m_parent.ed("langBtWybierz");
            grStan.Text = m_parent.ed("langGrStan");
            rbIndexNrModulu.Text = m_parent.ed("langlabNrRadia");
            rbIndexNrCieplomierza.Text = m_parent.ed("langlabNrWodomierza");

            rb0.Text = m_parent.ed("langBiezaceCieplo");
            rb1.Text = m_parent.ed("langodczytyCieploHistoria1");
            rb2.Text = m_parent.ed("langodczytyCieploHistoria2");
            rb3.Text = m_parent.ed("langodczytyCieploHistoria3");
            rb4.Text = m_parent.ed("langodczytyCieploHistoria4");
            rb5.Text = m_parent.ed("langodczytyCieploHistoria5");
            rb6.Text = m_parent.ed("langodczytyCieploHistoria6");
            rb7.Text = m_parent.ed("langodczytyCieploHistoria7");
            rb8.Text = m_parent.ed("langodczytyCieploHistoria8");
            rb9.Text = m_parent.ed("langodczytyCieploHistoria9");
            rb10.Text = m_parent.ed("langodczytyCieploHistoria10");
            rb11.Text = m_parent.ed("langodczytyCieploHistoria11");
            rb12.Text = m_parent.ed("langodczytyCieploHistoria12");
            rb13.Text = m_parent.ed("langodczytyCieploHistoria13");
        }

        private void button1_Click(object sender, EventArgs e)
        {

            RegistryKey Klucz1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.m_parent.kluczRejestru, true);
            // This stores the current index-column choice as the default for the next time the
            // dialog opens; FormClosing then runs as a result of Close.
            Klucz1.SetValue("ReadingsSaveDefaulMeter", rbIndexNrModulu.Checked ? "0" : "1");

            Klucz1.Close();

            Close();
        }

        private void FWybierzMiesiac_FormClosing(object sender, FormClosingEventArgs e)
        {

            // If the manual option is not checked, the fixed date 2000-01-01 is passed instead of
            // the picker value.
            m_parent.wybranaDataOdczytuDoZapisuPliku = rbDataOdczytuWskazana.Checked ? dateTimePicker1.Value : new DateTime(2000,1,1);
            // These reset values are kept when no button in the chain below is checked.
            m_parent.selectedMonth = 0;
            m_parent.wybranaKolumna = 0;

            // Each rbN maps to selectedMonth N; for example, rb7 gives 7, and rb0, the current
            // reading, gives 0.
            if (rb0.Checked) m_parent.selectedMonth = 0;
            else if (rb1.Checked) m_parent.selectedMonth = 1;
            else if (rb2.Checked) m_parent.selectedMonth = 2;
            else if (rb3.Checked) m_parent.selectedMonth = 3;
            else if (rb4.Checked) m_parent.selectedMonth = 4;
            else if (rb5.Checked) m_parent.selectedMonth = 5;
            else if (rb6.Checked) m_parent.selectedMonth = 6;
            else if (rb7.Checked) m_parent.selectedMonth = 7;
            else if (rb8.Checked) m_parent.selectedMonth = 8;
            else if (rb9.Checked) m_parent.selectedMonth = 9;
            else if (rb10.Checked) m_parent.selectedMonth = 10;
            else if (rb11.Checked) m_parent.selectedMonth = 11;
            else if (rb12.Checked) m_parent.selectedMonth = 12;
            else if (rb13.Checked) m_parent.selectedMonth = 13;


           

            // The index column maps to 0 for the module number and 1 for the meter number.
            if (rbIndexNrModulu.Checked) m_parent.wybranaKolumna = 0;
            else m_parent.wybranaKolumna = 1;


            
        }

        private void FWybierzMiesiac_Load(object sender, EventArgs e)
        {
            
        }

        private void rbDataOdczytuWskazana_Click(object sender, EventArgs e)
        {
            // Moves focus to the date picker so the date can be typed right after choosing the
            // manual option.
            dateTimePicker1.Focus();
        }
    }
}
