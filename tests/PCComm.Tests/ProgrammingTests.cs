/*
 * Runs a Python script as a fake serial device and drives the main window's radio programming
 * against it. Rejestr sets registry values under the program's key for one test and restores them
 * afterwards. Odbiornik starts the script, collects the hex it prints for bytes the program wrote,
 * and cuts an answer frame out of them. Odpowiedz fixes the order of steps: choose the module
 * type, apply the test's settings, turn programming on, then open the port. Then it waits for a
 * frame beginning with 'S' and the request's address. The tests then check chosen bytes of that
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PCComm.Helpers;
using Xunit;

namespace PCComm.Tests
{
    // Values of the program's registry key for one test: set (null: left), and put back afterwards.
    sealed class Rejestr : IDisposable
    {
        /// <summary>
        /// Maps each value name to its value before the test, or null when it did not exist.
        /// </summary>
        readonly Dictionary<string, object> stare = new Dictionary<string, object>();

        /// <summary>
        /// Takes name and value pairs. An odd count makes pary[i + 1] throw.
        /// </summary>
        public Rejestr(params string[] pary)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                for (int i = 0; i < pary.Length; i += 2)
                {
                    stare[pary[i]] = k.GetValue(pary[i]);
                    // A null value leaves the current setting alone, but its old value is still
                    // recorded. Any change the window makes during the test is therefore undone in
                    // Dispose.
                    if (pary[i + 1] != null) k.SetValue(pary[i], pary[i + 1]);
                }
        }

        public void Dispose()
        {
            // Values that did not exist before are deleted, with throwOnMissing false so that
            // absent ones are ignored.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                foreach (var s in stare)
                    if (s.Value == null) k.DeleteValue(s.Key, false); else k.SetValue(s.Key, s.Value);
        }
    }

    // The receiver / IR head stand-in (stubs/receiver/receiver.py) on a port of its own: it sends the telegrams
    // 1.5 s after it starts; Wyslane holds what the program wrote to it, in hex.
    sealed class Odbiornik : IDisposable
    {
        readonly Process proces;
        readonly StringBuilder wyslane = new StringBuilder();
        /// <summary>
        /// A new folder per instance, so the port path and the telegram file never clash between
        /// tests.
        /// </summary>
        readonly string katalog = Path.Combine(Path.GetTempPath(), "pccomm-" + Guid.NewGuid().ToString("N"));
        public readonly string Port;

        public Odbiornik(params string[] telegramy)
        {
            Directory.CreateDirectory(katalog);
            // The "port" is a path in that folder, which the script receives through --port.
            Port = Path.Combine(katalog, "ttyUSB6");
            string plik = Path.Combine(katalog, "telegramy.txt");
            File.WriteAllLines(plik, telegramy);
            // Found by climbing five folders up from the test binaries, so this depends on the
            // build output layout.
            string skrypt = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/receiver/receiver.py"));
            // -u keeps Python's output unbuffered, so lines reach OutputDataReceived as they are
            // printed.
            proces = Process.Start(new ProcessStartInfo("python3", "-u \"" + skrypt + "\" \"" + plik + "\" --port \"" + Port + "\" --wait 1.5")
            { RedirectStandardOutput = true, UseShellExecute = false });
            // Only lines starting with "<< " are kept, with the prefix removed. They are joined
            // without separators into one hex string, under a lock because the event arrives on
            // another thread.
            proces.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("<< ")) lock (wyslane) wyslane.Append(e.Data.Substring(3)); };
            proces.BeginOutputReadLine();
            // Okno.Czekaj is handed a check that the port file exists before the constructor
            // returns.
            Okno.Czekaj(5, () => File.Exists(Port));
        }

        /// <summary>
        /// Takes a locked snapshot of everything collected so far.
        /// </summary>
        public string Wyslane { get { lock (wyslane) return wyslane.ToString(); } }

        // The first frame the program wrote whose bytes 1 to 7 are 'S' and the module's address.
        public byte[] Ramka(string adres)
        {
            string hex = Wyslane;
            // Searches for 'S' (0x53) followed by the 12 hex digits of the address. The i >= 2
            // check makes sure a length byte precedes it.
            int i = hex.IndexOf("53" + adres);
            Assert.True(i >= 2, "no answer frame in " + hex);
            // The byte before 'S' counts the bytes after it, so 1 is added for the length byte
            // itself. For example, "20" gives 32 + 1 = 33, the length checked in the first radio
            // test.
            int dlugosc = Convert.ToInt32(hex.Substring(i - 2, 2), 16) + 1;
            // Cuts 2 × dlugosc hex characters starting at the length byte and turns them into
            // bytes.
            return Converters.HexToByte(hex.Substring(i - 2, 2 * dlugosc));
        }

        public void Dispose()
        {
            // Kills the script if it still runs and waits for it to end, so the folder can be
            // deleted recursively.
            if (!proces.HasExited) proces.Kill();
            proces.WaitForExit();
            Directory.Delete(katalog, true);
        }
    }

    // Programming a module over the radio and waking a Hydrosplit M3 through the IR head, with the
    // receiver stand-in; the settings are the test's, set on the WMBUS tab.
    [Collection("MainWindow")]
    public class ProgrammingTests
    {
        /// <summary>
        /// 32 hex digits, that is 16 bytes. The M3 test expects them in reverse order in the frame.
        /// </summary>
        const string GlobalnyKlucz = "00112233445566778899AABBCCDDEEFF";

        /// <summary>
        /// Shorthand for Okno.Pole on the main window.
        /// </summary>
        static T K<T>(frmMain okno, string nazwa) { return Okno.Pole<T>(okno, nazwa); }

        // As the user: module type and settings, programming on, the receiver's port opened; the stand-in sends
        // the module's request (and what follows). Returns the answer frame; sprawdz looks at the window after it.
        static byte[] Odpowiedz(string typ, Action<frmMain> ustaw, string[] telegramy, Action<frmMain, Odbiornik> sprawdz = null)
        {
            string klucze = Path.GetTempFileName();
            try
            {
                // LastOpenedPortN and its type are left as they are but restored afterwards, since
                // opening a port may change them.
                using (new Rejestr("AESKeysFile", klucze, "LastOpenedPortN", null, "LastOpenedPortNType", null))
                using (frmMain okno = new frmMain())
                using (Odbiornik odbiornik = new Odbiornik(telegramy))
                {
                    K<RadioButton>(okno, typ).Checked = true;
                    K<TextBox>(okno, "tbKeyAES").Text = GlobalnyKlucz;
                    ustaw(okno);
                    // Programming is turned on before the port opens, so the first request already
                    // meets an enabled window. The script's telegrams are timed from its start,
                    // which is why these steps follow right after the Odbiornik is constructed.
                    Okno.Kliknij(okno, "btProgramowanie_Click");
                    K<RadioTypeControl>(okno, "radioTypeControl1").SelectType(Models.RadioTypeEnum.rfmRx2);
                    K<ComboBox>(okno, "cboPort").Text = odbiornik.Port;
                    Okno.Kliknij(okno, "cmdOpen_Click");
                    try
                    {
                        // With spaces removed, the first telegram "0D 46 B4 09 78 56 34 12 07 04
                        // 7A 00 00 00" gives "B40978563412" at offset 4. The wait is then for
                        // "53B40978563412".
                        string adres = telegramy[0].Replace(" ", "").Substring(4, 12);
                        Okno.Czekaj(8, () => odbiornik.Wyslane.Contains("53" + adres));
                        byte[] ramka = odbiornik.Ramka(adres);
                        // Runs while the port is still open and the window is alive.
                        if (sprawdz != null) sprawdz(okno, odbiornik);
                        return ramka;
                    }
                    finally
                    {
                        // The port is closed even when an assertion fails, and before the script
                        // is killed.
                        Okno.Kliknij(okno, "cmdClose_Click");
                    }
                }
            }
            finally
            {
                File.Delete(klucze);
            }
        }

        /// <summary>
        /// Reverses the byte order, for comparing the global key as it appears in the M3 frame.
        /// </summary>
        static byte[] Odwrocony(string hex) { return Enumerable.Reverse(Converters.HexToByte(hex)).ToArray(); }

        [Fact]
        public void TxhAnswerCarriesTheHydroSplitVersionAndTheTabsSettings()
        {
            byte[] r = Odpowiedz("rbTXH", okno =>
            {
                K<RadioButton>(okno, "rbHydroSplit10").Checked = true;
                K<RadioButton>(okno, "rbGJ").Checked = true;
                K<CheckBox>(okno, "chCoolHistory").Checked = true;
                K<CheckBox>(okno, "chKasujAlarmy").Checked = false;
                K<NumericUpDown>(okno, "nudInterwal").Value = 300;
                K<ComboBox>(okno, "cbHourFrom").Text = "7";
            }, new[] { "0D 46 B4 09 78 56 34 12 07 04 7A 00 00 00" });

            // 0x20 + 1, by the same rule as Ramka.
            Assert.Equal(33, r.Length);
            // Bytes 2 to 9 copy the request's address, and the request's 0x7A becomes 0x78 in the
            // answer.
            Assert.Equal(new byte[] { 0x20, 0x53, 0xB4, 0x09, 0x78, 0x56, 0x34, 0x12, 7, 4, 0x78 }, r.Take(11));
            Assert.Equal(0, r[18] & 0x04);                   // erase alarms off
            // 300 is 0x012C, which is sent high byte first.
            Assert.Equal(new byte[] { 0x01, 0x2C, 7 }, r.Skip(20).Take(3));   // interval 300 s, hours from 7
            Assert.Equal(0x56, r[32]);                       // HydroSplit 10 l (version 5), GJ, cool history
        }

        [Fact]
        public void TxeAnswerCarriesTheReadingUnitAndHistoryDay()
        {
            byte[] r = Odpowiedz("rbTXE1_1", okno =>
            {
                K<NumericUpDown>(okno, "nudWskazanie").Value = 1234567;
                K<RadioButton>(okno, "rb100litrow").Checked = true;
                K<NumericUpDown>(okno, "numericDzienZapisuHistorii").Value = 10;
            }, new[] { "0C 46 B4 09 21 43 65 87 09 07 7A 00 00" }, (okno, o) =>
            {
                // Bytes 21 43 65 87 of the address, read last to first, give the radio number
                // "87654321".
                Okno.Czekaj(1, () => K<MaskedTextBox>(okno, "mtbNumerRadia").Text == "87654321");
                Assert.Equal("87654321", K<MaskedTextBox>(okno, "mtbNumerRadia").Text);
            });

            // 0x25 + 1.
            Assert.Equal(38, r.Length);
            Assert.Equal(new byte[] { 0x25, 0x53, 0xB4, 0x09, 0x21, 0x43, 0x65, 0x87, 0x09, 0x07, 0x78 }, r.Take(11));
            // The reading 1234567 is stored as the digit pairs 01 23 45 67, least significant pair
            // first.
            Assert.Equal(new byte[] { 0x67, 0x45, 0x23, 0x01 }, r.Skip(18).Take(4));
            // The last two bytes are the history day, 10, and the unit value 2, which the OMS test
            // also gets for 100 litres.
            Assert.Equal(new byte[] { 10, 2 }, r.Skip(36));
        }

        [Fact]
        public void TxeOmsAnswerCarriesTheMediumUnitAndIndividualKey()
        {
            byte[] r = Odpowiedz("rbTXE1_1OMS", okno =>
            {
                K<ComboBox>(okno, "cbKeyType").SelectedIndex = 1;
                K<RadioButton>(okno, "rb_TXE_OMS_medium_Water2").Checked = true;
                K<RadioButton>(okno, "rbTXEOMS_100l").Checked = true;
            }, new[] { "0C 46 B4 09 11 22 33 44 12 04 7A 00 00" });

            // 0x2F + 1.
            Assert.Equal(48, r.Length);
            // Here byte 9 is 7 although the request carried 04, so not every header byte is
            // echoed.
            Assert.Equal(new byte[] { 0x2F, 0x53, 0xB4, 0x09, 0x11, 0x22, 0x33, 0x44, 0x12, 7, 0x78 }, r.Take(11));
            // This model takes the individual key reversed; the test at the end of the radio tests
            // finds it in plain order.
            Assert.Equal(Enumerable.Reverse(Okno.KluczIndywidualny("11223344")), r.Skip(30).Take(16));
            Assert.Equal(2, r[47]);                          // litres x 100
        }

        [Fact]
        public void HydrosplitM3AnswerCarriesItsHistoryAndGlobalKey()
        {
            byte[] r = Odpowiedz("rbHydrosplitM3", okno =>
            {
                K<RadioButton>(okno, "rbM3History3").Checked = true;
                K<CheckBox>(okno, "chM3AdditionalPulseCounters").Checked = true;
                K<CheckBox>(okno, "chM3CoolingInfo").Checked = false;
                K<CheckBox>(okno, "chSunday").Checked = true;
            }, new[] { "0C 46 B4 09 99 88 77 66 0B 0D 7A 00 00" });

            // 0x23 + 1.
            Assert.Equal(36, r.Length);
            Assert.Equal(new byte[] { 0x23, 0x53, 0xB4, 0x09, 0x99, 0x88, 0x77, 0x66, 0x0B, 0x0D, 0x78 }, r.Take(11));
            Assert.Equal(0, r[11] & 0x02);                   // no cooling info
            Assert.Equal(0x13, r[12]);                       // history 3 with pulse counters
            // The global key from the WMBUS tab, in reverse byte order.
            Assert.Equal(Odwrocony(GlobalnyKlucz), r.Skip(19).Take(16));
            Assert.Equal(0x40, r[35] & 0x40);                // Sunday
        }

        // The module's ACK: the status names it, "add to the list" puts it in the list file, its key is in the keys file.
        [Fact]
        public void HydrosonisAnswerWithIndividualKeyAndItsAckAddTheModuleToTheListAndKeysFile()
        {
            // The module number is bytes 7 to 4 of its address; the individual key takes them the other way round.
            byte[] klucz = Okno.KluczIndywidualny("55667788");
            // A temporary list file that the window is pointed at inside ustaw.
            string lista = Path.GetTempFileName();
            try
            {
                // The third telegram differs from the first only in its last byte. The status
                // check below expects the confirmation it brings.
                byte[] r = Odpowiedz("rbHydrosonis", okno =>
                {
                    Okno.Ustaw(okno, "plikAktualnejListy", lista);
                    K<ComboBox>(okno, "cbKeyType").SelectedIndex = 1;
                    K<RadioButton>(okno, "rbQSHistoric1").Checked = true;
                    K<CheckBox>(okno, "chQS_conf0_bit0_instant_data").Checked = false;
                }, new[] { "0D 46 B4 09 55 66 77 88 11 0D 7A 00 00 00", "sleep 0.3", "0D 46 B4 09 55 66 77 88 11 0D 7A 00 00 01" }, (okno, o) =>
                {
                    // "88776655" is the address bytes 55 66 77 88 read backward.
                    Okno.Czekaj(4, () => K<TextBox>(okno, "tbStatusProgramowania").Text.Contains("88776655"));
                    // The exact status is built from two localized texts taken through okno.ed.
                    Assert.Equal(okno.ed("langProgramowaniePotwierdzenieOd") + " 88776655, " + okno.ed("langProgramowanieKonfiguracjaUdana"),
                        K<TextBox>(okno, "tbStatusProgramowania").Text);
                    Assert.Equal("88776655", K<MaskedTextBox>(okno, "mtbNumerRadia").Text);
                    Okno.Kliknij(okno, "btDopiszDoListy_Click");
                    Assert.Equal("88776655", okno.gvLista[2, okno.gvLista.Rows.Count - 1].Value);
                    Assert.Contains(";;88776655;", File.ReadAllText(lista));
                    // Reads the keys file named by the comm object's PlikKluczyAES.
                    Assert.Contains("88776655;" + Converters.ByteToHexWithoutSpace(klucz), File.ReadAllText(Okno.Pole<CommunicationManager>(okno, "comm").PlikKluczyAES));
                });

                // 0x2A + 1.
                Assert.Equal(43, r.Length);
                Assert.Equal(new byte[] { 0x2A, 0x53, 0xB4, 0x09, 0x55, 0x66, 0x77, 0x88, 0x11, 0x0D, 0x78 }, r.Take(11));
                Assert.Equal(0, r[18] & 0x01);                   // no instant data
                Assert.Equal(1, r[19] & 0x07);                   // history 1
                // The individual key sits in plain order here.
                Assert.Equal(klucz, r.Skip(26).Take(16));
            }
            finally
            {
                File.Delete(lista);
            }
        }

        // Not answered while programming is off, nor when the battery forecast is under ten years.
        [Fact]
        public void RequestIsRefusedWithProgrammingOffAndOnALowBatteryForecast()
        {
            // No keys file is redirected, and programming is deliberately left off at first.
            using (new Rejestr("LastOpenedPortN", null, "LastOpenedPortNType", null))
            using (frmMain okno = new frmMain())
            using (Odbiornik odbiornik = new Odbiornik("0C 46 B4 09 21 43 65 87 09 07 7A 00 00", "sleep 2", "0C 46 B4 09 21 43 65 87 09 07 7A 00 00"))
            {
                K<RadioButton>(okno, "rbTXE1_1").Checked = true;
                K<RadioTypeControl>(okno, "radioTypeControl1").SelectType(Models.RadioTypeEnum.rfmRx2);
                K<ComboBox>(okno, "cboPort").Text = odbiornik.Port;
                Okno.Kliknij(okno, "cmdOpen_Click");
                RichTextBox okienko = K<RichTextBox>(okno, "rtbDisplay");
                // The first request is refused as "config locked" because programming is still
                // off.
                Okno.Czekaj(5, () => okienko.Text.Contains("config locked"));
                Assert.Contains(okno.ed("langProgramowanieOdebranoZadanie") + ", config locked", okienko.Text);

                Okno.Kliknij(okno, "btProgramowanie_Click");
                K<CheckBox>(okno, "chSelectedHours").Checked = false;
                K<CheckBox>(okno, "chSaturday").Checked = true;
                K<CheckBox>(okno, "chSunday").Checked = true;
                // An interval of 20 s pushes the forecast under ten years, and tbProgramowanie
                // shows the blocking text.
                K<NumericUpDown>(okno, "nudInterwal").Value = 20;
                Assert.Equal(okno.ed("langBlokadaProgramowaniaPonizej10Lat"), K<TextBox>(okno, "tbProgramowanie").Text);
                K<NumericUpDown>(okno, "nudInterwal").Value = 60;   // ten yearly steps: nine whole years and some months
                // The forecast label starts with the years text and 9, which is under the ten
                // years needed.
                Assert.StartsWith(okno.ed("langLata") + "9\n", K<Label>(okno, "labPrognoza").Text);
                Assert.Equal(okno.ed("langBlokadaProgramowaniaPonizej10Lat"), K<TextBox>(okno, "tbProgramowanie").Text);
                // Splitting on the marker gives 3 parts once it has appeared twice, meaning the
                // second request was refused as well.
                Okno.Czekaj(5, () => okienko.Text.Split(new[] { "config locked" }, StringSplitOptions.None).Length == 3);
                Okno.Kliknij(okno, "cmdClose_Click");

                Assert.Equal(3, okienko.Text.Split(new[] { "config locked" }, StringSplitOptions.None).Length);
                // Any answer would contain "53" followed by the address beginning B4 09, as Ramka
                // searches for.
                Assert.DoesNotContain("53B409", odbiornik.Wyslane);
            }
        }

        [Fact]
        public void KonfigurujRadioSendsTheWakeFrameThroughTheIrHead()
        {
            // The IR port setting is left as it is and restored afterwards.
            using (new Rejestr("LastOpenedPortIR", null))
            using (frmMain okno = new frmMain())
            using (Odbiornik glowica = new Odbiornik())
            {
                K<RadioButton>(okno, "rbHydrosplitM3").Checked = true;
                K<ComboBox>(okno, "cboPortIR").Text = glowica.Port;
                Okno.Kliknij(okno, "cmdOpenIR_Click");
                Okno.Kliknij(okno, "btProgramowanie_Click");
                Okno.Kliknij(okno, "btKonfigurujRadio_Click");
                Okno.Czekaj(3, () => glowica.Wyslane.Length > 0);
                Okno.Kliknij(okno, "cmdCloseIR_Click");

                // The whole output written to the IR head, compared as exact hex.
                Assert.Equal("0204AC0040C84A03", glowica.Wyslane);
            }
        }
    }
}
