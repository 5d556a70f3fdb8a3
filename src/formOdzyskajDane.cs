using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace PCComm
{
    /// <summary>
    /// Puts deleted list lines back. frmMain keeps them in skasowaneRekordy, one line each, as
    /// the list file stores them: "#" followed by the 8 columns of gvLista separated by ';'.
    /// The checked lines go back to the end of the list; the others stay deleted.
    /// </summary>
    public partial class formOdzyskajDane : Form
    {
        frmMain m_parent;
        List<string> linie = new List<string>();

        public formOdzyskajDane(frmMain frm1)
        {
            InitializeComponent();
            m_parent = frm1;

            foreach (string linia in m_parent.skasowaneRekordy.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                linie.Add(linia);
                clbSkasowane.Items.Add(linia.Substring(1).Replace(";", " | "));
            }
        }

        private void btOdzyskaj_Click(object sender, EventArgs e)
        {
            StringBuilder pozostale = new StringBuilder("");
            for (int i = 0; i < linie.Count; i++)
            {
                if (clbSkasowane.GetItemChecked(i))
                {
                    string[] linia = linie[i].Substring(1).Split(";".ToCharArray());
                    m_parent.gvLista.Rows.Add(new object[] { linia[0], linia[1], linia[2], linia[3], linia[4], linia[5], linia[6], linia[7] });
                    m_parent.bylaZmiana = true;
                }
                else
                    pozostale.Append(linie[i] + Environment.NewLine);
            }
            m_parent.skasowaneRekordy = pozostale.ToString();
            Close();
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
