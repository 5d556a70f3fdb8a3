/*
 * Runs the protocols database and the Portal mail through a shown main window, with a unique
 * document number in each test instance. Okno() starts a timer that answers modal dialogs from the
 * obsluga table, where keys are prefixes of a MessageBox text or of a form type name. Each handler
 * must be in the table before the action that opens its dialog. The tests create a protocol
 * through the service-code panel and load a .15t list into the readings grid. They then save
 * readings and check the rows through Npgsql and the mails in the maildir. The constructor and
 * Dispose set and restore a registry value, remove the temporary folder and delete the protocol
 * rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Npgsql;
using NPOI.HSSF.UserModel;
using PCComm.ProtocolsDatabase;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Protocols database and the Portal mail through the main window, as the service codes join them.
    // Needs .ci/services/postgres.sh and smtp.sh. The window's modal dialogs (MessageBoxes, FEditProtocol,
    // FEditEndInfo, Mono's file dialogs) are answered by a WinForms timer on the test's thread.
    [Collection("MainWindow")]
    public class ProtocolsTests : IDisposable
    {
        /// <summary>
        /// The folder polled by Maile for delivered mails.
        /// </summary>
        const string Maildir = "/var/mail/pccomm/Maildir/new";
        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-protocols-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Unique per instance, since xUnit builds a new instance for each test. This keeps
        /// database rows and mails of different runs apart, and Dispose deletes by it.
        /// </summary>
        readonly string nr = "T8-" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly List<string> komunikaty = new List<string>();   // texts of the MessageBoxes seen
        readonly List<string> okna = new List<string>();          // other modal forms seen
        /// <summary>
        /// Maps a key prefix to the action that answers the matching dialog.
        /// </summary>
        readonly Dictionary<string, Action<Form>> obsluga = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Handlers run through BeginInvoke, so their exceptions cannot reach the test. They are
        /// collected here, and the tests assert that the list is empty.
        /// </summary>
        readonly List<Exception> bledy = new List<Exception>();
        /// <summary>
        /// The previous defaultReadingsFormat, or null when it was not set.
        /// </summary>
        readonly object formatOdczytow;
        System.Windows.Forms.Timer timer;

        public ProtocolsTests()
        {
            Directory.CreateDirectory(dir);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
            {
                formatOdczytow = k.GetValue("defaultReadingsFormat");
                k.SetValue("defaultReadingsFormat", "1");   // HydroCal csv in the save dialog
            }
        }

        public void Dispose()
        {
            // Stops the ticks before the registry and folder are cleaned up.
            if (timer != null) timer.Dispose();
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
            {
                if (formatOdczytow == null) k.DeleteValue("defaultReadingsFormat", false);
                else k.SetValue("defaultReadingsFormat", formatOdczytow);
            }
            Directory.Delete(dir, true);
            // Runs even after a failed test, so no protocol with this number is left behind.
            Sql("DELETE FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"NrDokumentu\" = @p0;", nr);
        }

        // ---- reaching the window's members and answering its dialogs ----

        static object F(object o, string n)
        {
            // Walks the base types, because GetField with NonPublic does not return private fields
            // declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(n, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(n);
        }
        static T F<T>(object o, string n) => (T)F(o, n);
        static void Call(object o, string n, params object[] a) =>
            o.GetType().GetMethod(n, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, a);
        static void Click(object o, string button) => F<Button>(o, button).PerformClick();


        /// <summary>
        /// Strips "&amp;" so that mnemonic captions match. First throws if no button has that text.
        /// </summary>
        static void Przycisk(Form f, string tekst) => Kontrolki(f).OfType<Button>().First(b => b.Text.Replace("&", "") == tekst).PerformClick();

        // A handler for the modal form whose MessageBox text or form type name starts with the key; any other
        // MessageBox (e.g. the unsupported-system notice at Show) gets its first button.
        void Odpowiadaj()
        {
            // The timer ticks every 100 ms while a dialog stays open, so each form is handled only
            // once.
            var widziane = new HashSet<Form>();
            timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A snapshot, because handlers close forms and change OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || !widziane.Add(f)) continue;
                    bool msg = f.GetType().Name == "MessageBoxForm";
                    string klucz = msg ? Tekst(f) : f.GetType().Name;
                    (msg ? komunikaty : okna).Add(klucz);
                    // Takes the first entry whose key is a prefix of the text or type name, in the
                    // dictionary's enumeration order.
                    Action<Form> a = obsluga.Where(o => klucz.StartsWith(o.Key)).Select(o => o.Value).FirstOrDefault();
                    // An unmatched MessageBox gets its first button, so it cannot block the test.
                    if (a == null && msg) a = x => Kontrolki(x).OfType<Button>().First().PerformClick();
                    if (a != null)
                        f.BeginInvoke((Action)(() => { try { a(f); } catch (Exception ex) { bledy.Add(ex); f.Close(); } }));
                }
            };
            timer.Start();
        }

        frmMain Okno()
        {
            // The timer starts before the window exists, so dialogs raised during Show are
            // answered too.
            Odpowiadaj();
            var okno = new frmMain();
            okno.Show();
            Pompuj(300);
            return okno;
        }

        // Service code prgBM@1 adds the ProtocolsList panel; "Nowy protokół" through FEditProtocol.
        ProtocolsList PanelZNowymProtokolem(frmMain okno, string rodzaj)
        {
            // Typing the service code is what adds the ProtocolsList panel.
            F<TextBox>(okno, "tbOdblokowanieDev").Text = "prgBM@1";
            Pompuj(200);
            ProtocolsList panel = F<ProtocolsList>(okno, "ProtocolsControl");
            // Registered before btNew, because the click opens the modal FEditProtocol.
            obsluga["FEditProtocol"] = f =>
            {
                Click(f, "btZapiszDodaj");   // empty fields: "Uzupełnij dane", the dialog stays
                F<TextBox>(f, "tbNrDokumentu").Text = nr;
                F<TextBox>(f, "tbZamawiajacy").Text = "Spółdzielnia Mieszkaniowa";
                F<TextBox>(f, "tbWykonawca").Text = "Serwis";
                F<TextBox>(f, "tbAnkieta").Text = "A7";
                F<TextBox>(f, "tbIloscZDokumentu").Text = "2";
                ComboBox typ = F<ComboBox>(f, "cbHeatmeterType");
                // IndexOf returns -1 for a missing model name, which leaves no model selected.
                typ.SelectedIndex = typ.Items.IndexOf(rodzaj);
                F<RadioButton>(f, "rbGJ").Checked = true;
                Click(f, "btZapiszDodaj");
            };
            Click(panel, "btNew");
            // Confirms that the first, empty save was refused.
            Assert.Contains("Uzupełnij dane", komunikaty);
            // Selects the new protocol's row, so later steps act on it.
            Wybierz(panel.gvProtokoly, nr);
            return panel;
        }

        // A click on the protocol's row, as the user picks it.
        static void Wybierz(DataGridView gv, string nrDokumentu)
        {
            // Single throws if the number is missing or appears twice. The unique nr keeps it at
            // one row.
            DataGridViewRow w = gv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NrDokumentu"].Value.ToString() == nrDokumentu);
            gv.CurrentCell = w.Cells[0];
            // The protected OnClick raises the grid's Click event, as a click by the user would.
            gv.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gv, new object[] { EventArgs.Empty });
        }

        // A list of two meters opened from a .15t file, moved to the readings grid, readings entered in its cells.
        string ListaZOdczytami(frmMain okno, string energia1)
        {
            string lista = Path.Combine(dir, "lista.15t");
            // A header with the number, a column line, then two ';'-separated meters.
            File.WriteAllText(lista, "Lista " + nr + "\r\nID   Nr   Radio\r\n1;W001;12345678;Polna 1;1;Kowalski;Jan;Gdynia\r\n" +
                "2;W002;12345679;Polna 1;2;Nowak;Anna;Gdynia\r\n");
            // The file dialog is answered with the list path.
            obsluga["DialogForm"] = f => WpiszPlik(f, lista);
            Call(okno, "btOtworzListe_Click", null, EventArgs.Empty);
            // Moves the opened list into odczytyTab.
            Call(okno, "btWczytaj_Click", null, EventArgs.Empty);
            DataTable t = okno.odczytyTab;
            Assert.Equal(2, t.Rows.Count);
            // Uses the grid column's index as the table's column index.
            Func<string, int> k = n => F<DataGridViewColumn>(okno, n).Index;
            for (int i = 0; i < t.Rows.Count; i++)
            {
                // Only the first meter gets energia1 as its heat; every other value is the same
                // for both meters.
                t.Rows[i][k("odczytyCieplo")] = i == 0 ? energia1 : "0";
                t.Rows[i][k("odczytyObjetosc")] = "0,01";
                t.Rows[i][k("odczytyJednostkiCiepla")] = "GJ";
                // DateTime.Now in the current culture's format.
                t.Rows[i][k("odczytyDataCzas")] = DateTime.Now.ToString();
                t.Rows[i][k("odczytyAlarmy")] = "0";
                t.Rows[i][k("odczytyAktTempZasilania")] = "21,5";
                t.Rows[i][k("odczytyTempPowrotu")] = "20,9";
            }
            return lista;
        }

        static DataRow Protokol(string nrDokumentu)
        {
            var t = new DataTable();
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ProtocolsDatabase"].ConnectionString))
            using (var da = new NpgsqlDataAdapter("SELECT * FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"NrDokumentu\" = @p0;", conn))
            {
                da.SelectCommand.Parameters.AddWithValue("p0", nrDokumentu);
                da.Fill(t);
            }
            // Exactly one protocol must carry the number.
            return t.Rows.Cast<DataRow>().Single();
        }

        static void Sql(string sql, params object[] wartosci)
        {
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ProtocolsDatabase"].ConnectionString))
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                // Parameters are named p0, p1 and so on, in the order they are passed.
                for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("p" + i, wartosci[i]);
                cmd.ExecuteNonQuery();
            }
        }

        static List<string> Maile(Func<string, bool> warunek, int ile)
        {
            var wynik = new List<string>();
            // Up to 100 tries 100 ms apart, about 10 s. Each try rereads every file until ile
            // mails match. It may return fewer, which makes the caller's Single fail.
            for (int i = 0; i < 100 && wynik.Count < ile; i++, Thread.Sleep(100))
                wynik = Directory.GetFiles(Maildir).Select(File.ReadAllText).Where(warunek).ToList();
            return wynik;
        }

        // Names and contents of the mail's attachments (base64 parts as delivered).
        static Dictionary<string, byte[]> Zalaczniki(string mail)
        {
            // Matches a filename= header, the further header lines, a blank line, then base64
            // lines taken lazily up to a blank line or the next "--" boundary.
            return Regex.Matches(mail, "filename=\"?([^\";\\r\\n]+)\"?[^\\n]*\\r?\\n(?:[^\\r\\n]+\\r?\\n)*\\r?\\n([A-Za-z0-9+/=\\r\\n]+?)\\r?\\n\\r?\\n?--")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value,
                    m => Convert.FromBase64String(m.Groups[2].Value.Replace("\r", "").Replace("\n", "")));
        }

        // ---- protocols ----

        [Fact]
        public void NewAndEditedProtocolThroughFEditProtocolShowInTheList()
        {
            using (frmMain okno = Okno())
            {
                ProtocolsList panel = PanelZNowymProtokolem(okno, "Hydrosonis UP");
                Assert.Equal(nr, F<TextBox>(panel, "tbCurrentProtocol").Text);
                long id = panel.selectedID().Value;
                DataGridViewRow w = panel.gvProtokoly.CurrentRow;
                Assert.Equal("Hydrosonis UP", w.Cells["WersjaUrzadzenia"].Value);
                Assert.Equal("3,5", w.Cells["PrzeplywQp"].Value);   // the model's default from DICT_HYDROSONIS_UP_QP
                Assert.Equal("GJ", w.Cells["Jednostki"].Value);
                Assert.Equal("2", w.Cells["IloscZDokumentu"].Value);

                // Records what FEditProtocol loaded before it is changed.
                string wczytane = null;
                obsluga["FEditProtocol"] = f =>
                {
                    wczytane = F<TextBox>(f, "tbNrDokumentu").Text + "|" + F<ComboBox>(f, "cbHeatmeterType").Text + "|" +
                        F<ComboBox>(f, "cbQ3").Text + "|" + F<RadioButton>(f, "rbGJ").Checked;
                    F<ComboBox>(f, "cbQ3").Text = "6";
                    F<TextBox>(f, "tbUwagi").Text = "partia 1";
                    // Kept so that the invalid "12a" can be replaced by the original quantity
                    // before the second save.
                    string ilosc = F<TextBox>(f, "tbIlosc").Text;
                    F<TextBox>(f, "tbIlosc").Text = "12a";
                    Click(f, "btZapiszDodaj");   // a quantity that is no number: "Uzupełnij dane", the dialog stays
                    F<TextBox>(f, "tbIlosc").Text = ilosc;
                    Click(f, "btZapiszDodaj");
                };
                // Cleared so that only the messages raised by the edit are counted.
                komunikaty.Clear();
                Click(panel, "btEdit");
                Assert.Equal(new[] { "Uzupełnij dane" }, komunikaty);
                // The bool is joined as "True".
                Assert.Equal(nr + "|Hydrosonis UP|3,5|True", wczytane);
                w = panel.gvProtokoly.CurrentRow;
                // The same id shows the edit updated the existing row instead of adding one.
                Assert.Equal(id, (long)w.Cells["id"].Value);
                Assert.Equal("6", w.Cells["PrzeplywQp"].Value);
                Assert.Equal("partia 1", w.Cells["Uwagi"].Value);
                Assert.Equal(id, panel.selectedID());
                Assert.Empty(bledy);
            }
        }

        [Fact]
        public void SavingReadingsTakesEndInfoMailsBothFilesAndMovesTheProtocolToTheSummaries()
        {
            string[] odbiorcy = { "odbior-" + nr + "@mail.example", "kontrola-" + nr + "@mail.example" };
            // Ids above 1,000,000 from the tick count. For example, a masked count of 5 gives
            // 1000050, and the recipients take 1000050 and 1000051.
            long baza = (Environment.TickCount & 0xFFFFFF) * 10L + 1000000;
            // Each recipient row is an id and an address, deleted by id range in finally.
            for (int i = 0; i < odbiorcy.Length; i++) Sql("INSERT INTO \"DB_RECIPIENTS\" VALUES (@p0, @p1);", baza + i, odbiorcy[i]);
            try
            {
                using (frmMain okno = Okno())
                {
                    ProtocolsList panel = PanelZNowymProtokolem(okno, "Hydrocal M3");
                    string lista = ListaZOdczytami(okno, "0");
                    string odczyty = Path.Combine(dir, nr + ".csv");
                    // The save dialog now gets the CSV path.
                    obsluga["DialogForm"] = f => WpiszPlik(f, odczyty);
                    // The send question is answered through the button whose text is "Yes".
                    obsluga["Czy wysłać"] = f => Przycisk(f, "Yes");
                    obsluga["FEditEndInfo"] = f =>
                    {
                        // The end-info dialog arrives filled with the protocol's number and GJ
                        // unit.
                        Assert.Equal(nr, F<TextBox>(f, "tbNrDokumentu").Text);
                        Assert.True(F<RadioButton>(f, "rbGJ").Checked);
                        F<TextBox>(f, "tbUwagi").Text = "odbiór bez uwag";
                        F<RadioButton>(f, "rbPowrot").Checked = true;
                        Click(f, "btOK");
                    };
                    Call(okno, "btZapiszWlasnyFormatOdczytow_Click", null, EventArgs.Empty);
                    Assert.Empty(bledy);
                    Assert.Contains("FEditEndInfo", okna);
                    Assert.Contains("Zaktualizowano informację w bazie protokołów i wysłano emaile", komunikaty);

                    DataRow p = Protokol(nr);
                    // Locked protocols leave the open list for the summaries.
                    Assert.True((bool)p["lock"]);
                    // 2 matches the two meters of the list; the column is read as a long.
                    Assert.Equal(2L, p["Ilosc"]);
                    Assert.Equal("lista.15t", p["NazwaListy15t"]);
                    Assert.Equal(nr + ".csv", p["NazwaPlikuOdczytowego"]);
                    Assert.Equal("odbiór bez uwag", p["Uwagi"]);
                    // Choosing rbPowrot stores "powrót".
                    Assert.Equal("powrót", p["Instalacja"]);
                    Assert.True((DateTime)p["CzasWyslaniaEmailow"] > DateTime.Now.AddHours(-1));

                    foreach (string adres in odbiorcy)
                    {
                        // One mail per recipient, found by its Delivered-To header.
                        string mail = Maile(m => m.Contains("Delivered-To: " + adres), 1).Single();
                        Dictionary<string, byte[]> z = Zalaczniki(mail);
                        Assert.Equal(File.ReadAllBytes(lista), z["lista.15t"]);
                        Assert.Equal(File.ReadAllBytes(odczyty), z[nr + ".csv"]);
                    }

                    // The summaries tab lists it; saved to XLS; "Przywróć do edycji" puts it back in the open list.
                    long id = (long)p["id"];
                    // Tab 1 holds the summaries.
                    F<TabControl>(panel, "tabControl1").SelectedIndex = 1;
                    Pompuj(200);
                    Assert.DoesNotContain(panel.gvProtokoly.Rows.Cast<DataGridViewRow>(), r => (long)r.Cells[0].Value == id);
                    string xls = Path.Combine(dir, "zestawienia.xls");
                    obsluga["DialogForm"] = f => WpiszPlik(f, xls);
                    Click(panel, "btZapiszXLS");
                    using (var fs = File.OpenRead(xls))
                    {
                        var arkusz = new HSSFWorkbook(fs).GetSheetAt(0);
                        // The header row has NrDokumentu in column 2.
                        Assert.Equal("NrDokumentu", arkusz.GetRow(0).GetCell(2).ToString());
                        // Searches rows 1 to LastRowNum, passing over missing rows and cells.
                        Assert.Contains(Enumerable.Range(1, arkusz.LastRowNum).Select(r => arkusz.GetRow(r)?.GetCell(2)?.ToString()), c => c == nr);
                    }
                    Wybierz(panel.gvZestawienia, nr);
                    // Unlocks the protocol and moves it back to the open list.
                    Click(panel, "btPrzywroc");
                    Assert.DoesNotContain(panel.gvZestawienia.Rows.Cast<DataGridViewRow>(), r => (long)r.Cells[0].Value == id);
                    Assert.Contains(panel.gvProtokoly.Rows.Cast<DataGridViewRow>(), r => (long)r.Cells[0].Value == id);
                    Assert.False((bool)Protokol(nr)["lock"]);
                    Assert.Empty(bledy);
                }
            }
            finally
            {
                // Deletes only the ids inserted above, from baza up to baza + 2.
                Sql("DELETE FROM \"DB_RECIPIENTS\" WHERE \"id\" >= @p0 AND \"id\" < @p1;", baza, baza + odbiorcy.Length);
            }
        }

        [Fact]
        public void ReadingWithEnergyLeftIsRefusedAndTheProtocolStaysOpen()
        {
            using (frmMain okno = Okno())
            {
                PanelZNowymProtokolem(okno, "Hydrocal M3");
                // Heat 12,5 on the first meter breaks the zeroed-heat rule.
                ListaZOdczytami(okno, "12,5");
                string odczyty = Path.Combine(dir, nr + ".csv");
                obsluga["DialogForm"] = f => WpiszPlik(f, odczyty);
                Call(okno, "btZapiszWlasnyFormatOdczytow_Click", null, EventArgs.Empty);

                Assert.Contains(komunikaty, k => k.StartsWith("Wykryto błedy walidacji") && k.Contains("nie wyzerowane ciepło"));
                Assert.DoesNotContain(komunikaty, k => k.StartsWith("Czy wysłać"));
                Assert.DoesNotContain("FEditEndInfo", okna);
                Assert.True(File.Exists(odczyty));   // the file is written before the check
                DataRow p = Protokol(nr);
                Assert.False((bool)p["lock"]);
                // The quantity was never updated from the list.
                Assert.Equal(0L, p["Ilosc"]);
                Assert.Empty(bledy);
            }
        }

        // ---- the buffer to the Portal ----

        [Fact]
        public void PortalSendMailsTheBufferAsAttachment()
        {
            // The buffer file is kept and written back afterwards, since the test changes what it
            // holds.
            string plikBufora = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal", "bufor.raw");
            byte[] bufor = File.Exists(plikBufora) ? File.ReadAllBytes(plikBufora) : null;
            try
            {
                using (frmMain okno = Okno())
                {
                    // Two readings in the buffer as the receiver puts them (69 characters before the telegram).
                    string radio = new Random().Next(0x10000000, 0x7FFFFFFF).ToString("X8");
                    string[] telegramy = { "1E44B409" + radio + "071A7A000000000C06000000000C1400000000", "1E44B409" + radio + "071A7A010000000C06010000000C1401000000" };
                    // The comm object's private reading list is filled directly, without a
                    // receiver.
                    ArrayList lista = F<ArrayList>(F(okno, "comm"), "listaOdczytow");
                    lista.Clear();
                    foreach (string t in telegramy)
                        lista.Add(radio + " | 07 | 000000000000 | 0000 00000000 | " + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + " | " + t);

                    // The unlock code is typed before the Portal button is clicked.
                    F<TextBox>(okno, "tbOdblokowanieDev").Text = "7788";
                    F<TabControl>(okno, "tabProgram").SelectedIndex = 0;
                    Pompuj(200);
                    Click(okno, "btPortalSend");
                    Assert.Contains("status transmisji: OK", komunikaty);

                    // Matched by recipient and by an attachment that holds this run's radio
                    // number, because the maildir is shared between runs.
                    string mail = Maile(m => m.Contains("To: readings@walkby-portal.example") &&
                        Zalaczniki(m).Values.Any(z => Encoding.UTF8.GetString(z).Contains(radio)), 1).Single();
                    string zalacznik = Encoding.UTF8.GetString(Zalaczniki(mail).Values.Single());
                    // Each telegram must be followed by a line break in the attachment.
                    foreach (string t in telegramy) Assert.Contains(t + Environment.NewLine, zalacznik);
                    Assert.Empty(bledy);
                }
            }
            finally
            {
                if (bufor != null) File.WriteAllBytes(plikBufora, bufor);
            }
        }
    }
}
