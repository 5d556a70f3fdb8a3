/*
 * GUI tests of the meter list tab, CSV import, search, street filter, reading lock, statistics and
 * column auto-width, run against a real frmMain. The constructor saves the program's registry
 * settings, clears them and sets Polish, and Dispose writes the saved values back, so each test
 * starts from the defaults. Okno starts a timer before creating the window. Each tick picks up any
 * newly opened modal form and runs the handler registered for it in obsluga, recording MessageBox
 * texts in komunikaty and failures in bledy. Tests register handlers first, press the button that
 * opens the dialog, and finish by asserting that bledy is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Meter lists (.15t), CSV import, search and grid tools, driven through the shown window: buttons are
    // pressed, and the modal forms they open (Mono's file dialog, MessageBoxes, the program's own dialogs)
    // are answered by a WinForms timer, as a user would answer them.
    [Collection("MainWindow")]
    public class ListsTests : IDisposable
    {
        const string Klucz = @"Software\Hydrocal";
        /// <summary>
        /// Settings the tests touch. All except language are removed before a test, so values left
        /// by earlier runs do not change the window.
        /// </summary>
        static readonly string[] Ustawienia = { "language", "bmtkey", "importSetup", "importSeparator", "importEncodingEU", "PredefinedDataFormat" };
        static readonly Encoding Win1250 = Encoding.GetEncoding(1250);
        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-lists-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Values found before the test. A null entry means the value did not exist, so Dispose
        /// deletes it again.
        /// </summary>
        readonly Dictionary<string, object> stare = new Dictionary<string, object>();
        /// <summary>
        /// Keyed either by the start of a MessageBox text, usually an okno.ed lookup, or by a
        /// form's type name. Assigning to the same key again replaces the earlier handler.
        /// </summary>
        readonly Dictionary<string, Action<Form>> obsluga = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Every MessageBox text seen, so tests can assert which messages appeared. Tests clear it
        /// when only later messages matter.
        /// </summary>
        readonly List<string> komunikaty = new List<string>();
        /// <summary>
        /// Exceptions from handlers and unexpected forms. Each test ends by asserting this list is
        /// empty.
        /// </summary>
        readonly List<Exception> bledy = new List<Exception>();
        System.Windows.Forms.Timer timer;
        frmMain okno;

        public ListsTests()
        {
            Directory.CreateDirectory(dir);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz))
            {
                // The old value is read before DeleteValue, and passing false makes deleting a
                // missing value a no-op.
                foreach (string n in Ustawienia) { stare[n] = k.GetValue(n); if (n != "language") k.DeleteValue(n, false); }
                // language is set rather than removed, so okno.ed returns texts in one known
                // language that the handler keys can match.
                k.SetValue("language", "pl");
            }
        }

        public void Dispose()
        {
            // The timer is disposed first so it cannot answer forms while the window is being
            // disposed.
            if (timer != null) timer.Dispose();
            if (okno != null) okno.Dispose();   // no FormClosing: the shared buffer file stays as it is
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz))
                foreach (string n in Ustawienia)
                    if (stare[n] == null) k.DeleteValue(n, false); else k.SetValue(n, stare[n]);
            Directory.Delete(dir, true);
        }

        // ---- the window and its dialogs ----

        static T K<T>(Control c, string n) where T : Control => (T)c.Controls.Find(n, true)[0];
        /// <summary>
        /// K searches all nested controls by name, in the given control or in the window. An
        /// unknown name throws IndexOutOfRangeException from [0].
        /// </summary>
        T K<T>(string n) where T : Control => K<T>(okno, n);
        void Klik(string n) => K<Button>(n).PerformClick();

        /// <summary>
        /// Handler for the file dialog form that passes the path to WpiszPlik.
        /// </summary>
        static Action<Form> Plik(string sciezka) => f => WpiszPlik(f, sciezka);

        // Mono's MessageBox returns the form's DialogResult.
        static Action<Form> Odpowiedz(DialogResult r) => f => f.DialogResult = r;

        // A modal form is answered by the handler whose key starts its MessageBox text or is its type name;
        // other MessageBoxes (the unsupported-system notice at Show, information) get their first button.
        frmMain Okno()
        {
            // Each form is handled only once. The timer ticks every 100 ms while a dialog stays
            // open, and a second run would answer it twice.
            var widziane = new HashSet<Form>();
            timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only visible modal forms are answered. The main window and forms already
                    // handled are skipped.
                    if (!f.Modal || !f.Visible || !widziane.Add(f)) continue;
                    bool msg = f.GetType().Name == "MessageBoxForm";
                    string klucz = msg ? Tekst(f) : f.GetType().Name;
                    if (msg) komunikaty.Add(klucz);
                    // An empty key would match every text, so empty keys are ignored. The first
                    // matching key wins.
                    Action<Form> a = obsluga.Where(o => o.Key.Length > 0 && klucz.StartsWith(o.Key)).Select(o => o.Value).FirstOrDefault();
                    // An unknown MessageBox gets its first button pressed. Any other unknown form
                    // is closed and recorded, so the test fails instead of hanging in the modal
                    // loop.
                    if (a == null) a = msg ? (Action<Form>)(x => Kontrolki(x).OfType<Button>().First().PerformClick()) : (x => { bledy.Add(new Exception("unexpected " + klucz)); x.Close(); });
                    // BeginInvoke runs the handler on the form's message loop after this tick. If
                    // the handler throws, the exception is recorded and the form is closed so the
                    // modal loop still ends.
                    f.BeginInvoke((Action)(() => { try { a(f); } catch (Exception ex) { bledy.Add(ex); f.Close(); } }));
                }
            };
            // The timer starts before the window, so a MessageBox opened during Show is already
            // answered.
            timer.Start();
            okno = new frmMain();
            okno.Show();
            Pompuj(200);
            return okno;
        }

        void Zakladka(string nazwa)
        {
            K<TabControl>("tabProgram").SelectedTab = K<TabPage>(nazwa);
            // DoEvents lets the tab-change handlers run before the test uses the tab's controls.
            Application.DoEvents();
        }

        /// <summary>
        /// Index of the selected tab, used to check which tab an action switched to.
        /// </summary>
        int Zakladka() => K<TabControl>("tabProgram").SelectedIndex;

        string P(string nazwa, string tresc, Encoding kod = null)
        {
            string p = Path.Combine(dir, nazwa);
            // UTF-8 is the default, and GetBytes writes no byte order mark.
            File.WriteAllBytes(p, (kod ?? Encoding.UTF8).GetBytes(tresc));
            return p;
        }

        /// <summary>
        /// Cell values are joined with ';', and empty cells leave nothing between separators, as in
        /// "6;21000006;10000006;Krótka;;;;".
        /// </summary>
        static string Wiersz(DataGridView g, int r) => string.Join(";", Enumerable.Range(0, g.ColumnCount).Select(c => g[c, r].Value));
        static string[] Wiersze(DataGridView g) => Enumerable.Range(0, g.RowCount).Select(r => Wiersz(g, r)).ToArray();

        void OtworzListe(string plik)
        {
            Zakladka("tabListy");
            // The handler must be registered before the click, because the file dialog opens
            // modally inside it.
            obsluga["DialogForm"] = Plik(plik);
            Klik("btOtworzListe");
        }

        /// <summary>
        /// The header line of a .15t list, written after the line with the list name.
        /// </summary>
        const string Naglowek = "ID   Nr   Radio   Ulica   Nr   Nazwisko   Imie   Miasto\r\n";

        // ---- lists ----

        [Fact]
        public void ListNewOpenAppendAddEditDeleteRestoreSaveSaveAs()
        {
            // Layout is the list name, the header, then records. The blank line is skipped, and a
            // record starting with '#' counts as deleted: it goes to skasowaneRekordy, not into
            // the grid.
            string a = P("a.15t", "Lista A\r\n" + Naglowek + "\r\n1;21000001;10000001;Polna;1;Kowalski;Jan;Opole\r\n" +
                                  "2;21000002;10000002;Polna;2;Nowak;Anna;Opole\r\n#3;21000003;10000003;Lesna;3;Zet;Ewa;Opole\r\n");
            // Radio 10000001 is also on list A, so after appending, the list holds a repeated
            // radio number at rows 0 and 3.
            string b = P("b.15t", "Lista B\r\n" + Naglowek + "4;21000004;10000004;Lipowa;4;Lis;Olga;Nysa\r\n5;21000005;10000001;Lipowa;5;Kot;Piotr;Nysa\r\n");
            string c = Path.Combine(dir, "c.15t");
            Okno();
            DataGridView lista = okno.gvLista;

            OtworzListe(a);
            Assert.Equal(new[] { "1;21000001;10000001;Polna;1;Kowalski;Jan;Opole", "2;21000002;10000002;Polna;2;Nowak;Anna;Opole" }, Wiersze(lista));
            Assert.Equal("a.15t", K<TextBox>("tbPlik").Text);
            Assert.StartsWith("#3;21000003", okno.skasowaneRekordy);

            // Append: "save the current list first?" No; the repeated radio number is reported and marked red.
            obsluga[okno.ed("langZapisacZmianyPrzedOtwarciem")] = Odpowiedz(DialogResult.No);
            obsluga["DialogForm"] = Plik(b);
            Klik("btOtworzDoDodania");
            // Appending keeps A's two rows and A's name, and adds B's two rows.
            Assert.Equal(4, lista.RowCount);
            Assert.Equal("Lista A", K<TextBox>("edNazwaListy").Text);
            Assert.Contains(okno.ed("langNaLiscieObecneZdublowaneRekordy"), komunikaty);
            Assert.Equal(Color.Red, lista[2, 0].Style.ForeColor);
            Assert.Equal(Color.Red, lista[2, 3].Style.ForeColor);
            Assert.Equal(Color.Black, lista[2, 1].Style.ForeColor);

            obsluga["formDodajWodomierz"] = f =>
            {
                // Year "21" and meter number "000006" are joined into 21000006, as shown in the
                // grid.
                K<TextBox>(f, "tbID").Text = "6"; K<TextBox>(f, "tbRok").Text = "21"; K<TextBox>(f, "tbNrWodomierza").Text = "000006";
                K<TextBox>(f, "tbRadio").Text = "10000006"; K<TextBox>(f, "tbUlica").Text = "Krótka";
                K<Button>(f, "btZapisz").PerformClick();
            };
            Klik("btDodajWodomierz");
            Assert.Equal("6;21000006;10000006;Krótka;;;;", Wiersz(lista, 4));
            Assert.True(okno.bylaZmiana);

            // Edit works on the current row, here row 1.
            lista.CurrentCell = lista[0, 1];
            obsluga["formDodajWodomierz"] = f => { K<TextBox>(f, "tbNazwisko").Text = "Nowakowska"; K<Button>(f, "btZapisz").PerformClick(); };
            Klik("btEdytuj");
            Assert.Equal("2;21000002;10000002;Polna;2;Nowakowska;Anna;Opole", Wiersz(lista, 1));

            // Delete: the selected row is written to the list file with '#' and read back as deleted.
            lista.ClearSelection();
            // Row 2, which holds record 4, is made both current and selected, so the delete takes
            // exactly that row.
            lista.CurrentCell = lista[0, 2];
            lista.Rows[2].Selected = true;
            obsluga[okno.ed("langCzyNapewnoUsunac")] = Odpowiedz(DialogResult.Yes);
            Klik("btUsunWodomierz");
            // Five rows before the delete (four after appending plus the added one), four after.
            Assert.Equal(4, lista.RowCount);
            Assert.DoesNotContain(Wiersze(lista), w => w.Contains("Lis;"));
            // Deletion writes the '#' line to the list file at once, before any save.
            Assert.Contains("#4;21000004;10000004;Lipowa;4;Lis;Olga;Nysa", File.ReadAllLines(a));
            Assert.Contains("#4;21000004", okno.skasowaneRekordy);

            obsluga["formOdzyskajDane"] = f =>
            {
                CheckedListBox l = Kontrolki(f).OfType<CheckedListBox>().First();
                l.SetItemChecked(l.Items.Cast<object>().ToList().FindIndex(x => x.ToString().Contains("Lis")), true);
                K<Button>(f, "btOdzyskaj").PerformClick();
            };
            Klik("btOdzyskSkasowanych");
            // The restored record is added at the end of the grid and leaves the deleted set,
            // while #3 stays deleted.
            Assert.Equal("4;21000004;10000004;Lipowa;4;Lis;Olga;Nysa", Wiersz(lista, 4));
            Assert.DoesNotContain("#4;", okno.skasowaneRekordy);
            Assert.Contains("#3;", okno.skasowaneRekordy);

            Klik("btZapisz");
            string[] plik = File.ReadAllLines(a);
            Assert.StartsWith("Lista A", plik[0]);
            Assert.Contains("4;21000004;10000004;Lipowa;4;Lis;Olga;Nysa", plik);
            Assert.Contains("#3;21000003;10000003;Lesna;3;Zet;Ewa;Opole", plik);
            // Saving writes both live and deleted records and clears bylaZmiana.
            Assert.False(okno.bylaZmiana);

            // Save as a new file; saving as onto an existing one is refused.
            obsluga["DialogForm"] = Plik(c);
            Klik("btZapiszListe");
            Assert.Equal("c.15t", K<TextBox>("tbPlik").Text);
            string[] zapisane = Wiersze(lista);
            string tresc = File.ReadAllText(c);
            // The dialog offers c.15t again. It now exists, so the save is refused and the file
            // stays byte for byte the same.
            Klik("btZapiszListe");
            Assert.Contains(okno.ed("langNieMoznaZapisacNaIstniejacyPlik"), komunikaty);
            Assert.Equal(tresc, File.ReadAllText(c));

            // New list (the current one is saved first), then the saved one opens as it was.
            obsluga[okno.ed("langNowaLista")] = Odpowiedz(DialogResult.Yes);
            // Answering Yes saves the current list before the grid and the file name are cleared.
            Klik("btNowaLista");
            Assert.Equal(0, lista.RowCount);
            Assert.Equal("", K<TextBox>("tbPlik").Text);
            OtworzListe(c);
            // Reopening the saved file gives the rows captured before the new list was started.
            Assert.Equal(zapisane, Wiersze(lista));
            Assert.Empty(bledy);
        }

        // The first line carries the list's transmission password after '|' (12 hex digits); a list with its
        // own password is announced, used for saving, and SortOFF locks sorting.
        [Fact]
        public void ListPasswordLine()
        {
            // The password is the 12 hex digits after '|', and the header line ends in " SortOFF".
            string h = P("h.15t", "Lista H|A1B2C3D4E5F6\r\n" + Naglowek.TrimEnd() + " SortOFF\r\n7;21000007;10000007;Polna;7;Lis;Jan;Opole\r\n");
            string a = P("a.15t", "Lista A\r\n" + Naglowek + "1;21000001;10000001;Polna;1;Kowalski;Jan;Opole\r\n");
            Okno();
            OtworzListe(h);
            Assert.Contains(okno.ed("langKomunikatObecnaLista"), komunikaty);
            Assert.Equal("Lista H", K<TextBox>("edNazwaListy").Text);
            Assert.Equal(DataGridViewColumnSortMode.NotSortable, okno.gvLista.Columns[0].SortMode);
            obsluga["DialogForm"] = Plik(Path.Combine(dir, "h2.15t"));
            Klik("btZapiszListe");
            string[] plik = File.ReadAllLines(Path.Combine(dir, "h2.15t"));
            // Save as keeps the list's password and its SortOFF header.
            Assert.Equal("Lista H|A1B2C3D4E5F6", plik[0]);
            Assert.Contains(" SortOFF", plik);

            // A list without a password drops the previous list's one: the program's own (none) is saved.
            komunikaty.Clear();
            obsluga[okno.ed("langZapisacZmianyPrzedOtwarciem")] = Odpowiedz(DialogResult.No);
            OtworzListe(a);
            Assert.DoesNotContain(okno.ed("langKomunikatObecnaLista"), komunikaty);
            // A list without SortOFF makes the columns sortable again.
            Assert.Equal(DataGridViewColumnSortMode.Automatic, okno.gvLista.Columns[0].SortMode);
            obsluga["DialogForm"] = Plik(Path.Combine(dir, "a2.15t"));
            Klik("btZapiszListe");
            // A list without its own password is saved with the program's password, here twelve
            // zeros.
            Assert.Equal("Lista A|000000000000", File.ReadAllLines(Path.Combine(dir, "a2.15t"))[0]);
            Assert.Empty(bledy);
        }

        // Radio numbers of 8 characters (9 with a trailing T for TXE) repeated on the list are marked red;
        // shorter numbers take no part, and 12345678 differs from 12345678T.
        [Fact]
        public void DuplicateRadioNumbersMarked()
        {
            string[] radia = { "12345678", "12345678", "12345678T", "87654321", "1234567", "1234567", "12345678T" };
            // Record i is "i;2100000i;radio;Polna;i;A;B;C", which puts the radio number in grid
            // column 2.
            string l = P("d.15t", "Lista D\r\n" + Naglowek + string.Concat(radia.Select((r, i) => i + ";2100000" + i + ";" + r + ";Polna;" + i + ";A;B;C\r\n")));
            Okno();
            OtworzListe(l);
            // The duplicate message is shown once, however many duplicates there are.
            Assert.Single(komunikaty, okno.ed("langNaLiscieObecneZdublowaneRekordy"));
            // Rows 0-1 share 12345678 and rows 2 and 6 share 12345678T. Row 3 is unique, and rows
            // 4-5 have only 7 characters, so those rows stay uncoloured.
            Assert.Equal(new[] { true, true, true, false, false, false, true },
                         Enumerable.Range(0, 7).Select(r => okno.gvLista[2, r].Style.ForeColor == Color.Red).ToArray());
        }

        // ---- import from CSV ----

        const string Csv = "\"Nr\";\"Radio\";\"Ulica\";\"Dom\";\"Nazwisko\";\"Imię\";\"Miasto\";\"Lp\"\r\n" +
                           "21000011;1234;Łąkowa;3;Żak;Józef;Łódź;11\r\n21000012;00001235;Łąkowa;1;Ćma;Anna;Łódź;12\r\n\r\n" +
                           "21000013;00001236;Źródlana;7;Bąk;Ewa;Łódź;13\r\n";

        /// <summary>
        /// Combo boxes in CSV column order. Selecting index i + 1 maps CSV column i to each field,
        /// since index 0 is "-", so the eighth column, Lp, becomes the ID.
        /// </summary>
        static readonly string[] Kolumny = { "cbKolumnaNrWodomierza", "cbKolumnaRadioNr", "cbKolumnaUlica", "cbKolumnaNr", "cbKolumnaNazwisko", "cbKolumnaImie", "cbKolumnaMiasto", "cbKolumnaID" };

        [Fact]
        public void ImportCsvMappedPreviewToListAndOneClick()
        {
            // Written in Windows-1250 and read with the matching encoding option, so the Polish
            // letters survive.
            string csv = P("imp.csv", Csv, Win1250);
            Okno();
            Zakladka("tabImport");
            K<RadioButton>("rbKodowanieImportWin").Checked = true;
            obsluga["DialogForm"] = Plik(csv);
            Klik("btOtworzPlikDoImportu");
            Assert.Equal(csv, K<TextBox>("tbPlikDoImportu").Text);
            // Each column list shows "-", then the two-digit column index and the header with its
            // quotes removed.
            Assert.Equal(new object[] { "-", "00 Nr", "01 Radio", "02 Ulica", "03 Dom", "04 Nazwisko", "05 Imię", "06 Miasto", "07 Lp" },
                         K<ComboBox>("cbKolumnaImie").Items.Cast<object>().ToArray());
            for (int i = 0; i < Kolumny.Length; i++) K<ComboBox>(Kolumny[i]).SelectedIndex = i + 1;
            Klik("btImportPodglad");
            // Preview order is ID, Nr, Radio, street, house, surname, first name, city. Radio 1234
            // is padded to 00001234, and the blank line adds no row.
            string[] oczekiwane = { "11;21000011;00001234;Łąkowa;3;Żak;Józef;Łódź", "12;21000012;00001235;Łąkowa;1;Ćma;Anna;Łódź",
                                    "13;21000013;00001236;Źródlana;7;Bąk;Ewa;Łódź" };
            Assert.Equal(oczekiwane, Wiersze(K<DataGridView>("gvPodglad")));
            // Moving the preview to the list also switches to tab index 2.
            Klik("btPrzerzucDoListy");
            Assert.Equal(oczekiwane, Wiersze(okno.gvLista));
            Assert.Equal(2, Zakladka());
            Zakladka("tabImport");
            // The one-click import on the Start tab uses this saved column layout.
            Klik("btZapiszKolumnyDoImportu");

            // Start tab, one click: the file with the saved column layout, to the list and into the readings.
            Zakladka("tabStart");
            Klik("btImportujListeDoOdczytow");
            // The one-click import appends the same three rows again, so every radio number
            // repeats and the duplicate message appears. All six rows also reach the readings grid
            // on tab index 1, with the street in column 3.
            Assert.Equal(oczekiwane.Concat(oczekiwane), Wiersze(okno.gvLista));
            Assert.Contains(okno.ed("langNaLiscieObecneZdublowaneRekordy"), komunikaty);
            Assert.Equal(6, okno.gvOdczyty.RowCount);
            Assert.Equal("Źródlana", okno.gvOdczyty[3, 2].Value);
            Assert.Equal(1, Zakladka());
            Assert.Empty(bledy);
        }

        // The predefined set chosen in the configuration (registry, read at start) shows its button on the Start
        // tab; ABB-D-001 files are Windows-1250, ';' and nine fields a line, of which the list takes eight.
        [Fact]
        public void PredefinedSetAbbD001()
        {
            // Set before Okno, because the configuration is read at start.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz)) k.SetValue("PredefinedDataFormat", "ABB-D-001");
            // The last line has no line end and is still imported. The header line adds no row,
            // and the ninth field, Trasa, is dropped.
            string csv = P("abb.csv", "ID;Nr;Radio;Ulica;Nr;Nazwisko;Imie;Miasto;Trasa\r\n31;21000031;00003131;Ogrodowa;1;Wąs;Jan;Kęty;T1\r\n" +
                                      "32;21000032;00003132;Ogrodowa;2;Lis;Ala;Kęty;T1", Win1250);
            Okno();
            Zakladka("tabStart");
            Assert.True(K<Button>("btWczytajPredefiniowane").Visible);
            obsluga["DialogForm"] = Plik(csv);
            Klik("btWczytajPredefiniowane");
            Assert.Equal(new[] { "31;21000031;00003131;Ogrodowa;1;Wąs;Jan;Kęty", "32;21000032;00003132;Ogrodowa;2;Lis;Ala;Kęty" }, Wiersze(okno.gvLista));
            Assert.Equal(2, okno.gvOdczyty.RowCount);
            Assert.Equal(1, Zakladka());
            // An exception text in any MessageBox would mean a failed read.
            Assert.DoesNotContain(komunikaty, m => m.Contains("Exception"));
            Assert.Empty(bledy);
        }

        // A line too short for the mapped columns ends the preview with the error shown, keeping the rows before
        // it; a file read in the wrong encoding (UTF-8 as Unicode) has no line end and gives one garbled header.
        [Fact]
        public void ImportBadRowAndWrongEncoding()
        {
            // The second data row keeps only three fields, fewer than the mapped columns need.
            string zly = P("zly.csv", Csv.Replace("21000012;00001235;Łąkowa;1;Ćma;Anna;Łódź;12", "21000012;00001235;Łąkowa"), Win1250);
            string utf8 = P("utf8.csv", Csv);
            Okno();
            Zakladka("tabImport");
            // UTF-8 bytes read as Unicode (UTF-16) contain no line end, so the whole file becomes
            // one garbled header field.
            K<RadioButton>("rbKodowanieImportUnicode").Checked = true;
            obsluga["DialogForm"] = Plik(utf8);
            Klik("btOtworzPlikDoImportu");
            Assert.DoesNotContain(komunikaty, m => m.Contains("Exception"));
            // Two items: "-" and that one header field.
            Assert.Equal(2, K<ComboBox>("cbKolumnaNrWodomierza").Items.Count);

            komunikaty.Clear();
            K<RadioButton>("rbKodowanieImportWin").Checked = true;
            obsluga["DialogForm"] = Plik(zly);
            Klik("btOtworzPlikDoImportu");
            // Opening the file with the short row raises no message. The error appears only at
            // preview.
            Assert.Empty(komunikaty);
            for (int i = 0; i < Kolumny.Length; i++) K<ComboBox>(Kolumny[i]).SelectedIndex = i + 1;
            Klik("btImportPodglad");
            // The exception text is shown in a MessageBox, and the preview keeps the row read
            // before the bad line.
            Assert.Contains(komunikaty, m => m.StartsWith("System.IndexOutOfRangeException"));
            Assert.Equal(new[] { "11;21000011;00001234;Łąkowa;3;Żak;Józef;Łódź" }, Wiersze(K<DataGridView>("gvPodglad")));

            // Lines ending in LF alone: the header row still fills the column lists.
            obsluga["DialogForm"] = Plik(P("lf.csv", "Nr;Radio\n21000011;1234\n", Win1250));
            Klik("btOtworzPlikDoImportu");
            // Lines ending in LF alone still split the header into its columns.
            Assert.Equal(new object[] { "-", "00 Nr", "01 Radio" }, K<ComboBox>("cbKolumnaImie").Items.Cast<object>().ToArray());
            Assert.Empty(bledy);
        }

        // ---- search, street filter, unlocking, statistics, column width ----

        void ListaWOdczytach()
        {
            // Four records. The surname searched below is on rows 1 and 3, Leśna is on row 3, and
            // row 1's long street name is used by the auto-width check.
            string l = P("s.15t", "Lista S\r\n" + Naglowek + "1;21000001;30000001;Polna;1;Kowalski;Jan;Opole\r\n" +
                                  "2;21000002;30000002;Bardzo Długa Ulica Imienia Kogoś Bardzo Ważnego;2;Nowak;Anna;Opole\r\n" +
                                  "3;21000003;30000003;Polna;3;Zet;Ewa;Opole\r\n4;21000004;30000004;Leśna;4;Nowak;Jan;Opole\r\n");
            Okno();
            OtworzListe(l);
            Zakladka("tabOdczyt");
            // Loading the list into the readings gives one reading row per record.
            Klik("btWczytaj");
            Assert.Equal(4, okno.gvOdczyty.RowCount);
        }

        [Fact]
        public void SearchReadingsAndList()
        {
            ListaWOdczytach();
            DataGridView g = okno.gvOdczyty;
            var wiersze = new List<int>();
            obsluga["formWyszukiwanie"] = f =>
            {
                // The search ignores case: the lower-case text matches the capitalised surname.
                K<TextBox>(f, "tbTekst").Text = "nowak";
                // Records the row reached after Szukaj and after each of three Next presses.
                K<Button>(f, "btSzukaj").PerformClick(); wiersze.Add(g.CurrentCell.RowIndex);
                for (int i = 0; i < 3; i++) { K<Button>(f, "btNastepny").PerformClick(); wiersze.Add(g.CurrentCell.RowIndex); }
                K<TextBox>(f, "tbTekst").Text = "xyz";
                // A text that matches nothing gives the not-found message.
                K<Button>(f, "btSzukaj").PerformClick();
                K<Button>(f, "btExit").PerformClick();
            };
            Klik("btSzukaj");
            // Next after the last match wraps without a message; the next press starts from the top.
            Assert.Equal(new[] { 1, 3, 3, 1 }, wiersze);
            Assert.Contains(okno.ed("langNieOdnaleziono"), komunikaty);

            Zakladka("tabListy");
            obsluga["formWyszukiwanie"] = f =>
            {
                // Upper case with a Polish letter still finds Leśna, on list row 3.
                K<TextBox>(f, "tbTekst").Text = "LEŚNA";
                K<Button>(f, "btSzukaj").PerformClick();
                K<Button>(f, "btExit").PerformClick();
            };
            Klik("btSzukajNaLiscie");
            Assert.Equal(3, okno.gvLista.CurrentCell.RowIndex);
            Assert.Empty(bledy);
        }

        [Fact]
        public void StreetFilterUnlockEditStatisticsAutoWidth()
        {
            ListaWOdczytach();
            DataGridView g = okno.gvOdczyty;
            ComboBox ulice = K<ComboBox>("cbSpisUlic");
            // The street list is distinct and alphabetical, so Polna appears once though two rows
            // use it.
            Assert.Equal(new object[] { "Bardzo Długa Ulica Imienia Kogoś Bardzo Ważnego", "Leśna", "Polna" }, ulice.Items.Cast<object>().ToArray());
            ulice.SelectedItem = "Polna";
            K<CheckBox>("chFiltrujUlice").Checked = true;
            // Filtering by Polna leaves IDs 1 and 3. Changing the street filters again without
            // re-checking the box.
            Assert.Equal(new object[] { "1", "3" }, Enumerable.Range(0, g.RowCount).Select(r => g[0, r].Value).ToArray());
            ulice.SelectedItem = "Leśna";
            Assert.Equal("4", g[0, 0].Value);
            Assert.Equal(1, g.RowCount);
            K<CheckBox>("chFiltrujUlice").Checked = false;
            // Unchecking the box restores all four rows.
            Assert.Equal(4, g.RowCount);

            // The padlock: locked leaves only the manual reading and the description editable.
            int cieplo = okno.odczytyTab.Columns[okno.ed("langodczytyCieplo")].Ordinal;
            Button klodka = K<Button>("btUnlockReadings");
            Assert.True(g.Columns[cieplo].ReadOnly);   // still locked after "get from list"
            Klik("btUnlockReadings");
            // Each press toggles the padlock image between 0 and 1. The second press locks again,
            // and the column becomes editable only after the third.
            Assert.Equal(1, klodka.ImageIndex);
            Klik("btUnlockReadings");
            Assert.Equal(0, klodka.ImageIndex);
            Assert.True(g.Columns[cieplo].ReadOnly);
            Klik("btUnlockReadings");
            Assert.False(g.Columns[cieplo].ReadOnly);
            for (int r = 0; r < g.RowCount; r++)
            {
                g.CurrentCell = g[cieplo, r];
                Assert.True(g.BeginEdit(true));
                // The rows get 10, 20, 30 and 40, so the sum is 100, the mean 25 and the maximum
                // 40.
                g.EditingControl.Text = (10 * (r + 1)).ToString();
                g.EndEdit();
            }
            // Leaving the last edited row commits its value to odczytyTab before the table is
            // read.
            g.CurrentCell = g[0, 0];
            Assert.Equal(new object[] { "10", "20", "30", "40" }, okno.odczytyTab.Rows.Cast<DataRow>().Select(r => r[cieplo]).ToArray());

            // Statistics are on the About tab behind the service code 77885234.
            Zakladka("tabOProgramie");
            K<TextBox>("tbOdblokowanieDev").Text = "77885234";
            Klik("btObliczStatystyki");
            // The statistics come from the manual readings just typed.
            Assert.Equal("100", K<TextBox>("tbSumaWskazan").Text);
            Assert.Equal("25", K<TextBox>("tbSrednieWskazanie").Text);
            Assert.Equal("40", K<TextBox>("tbMaksymalneWskazanie").Text);
            var wykres = K<System.Windows.Forms.DataVisualization.Charting.Chart>("chartWykres");
            Assert.Equal(new[] { 10d, 20, 30, 40 }, wykres.Series[0].Points.Select(p => p.YValues[0]).ToArray());

            Zakladka("tabOdczyt");
            // Column 3 holds the street, and auto width must fit row 1's long street name.
            int szerokosc = g.Columns[3].Width;
            Klik("btAutoWidth");
            Assert.True(g.Columns[3].Width > szerokosc);
            Assert.True(g.Columns[3].Width >= TextRenderer.MeasureText((string)g[3, 1].Value, g.Font).Width);
            Assert.Empty(bledy);
        }
    }
}
