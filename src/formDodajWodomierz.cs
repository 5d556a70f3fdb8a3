using System;
using System.Windows.Forms;

namespace PCComm
{
    /// <summary>
    /// Adds a meter to gvLista or edits the current one. The caller puts one message in
    /// daneDoPrzekazania before opening the form; the form takes it out:
    /// "1" a new meter, "3" the current gvLista row, "2|radio" a module not on the list,
    /// "2|radio|null|meterNo|ID" and "G|radio|meterNo|ID|placeId|routeId" a module just
    /// programmed (the place and route go to the street and number columns).
    /// The meter number is typed as a two-character year and the number after it, which
    /// walidacjaZnakuDoNrWodomierzaNaFormieDodawania limits to 7 (6 for 8-digit numbers).
    /// </summary>
    public partial class formDodajWodomierz : Form
    {
        frmMain m_parent;
        int wiersz = -1;

        public formDodajWodomierz(frmMain frm1)
        {
            InitializeComponent();
            m_parent = frm1;
            ustawJezyk();

            int ostatni = m_parent.daneDoPrzekazania.Count - 1;
            string[] pola = m_parent.daneDoPrzekazania[ostatni].ToString().Split('|');
            m_parent.daneDoPrzekazania.RemoveAt(ostatni);
            string rodzaj = pola[0];

            string[] wartosci = { "", "", "", "", "", "", "", "" };
            if (rodzaj == "3")
            {
                wiersz = m_parent.gvLista.CurrentCell.RowIndex;
                for (int i = 0; i < 8; i++)
                    wartosci[i] = m_parent.gvLista[i, wiersz].Value?.ToString() ?? "";
            }
            else if (rodzaj == "2")
            {
                wartosci[2] = pola[1];
                if (pola.Length > 4)
                {
                    wartosci[1] = pola[3];
                    wartosci[0] = pola[4];
                }
            }
            else if (rodzaj == "G")
            {
                wartosci[2] = pola[1];
                wartosci[1] = pola[2];
                wartosci[0] = pola[3];
                wartosci[3] = pola[4];
                wartosci[4] = pola[5];
            }

            tbID.Text = wartosci[0];
            if (wartosci[1].Length > 2)
            {
                tbRok.Text = wartosci[1].Substring(0, 2);
                tbNrWodomierza.Text = wartosci[1].Substring(2);
            }
            else
                tbRok.Text = wartosci[1].Length > 0 ? wartosci[1] : DateTime.Now.ToString("yy");
            tbRadio.Text = wartosci[2];
            tbUlica.Text = wartosci[3];
            tbNr.Text = wartosci[4];
            tbNazwisko.Text = wartosci[5];
            tbImie.Text = wartosci[6];
            tbMiasto.Text = wartosci[7];
        }

        private void ustawJezyk()
        {
            labID.Text = m_parent.ed("langgvListaID");
            labNrWodomierza.Text = m_parent.ed("langgvListaWodomierzNR");
            labRadio.Text = m_parent.ed("langgvListaRadioNR");
            labUlica.Text = m_parent.ed("langgvListaUliNrBud");
            labNr.Text = m_parent.ed("langgvListaNr");
            labNazwisko.Text = m_parent.ed("langgvListaNazwisko");
            labImie.Text = m_parent.ed("langgvListaImie");
            labMiasto.Text = m_parent.ed("langgvListaMiasto");
        }

        /// <summary>
        /// A year with no number after it is no meter number: the column stays empty, as when
        /// frmMain adds a module without the form.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            object[] wartosci = { tbID.Text,
                                  tbNrWodomierza.Text.Length > 0 ? tbRok.Text + tbNrWodomierza.Text : "",
                                  tbRadio.Text.Trim(),
                                  tbUlica.Text, tbNr.Text, tbNazwisko.Text, tbImie.Text, tbMiasto.Text };
            if (wiersz >= 0)
            {
                for (int i = 0; i < 8; i++)
                    m_parent.gvLista[i, wiersz].Value = wartosci[i];
            }
            else
            {
                m_parent.gvLista.Rows.Add(wartosci);
                m_parent.gvLista.CurrentCell = m_parent.gvLista[0, m_parent.gvLista.RowCount - 1];
            }
            m_parent.bylaZmiana = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void nrWodomierza_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = m_parent.walidacjaZnakuDoNrWodomierzaNaFormieDodawania(e.KeyChar, ((TextBoxBase)sender).Text.Length);
        }

        /// <summary>
        /// ';' and '|' separate fields in the list file and in the messages, so no field takes them.
        /// </summary>
        private void pole_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = m_parent.walidacjaZnakuDoID(e.KeyChar);
        }
    }
}
