using System.Drawing;
using System.Windows.Forms;

namespace PCComm
{
    /// <summary>
    /// Modeless report of the readings import. frmMain keeps one instance and shows it again for
    /// each import, so closing only hides it. While the close button is locked the window stays
    /// open.
    /// </summary>
    public partial class ReportForm : Form
    {
        private bool blokadaZamkniecia = false;

        public ReportForm()
        {
            InitializeComponent();
        }

        public void LockCloseButton()
        {
            blokadaZamkniecia = true;
            btZamknij.Enabled = false;
        }

        public void UnlockCloseButton()
        {
            blokadaZamkniecia = false;
            btZamknij.Enabled = true;
        }

        public void Clear()
        {
            rtbRaport.Clear();
        }

        /// <summary>
        /// Each message is one line; text that ends with "\n" leaves an empty line after it.
        /// </summary>
        public void AddMessage(string tekst)
        {
            AddColorMessage(tekst, rtbRaport.ForeColor);
        }

        public void AddColorMessage(string tekst, Color kolor)
        {
            rtbRaport.SelectionStart = rtbRaport.TextLength;
            rtbRaport.SelectionLength = 0;
            rtbRaport.SelectionColor = kolor;
            rtbRaport.AppendText(tekst + "\n");
            rtbRaport.SelectionColor = rtbRaport.ForeColor;
            rtbRaport.ScrollToCaret();
        }

        private void btZamknij_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void ReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            if (!blokadaZamkniecia)
                Hide();
        }
    }
}
