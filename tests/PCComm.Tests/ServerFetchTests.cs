/*
 * Drives the main window's "fetch from server" button end to end against live servers: a
 * MySQL-protocol database with users, devices and settings, an IMAP mailbox over TLS, and python3
 * HTTP servers started per test. Each test seeds rows, files or mails, opens frmMain, fills the
 * readings grid with meter numbers, sets the controls through private fields, clicks and then
 * pumps the message loop until the heat column fills. The constructor snapshots the settings rows,
 * the registry key and the buffer file, and Dispose puts them back and deletes every user and
 * device whose login ends with the run's id. A timer records and closes every modal dialog, so
 * tests can assert on exactly which messages appeared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MailKit;
using MailKit.Search;
using MailKit.Security;
using Microsoft.Win32;
using MimeKit;
using MySql.Data.MySqlClient;
using Xunit;

namespace PCComm.Tests
{
    // "pobierz z serwera" (btPobierzMaile -> PobierzBuforyZSerwera) against the servers on this machine: the readings
    // router database (.ci/services/mariadb.sh) and the mailbox (.ci/services/dovecot.sh); the portal stand-in and an
    // HTTP folder (python3 -m http.server) are started here on free ports. Logins, signatures and meter numbers are new
    // on each run; the rows, mails, settings, registry values and buffer file the test touches are put back.
    [Collection("MainWindow")]
    public class ServerFetchTests : IDisposable
    {
        const string Baza = "SERVER=db.readings.example;DATABASE=podzielniki_readingsrouter;UID=<db-user>;PASSWORD=<db-password>;";
        const string Klucz = @"Software\Hydrocal";
        const string Skrzynka = "koncentrator@vendor-mail.example";
        /// <summary>
        /// The day chosen in the calendar; portal folders, FRC folders and mail dates are all built
        /// from it.
        /// </summary>
        static readonly DateTime Dzien = new DateTime(2024, 5, 14);
        /// <summary>
        /// The settings rows the tests overwrite; the constructor saves their old values and
        /// Dispose restores them.
        /// </summary>
        static readonly string[] Ustawienia = { "readingsApiAddress", "readingsApiXAuthorizationValue", "frcHttpAddress" };
        /// <summary>
        /// Read once when the test object is built and written back in Dispose, but only if it
        /// existed then.
        /// </summary>
        static readonly string PlikBufora = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal", "bufor.raw");

        /// <summary>
        /// Eight uppercase hex characters that end every login and signature, so Dispose can delete
        /// this run's rows with LIKE '%' + id.
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        /// <summary>
        /// Always eight digits (10000000 to 89999999), as Bcd's D8 format needs; nr + 2 is at most
        /// 90000001, still eight digits.
        /// </summary>
        readonly int nr = new Random().Next(10000000, 90000000);
        readonly string katalog = Path.Combine(Path.GetTempPath(), "pccomm-fetch-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> serwery = new List<Process>();
        readonly Dictionary<string, string> stareUstawienia = new Dictionary<string, string>();
        readonly Dictionary<string, object> rejestr = new Dictionary<string, object>();
        readonly byte[] bufor = File.Exists(PlikBufora) ? File.ReadAllBytes(PlikBufora) : null;
        readonly List<string> komunikaty = new List<string>();
        /// <summary>
        /// Null until Otworz runs; Zamknij tolerates null for both fields.
        /// </summary>
        frmMain okno;
        Timer zamykacz;

        public ServerFetchTests()
        {
            Directory.CreateDirectory(katalog);
            foreach (var u in Ustawienia)
            {
                // ExecuteScalar gives null when no row matches, so a setting that did not exist is
                // not recorded and Dispose only deletes it.
                var v = Sql("SELECT value FROM settings WHERE name = @p0", u);
                if (v != null) stareUstawienia[u] = v.ToString();
            }
            // CreateSubKey opens the key or creates it, so the snapshot also works when the key is
            // missing.
            using (var k = Registry.CurrentUser.CreateSubKey(Klucz))
                foreach (var n in k.GetValueNames()) rejestr[n] = k.GetValue(n);
        }

        public void Dispose()
        {
            // The window is disposed before the server processes it may be talking to are killed.
            Zamknij();
            // Kill throws InvalidOperationException when the process has already exited; it is
            // swallowed so cleanup continues.
            foreach (var p in serwery) { try { p.Kill(); } catch (InvalidOperationException) { } p.Dispose(); }
            // Devices go before their users; both are matched by the login suffix.
            Sql("DELETE FROM devices WHERE login LIKE @p0", "%" + id);
            Sql("DELETE FROM users WHERE login LIKE @p0", "%" + id);
            foreach (var u in Ustawienia)
            {
                Sql("DELETE FROM settings WHERE name = @p0", u);
                // Delete then reinsert the saved value; a setting absent before the test stays
                // deleted.
                if (stareUstawienia.ContainsKey(u)) Sql("INSERT INTO settings VALUES (@p0, @p1)", u, stareUstawienia[u]);
            }
            using (var k = Registry.CurrentUser.CreateSubKey(Klucz))
            {
                // Values created during the test (for example by the save button) are removed,
                // then every original value is rewritten.
                foreach (var n in k.GetValueNames().Where(n => !rejestr.ContainsKey(n))) k.DeleteValue(n);
                foreach (var r in rejestr) k.SetValue(r.Key, r.Value);
            }
            if (bufor != null) File.WriteAllBytes(PlikBufora, bufor);
            Directory.Delete(katalog, true);
        }

        static object Sql(string sql, params object[] wartosci)
        {
            using (var conn = new MySqlConnection(Baza))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                // Arguments bind by position to @p0, @p1 and so on: Sql("... @p0, @p1", a, b)
                // binds a to @p0 and b to @p1.
                for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
                return cmd.ExecuteScalar();
            }
        }

        // A user of the readings router with his devices (signature, portal subject); the password as the code checks it.
        void Uzytkownik(string login, string haslo, string zrodlo, string lansen, string frc, params string[] urzadzenia)
        {
            // Column order is login, MD5 of the password, source, Lansen signature, FRC signature;
            // the hash is computed by the database itself.
            Sql("INSERT INTO users VALUES (@p0, MD5(@p1), @p2, @p3, @p4)", login, haslo, zrodlo, lansen, frc);
            // Each device is "signature|subject" split on '|'; "M...|" stores an empty subject.
            foreach (var u in urzadzenia) Sql("INSERT INTO devices VALUES (@p0, @p1, @p2)", u.Split('|')[0], u.Split('|')[1], login);
        }

        static void Ustaw(string nazwa, string wartosc)
        {
            // Delete then insert works whether or not the row already exists.
            Sql("DELETE FROM settings WHERE name = @p0", nazwa);
            Sql("INSERT INTO settings VALUES (@p0, @p1)", nazwa, wartosc);
        }

        /// <summary>
        /// Pads to eight digits and reverses the digit pairs: 1111 becomes "00001111" and then
        /// "11110000"; 12345678 becomes "78563412".
        /// </summary>
        static string Bcd(int n) { string s = n.ToString("D8"); return s.Substring(6, 2) + s.Substring(4, 2) + s.Substring(2, 2) + s.Substring(0, 2); }

        // A TXH (Hydrocal) telegram, L-field first, not encrypted: the meter's energy in kWh (BCD).
        static string Telegram(int numer, int energia)
        {
            // Only the meter number and the energy vary; the other hex text is fixed. The result
            // is a hex string, not bytes.
            return "2244B409" + Bcd(numer) + "04047A010000000006" + Bcd(energia) + "0000785600005006000400000000";
        }

        static int WolnyPort()
        {
            // Port 0 lets the OS pick a free port, which is read back and released for python3 to
            // bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        string Serwer(string args)
        {
            int port = WolnyPort();
            // {0} in args receives the port; output is redirected and drained asynchronously so
            // the child never blocks on a full pipe.
            var p = new Process { StartInfo = new ProcessStartInfo("python3", string.Format(args, port)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // Kept so Dispose can kill it.
            serwery.Add(p);
            // Tries to connect every 100 ms; the first success returns the base URL, and after 10
            // seconds the SocketException is rethrown and fails the test.
            for (var sw = Stopwatch.StartNew(); ; System.Threading.Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", port)) return "http://127.0.0.1:" + port; }
                catch (SocketException) { if (sw.ElapsedMilliseconds > 10000) throw; }
            }
        }

        static string Repo()
        {
            // Walks up from the test binaries to the first directory that contains
            // stubs/portal/portal_server.py.
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "stubs", "portal", "portal_server.py"))) d = d.Parent;
            return d.FullName;
        }

        static void Pompuj(int ms, Func<bool> dosc = null)
        {
            // Runs DoEvents every 20 ms until ms have passed or dosc returns true; the window's
            // handlers and timers only advance while messages are pumped on this thread. With ms 0
            // the body never runs.
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms && (dosc == null || !dosc()); System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        T Pole<T>(string nazwa)
        {
            // Reads a public or private instance field of the window by name and casts it to T.
            return (T)typeof(frmMain).GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(okno);
        }

        // The window as Program creates it before its licence check, shown; a timer notes and closes each message box
        // (the start's "system no longer supported" under Mono, the code's messages).
        void Otworz()
        {
            okno = new frmMain();
            zamykacz = new Timer { Interval = 200 };
            zamykacz.Tick += (s, e) =>
            {
                // Every 200 ms each modal form other than the main window has its text recorded
                // and is closed; ToList copies OpenForms because Close changes it.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != okno && f.Modal).ToList())
                {
                    komunikaty.Add(Okno.Tekst(f));
                    f.Close();
                }
            };
            zamykacz.Start();
            okno.Show();
            // 300 ms lets startup dialogs appear and be closed, and Clear then drops them so
            // assertions see only messages caused by the test.
            Pompuj(300);
            komunikaty.Clear();
        }

        void Zamknij()
        {
            // Null-conditional calls let Dispose run when Otworz never did; setting okno to null
            // makes a second Zamknij harmless.
            zamykacz?.Stop();
            okno?.Dispose();
            okno = null;
        }

        // The meters in the readings grid, as quick-add (AddRadioNumberForm) puts them.
        void Liczniki(params int[] numery)
        {
            // The meter number goes into cells 1 and 2; Cieplo finds the row by cell 2.
            foreach (var n in numery)
                okno.odczytyTab.Rows.Add(new object[] { "", n.ToString(), n.ToString(), "", "", "", "", "" });
        }

        // Readings tab, "On-line", login, password, the day in the calendar, "pobierz z serwera".
        void Pobierz(string login, string haslo)
        {
            var zakladki = Pole<TabControl>("tabProgram");
            zakladki.SelectedTab = Pole<TabPage>("tabOdczyt");
            // The readings tab is selected before switching to On-line, and the panel check
            // confirms the switch before credentials are typed.
            Pole<Button>("btTrybOdczytu_OnLine").PerformClick();
            Assert.True(Pole<Panel>("panelOdczytyOnline").Visible);
            Pole<TextBox>("tbLogin").Text = login;
            Pole<TextBox>("tbHaslo").Text = haslo;
            Pole<MonthCalendar>("monthCalendar1").SetDate(Dzien);
            // PerformClick only starts the fetch; results are read later through Cieplo.
            Pole<Button>("btPobierzMaile").PerformClick();
        }

        // The heat column of a meter in the readings grid, once the window's timer has put the readings there.
        string Cieplo(int numer, int ms = 5000)
        {
            // The column's position in odczytyTab is used as the cell index in gvOdczyty rows.
            int kolumna = okno.odczytyTab.Columns[okno.ed("langodczytyCieplo")].Ordinal;
            // First throws when no row has the number in cell 2; an empty cell reads as "".
            Func<string> wartosc = () => okno.gvOdczyty.Rows.Cast<DataGridViewRow>()
                .First(r => r.Cells[2].Value?.ToString() == numer.ToString()).Cells[kolumna].Value?.ToString() ?? "";
            // Waits until the cell is non-empty or ms have passed, then reads it once more.
            Pompuj(ms, () => wartosc().Length > 0);
            return wartosc();
        }

        string Raport()
        {
            // Find with true searches nested controls too; the fetch must have created the report
            // form or this throws.
            return Pole<ReportForm>("importReadingsReportControl").Controls.Find("rtbRaport", true)[0].Text;
        }

        [Fact]
        public void PortalUserGetsSignatureLansenAndFrcHubReadingsIntoTheGrid()
        {
            // Layout served: readings/day/subject.txt with a bare telegram line, and lansen or
            // frc04http/day/signature.zip with one text entry each.
            string root = Path.Combine(katalog, "portal"), dzien = Dzien.ToString("yyyy-MM-dd");
            Directory.CreateDirectory(Path.Combine(root, "readings", dzien));
            File.WriteAllText(Path.Combine(root, "readings", dzien, "Kotlownia " + id + ".txt"), Telegram(nr, 1111) + "\n");
            // Each tuple is folder, signature, meter and energy: L + id gives nr + 1 and 2222, F +
            // id gives nr + 2 and 3333.
            foreach (var hub in new[] { Tuple.Create("lansen", "L" + id, nr + 1, 2222), Tuple.Create("frc04http", "F" + id, nr + 2, 3333) })
            {
                Directory.CreateDirectory(Path.Combine(root, hub.Item1, dzien));
                using (var zip = ZipFile.Open(Path.Combine(root, hub.Item1, dzien, hub.Item2 + ".zip"), ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry(hub.Item1 + "_" + dzien + "_" + hub.Item2 + "_1.txt").Open()))
                    w.WriteLine(Telegram(hub.Item3, hub.Item4));
            }
            // The server is given the root folder, the key and the port.
            string adres = Serwer("\"" + Path.Combine(Repo(), "stubs", "portal", "portal_server.py") + "\" \"" + root + "\" --key klucz-" + id + " --port {0}");
            Ustaw("readingsApiAddress", adres + "/api");
            Ustaw("readingsApiXAuthorizationValue", "klucz-" + id);
            // The device's subject "Kotlownia " + id matches the readings file name written above.
            Uzytkownik("portal" + id, "haslo", "portal", "L" + id, "F" + id, "P" + id + "|Kotlownia " + id);

            Otworz();
            Liczniki(nr, nr + 1, nr + 2);
            Pobierz("portal" + id, "haslo");

            // No dialogs, and each of the three sources puts its energy into its own meter's row.
            Assert.Empty(komunikaty);
            Assert.Equal("1111", Cieplo(nr));
            Assert.Equal("2222", Cieplo(nr + 1));
            Assert.Equal("3333", Cieplo(nr + 2));
            Assert.Contains("HUBy: F" + id, Raport());
        }

        void Wyslij(string temat, DateTime data, params Tuple<string, string>[] zalaczniki)
        {
            // Each attachment is a file name and ASCII content; the Date header is what separates
            // the two days' mails.
            var m = new MimeMessage();
            m.From.Add(MailboxAddress.Parse("rfm@vendor-mail.example"));
            m.To.Add(MailboxAddress.Parse(Skrzynka));
            m.Subject = temat;
            m.Date = new DateTimeOffset(data);
            var b = new BodyBuilder { TextBody = "bufor" };
            foreach (var z in zalaczniki) b.Attachments.Add(z.Item1, Encoding.ASCII.GetBytes(z.Item2));
            m.Body = b.ToMessageBody();
            // The mail is appended straight to INBOX over IMAP.
            Imap(k => k.Inbox.Append(new AppendRequest(m)));
        }

        static void Imap(Action<MailKit.Net.Imap.ImapClient> co)
        {
            using (var k = new MailKit.Net.Imap.ImapClient())
            {
                // TLS from the first byte on port 993, with the mailbox's fixed password.
                k.Connect("imap.vendor-mail.example", 993, SecureSocketOptions.SslOnConnect);
                k.Authenticate(Skrzynka, "pccomm-test");
                co(k);
                k.Disconnect(true);
            }
        }

        // The day's mail of the user's signature with a C1C3 and a C2 buffer; the day before is left out.
        void PocztaDnia()
        {
            // The C1C3 attachment holds a bare telegram line; the C2 attachment holds a
            // comma-separated line with the telegram, minus its first two hex characters, in
            // quotes.
            Wyslij("Bufor M" + id, Dzien.AddHours(10),
                Tuple.Create("M" + id + "_C1C3.txt", Telegram(nr, 5555) + "\r\n"),
                Tuple.Create("M" + id + "_C2.txt", "^0,1715680000,0,0,0,'" + Telegram(nr + 1, 6666).Substring(2) + "',0\r\n"));
            // Dated the day before Dzien and carrying nr + 2's reading, which must not reach the
            // grid.
            Wyslij("Bufor M" + id, Dzien.AddDays(-1).AddHours(10), Tuple.Create("M" + id + "_wczoraj.txt", Telegram(nr + 2, 7777) + "\r\n"));
            // A mail-source user whose only device is signature M + id with no subject.
            Uzytkownik("mail" + id, "haslo", "mail", "", "", "M" + id + "|");
        }

        void UsunPoczte()
        {
            Imap(k =>
            {
                k.Inbox.Open(FolderAccess.ReadWrite);
                // Every mail whose subject contains M + id is flagged deleted and expunged, so
                // both of this run's mails go.
                k.Inbox.AddFlags(k.Inbox.Search(SearchQuery.SubjectContains("M" + id)), MessageFlags.Deleted, true);
                k.Inbox.Expunge();
            });
        }

        // The mailbox is set and saved on the Config tab, read back by the next start, then the day's attachments fetched.
        [Fact]
        public void MailUserGetsTheDaysBufferAttachmentsWithTheSavedMailbox()
        {
            PocztaDnia();
            try
            {
                Otworz();
                // The mailbox login is entered as user name plus the domain in the combo box.
                Pole<TextBox>("tbMailUserName").Text = "koncentrator";
                Pole<ComboBox>("cbImapDomain").Text = "@vendor-mail.example";
                Pole<TextBox>("tbMailPassword").Text = "pccomm-test";
                Pole<TabControl>("tabProgram").SelectedTab = Pole<TabPage>("tabKonfiguracja");
                Pole<Button>("btZapiszUstawienia").PerformClick();
                // Saving must raise exactly one dialog.
                Assert.Single(komunikaty);
                using (var k = Registry.CurrentUser.OpenSubKey(Klucz))
                    Assert.NotEqual("pccomm-test", k.GetValue("serverPassword"));
                Zamknij();

                Otworz();
                // After a fresh start the box shows the plain password again, so the saved value
                // is read back and restored.
                Assert.Equal("pccomm-test", Pole<TextBox>("tbMailPassword").Text);
                Liczniki(nr, nr + 1, nr + 2);
                Pobierz("mail" + id, "haslo");

                Assert.Empty(komunikaty);
                Assert.Equal("5555", Cieplo(nr));
                Assert.Equal("6666", Cieplo(nr + 1));
                // A timeout of 0 reads once without waiting: the previous day's reading must be
                // absent.
                Assert.Equal("", Cieplo(nr + 2, 0));
                Assert.Contains("M" + id + "_C2.txt - 1", Raport());
            }
            finally { UsunPoczte(); }
        }

        // "przerwij" pressed once the first attachment is in: the second is not read.
        [Fact]
        public void StopEndsTheImportAfterTheCurrentAttachment()
        {
            PocztaDnia();
            try
            {
                Otworz();
                Pole<TextBox>("tbMailUserName").Text = "koncentrator";
                Pole<ComboBox>("cbImapDomain").Text = "@vendor-mail.example";
                Pole<TextBox>("tbMailPassword").Text = "pccomm-test";
                var raport = new ReportForm();
                // The fetch must write to this instance for the hook below to fire.
                typeof(frmMain).GetField("importReadingsReportControl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(okno, raport);
                var tekst = raport.Controls.Find("rtbRaport", true)[0];
                // Stop is clicked from inside TextChanged, while the import is still running, as
                // soon as the first attachment is reported.
                tekst.TextChanged += (s, e) => { if (tekst.Text.Contains("_C1C3.txt - 1")) Pole<Button>("btPrzerwij").PerformClick(); };
                Liczniki(nr, nr + 1);
                Pobierz("mail" + id, "haslo");

                Assert.Equal("5555", Cieplo(nr));
                Assert.Equal("", Cieplo(nr + 1, 0));
                // After stopping, the fetch button is usable again.
                Assert.True(Pole<Button>("btPobierzMaile").Enabled);
            }
            finally { UsunPoczte(); }
        }

        [Fact]
        public void FrcUserGetsTheDaysBinFilesOfHisSignatureFromTheHttpFolder()
        {
            string folder = Path.Combine(katalog, "frc", Dzien.ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(folder);
            // The index lists two files with a FILE: prefix; only R + id is the user's signature.
            File.WriteAllText(Path.Combine(folder, "index.txt"), "FILE:R" + id + "_1.bin\nFILE:X" + id + "_1.bin\n");
            foreach (var f in new[] { Tuple.Create("R", nr, 4444), Tuple.Create("X", nr + 1, 8888) })
            {
                byte[] t = Converters.HexToByte(Telegram(f.Item2, f.Item3));
                // Each .bin file is the telegram's bytes preceded by one byte equal to its first
                // byte plus one.
                File.WriteAllBytes(Path.Combine(folder, f.Item1 + id + "_1.bin"), new[] { (byte)(t[0] + 1) }.Concat(t).ToArray());
            }
            // python3's http.server serves the frc folder on loopback, and its URL becomes
            // frcHttpAddress.
            Ustaw("frcHttpAddress", Serwer("-m http.server {0} --bind 127.0.0.1 --directory \"" + Path.Combine(katalog, "frc") + "\""));
            Uzytkownik("frc" + id, "haslo", "frc", "", "", "R" + id + "|");

            Otworz();
            Liczniki(nr, nr + 1);
            Pobierz("frc" + id, "haslo");

            Assert.Empty(komunikaty);
            Assert.Equal("4444", Cieplo(nr));
            // X + id's file belongs to no device of this user, so its meter stays empty.
            Assert.Equal("", Cieplo(nr + 1, 0));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheCodesMessage()
        {
            Uzytkownik("mail" + id, "haslo", "mail", "", "", "M" + id + "|");
            Otworz();
            // The stored password is "haslo", so this login must fail.
            Pobierz("mail" + id, "zle-haslo");

            Assert.Equal(new[] { "Nieudane logowanie, sprawdź poprawność hasła" }, komunikaty);
            // No report form exists, so the refusal comes before any import starts.
            Assert.Null(Pole<ReportForm>("importReadingsReportControl"));
        }
    }
}
