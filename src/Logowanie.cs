using System;
using System.IO;
using System.Windows.Forms;

namespace PCComm
{
    /// <summary>
    /// Logs a user in from the accounts file Resources\users.txt beside the program. Each line is
    /// "login;md5 of the password in hex;rights", the rights being four 0/1 flags in the order:
    /// editing lists, data import, configuration, programming. Lines starting with '#' are
    /// comments. Closing the window without logging in leaves the current user and rights.
    /// </summary>
    public partial class Logowanie : Form
    {
        frmMain m_parent;

        public Logowanie(frmMain frm1)
        {
            InitializeComponent();
            m_parent = frm1;
        }

        private void btZaloguj_Click(object sender, EventArgs e)
        {
            string plikKont = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "users.txt");
            string login = tbLogin.Text.Trim();
            string hash = m_parent.CalculateMD5Hash(tbHaslo.Text.Trim());

            if (File.Exists(plikKont))
                foreach (string linia in File.ReadAllLines(plikKont))
                {
                    string[] pola = linia.Trim().Split(';');
                    if (linia.StartsWith("#") || pola.Length < 3 || pola[2].Length < 4)
                        continue;
                    if (pola[0] == login && string.Equals(pola[1], hash, StringComparison.OrdinalIgnoreCase))
                    {
                        m_parent.zalogowanyUzytkownik = login;
                        m_parent.uprawnieniaEdycjaList = pola[2][0] == '1';
                        m_parent.uprawnieniaImportDanych = pola[2][1] == '1';
                        m_parent.uprawnieniaKonfiguracja = pola[2][2] == '1';
                        m_parent.uprawnieniaProgramowanie = pola[2][3] == '1';
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                }

            MessageBox.Show("Nieprawidłowy login lub hasło.", m_parent.ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            tbHaslo.Clear();
            tbHaslo.Focus();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
