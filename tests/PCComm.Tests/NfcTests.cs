/*
 * Runs the main window's NFC control against the static CR95HFClass reader, whose Tag is swapped
 * for a fresh M4Tag in each test and restored in finally. The first test sets a new password and
 * then writes the configuration with an individual key. It then checks the tag, the serial text
 * box, the last row of the list grid, the list file and the keys file. The second test tries a
 * wrong password and then a disconnected reader, and checks that the tag and grid stay untouched.
 * Both tests share CR95HFClass statics, which is why they sit in the sequential "MainWindow"
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PCComm.TX4Configuration.Model;
using PCComm.TX4Configuration.NFC;
using Xunit;

namespace PCComm.Tests
{
    // A Hydrocal M4 configured over NFC through HydrocalM4Control as frmMain hosts it, with the CR95HF reader
    // stand-in and its in-memory tag.
    [Collection("MainWindow")]
    public class NfcTests
    {
        /// <summary>
        /// Takes the last non-empty line of the control's rtbLog, because a trailing newline leaves
        /// an empty last entry in Lines. Last throws if the log holds no text at all.
        /// </summary>
        static string OstatniWpis(object m4) { return Okno.Pole<RichTextBox>(m4, "rtbLog").Lines.Last(l => l.Length > 0); }

        // From the factory password to the user's, then the individual key: into the module, the module into the
        // list, its key into the keys file.
        [Fact]
        public void PasswordAndIndividualKeyGoToTheModuleAndTheModuleToTheListAndKeysFile()
        {
            // The tag is a static shared by every test in the collection, so the old one is kept
            // for the finally block.
            M4Tag poprzedni = CR95HFClass.Tag;
            // The serial 0x20304050 reappears below as the text "20304050" in the serial box, the
            // grid, the list file and the keys file.
            M4Tag tag = CR95HFClass.Tag = new M4Tag { Serial = 0x20304050, Password = "00000000" };
            string klucze = Path.GetTempFileName(), lista = Path.GetTempFileName();
            try
            {
                // AESKeysFile points at the temporary keys file while the window lives. The window
                // is disposed first, and the registry value is put back after it.
                using (new Rejestr("AESKeysFile", klucze))
                using (frmMain okno = new frmMain())
                {
                    // Sets the window's private list path so that the added module lands in a
                    // temporary file.
                    Okno.Ustaw(okno, "plikAktualnejListy", lista);
                    object m4 = Okno.Pole<object>(okno, "hydrocalM4Control1");
                    Okno.Pole<TextBox>(m4, "tbHasloNFC").Text = "12344321";
                    Okno.Kliknij(m4, "btUstawHasloNFC_Click");
                    // EndsWith is used because the log line carries text before the message.
                    Assert.EndsWith(Messages.WriteOk, OstatniWpis(m4));
                    Assert.Equal("12344321", tag.Password);

                    Okno.Pole<ComboBox>(m4, "cbTypKlucza").SelectedIndex = 1;
                    Okno.Kliknij(m4, "btZapiszKonfiguracje_Click");

                    // The expected key is computed from the serial's hex text, the same text the
                    // keys file starts with.
                    byte[] klucz = Okno.KluczIndywidualny("20304050");
                    Assert.EndsWith(Messages.WriteOk, OstatniWpis(m4));
                    Assert.Equal(klucz, tag.AesKey);
                    Assert.True(tag.Encryption);
                    Assert.Equal("20304050", Okno.Pole<TextBox>(m4, "tbNumerSeryjny").Text);
                    Assert.Equal("20304050", okno.gvLista[2, okno.gvLista.Rows.Count - 1].Value);
                    Assert.Contains("20304050", File.ReadAllText(lista));
                    // An exact match with one line is possible because the temporary keys file
                    // starts empty.
                    Assert.Equal("20304050;" + Converters.ByteToHexWithoutSpace(klucz) + "\n", File.ReadAllText(klucze));
                }
            }
            finally
            {
                CR95HFClass.Tag = poprzedni;
                File.Delete(klucze);
                File.Delete(lista);
            }
        }

        // A password the module does not take, then no reader: the Messages texts, and nothing written.
        [Fact]
        public void WrongPasswordAndMissingReaderGiveTheMessagesTexts()
        {
            M4Tag poprzedni = CR95HFClass.Tag;
            // The tag holds "12344321", so the "11112222" typed below does not match it.
            M4Tag tag = CR95HFClass.Tag = new M4Tag { Password = "12344321" };
            try
            {
                using (frmMain okno = new frmMain())
                {
                    object m4 = Okno.Pole<object>(okno, "hydrocalM4Control1");
                    Okno.Pole<TextBox>(m4, "tbHasloNFC").Text = "11112222";
                    // The same wrong password gives WriteFail from the configuration button and
                    // PwdError from the password button.
                    Okno.Kliknij(m4, "btZapiszKonfiguracje_Click");
                    Assert.EndsWith(Messages.WriteFail, OstatniWpis(m4));
                    Okno.Kliknij(m4, "btUstawHasloNFC_Click");
                    Assert.EndsWith(Messages.PwdError, OstatniWpis(m4));

                    // Restored in finally; otherwise later tests would find no reader.
                    CR95HFClass.Connected = false;
                    // With the right password typed, the ReaderNotConnected text can only come
                    // from the missing reader.
                    Okno.Pole<TextBox>(m4, "tbHasloNFC").Text = "12344321";
                    Okno.Kliknij(m4, "btZapiszKonfiguracje_Click");
                    Assert.EndsWith(Messages.ReaderNotConnected, OstatniWpis(m4));
                    Okno.Kliknij(m4, "btUstawHasloNFC_Click");
                    Assert.EndsWith(Messages.ReaderNotConnected, OstatniWpis(m4));

                    // The key, the password and the empty grid show that none of the four clicks
                    // wrote anything.
                    Assert.Equal(new byte[16], tag.AesKey);
                    Assert.Equal("12344321", tag.Password);
                    Assert.Equal(0, okno.gvLista.Rows.Count);
                }
            }
            finally
            {
                CR95HFClass.Connected = true;
                CR95HFClass.Tag = poprzedni;
            }
        }
    }
}
