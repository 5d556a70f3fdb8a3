/*
 * Provides a small topmost search bar over a DataGridView passed in by the caller. Each row's
 * non-null cells are trimmed and joined with spaces, and the row is matched case-insensitively
 * against the text box. Szukaj always returns the first matching row from the top, while
 * SzukajNastepny continues after the row stored in wyszukany and wraps back to the start. Enter
 * runs the next-match search and Esc closes the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PCComm;





namespace PCComm
{
    public partial class formWyszukiwanie : Form
    {

        DataGridView gvDane;
        frmMain m_parent;
        /// <summary>
        /// Holds the row index of the last match; -1 means the next search starts at row 0.
        /// </summary>
        private int wyszukany = -1;
        
        public formWyszukiwanie(frmMain frm1, DataGridView _doPrzeszukania)
        {
            InitializeComponent();
            this.m_parent=frm1;
            this.gvDane = _doPrzeszukania;

        }
        private void ustawJezyk()
        {
            this.Text = m_parent.ed("langSzukajSzukaj");
            btSzukaj.Text = m_parent.ed("langSzukajSzukaj");
            btNastepny.Text = m_parent.ed("langSzukajNastepny");
        }

        private void formWyszukiwanie_Load(object sender, EventArgs e)
        {
            ustawJezyk();
            // Places the bar at the parent form's top-left corner.
            Left = m_parent.Left;
            Top = m_parent.Top;
            tbTekst.Focus();
        }

        private void btSzukaj_Click(object sender, EventArgs e)
        {
            Szukaj();

        }
        
        private void Szukaj()
        {
            bool znaleziono = false;
            // Because cells are joined with spaces, a search can span adjacent cells; for example,
            // cells "12" and "AB" give "12 AB ", which matches "2 a".
            for (int i = 0; i < gvDane.RowCount; i++)
            {
                StringBuilder linia = new StringBuilder("");
                for (int j = 0; j < gvDane.ColumnCount; j++)
                {
                    if (gvDane[j, i].Value != null)
                        linia.Append(gvDane[j, i].Value.ToString().Trim() + " ");
                }

                if (linia.ToString().ToUpper().IndexOf(tbTekst.Text.ToUpper()) != -1)
                {
                    wyszukany = i;
                    znaleziono = true;
                    // Setting CurrentCell to column 0 of the row selects that row in the grid.
                    gvDane.CurrentCell = gvDane[0, i];
                    break;
                }
            }
            // No message is shown for an empty grid.
            if (!znaleziono && gvDane.RowCount > 0)
                MessageBox.Show(m_parent.ed("langNieOdnaleziono"));
        } 

        private void btNastepny_Click(object sender, EventArgs e)
        {
            SzukajNastepny();

        }

        private void SzukajNastepny()
        {
            // When the last match was the final row (for example, wyszukany 4 with 5 rows), the
            // position resets without a message, so the next press starts again from the top.
            if (wyszukany+1 > gvDane.RowCount - 1)
            {

                wyszukany = -1;
                return;

            }
            bool znaleziono = false;
            for (int i = (wyszukany + 1); i < gvDane.RowCount; i++)
            {
                StringBuilder linia = new StringBuilder("");
                for (int j = 0; j < gvDane.ColumnCount; j++)
                {
                    if (gvDane[j, i].Value != null)
                        linia.Append(gvDane[j, i].Value.ToString().Trim() + " ");
                }

                if (linia.ToString().ToUpper().IndexOf(tbTekst.Text.ToUpper()) != -1)
                {
                    wyszukany = i;
                    znaleziono = true;
                    gvDane.CurrentCell = gvDane[0, i];
                    break;
                }
            }
            if(!znaleziono && gvDane.RowCount > 0)
            {
                MessageBox.Show(m_parent.ed("langNieOdnaleziono"));
                // The reset makes the following press search again from row 0.
                wyszukany = -1;
            }    
        }

        private void tbSzukany_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the next-match search; because wyszukany starts at -1, the first Enter
            // searches from row 0.
            if (e.KeyChar == '\r')
                btNastepny_Click(sender, e);
            if (e.KeyChar == 27)
                Close();

        }

        private void formWyszukiwanie_Shown(object sender, EventArgs e)
        {
            // Focus is set again here, because in Load the form is not yet visible and the earlier
            // Focus call may not take effect.
            tbTekst.Focus();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
