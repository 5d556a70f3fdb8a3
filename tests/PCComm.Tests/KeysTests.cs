using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NPOI.XSSF.UserModel;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Keys and passwords through the main window (OMS AES keys, Kamstrup keys, transmission password):
    // buttons clicked, dialogs answered, readings fed through the packet-catcher service code (CM's packet path).
    [Collection("MainWindow")]
    public class KeysTests : IDisposable
    {
        static readonly byte[] KluczA = Enumerable.Range(1, 16).Select(i => (byte)(i * 7)).ToArray();
        static readonly byte[] KluczB = Enumerable.Range(1, 16).Select(i => (byte)(i * 3)).ToArray();
        static readonly byte[] KluczC = Enumerable.Range(1, 16).Select(i => (byte)(i * 11)).ToArray();
        const uint RadioA = 0x31415926, RadioB = 0x27182818, RadioC = 0x16180339;
        static readonly string PlikBufora = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal", "bufor.raw");

        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-keys-" + Guid.NewGuid().ToString("N"));
        readonly string bufor = File.Exists(PlikBufora) ? File.ReadAllText(PlikBufora) : null;
        readonly object bmtkey;
        readonly string pulpit = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
        frmMain okno;

        public KeysTests()
        {
            Directory.CreateDirectory(dir);
            // Mono's file dialog starts in the last folder, else on the desktop, and only warns when that is gone.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal")) bmtkey = k.GetValue("bmtkey");
            // A list of the three radios, as the Lists tab writes it.
            File.WriteAllText(Path.Combine(dir, "lista.15t"), "Test\r\nID   Nr   Radio\r\n\r\n" +
                string.Concat(new[] { RadioA, RadioB, RadioC }.Select((r, i) => i + ";W" + i + ";" + r.ToString("X8") + ";Ulica;" + i + ";Nazwisko;Imie;Miasto\r\n")));
        }

        public void Dispose()
        {
            okno?.Dispose();
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                if (bmtkey == null) k.DeleteValue("bmtkey", false); else k.SetValue("bmtkey", bmtkey);
            if (bufor != null) File.WriteAllText(PlikBufora, bufor); else File.Delete(PlikBufora);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", pulpit);
            Directory.Delete(dir, true);
        }

        // ---- the window as the user drives it ----

        // Answers the modal dialogs a click opens, in turn: a path for a file dialog, a button for a message box.
        sealed class Dialogi : IDisposable
        {
            readonly Queue<object> odpowiedzi;
            readonly Dictionary<Form, object> dane = new Dictionary<Form, object>();
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };

            public Dialogi(params object[] o)
            {
                odpowiedzi = new Queue<object>(o);
                // The answer is given after the tick (BeginInvoke), so a dialog it opens in turn gets the next tick;
                // a dialog still open is answered again.
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    if (f == null) return;
                    Label nazwa = Kontrolki(f).OfType<Label>().FirstOrDefault(l => l.Text == "File name:");
                    if (!dane.ContainsKey(f))
                    {
                        if (odpowiedzi.Count == 0) return;
                        dane[f] = odpowiedzi.Dequeue();
                    }
                    object odp = dane[f];
                    if (odp is string sciezka)
                    {
                        Kontrolki(f).OfType<ComboBox>().Where(c => c.Parent == nazwa.Parent).OrderBy(c => Math.Abs(c.Top - nazwa.Top)).First().Text = sciezka;
                        f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
                    }
                    else f.BeginInvoke((Action)(() => f.DialogResult = (DialogResult)odp));   // Mono's message box buttons carry no DialogResult
                };
                timer.Start();
            }

            public bool Odpowiedziano => odpowiedzi.Count == 0;

            public void Dispose() => timer.Dispose();
        }

        T K<T>(string nazwa) where T : Control => (T)okno.Controls.Find(nazwa, true)[0];

        // The tab holding the button is brought to the front, then the button is clicked.
        void Klik(string nazwa, params object[] odpowiedzi)
        {
            Control c = okno.Controls.Find(nazwa, true)[0];
            for (Control p = c; p != null; p = p.Parent)
                if (p is TabPage strona) ((TabControl)strona.Parent).SelectedTab = strona;
            using (var d = new Dialogi(odpowiedzi))
            {
                Assert.True(c.Visible && c.Enabled, nazwa);
                ((Button)c).PerformClick();
                Assert.True(d.Odpowiedziano, nazwa);
            }
        }

        // The window behind the licence check (as MainWindowTests); under Mono the start warns of an unknown system.
        void Otworz()
        {
            okno = new frmMain();
            using (new Dialogi(DialogResult.OK)) { okno.Show(); Pompuj(300); }
            Klik("btOtworzListe", Path.Combine(dir, "lista.15t"));
            Klik("btWczytaj");
        }

        object Comm(string pole)
        {
            object comm = typeof(frmMain).GetField("comm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno);
            return comm.GetType().GetField(pole).GetValue(comm);
        }

        // Telegrams in a packet-catcher file replayed by the service code "wczytajbufory"; the readings timer assigns them.
        void Odbierz(params byte[][] telegramy)
        {
            string plik = Path.Combine(dir, "lapacz.txt");
            File.WriteAllLines(plik, new[] { "naglowek" }.Concat(telegramy.Select(t => "0;0;0;" + Hex(t))));
            TextBox kod = K<TextBox>("tbOdblokowanieDev");
            kod.Text = "";
            using (var d = new Dialogi(plik)) { kod.Text = "wczytajbufory"; Assert.True(d.Odpowiedziano); }
            Pompuj(1300);
        }

        string Cieplo(uint radio)
        {
            var wiersz = okno.odczytyTab.Rows.Cast<System.Data.DataRow>().Single(r => r[2].ToString() == radio.ToString("X8"));
            return wiersz[okno.ed("langodczytyCieplo")].ToString();
        }

        // ---- telegrams ----

        static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("X2")));

        // wM-Bus telegram with an AES-128-CBC payload: L 44 M ID ver 04 7A ACC status CW(10 05), then 2F 2F + records.
        static byte[] TelegramAes(byte m1, byte m2, byte ver, uint radio, byte[] klucz, params byte[] rekordy)
        {
            byte[] id = BitConverter.GetBytes(radio);
            byte acc = 0x33;
            var dane = new List<byte> { 0x2F, 0x2F };
            dane.AddRange(rekordy);
            while (dane.Count % 16 != 0) dane.Add(0x2F);
            byte[] iv = new byte[] { m1, m2, id[0], id[1], id[2], id[3], ver, 0x04 }.Concat(Enumerable.Repeat(acc, 8)).ToArray();
            var t = new List<byte> { 0, 0x44, m1, m2 };
            t.AddRange(id);
            t.AddRange(new byte[] { ver, 0x04, 0x7A, acc, 0x00, 0x10, 0x05 });
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                t.AddRange(aes.CreateEncryptor(klucz, iv).TransformFinalBlock(dane.ToArray(), 0, dane.Count));
            }
            t[0] = (byte)(t.Count - 1);
            return t.ToArray();
        }

        // TXE-OMS reading: heat 12345 kWh (0C 06 BCD), no date, no info.
        static byte[] Oms(uint radio, byte[] klucz) => TelegramAes(0xB4, 0x09, 0x12, radio, klucz, 0x0C, 0x06, 0x45, 0x23, 0x01, 0x00, 0x00, 0x00);

        // Kamstrup reading: heat 1234 kWh (04 06 int32).
        static byte[] Kamstrup(uint radio, byte[] klucz) => TelegramAes(0x2D, 0x2C, 0x1B, radio, klucz, 0x04, 0x06, 0xD2, 0x04, 0x00, 0x00);

        // TXH reading (Hydrocal, ver 04): bytes 15-20 = 0C 06 + BCD heat 12345, each XORed with ACC and the
        // module's transmission password taken from the end (as Deszyfruj undoes it).
        static byte[] Txh(uint radio, byte[] haslo)
        {
            byte acc = 0x20;
            byte[] jawne = { 0x0C, 0x06, 0x45, 0x23, 0x01, 0x00 };
            var t = new List<byte> { 0, 0x44, 0xB4, 0x09 };
            t.AddRange(BitConverter.GetBytes(radio));
            t.AddRange(new byte[] { 0x04, 0x04, 0x7A, acc, 0x00, 0x00, 0x01 });
            t.AddRange(jawne.Select((b, i) => (byte)(b ^ acc ^ haslo[5 - i])));
            t.AddRange(new byte[24]);
            t[0] = (byte)(t.Count - 1);
            return t.ToArray();
        }

        // ---- AES keys for OMS readings ----

        [Fact]
        public void AesKeys_GlobalKeyKeysFileAddAndExport_DecodeOmsReadings()
        {
            Otworz();
            Klik("btAESoptionsUnlocker", DialogResult.Yes);
            Assert.True(K<GroupBox>("grKluczAES").Enabled);
            K<TextBox>("tbKeyAES").Text = Hex(KluczA);

            // A new keys file is created empty; keys added from another file go into it.
            string plikKluczy = Path.Combine(dir, "oms.keys");
            Klik("btWybierzPlikKluczyAES", plikKluczy);
            Assert.Equal(plikKluczy, K<TextBox>("tbPlikKluczyAES").Text);
            Assert.Equal("", File.ReadAllText(plikKluczy));
            string dodane = Path.Combine(dir, "dodaj.keys");
            File.WriteAllText(dodane, RadioB.ToString("X8") + ";" + Hex(KluczB) + "\n99999999;" + Hex(KluczC) + "\n");
            Klik("btDodajKluczeZPliku", dodane);
            Assert.Contains(RadioB.ToString("X8") + ";" + Hex(KluczB), File.ReadAllText(plikKluczy));

            // Exported: the keys of the list's radios only.
            Klik("btSaveOMSkeys", Path.Combine(dir, "lista.15t.keys"));
            Assert.Equal(RadioB.ToString("X8") + ";" + Hex(KluczB) + "\n", File.ReadAllText(Path.Combine(dir, "lista.15t.keys")));

            Odbierz(Oms(RadioA, KluczA), Oms(RadioB, KluczB));
            Assert.Equal("12345", Cieplo(RadioA));
            Assert.Equal("12345", Cieplo(RadioB));
        }

        [Fact]
        public void AesKeys_ReadingUnderAnotherKey_StaysEncrypted()
        {
            Otworz();
            Klik("btAESoptionsUnlocker", DialogResult.Yes);
            // An existing keys file is loaded when chosen.
            string plikKluczy = Path.Combine(dir, "istniejacy.keys");
            File.WriteAllText(plikKluczy, RadioC.ToString("X8") + ";" + Hex(KluczB) + "\n");
            Klik("btWybierzPlikKluczyAES", plikKluczy);

            Odbierz(Oms(RadioC, KluczC));
            Assert.Equal(okno.ed("langOdczytyZaszyfrowane"), Cieplo(RadioC));
        }

        // ---- Kamstrup keys ----

        [Fact]
        public void KamstrupKeys_ImportTxtXmlXlsxAndClear_CounterAndReadingsDecode()
        {
            Otworz();
            Label licznik = K<Label>("labLiczbaKluczyKamstrup");
            Klik("btKamstrupKeysClear", DialogResult.Yes);
            Assert.Equal("0", licznik.Text);

            string txt = Path.Combine(dir, "k.txt"), xml = Path.Combine(dir, "k.xml"), xlsx = Path.Combine(dir, "k.xlsx");
            File.WriteAllText(txt, RadioA.ToString("X8") + ";" + Hex(KluczA) + "\n");
            File.WriteAllText(xml, "<?xml version=\"1.0\"?><MetersInOrder orderid=\"1\" schemaVersion=\"1\"><Meter><MeterNo>" + RadioB.ToString("X8") +
                "</MeterNo><SerialNo>1</SerialNo><EncKeys><DEK>" + Hex(KluczB) + "</DEK></EncKeys></Meter></MetersInOrder>");
            var wb = new XSSFWorkbook();
            var wiersz = wb.CreateSheet("keys").CreateRow(0);
            wiersz.CreateCell(0).SetCellValue(RadioC.ToString("X8"));
            wiersz.CreateCell(1).SetCellValue(Hex(KluczC));
            using (var fs = new FileStream(xlsx, FileMode.Create)) wb.Write(fs);

            Klik("btImportujKluczeKamstrup", txt);
            Assert.Equal("1", licznik.Text);
            Klik("btImportujKluczeKamstrup", xml);
            Assert.Equal("2", licznik.Text);
            Klik("btImportujKluczeKamstrup", xlsx);
            Assert.Equal("3", licznik.Text);

            Odbierz(Kamstrup(RadioA, KluczA), Kamstrup(RadioB, KluczB), Kamstrup(RadioC, KluczC));
            Assert.Equal("1234", Cieplo(RadioA));
            Assert.Equal("1234", Cieplo(RadioB));
            Assert.Equal("1234", Cieplo(RadioC));

            Klik("btKamstrupKeysClear", DialogResult.Yes);
            Assert.Equal("0", licznik.Text);
        }

        // ---- transmission password ----

        [Fact]
        public void TransmissionPassword_SetKeptWithListDeleted_ModuleReadingsDecode()
        {
            Otworz();
            Klik("btUstawHaslo");
            K<Control>("mtbHasloNowe").Text = "Tajne123";
            K<Control>("mtbHasloWeryfikacja").Text = "Tajne123";
            Klik("btHasloUstawNowe");
            Assert.True(K<CheckBox>("chHasloUstalone").Checked);

            // The programming packet (rebuilt each second) gives the module the password it encrypts with.
            Pompuj(1100);
            byte[] haslo = ((byte[])Comm("pakietProgramowania")).Skip(16).Take(6).ToArray();
            Assert.Contains(haslo, b => b != 0);
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Hydrocal"))
                Assert.Equal(Hex(haslo), k.GetValue("bmtkey"));
            Odbierz(Txh(RadioA, haslo), Txh(RadioB, new byte[6]));
            Assert.Equal("12345", Cieplo(RadioA));
            Assert.Equal(okno.ed("langOdczytyZaszyfrowane"), Cieplo(RadioB));

            // The list is saved with the password.
            string lista = Path.Combine(dir, "zhaslem.15t");
            Klik("btZapiszListe", lista);
            Assert.Equal("Test|" + Hex(haslo), File.ReadLines(lista).First());

            // Deleted (the current password unlocks it): the buffered readings are read again without it.
            Klik("btUstawHaslo");
            K<Control>("mtbHasloObecne").Text = "Tajne123";
            Klik("btUsunHaslo", DialogResult.Yes);
            Assert.False(K<CheckBox>("chHasloUstalone").Checked);
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Hydrocal"))
                Assert.Equal("000000000000", k.GetValue("bmtkey"));
            Klik("btWczytaj");
            Assert.Equal(okno.ed("langOdczytyZaszyfrowane"), Cieplo(RadioA));
            Assert.Equal("12345", Cieplo(RadioB));

            // The list brings its password back (the window warns that it differs): reading and programming use it.
            Klik("btOtworzListe", DialogResult.No, lista, DialogResult.OK);
            Klik("btWczytaj");
            Assert.Equal("12345", Cieplo(RadioA));
            Pompuj(1100);
            Assert.Equal(haslo, ((byte[])Comm("pakietProgramowania")).Skip(16).Take(6).ToArray());
        }
    }
}
