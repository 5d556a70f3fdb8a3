using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NPOI.XSSF.UserModel;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Saving readings (HydroCal CSV, HydrolinkOnline XLSX, Office XML, Weles 3), modules not on the list, printing the
    // list, QR labels and quick add, through frmMain as the user drives it. The window's modal dialogs (file dialogs,
    // month choice, prompt, print preview) are answered from a timer, as the user would answer them.
    [Collection("MainWindow")]
    public class ExportTests : IDisposable
    {
        const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly string Dane = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal");
        static readonly string[] PlikiDanych = { "bufor.raw", "kamstrup_bufor.txt", "kamstrup_klucze.txt", "bledy.log" };
        static readonly string[] Ustawienia = { "language", "defaultReadingsFormat", "ColumnsForCSV", "outlistedVisible", "ReadingsSaveDefaulMeter" };

        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-eksport-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, byte[]> pliki = new Dictionary<string, byte[]>();
        readonly Dictionary<string, object> rejestr = new Dictionary<string, object>();
        readonly CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
        readonly System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 150 };
        readonly Queue<Func<Form, bool>> kroki = new Queue<Func<Form, bool>>();
        readonly List<string> komunikaty = new List<string>();   // message boxes and dialogs no step was waiting for
        frmMain okno;

        public ExportTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string p in PlikiDanych)
                pliki[p] = File.Exists(Path.Combine(Dane, p)) ? File.ReadAllBytes(Path.Combine(Dane, p)) : null;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
            {
                foreach (string u in Ustawienia) rejestr[u] = k.GetValue(u);
                k.SetValue("language", "pl");
                k.DeleteValue("ColumnsForCSV", false);
                k.DeleteValue("outlistedVisible", false);
            }
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            zegar.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                if (f.GetType().Name == "MessageBoxForm" || kroki.Count == 0)
                {
                    komunikaty.Add(Tekst(f));
                    f.Close();
                }
                else if (kroki.Peek()(f)) kroki.Dequeue();
            };
            zegar.Start();
        }

        public void Dispose()
        {
            zegar.Dispose();
            if (okno != null) okno.Dispose();
            foreach (var p in pliki)
                if (p.Value == null) File.Delete(Path.Combine(Dane, p.Key)); else File.WriteAllBytes(Path.Combine(Dane, p.Key), p.Value);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                foreach (var u in rejestr)
                    if (u.Value == null) k.DeleteValue(u.Key, false); else k.SetValue(u.Key, u.Value);
            Thread.CurrentThread.CurrentCulture = kultura;
            Directory.Delete(dir, true);
        }

        // ---- the window and its controls ----

        T Pole<T>(string nazwa) => (T)typeof(frmMain).GetField(nazwa, Wszystkie).GetValue(okno);


        static T Kontrolka<T>(Form f, string nazwa = null) where T : Control =>
            Kontrolki(f).OfType<T>().First(c => nazwa == null || c.Name == nazwa);

        void Okno()
        {
            okno = new frmMain();
            okno.Show();
            Pompuj(300);
        }

        // A click as the user makes it: its tab brought to the front first (a hidden button takes no click).
        void Klik(string przycisk)
        {
            Button b = Pole<Button>(przycisk);
            for (Control c = b; c != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            Application.DoEvents();
            b.PerformClick();
            Application.DoEvents();
        }

        // The file dialog: the path typed as the file name, then Open/Save.
        Func<Form, bool> Plik(string sciezka) => f => { WpiszPlik(f, sciezka); return true; };

        string Lista(int ile)
        {
            var sb = new StringBuilder("Blok 7\nID   Nr   Radio\n\n");
            for (int i = 1; i <= ile; i++)
                sb.Append(i + ";23" + (12300 + i) + ";" + (10000000 + i) + ";Polna;" + i + ";Kowalski;Jan;" + (i == 2 ? "Sopot" : "Gdańsk") + "\n");
            string plik = Path.Combine(dir, "lista" + ile + ".15t");
            File.WriteAllText(plik, sb.ToString());
            return plik;
        }

        // Lists tab: Open from file, then the Readings tab: get from list.
        void WczytajListe(int ile)
        {
            kroki.Enqueue(Plik(Lista(ile)));
            Klik("btOtworzListe");
            Klik("btWczytaj");
            Assert.Equal(ile, okno.odczytyTab.Rows.Count);
        }

        // The heat readings as the assignment of readings puts them in the table.
        void Odczyty()
        {
            DataTable t = okno.odczytyTab;
            for (int i = 0; i < t.Rows.Count; i++)
            {
                t.Rows[i][okno.ed("langodczytyCieplo")] = (12.5 + i).ToString(CultureInfo.InvariantCulture);
                t.Rows[i][okno.ed("langodczytyCieploHistoria1")] = (10 + i).ToString();
            }
            t.Rows[0][okno.ed("langodczytyDataCzas")] = "2024.03.15 12:30:00";
        }

        void Zapisz(int format, string plik, Func<Form, bool> miesiac = null)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(okno.kluczRejestru, true))
                k.SetValue("defaultReadingsFormat", format.ToString());   // the dialog opens on the format saved last
            kroki.Enqueue(Plik(plik));
            if (miesiac != null) kroki.Enqueue(miesiac);
            Klik("btZapiszOdczyty");
            Assert.Empty(kroki);
        }

        // FWybierzMiesiac: a month (rb0 current, rb1..rb13 history), the index field and the date, then Select.
        static Func<Form, bool> Miesiac(string miesiac, bool nrCieplomierza, DateTime? data = null) => f =>
        {
            Kontrolka<RadioButton>(f, miesiac).Checked = true;
            Kontrolka<RadioButton>(f, nrCieplomierza ? "rbIndexNrCieplomierza" : "rbIndexNrModulu").Checked = true;
            if (data.HasValue)
            {
                Kontrolka<RadioButton>(f, "rbDataOdczytuWskazana").Checked = true;
                Kontrolka<DateTimePicker>(f).Value = data.Value;
            }
            Kontrolka<Button>(f, "btWybierz").PerformClick();
            return true;
        };

        string Dzis => DateTime.Now.ToString("yyyy-MM-dd");

        [Fact]
        public void ReadingsSavedInEachFormat()
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\Hydrocal"))
                k.SetValue("ColumnsForCSV", "00;02;07;08");   // the columns chosen on the settings tab
            Okno();
            WczytajListe(3);
            Odczyty();
            okno.gvOdczyty.ClearSelection();
            okno.gvOdczyty.Rows[0].Selected = true;
            okno.gvOdczyty.Rows[2].Selected = true;
            Pole<CheckBox>("chZaznaczone").Checked = true;
            Pole<TextBox>("tbSeparator").Text = ",";
            Pole<RadioButton>("rbWin").Checked = true;

            // HydroCal CSV: the chosen columns of the selected rows, Windows-1250 (Polish, "Windows")
            string csv = Path.Combine(dir, "odczyty.csv");
            Zapisz(1, csv);
            string nl = Environment.NewLine;
            string oczekiwany = "\"ID\",\"Nr radia\",\"Miasto\",\"Energia cieplna\"" + nl + "1,10000001,Gdańsk,12.5" + nl + "3,10000003,Gdańsk,14.5" + nl;
            Assert.Equal(oczekiwany.Substring(0, oczekiwany.Length - 1), File.ReadAllText(csv, Encoding.GetEncoding(1250)));
            Assert.Contains((byte)0xF1, File.ReadAllBytes(csv));   // "ń" in Windows-1250

            // HydrolinkOnline XLSX: the embedded template's first two rows, then one row per meter
            string xlsx = Path.Combine(dir, "hydrolink.xlsx");
            Zapisz(2, xlsx);
            using (FileStream fs = File.OpenRead(xlsx))
            {
                var arkusz = new XSSFWorkbook(fs).GetSheetAt(0);
                Assert.Equal(4, arkusz.LastRowNum);
                var w = arkusz.GetRow(3);
                Assert.Equal(2, w.GetCell(0).NumericCellValue);   // ID
                Assert.Equal("Polna", w.GetCell(1).StringCellValue);
                Assert.Equal("Sopot", w.GetCell(5).StringCellValue);
                Assert.Equal(2312302, w.GetCell(6).NumericCellValue);   // meter number
                Assert.Equal("10000002", w.GetCell(7).StringCellValue);   // radio number, as text
                Assert.Equal(13.5, w.GetCell(13).NumericCellValue);   // heat
            }

            // Office XML: the selection is cleared by the saves before, so select again
            okno.gvOdczyty.Rows[1].Selected = true;
            okno.gvOdczyty.Rows[0].Selected = false;
            okno.gvOdczyty.Rows[2].Selected = false;
            string xml = Path.Combine(dir, "odczyty.xml");
            Zapisz(3, xml);
            string tresc = File.ReadAllText(xml, Encoding.GetEncoding(1250));
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"windows-1250\"?>", tresc);
            Assert.Equal(2, tresc.Split(new[] { "<ss:Row" }, StringSplitOptions.None).Length - 1);   // headers + 1 row
            Assert.Contains("<ss:Data ss:Type=\"String\">Sopot</ss:Data>", tresc);
            Assert.Contains("<ss:Data ss:Type=\"String\">13.5</ss:Data>", tresc);

            // Weles 3: the month dialog, previous month by module number, dates from the readings
            string weles = Path.Combine(dir, "weles.csv");
            Zapisz(4, weles, Miesiac("rb1", false));
            Assert.Equal("MIE\tNR\tTYP\tWAR\tDATA\n" +
                         "1\t10000001\tCO\t10.000000\t2024-03-15\n" +
                         "2\t10000002\tCO\t11.000000\t" + Dzis + "\n" +
                         "3\t10000003\tCO\t12.000000\t" + Dzis + "\n", File.ReadAllText(weles, Encoding.Unicode));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(okno.kluczRejestru))
                Assert.Equal("4", k.GetValue("defaultReadingsFormat"));   // remembered for the next save
            Assert.True(Pole<CheckBox>("chPauzaPrzypisan").Enabled);
            Assert.Empty(komunikaty.Skip(1));   // only the start-up notice
        }

        [Fact]
        public void WelesTakesCurrentValueMeterNumberAndChosenDate()
        {
            Okno();
            WczytajListe(2);
            okno.odczytyTab.Rows[0][okno.ed("langodczytyCieplo")] = "7.25";
            string weles = Path.Combine(dir, "weles.csv");
            Zapisz(4, weles, Miesiac("rb0", true, new DateTime(2024, 1, 31)));
            // the meter number in place of the module number; an empty reading is written as 0
            Assert.Equal("MIE\tNR\tTYP\tWAR\tDATA\n1\t2312301\tCO\t7.250000\t2024-01-31\n2\t2312302\tCO\t0.000000\t2024-01-31\n",
                File.ReadAllText(weles, Encoding.Unicode));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(okno.kluczRejestru))
                Assert.Equal("1", k.GetValue("ReadingsSaveDefaulMeter"));   // the index field offered next time
        }

        [Fact]
        public void EmptyGridsRefuseSavingPrintingAndLabels()
        {
            Okno();
            komunikaty.Clear();
            Klik("btZapiszOdczyty");   // no readings: no save dialog
            Klik("btZapiszSpozaListy");
            Klik("btPrint");           // empty list: no preview
            Assert.Empty(komunikaty);

            Pole<TextBox>("tbOdblokowanieDev").Text = "prgBM@1";
            Application.DoEvents();
            Klik("btQR");              // no rows selected
            Assert.Equal(new[] { "Zaznacz jakieś rekordy" }, komunikaty);
        }

        static byte[] Pakiet(uint nr)
        {
            byte[] b = { 0x1E, 0x44, 0xB4, 0x09, 0, 0, 0, 0, 0x04, 0x04, 0x7A, 0x21, 0x00, 0x00, 0x00, 0x0C, 0x06, 0x34, 0x12, 0x00, 0x00 };
            BitConverter.GetBytes(nr).CopyTo(b, 4);
            return b;
        }

        [Fact]
        public void ModulesNotOnListRegisteredSavedAndMovedToList()
        {
            Okno();
            WczytajListe(2);
            DataGridView spoza = Pole<DataGridView>("gvSpozaListy");
            Pole<CheckBox>("chRejestrujSpozaListy").Checked = true;
            // readings arrive as the receiver's packets reach the buffer; the readings timer assigns them
            object comm = Pole<object>("comm");
            foreach (uint nr in new uint[] { 0x20000001, 0x10000001, 0x20000002 })
                ((CommunicationManager)comm).DodajDoListy(nr.ToString("X8"), Pakiet(nr), "FFFF00000000", "FFFF 00000000");
            Pompuj(1500);
            Assert.Equal(new[] { "20000001", "20000002" }, spoza.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));

            string csv = Path.Combine(dir, "spoza.csv");
            kroki.Enqueue(Plik(csv));
            Klik("btZapiszSpozaListy");
            string[] linie = File.ReadAllLines(csv);
            Assert.Equal(string.Join("   ", spoza.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)), linie[0]);
            Assert.Equal("20000002;0;" + spoza[2, 1].Value + ";1E44B4090200002004047A210000000C0634120000", linie[2]);

            // one to the list: the meter form filled in and saved; the list goes to the readings again
            spoza.CurrentCell = spoza[0, 0];
            kroki.Enqueue(f =>
            {
                Kontrolka<TextBox>(f, "tbNrWodomierza").Text = "54321";
                Kontrolka<TextBox>(f, "tbNazwisko").Text = "Zieliński";
                Kontrolka<Button>(f, "btZapisz").PerformClick();
                return true;
            });
            Klik("btNieskojarzonyDoListy");
            Assert.Equal(3, okno.gvLista.RowCount);
            Assert.Equal("20000001", okno.gvLista[2, 2].Value);
            Assert.Equal("Zieliński", okno.odczytyTab.Rows[2][5]);
            Assert.Equal(new[] { "20000002" }, spoza.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));

            // all the rest to the readings
            Klik("btPrzerzucWszystkie");
            Assert.Equal(0, spoza.RowCount);
            Assert.Equal("20000002", okno.odczytyTab.Rows[3][2]);

            // hide and show the panel: hiding stops the registering
            Panel panel = Pole<Panel>("panSpozaListy");
            Klik("btPrzelaczSpozaListy");
            Assert.False(panel.Visible);
            Assert.False(Pole<CheckBox>("chRejestrujSpozaListy").Checked);
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(okno.kluczRejestru))
                Assert.Equal("0", k.GetValue("outlistedVisible"));
            Klik("btPrzelaczSpozaListy");
            Assert.True(panel.Visible);
        }

        [Fact]
        public void ListPrintPreviewShowsPagesAndPrinterDialog()
        {
            Okno();
            kroki.Enqueue(Plik(Lista(60)));
            Klik("btOtworzListe");
            PrintDocument dokument = Pole<PrintDocument>("printDocument1");
            var strony = new List<Rectangle>();
            dokument.PrintPage += (s, e) => { if (e.PageSettings.Landscape) strony.Add(e.MarginBounds); };
            PreviewPageInfo[] podglad = null;
            int naglowek = 0;
            bool drukarka = false;
            kroki.Enqueue(f =>
            {
                // Mono's PrintPreviewControl keeps the pages it rendered in page_infos
                var kontrolka = Kontrolka<PrintPreviewControl>(f);
                podglad = (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", Wszystkie).GetValue(kontrolka);
                if (podglad == null) return false;   // until the first paint has rendered them
                naglowek = ((Bitmap)podglad[1].Image).GetPixel(15, 15).ToArgb();
                // the preview's Print button prints the document (Mono's button only writes "do print here")
                f.BeginInvoke(new Action(() => ((PrintPreviewDialog)f).Document.Print()));
                return true;
            });
            kroki.Enqueue(f =>
            {
                if (f is PrintPreviewDialog) return false;   // until the printer dialog is up
                drukarka = Kontrolki(f).OfType<ComboBox>().Any(c => c.Text == new PrinterSettings().PrinterName);
                Kontrolki(f).OfType<Button>().First(b => b.DialogResult == DialogResult.Cancel).PerformClick();
                return true;
            });
            kroki.Enqueue(f => { f.Close(); return true; });
            Klik("btPrint");

            Assert.Empty(kroki);
            Assert.Equal(2, podglad.Length);   // 60 rows on two A4 landscape pages
            Assert.Equal(new Size(826, 1169), podglad[0].PhysicalSize);
            Assert.Equal(new Rectangle(100, 100, 969, 626), strony[0]);
            Assert.Equal(Color.LightGray.ToArgb(), naglowek);   // the header on each page
            Assert.True(drukarka);
            Assert.Equal(0, Pole<int>("i"));   // the next preview starts at row 0 again
            Assert.True(Pole<bool>("pierwszeWywolanieWydruku"));
        }

        [Fact]
        public void QrLabelsPdfForSelectedMeters()
        {
            Okno();
            WczytajListe(25);
            Assert.False(Pole<Button>("btQR").Visible);
            Pole<TextBox>("tbOdblokowanieDev").Text = "prgBM@1";   // service code
            Application.DoEvents();
            Assert.True(Pole<Button>("btQR").Visible);
            okno.gvOdczyty.SelectAll();
            string pdf = Path.Combine(dir, "etykiety.pdf");
            kroki.Enqueue(f => { Kontrolka<TextBox>(f).Text = "Blok 7"; ((Button)f.AcceptButton).PerformClick(); return true; });
            kroki.Enqueue(Plik(pdf));
            try { Klik("btQR"); }
            catch (Win32Exception) { }   // Mono 6.8 opens no document with Process.Start (mono/mono#17204)
            Assert.Empty(kroki);
            var dokument = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            Assert.Equal(2, dokument.PageCount);   // 20 numbers on a label, then 5
            Assert.Equal(200, dokument.Pages[1].Width.Point);
        }

        [Fact]
        public void QuickAddOfRadioNumbers()
        {
            Okno();
            Pole<TextBox>("tbOdblokowanieDev").Text = "prgBM@1";
            Application.DoEvents();
            Klik("btPrgDodawanie");
            Form dodawanie = Pole<Form>("DodawanieForm");
            TextBox pole = Kontrolka<TextBox>(dodawanie);
            foreach (string nr in new[] { "12-345", "10000002", "123 45", "abc" })
            {
                pole.Text = nr;
                typeof(Control).GetMethod("OnKeyDown", Wszystkie).Invoke(pole, new object[] { new KeyEventArgs(Keys.Return) });
                Pompuj(400);
            }
            Assert.Equal(new[] { "1|00012345|00012345", "2|10000002|10000002" },
                okno.gvLista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value));
            Assert.Equal(new[] { "1|00012345|00012345", "2|10000002|10000002" },
                okno.odczytyTab.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]));
            Assert.Equal("Numer obecny na liście", komunikaty.Last());   // "123 45" is 00012345 again
            dodawanie.Close();
        }
    }
}
