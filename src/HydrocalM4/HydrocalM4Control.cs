using System;
using System.Drawing;
using System.Windows.Forms;

using PCComm.Models;
using PCComm.TX4Configuration.Model;
using PCComm.TX4Configuration.NFC;

namespace HydrocalM4
{
    /// <summary>
    /// Configures a Hydrocal M4 / TX4 module through the CR95HF NFC reader: sets its NFC password,
    /// writes an AES key chosen by the key policy, or switches encryption off. frmMain hands in
    /// GenerateAesKeyForPolicy (the key for a policy and the module serial) and M4Configured
    /// (adds the configured module to the list and its key to the keys file).
    /// </summary>
    public partial class HydrocalM4Control : UserControl
    {
        private M4Pwds m4Pwds;

        public Func<KeyPolicy, byte[], byte[]> GenerateAesKeyForPolicy { get; set; }
        public Func<M4Configuration, bool> M4Configured { get; set; }

        public HydrocalM4Control()
        {
            InitializeComponent();
            m4Pwds = new M4Pwds(new CR95HFClass(), (policy, serial) => GenerateAesKeyForPolicy(policy, serial));
            tbHasloNFC.Text = m4Pwds.pwdNFC;
            SetSuperAdminMode(false);
        }

        /// <summary>
        /// The items follow the order of KeyPolicy, so the selected index is the policy. Only the
        /// super admin gets the additional key and may give the module its factory password back.
        /// </summary>
        public void SetSuperAdminMode(bool wlaczony)
        {
            cbTypKlucza.Items.Clear();
            cbTypKlucza.Items.Add("Global. klucz");
            cbTypKlucza.Items.Add("Indyw. klucz");
            if (wlaczony)
                cbTypKlucza.Items.Add("Tajny klucz");
            cbTypKlucza.SelectedIndex = 0;
            chOdblokuj.Visible = wlaczony;
        }

        private bool CzytnikPodlaczony()
        {
            if (m4Pwds.CR95HF.CR95HF_USBhandlecheck() == 0)
                return true;
            Log(Messages.ReaderNotConnected, LogLevel.Error);
            return false;
        }

        private void btUstawHasloNFC_Click(object sender, EventArgs e)
        {
            if (!CzytnikPodlaczony())
                return;
            m4Pwds.pwdNFC = tbHasloNFC.Text;
            Cursor = Cursors.WaitCursor;
            bool ok = m4Pwds.m4_SetNFCPwd(chOdblokuj.Checked);
            Cursor = Cursors.Default;
            if (ok)
                Log(Messages.WriteOk, LogLevel.Success);
            else
                Log(Messages.PwdError, LogLevel.Error);
        }

        /// <summary>
        /// Reads the module serial and writes the new key, or the zero key with encryption off.
        /// </summary>
        private void btZapiszKonfiguracje_Click(object sender, EventArgs e)
        {
            if (!CzytnikPodlaczony())
                return;
            m4Pwds.pwdNFC = tbHasloNFC.Text;
            tbNumerSeryjny.Text = "";
            Cursor = Cursors.WaitCursor;
            M4Configuration konfiguracja = rbSzyfrowanieWl.Checked
                ? m4Pwds.m4_AES_pwd((KeyPolicy)cbTypKlucza.SelectedIndex)
                : m4Pwds.m4_disable_encryption();
            Cursor = Cursors.Default;
            if (konfiguracja == null)
            {
                Log(Messages.WriteFail, LogLevel.Error);
                return;
            }

            tbNumerSeryjny.Text = konfiguracja.Serial;
            Log(Messages.Data + ": " + konfiguracja.Serial + ", AES " +
                (rbSzyfrowanieWl.Checked ? TXParameters.AES_ENABLE_CRIPTATO : TXParameters.AES_ENABLE_NON_CRIPTATO), LogLevel.Information);
            Log(Messages.WriteOk, LogLevel.Success);
            if (!M4Configured(konfiguracja))
                Log("Klucz nie został zapisany w pliku kluczy", LogLevel.Warning);
        }

        private void Log(string tekst, LogLevel poziom)
        {
            rtbLog.SelectionStart = rtbLog.TextLength;
            rtbLog.SelectionLength = 0;
            rtbLog.SelectionColor = poziom == LogLevel.Error ? Color.Red
                : poziom == LogLevel.Warning ? Color.DarkOrange
                : poziom == LogLevel.Success ? Color.Green : Color.Black;
            rtbLog.AppendText(DateTime.Now.ToLongTimeString() + "  " + tekst + "\n");
            rtbLog.ScrollToCaret();
        }
    }
}
