using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PCComm.Models;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Live reading through the receiver stand-in (stubs/receiver, a pty linked as /dev/ttyUSB5: needs root, and the
    // ptymodem preload of .ci/services/receiver.sh that PCComm.runsettings sets), the readings buffer and readings
    // from a file, through frmMain as the user drives it.
    [Collection("MainWindow")]
    public class ReadingTests : IDisposable
    {
        const string Port = "/dev/ttyUSB5";
        const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly string Dane = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal");
        static readonly string[] PlikiDanych = { "bufor.raw", "kamstrup_bufor.txt", "kamstrup_klucze.txt", "bledy.log" };
        static readonly string[] Ustawienia = { "bmtkey", "LastOpenedPortN", "LastOpenedPortNType" };
        static readonly byte[] KluczKamstrup = Enumerable.Range(1, 16).Select(i => (byte)(i * 5)).ToArray();
        const string Haslo = "tajne";
        const byte Acc = 0x21;
        static readonly byte[] Data = { 0x1E, 0x2C, 0x0F, 0x33 };   // 2024-03-15 12:30 (type F)

        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-odczyty-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, byte[]> pliki = new Dictionary<string, byte[]>();
        readonly Dictionary<string, object> rejestr = new Dictionary<string, object>();
        readonly CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
        Process odbiornik;

        public ReadingTests()
        {
            Directory.CreateDirectory(dir);
            // The data folder is shared: its files are kept and put back, and each window starts with none.
            foreach (string p in PlikiDanych)
            {
                pliki[p] = File.Exists(Path.Combine(Dane, p)) ? File.ReadAllBytes(Path.Combine(Dane, p)) : null;
                File.Delete(Path.Combine(Dane, p));
            }
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                foreach (string u in Ustawienia) rejestr[u] = k.GetValue(u);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            odpowiedzi?.Dispose();
            if (odbiornik != null && !odbiornik.HasExited) odbiornik.Kill();
            if (odbiornik != null) File.Delete(Port);
            foreach (var p in pliki)
                if (p.Value == null) File.Delete(Path.Combine(Dane, p.Key)); else File.WriteAllBytes(Path.Combine(Dane, p.Key), p.Value);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                foreach (var u in rejestr)
                    if (u.Value == null) k.DeleteValue(u.Key, false); else k.SetValue(u.Key, u.Value);
            Thread.CurrentThread.CurrentCulture = kultura;
            Directory.Delete(dir, true);
        }

        // ---- telegrams: L C M(2) ID(4) ver medium, then the rest ----

        static byte[] Ramka(byte m1, byte m2, uint nr, byte ver, byte medium, params byte[][] reszta)
        {
            var t = new List<byte> { 0, 0x44, m1, m2 };
            t.AddRange(BitConverter.GetBytes(nr));
            t.Add(ver);
            t.Add(medium);
            foreach (byte[] r in reszta) t.AddRange(r);
            t[0] = (byte)(t.Count - 1);
            return t.ToArray();
        }

        static byte[] B(params byte[] b) => b;

        // OMS mode 5: 2F 2F + records, 2F filler, AES-128-CBC with IV = M ID ver medium ACC x8.
        static byte[] Szyfruj(byte m1, byte m2, uint nr, byte ver, byte medium, byte[] klucz, byte[] rekordy)
        {
            var dane = new List<byte> { 0x2F, 0x2F };
            dane.AddRange(rekordy);
            while (dane.Count % 16 != 0) dane.Add(0x2F);
            byte[] iv = new[] { m1, m2 }.Concat(BitConverter.GetBytes(nr)).Concat(new[] { ver, medium }).Concat(Enumerable.Repeat(Acc, 8)).ToArray();
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                return aes.CreateEncryptor(klucz, iv).TransformFinalBlock(dane.ToArray(), 0, dane.Count);
            }
        }

        // TXH value: 0C VIF + 4 BCD bytes, XOR-ed with ACC and the transmission password (MD5 of the text) when ver != 0.
        static byte[] Txh(uint nr, byte status, byte szyfr, byte[] wartosc)
        {
            byte[] w = (byte[])wartosc.Clone();
            if (szyfr != 0)
            {
                byte[] haslo;
                using (MD5 md5 = MD5.Create()) haslo = md5.ComputeHash(Encoding.UTF8.GetBytes(Haslo));
                for (int i = 0; i < 6; i++) w[i] ^= (byte)(Acc ^ haslo[5 - i]);
            }
            // info 0, volume 12345, flow 65.5, return 32.0, flow volume 0, then the meter's clock
            return Ramka(0xB4, 0x09, nr, 0x04, 0x04, B(0x7A, Acc, status, 0x00, szyfr), w,
                B(0x00, 0x00, 0x45, 0x23, 0x01, 0x00, 0x55, 0x06, 0x20, 0x03, 0, 0, 0, 0, 0x00, 0x30, 0x12, 0x15, 0x03, 0x24));
        }

        // One telegram of each family the program decodes; radio numbers 10000001.. in order.
        static readonly byte[][] Telegramy =
        {
            Txh(0x10000001, 0x08, 0x00, B(0x0C, 0x06, 0x34, 0x12, 0x00, 0x00)),
            Txh(0x10000002, 0x00, 0x01, B(0x0C, 0x06, 0x78, 0x56, 0x00, 0x00)),
            Ramka(0xB4, 0x09, 0x10000003, 0x09, 0x07, B(0x7A, Acc, 0x04, 0x00, 0x00, 0x0C, 0x03, 0x78, 0x56, 0x00, 0x00, 0x00, 0x00)),
            Ramka(0xB4, 0x09, 0x10000004, 0x12, 0x04, B(0x7A, Acc, 0x04, 0x00, 0x00, 0x0C, 0x06, 0x89, 0x67, 0x00, 0x00, 0x04, 0x6D), Data, B(0, 0)),
            Ramka(0xB4, 0x09, 0x10000005, 0x11, 0x0D, B(0x7A, Acc, 0x04, 0x00, 0x00, 0x0C, 0x06, 0x23, 0x45, 0x00, 0x00, 0x04, 0x6D), Data,
                B(0x0C, 0x14, 0x45, 0x23, 0x01, 0x00, 0x00)),
            Ramka(0xB4, 0x09, 0x10000006, 0x0B, 0x0D, B(0x7A, Acc, 0x00, 0x00, 0x00, 0x0C, 0x06, 0x67, 0x45, 0x00, 0x00, 0x04, 0x6D), Data,
                B(0x0C, 0x13, 0x00, 0x50, 0x01, 0x00, 0x00)),
            Ramka(0xB4, 0x09, 0x10000007, 0x1A, 0x0D, B(0x00, 0x00, 0x00, 0x7A, Acc, 0x00, 0x00, 0x00, 0x04, 0x6D), Data,
                B(0x0C, 0x06, 0x11, 0x11, 0x00, 0x00, 0x0C, 0x14, 0x45, 0x23, 0x01, 0x00, 0x0F, 0x5F, 0x00, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00)),
            Ramka(0xA7, 0x32, 0x10000008, 0x0A, 0x04, B(0x7A, Acc, 0x00, 0x00, 0x05),
                Szyfruj(0xA7, 0x32, 0x10000008, 0x0A, 0x04, new byte[16], B(0x0C, 0x06, 0x34, 0x12, 0x00, 0x00, 0x0C, 0x14, 0x45, 0x23, 0x01, 0x00))),
            Ramka(0x2D, 0x2C, 0x10000009, 0x1B, 0x04, B(0x7A, Acc, 0x00, 0x10, 0x05),
                Szyfruj(0x2D, 0x2C, 0x10000009, 0x1B, 0x04, KluczKamstrup, B(0x04, 0x06, 0xD2, 0x04, 0, 0, 0x04, 0x14, 0x39, 0x30, 0, 0, 0x04, 0xFF, 0x22, 0x08, 0, 0, 0))),
            Ramka(0xA2, 0x05, 0x10000010, 0x01, 0x03, new byte[17], B(0x01, 0x02, 0x03, 0x04, 0x05, 0x06)),
        };

        // ---- the window, its private parts, the user's dialogs ----

        static string Repo()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "stubs", "receiver"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }

        static object Wywolaj(object o, string metoda, params object[] argumenty)
        {
            try
            {
                return o.GetType().GetMethod(metoda, Wszystkie).Invoke(o, argumenty);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        static void Klik(frmMain okno, string handler) => Wywolaj(okno, handler, okno, EventArgs.Empty);

        static CommunicationManager CM(frmMain okno) => Pole<CommunicationManager>(okno, "comm");

        static bool Czekaj(Func<bool> warunek, int ms)
        {
            var zegar = Stopwatch.StartNew();
            while (!warunek() && zegar.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return warunek();
        }

        // Answers the next file dialog with a path, as the user would type it and press Open/Save.
        static void WybierzPlik(string sciezka)
        {
            var zegar = new System.Windows.Forms.Timer { Interval = 100 };
            zegar.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var dialog = f.GetType().GetField("owner", Wszystkie)?.GetValue(f) as System.Windows.Forms.FileDialog;
                    if (dialog == null) continue;
                    zegar.Stop();
                    ((ComboBox)typeof(System.Windows.Forms.FileDialog).GetField("fileNameComboBox", Wszystkie).GetValue(dialog)).Text = sciezka;
                    typeof(System.Windows.Forms.FileDialog).GetMethod("OnClickOpenSaveButton", Wszystkie).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
            };
            zegar.Start();
        }

        // Answers every message box the window shows (Yes where it asks), keeping their texts.
        readonly List<string> komunikaty = new List<string>();
        System.Windows.Forms.Timer odpowiedzi;

        void OdpowiadajNaKomunikaty()
        {
            if (odpowiedzi != null) return;
            var zegar = odpowiedzi = new System.Windows.Forms.Timer { Interval = 100 };
            zegar.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    komunikaty.Add((string)f.GetType().GetField("msgbox_text", Wszystkie).GetValue(f));
                    f.DialogResult = DialogResult.Yes;
                }
            };
            zegar.Start();
        }

        // Writes the telegrams for the receiver stand-in and starts it on Port.
        void StartOdbiornika(string typ, IEnumerable<string> linie)
        {
            string plik = Path.Combine(dir, "telegramy.txt");
            File.WriteAllLines(plik, linie);
            odbiornik = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(Repo(), "stubs", "receiver", "receiver.py") + "\" \"" + plik + "\" --type " + typ + " --port " + Port + " --wait 1 --gap 0.2 --linger 60")
            { UseShellExecute = false });
            Assert.True(Czekaj(() => File.Exists(Port), 5000), "receiver stand-in did not start (root needed for /dev)");
        }

        static string Hex(byte[] b) => BitConverter.ToString(b).Replace("-", "");

        // A list file (.15t) with one meter per radio number, opened and loaded into the readings grid.
        void WczytajListe(frmMain okno, params string[] radia)
        {
            string lista = Path.Combine(dir, "lista.15t");
            File.WriteAllLines(lista, new[] { "Lista testowa", "ID   Nr   Radio", "" }
                .Concat(radia.Select((r, i) => (i + 1) + ";W" + (i + 1) + ";" + r + ";Polna;" + (i + 1) + ";Kowalski;Jan;Lublin")));
            WybierzPlik(lista);
            Klik(okno, "btOtworzListe_Click");
            Assert.Equal(radia.Length, okno.gvLista.Rows.Count);
            Klik(okno, "btWczytaj_Click");
        }

        static string Kom(frmMain okno, string radio, string kolumna)
        {
            var wiersz = okno.odczytyTab.Rows.Cast<System.Data.DataRow>().Single(r => r[2].ToString() == radio);
            return wiersz[kolumna.StartsWith("lang") ? okno.ed(kolumna) : kolumna].ToString();
        }

        static Color Kolor(frmMain okno, string radio)
        {
            okno.gvOdczyty.Refresh();
            Application.DoEvents();
            DataGridViewRow w = okno.gvOdczyty.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[2].Value.ToString() == radio);
            return w.Cells[2].Style.BackColor;
        }

        frmMain Okno()
        {
            var okno = new frmMain();
            Pole<CheckBox>(okno, "chSprawdzajUpdaty").Checked = false;
            Pole<CheckBox>(okno, "chLogowanieBufora").Checked = false;
            OdpowiadajNaKomunikaty();
            okno.Show();
            TabControl zakladki = (TabControl)okno.Controls.Find("tabProgram", true)[0];
            zakladki.SelectedTab = zakladki.TabPages[1];
            return okno;
        }

        static readonly string[] Radia = { "10000001", "10000002", "10000003T", "10000004", "10000005", "10000006", "10000007", "10000008", "10000009" };

        // Radio ON as the user does it: the receiver plugged in, port list refreshed, its port and type chosen.
        void RadioOn(frmMain okno, RadioTypeEnum typ, IEnumerable<string> linie)
        {
            StartOdbiornika(typ == RadioTypeEnum.rfmRx3 ? "rx3" : "rx2", linie);
            Klik(okno, "btPortRefresh_Click");
            Pole<ComboBox>(okno, "cboPort").Text = Port;
            Pole<RadioTypeControl>(okno, "radioTypeControl1").SelectType(typ);
            Klik(okno, "cmdOpen_Click");
            Assert.False(CM(okno).PortIsClosed());
        }

        // ---- live reading ----

        // RX3 (SLIP frames, 115200) through the stand-in's pty: the user sets the transmission password and imports the
        // Kamstrup key, picks the port and RFM-RX3, Radio ON; every family lands in its list row with its values and
        // alarm colour (TXH with the password, Landis with the zero key, Kamstrup with its key); a frame cut short and
        // one as long as its header alone are dropped; Radio OFF.
        [Fact]
        public void LiveRx3_EveryFamilyInItsGridRow()
        {
            using (frmMain okno = Okno())
            {
                WczytajListe(okno, Radia);

                Klik(okno, "btUstawHaslo_Click");
                Pole<MaskedTextBox>(okno, "mtbHasloNowe").Text = Haslo;
                Pole<MaskedTextBox>(okno, "mtbHasloWeryfikacja").Text = Haslo;
                Klik(okno, "btHasloUstawNowe_Click");
                string klucze = Path.Combine(dir, "kamstrup.txt");
                File.WriteAllText(klucze, "10000009;" + Hex(KluczKamstrup) + "\n");
                WybierzPlik(klucze);
                Klik(okno, "btImportujKluczeKamstrup_Click");

                RadioOn(okno, RadioTypeEnum.rfmRx3, Telegramy.Take(9).Select(Hex).Concat(new[] { "raw C0092000C0", "raw C00920" + new string('0', 16) + "C0", Hex(Telegramy[9]) }));
                Assert.True(Czekaj(() => Radia.All(r => Kom(okno, r, "moduleType").Length > 0), 15000),
                    string.Join(",", Radia.Select(r => r + "=" + Kom(okno, r, "moduleType"))));
                Assert.True(Czekaj(() => CM(okno).listaOdczytow.Count == 9, 3000));   // Amber comes after the cut frame

                Assert.Equal(new[] { "TXH", "TXH", "TXE", "TXE-OMS", "Qualcosonic", "Hydrosplit-M3", "Hydrocal-M4", "Hydrosonis ULC T330", "Kamstrup" },
                    Radia.Select(r => Kom(okno, r, "moduleType")));
                Assert.Equal(new[] { "1234", "5678", "5678", "6789", "4523", "4567" }, Radia.Take(6).Select(r => Kom(okno, r, "langodczytyCieplo")));
                Assert.Equal("12345", Kom(okno, "10000001", "langodczytyObjetosc"));
                Assert.Equal("2024.03.15 12:30:00", Kom(okno, "10000001", "langodczytyAktualnyCzasCieplomierza"));
                Assert.Equal("2024.03.15 12:30:00", Kom(okno, "10000004", "langodczytyDataCzas"));
                foreach (string r in new[] { "10000002", "10000003T" })   // TXH and TXE keep their receive time
                    Assert.Matches(@"^\d{4}.\d\d.\d\d \d\d:\d\d:\d\d$", Kom(okno, r, "langodczytyDataCzas"));
                Assert.Equal("15 m³", Kom(okno, "10000006", "langodczytyObjetosc"));
                Assert.Equal("95%", Kom(okno, "10000007", "langodczytyNapiecieBaterii"));
                Assert.Equal("1234", Kom(okno, "10000008", "langodczytyCieplo"));
                Assert.Equal("1234", Kom(okno, "10000009", "langodczytyCieplo"));
                Assert.Equal("kWh", Kom(okno, "10000009", "langodczytyJednostkiCiepla"));

                // alarm colours: opening yellow, none green, battery olive, other red, sensor red
                Assert.Equal(Color.Yellow, Kolor(okno, "10000001"));
                Assert.Equal(Color.Green, Kolor(okno, "10000002"));
                Assert.Equal(Color.Olive, Kolor(okno, "10000003T"));
                Assert.Equal(Color.Olive, Kolor(okno, "10000004"));
                Assert.Equal(Color.Red, Kolor(okno, "10000005"));
                Assert.Equal(Color.Green, Kolor(okno, "10000006"));
                Assert.Equal(Color.Olive, Kolor(okno, "10000007"));
                Assert.Equal(Color.Green, Kolor(okno, "10000008"));
                Assert.Equal(Color.Red, Kolor(okno, "10000009"));

                // Amber is not on the list: buffered with its value, not in the grid; the short frame is not buffered.
                Assert.Equal(9, CM(okno).listaOdczytow.Count);
                Assert.Contains(CM(okno).listaOdczytow.Cast<string>(), l => l.StartsWith("10000010") && l.Contains("A060504030201"));
                Assert.Equal(1, CM(okno).kamstrupBuffer.Count());

                Klik(okno, "cmdClose_Click");
                Assert.True(CM(okno).PortIsClosed());
            }
        }

        // RX2 (each telegram after its length byte, 9600): telegrams arriving in one burst are split by their length
        // bytes; a packet shorter than 13 bytes among them is dropped.
        [Fact]
        public void LiveRx2_SplitsByLengthByte_DropsShortPacket()
        {
            using (frmMain okno = Okno())
            {
                WczytajListe(okno, "10000001", "10000006", "10000011");
                byte[] krotki = Txh(0x10000011, 0, 0, B(0x0C, 0x06, 0x11, 0x11, 0x00, 0x00)).Take(12).ToArray();
                krotki[0] = 11;
                RadioOn(okno, RadioTypeEnum.rfmRx2, new[] { "raw " + Hex(Telegramy[0]) + Hex(krotki) + Hex(Telegramy[5]) });

                Assert.True(Czekaj(() => Kom(okno, "10000006", "langodczytyCieplo") == "4567", 10000));
                Assert.Equal("1234", Kom(okno, "10000001", "langodczytyCieplo"));
                Assert.Equal("", Kom(okno, "10000011", "moduleType"));
                Assert.Equal(2, CM(okno).listaOdczytow.Count);
                Klik(okno, "cmdClose_Click");
            }
        }

        // ---- readings from a file, the buffer ----

        void ZPliku(frmMain okno, string nazwa, params string[] linie)
        {
            string plik = Path.Combine(dir, nazwa);
            File.WriteAllLines(plik, linie);
            WybierzPlik(plik);
            Klik(okno, "btPrzypiszOdczytyZPliku_Click");
        }

        // Readings from a concentrator's text file (btPrzypiszOdczytyZPliku): a C1C3 file (one telegram in hex a line)
        // and a C2 file (^SCDATA lines, the telegram without its length byte) go to the buffer and their list rows; a
        // packet too short for its value is skipped and the rest of the file still comes in.
        [Fact]
        public void ReadingsFromC1C3AndC2Files()
        {
            using (frmMain okno = Okno())
            {
                WczytajListe(okno, "10000001", "10000006");
                ZPliku(okno, "RFM_C1C3.txt", Hex(Telegramy[0]), "", Hex(Telegramy[9]), Hex(Telegramy[0].Take(16).ToArray()));
                ZPliku(okno, "RFM_C2.txt", "^SCDATA: \"WMBUS\",1710505800,1,-71,33,\"" + Hex(Telegramy[5].Skip(1).ToArray()) + "\"");

                Assert.True(Czekaj(() => Kom(okno, "10000006", "langodczytyCieplo") == "4567", 5000));
                Assert.Equal("1234", Kom(okno, "10000001", "langodczytyCieplo"));
                Assert.Equal(3, CM(okno).listaOdczytow.Count);
                Assert.Equal(new[] { okno.ed("langDeprecatedOS") }, komunikaty);   // no error shown
            }
        }

        // The buffer saved to a file (btBufferSave), erased (btCzyscBufor), loaded back (btBufferLoad), then assigned
        // to a list loaded afterwards (btWczytaj -> PrzypiszOdczytyZBufora).
        [Fact]
        public void BufferSavedErasedLoaded_AssignedToListLoadedAfter()
        {
            using (frmMain okno = Okno())
            {
                ZPliku(okno, "RFM_C1C3.txt", Hex(Telegramy[0]), Hex(Telegramy[5]));
                Assert.Equal(2, CM(okno).listaOdczytow.Count);
                string zapis = Path.Combine(dir, "zapis.raw");
                WybierzPlik(zapis);
                Klik(okno, "btBufferSave_Click");
                Klik(okno, "btCzyscBufor_Click");
                Assert.Empty(CM(okno).listaOdczytow);

                WybierzPlik(zapis);
                Klik(okno, "btBufferLoad_Click");
                Assert.Equal(2, CM(okno).listaOdczytow.Count);
                WczytajListe(okno, "10000001", "10000006");
                Assert.Equal("1234", Kom(okno, "10000001", "langodczytyCieplo"));
                Assert.Equal("4567", Kom(okno, "10000006", "langodczytyCieplo"));
            }
        }

        // Closing with the buffer protected dumps it to bufor.raw, which the next start reads back; closing with it
        // unprotected deletes the file.
        [Fact]
        public void Close_KeepsProtectedBufferForNextStart_DeletesUnprotected()
        {
            string plik = Path.Combine(Dane, "bufor.raw");
            using (frmMain okno = Okno())
            {
                ZPliku(okno, "RFM_C1C3.txt", Hex(Telegramy[0]), Hex(Telegramy[5]));
                Pole<CheckBox>(okno, "chProtectBuffer").Checked = true;
                okno.Close();
            }
            Assert.Equal(3, File.ReadAllLines(plik).Length);
            using (frmMain okno = Okno())
            {
                Assert.Equal(2, CM(okno).listaOdczytow.Count);
                Pole<CheckBox>(okno, "chProtectBuffer").Checked = false;
                okno.Close();
            }
            Assert.False(File.Exists(plik));
        }
    }
}
