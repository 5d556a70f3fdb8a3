using BMeters.Crypto;
using BMeters.Crypto.Enums;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PCComm
{
    public partial class Aktywacja : Form
    {
        frmMain m_;

        public Aktywacja(frmMain frm1)
        {
            InitializeComponent();
            m_ = frm1;
        }

        private void Aktywacja_Activated(object sender, EventArgs e)
        {
            tbKey1.Focus();
        }

        /// <summary>
        /// Keeps hex digits and backspace (8). Any other key is replaced with '\0'.
        /// </summary>
        private char kasujNieHEX(char e)
        {
            // Prefixing "0" gives a two-character string that parses as hex only when the key is a
            // hex digit.
            string tt = "0" + e.ToString();
            try
            {
                Convert.ToByte(tt.Substring(0, 2), 16);
                return e;
            }
            catch
            {
                if (e != 8) e = '\0';
                return e;
            }
        }

        private void Aktywacja_Load(object sender, EventArgs e)
        {
            labDataUzytnosci.Text = "";
            labAktywacja.Text = m_.ed("langAktywacjaProszeAktywowac");
            labKlucz.Text = m_.ed("langAktywacjaWprowadzKlucz");
            btWyjdz.Text = m_.ed("langAktywacjaAnuluj");
            btDalej.Text = m_.ed("langAktywacjaDalej");
            Text = m_.ed("langAktywacjaWprowadzKlucz") + (m_.WindowsUserAdminRights ? " [admin]" : "");
            // Shows numerID as 4-5-5 characters, so it must be at least 14 characters long.
            labID.Text = m_.numerID.Substring(0, 4) + " - " + m_.numerID.Substring(4, 5) + " - " + m_.numerID.Substring(9, 5);
            m_.ID_KOMPUTERA = labID.Text;
        }

        private void tbKey1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = kasujNieHEX(e.KeyChar);
        }

        private void tbKey2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = kasujNieHEX(e.KeyChar);
            // Backspace in an empty box moves focus back to the previous box.
            if (e.KeyChar == 8 && tbKey2.Text.Length==0) tbKey1.Focus();
        }

        private void tbKey3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = kasujNieHEX(e.KeyChar);
            if (e.KeyChar == 8 && tbKey3.Text.Length == 0) tbKey2.Focus();
        }

        private void tbKey1_TextChanged(object sender, EventArgs e)
        {
            // Focus moves to the next box after four characters.
            if (tbKey1.Text.Length == 4) tbKey2.Focus();
            weryfikuj();
        }

        private void tbKey2_TextChanged(object sender, EventArgs e)
        {
            if (tbKey2.Text.Length == 4) tbKey3.Focus();
            weryfikuj();
        }

        private void weryfikuj()
        {
            string klucz2 = (tbKey1.Text + tbKey2.Text + tbKey3.Text + tbKey4.Text).ToUpper();
            // A 12-character key is the first three boxes with tbKey4 empty. An 18-character key
            // fills tbKey4 as well (MaxLength 6).
            if (klucz2.Length == 12)
            {
                if (klucz2.CompareTo(m_.DeszyfrujIDKompa(m_.numerID)) == 0)
                {
                    btDalej.Enabled = true;
                    // A 12-character key is stored as valid through 2100/12.
                    m_.aktywacjaRok = 2100; //wieczystek
                    m_.aktywacjaMiesiac = 12;
                    m_.KLUCZ = klucz2 = (tbKey1.Text + tbKey2.Text + tbKey3.Text + tbKey4.Text).ToUpper();
                }
                else
                {
                    btDalej.Enabled = false;
                }
            }
            else if (klucz2.Length == 18)
            {
                byte[] b = HexToByte(klucz2);

                // Working from the end, XORs each byte with the already updated byte after it.
                // b[8] is never changed.
                for (int i = 7; i >= 0; i--)
                {
                    b[i] = (byte)(b[i] ^ b[i + 1]);

                }
                byte[] c = new byte[] { b[4], b[2], b[5], b[7], b[0], b[6], b[8], b[3], b[1] };

                for (int i = 7; i >= 0; i--)
                {
                    c[i] = (byte)(c[i] ^ c[i + 1]);

                }
                b = c;
                // Nine bytes give 18 hex characters, and only the first 12 are compared with the
                // computer's ID.
                klucz2 = ByteToHexWithoutSpace(b).Substring(0, 12);
                if (klucz2.CompareTo(m_.DeszyfrujIDKompa(m_.numerID)) == 0)
                {
                    btDalej.Enabled = true;
                    m_.KLUCZ = klucz2 = (tbKey1.Text + tbKey2.Text + tbKey3.Text + tbKey4.Text).ToUpper();
                    // The year is stored as an offset from 2016, so b[6] = 10 gives 2026.
                    m_.aktywacjaRok = b[6] + 2016;
                    m_.aktywacjaMiesiac = b[7];
                    labDataUzytnosci.Text = m_.aktywacjaRok.ToString("D4") + "/" + m_.aktywacjaMiesiac.ToString();
                }
                else
                {
                    btDalej.Enabled = false;
                }
            }
        }

        private void tbKey3_TextChanged(object sender, EventArgs e)
        {
            if (tbKey3.Text.Length == 4) tbKey4.Focus();
            weryfikuj();
        }

        private void btWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btDalej_Click(object sender, EventArgs e)
        {
            m_.zapiszWRejestrzeKluczAktywacji((tbKey1.Text + tbKey2.Text + tbKey3.Text + tbKey4.Text).ToUpper());
            m_.programAktywowany = true;
            ActivationHelper.CreateActivationSetAfterActivation(m_.kluczRejestru);

            Close();
        }

        public byte[] HexToByte(string msg)
        {
            msg = msg.Replace(" ", "");
            // Expects an even number of characters after spaces are removed.
            byte[] comBuffer = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
                comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);

            return comBuffer;
        }

        public string ByteToHex(byte[] comByte)
        {
            // Writes three characters per byte, including a trailing space. Example: {0x0A, 0xFF}
            // gives "0A FF ".
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            return builder.ToString().ToUpper();
        }

        public string ByteToHexWithoutSpace(byte[] comByte)
        {
            // Writes two uppercase hex characters per byte with no separator.
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(2, ' '));
            return builder.ToString().ToUpper();
        }

        private void tbKey4_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = kasujNieHEX(e.KeyChar);
            if (e.KeyChar == 8 && tbKey4.Text.Length == 0) tbKey3.Focus();
        }

        private void tbKey4_TextChanged(object sender, EventArgs e)
        {
            weryfikuj();
        }
    }
}
