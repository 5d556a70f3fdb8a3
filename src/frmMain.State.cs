/*
 * Holds the main form's shared state and brings it up at start: paths, grid column indices and
 * flags that other parts of frmMain read and write. The constructor runs a fixed sequence: create
 * comm, ensure the data folder and registry keys exist, read settings from the registry into
 * controls, load the saved buffers and key store, and only then clear the loading flag. The rest
 * keeps settings in the registry (column widths, programming defaults as numbered "name=value"
 * strings), fills and filters the street list, loads buffer files into comm.listaOdczytow and
 * hashes the transmission password into six bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using PCComm.Models;

namespace PCComm
{
    public partial class frmMain : Form
    {
        #region stan

        // Klucz ustawień programu w HKEY_CURRENT_USER (z uprawnieniami administratora klucz aktywacji idzie do HKLM).
        public readonly string kluczRejestru = @"Software\Hydrocal";

        // Pliki programu w katalogu danych WelnoTix, tak jak Outbox i Frc.
        private static readonly string katalogProgramu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix", "Hydrocal");
        /// <summary>
        /// Parent of katalogProgramu, so it holds the program folder and its sibling folders.
        /// </summary>
        private readonly string updatesDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WelnoTix");
        /// <summary>
        /// Read at start when present. Its first line is a header that wczytajPlikBufora skips.
        /// </summary>
        private readonly string plikBufora = Path.Combine(katalogProgramu, "bufor.raw");
        private readonly string plikBledow = Path.Combine(katalogProgramu, "bledy.log");
        /// <summary>
        /// This file and plikKluczyKamstrup are optional: when either is absent the constructor
        /// builds an empty object instead.
        /// </summary>
        private readonly string plikBuforaKamstrup = Path.Combine(katalogProgramu, "kamstrup_bufor.txt");
        private readonly string plikKluczyKamstrup = Path.Combine(katalogProgramu, "kamstrup_klucze.txt");
        private readonly string update_patch_pl = "http://www.vendor.example/updates/pl/";
        private readonly string update_patch_en = "http://www.vendor.example/updates/en/";

        // Kolumny gvLista.
        private const int colZarzadzanieID = 0;
        /// <summary>
        /// colZarzadzanieUlica is also used as an index into odczytyTab rows and columns, so that
        /// table's street column must sit at index 3 as well.
        /// </summary>
        private const int colZarzadzanieNrWodomierza = 1;
        private const int colZarzadzanieRadioNR = 2;
        private const int colZarzadzanieUlica = 3;
        private const int colZarzadzanieNr = 4;
        private const int colZarzadzanieNazwisko = 5;
        private const int colZarzadzanieImie = 6;
        private const int colZarzadzanieMiasto = 7;
        // Kolumny gvOdczyty: odczytyRadio, odczytyAlarmy, odczytyAlarmBaterii, odczytyAlarmPlomby, odczytyAlarmCzujnika, odczytyAlarmWsteczny.
        private const int kolumnaRadio = 2;
        /// <summary>
        /// The five alarm columns are consecutive, 16 to 20.
        /// </summary>
        private const int kolumnaAlarm = 16;
        private const int kolumnaAlarmBaterii = 17;
        private const int kolumnaAlarmOtwarcia = 18;
        private const int kolumnaAlarmSensora = 19;
        private const int kolumnaAlarmWsteczny = 20;

        /// <summary>
        /// Matches the eight language codes and eight radio buttons in OdczytajRejestr.
        /// </summary>
        private const int liczbaJezykow = 8;
        // Szerokość grHasloSzyfrowaniaTransmisji zwiniętej i z panelUstawHaslo (131 + 365 + margines).
        private const int rozmiarSkurczony = 155;
        /// <summary>
        /// 131 + 365 = 496, so 502 leaves a 6-pixel margin.
        /// </summary>
        private const int rozmiarRozkurczony = 502;
        private const string separatorImport = "^";

        // Aktywacja
        public string numerID = "";
        public string ID_KOMPUTERA = "";
        public string KLUCZ = "";
        public int aktywacjaRok;
        public int aktywacjaMiesiac;
        public bool programAktywowany = false;

        // Użytkownik (Logowanie)
        public string zalogowanyUzytkownik = "";
        /// <summary>
        /// All four permissions start as true.
        /// </summary>
        public bool uprawnieniaEdycjaList = true;
        public bool uprawnieniaImportDanych = true;
        public bool uprawnieniaKonfiguracja = true;
        public bool uprawnieniaProgramowanie = true;

        // Okna pomocnicze
        public ArrayList daneDoPrzekazania = new ArrayList();
        public string skasowaneRekordy = "";
        public bool bylaZmiana = false;
        public int selectedMonth = 0;
        public int wybranaKolumna = 0;
        public DateTime wybranaDataOdczytuDoZapisuPliku = new DateTime(2000, 1, 1);
        public bool wyswietlono_okno_debug = false;
        private AddRadioNumberForm DodawanieForm;
        private ReportForm importReadingsReportControl;

        // Listy i odczyty
        private string plikAktualnejListy = "";
        private string PlikOdczytow = "";
        private bool dodanieDoObecnej = false;
        private bool blokadaSortowania = false;
        private bool blokadaWyjsciaTrwaZapisOdczytow = false;
        private bool przerzucanieWszystkichDoListy = false;
        private bool blokadaWprowadzaniaNieprawidlowych = false;
        private bool stanPauzyPrzedEdycja = false;
        private bool nieUsuwajBufora = false;
        private bool chronBufor = true;
        private bool ukrywanie = false;
        private bool SpozaListyUkryte = false;
        private bool pierwszeWczytanie = true;
        private string kodPredefiniowany = "";
        private int colUkryty;
        private int colZaznaczony;
        private string BiezaceSzerokosciKolumn = "";
        private ArrayList listaOdczytowDoWrzucenia = new ArrayList();
        private int[] narastanieBufora = new int[20];
        private List<string> NumberListForSearch = new List<string>();
        private object lb_item;
        private ListBox lb_source;

        // Programowanie i dekodowanie
        private bool trybProgramowania = false;
        private bool blokadaProgramowania = false;
        private bool wyswietlajZdekodowane = false;
        private bool DekodujStatusDlaHydrocalM4 = false;
        private bool kontrolaDeszyfrowaniaOMS = false;
        private bool pokazDeszyfrowanieLandis = false;
        private bool ignoruj_alarm_baterii = false;
        private RadioButton przyciskDoZgaszenia;
        private List<string> domyslneUstawieniaProgramowania;

        // Pozostałe
        private bool obslugaBledow = true;
        private string pakietBledny = "";
        private bool obsoleteOS = false;
        private bool brakPlikuTlumaczenia = false;
        private bool fazaLadowaniaProgramu = true;
        private bool pierwszeWywolanieWydruku = true;
        private int i = 0;
        private int etap = 0;
        private byte dupik = 0;
        private byte kierunekdupika = 1;
        private System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
        private PrintDialog printDialog1 = new PrintDialog();
        private PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();

        #endregion

        #region start

        public frmMain()
        {
            InitializeComponent();
            // The snapshot is taken straight after InitializeComponent, before any registry value
            // reaches the controls, so btResetSettings_Click can fall back to the designer values.
            domyslneUstawieniaProgramowania = ustawieniaProgramowania(tabProgramowanieModulow);

            // comm must exist before OdczytajRejestr, which reads and sets comm.wybranyJezyk,
            // comm.rozmiarBufora, the AES key file and comm.hasloUzytkownika.
            comm = new CommunicationManager(this);
            odczytyTab = new DataTable();
            numerID = NumerDysku();
            // The folder and both registry keys are created first, so the later reads and writes
            // find them. OpenSubKey on a missing key would return null.
            Directory.CreateDirectory(katalogProgramu);
            Registry.CurrentUser.CreateSubKey(kluczRejestru).Close();
            // HKLM is touched only when the process runs in the Administrators role.
            if (WindowsUserAdminRights) Registry.LocalMachine.CreateSubKey(kluczRejestru).Close();

            WczytajTlumaczenieZPliku();
            // Registry values overwrite the designer state, and the language chosen here is in
            // place before PrzetlumaczKontrolki.
            OdczytajRejestr();
            PrzetlumaczKontrolki();
            ArrangeItemsMoving();
            PrepareColumnsConfig();
            PrzygotujDataSet();
            // Column widths are restored through the restore button's handler.
            btPrzywrocKonfiguracjeSzerokosciKolumn_Click(this, EventArgs.Empty);
            EnableDoubleBuffering();
            SetupPrintouts();

            LoadValues();
            LoadValuesIR();
            SetDefaults();
            SetupPorts();
            SetControlState();

            // Both objects must be set before RefreshKamstrupKeysCounter reads comm.kamstrupKeys.
            comm.kamstrupBuffer = File.Exists(plikBuforaKamstrup) ? new KamstrupBuffer(plikBuforaKamstrup) : new KamstrupBuffer();
            comm.kamstrupKeys = File.Exists(plikKluczyKamstrup) ? new KamstrupKeys(plikKluczyKamstrup) : new KamstrupKeys();
            RefreshKamstrupKeysCounter();
            // Saved readings are appended to comm.listaOdczytow.
            if (File.Exists(plikBufora)) wczytajPlikBufora(plikBufora);

            // Programming defaults saved by the user replace the designer values at start too.
            if (liczKonfiguracjeWRejestrze() > 0) btResetSettings_Click(this, EventArgs.Empty);
            hydrocalM4Control1.GenerateAesKeyForPolicy = GenerateAesKeyForPolicy;
            hydrocalM4Control1.M4Configured = M4Configured;
            comm.PrepareAdditional();
            czasAktualny.Enabled = true;
            // This stays true through every step above and is cleared only after them.
            fazaLadowaniaProgramu = false;
        }

        /// <summary>
        /// Odczytuje to, co zapisuje ZapiszRejestr (i hasło transmisji, widoczność panelu spoza listy).
        /// Brak wartości zostawia ustawienie z projektu okna.
        /// </summary>
        private void OdczytajRejestr()
        {
            // Opened read-only. The constructor has already created the key.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
            string[] jezyki = { "pl", "en", "it", "fr", "es", "cz", "ru", "hu" };
            RadioButton[] przyciskiJezykow = { rbPolski, rbAngielski, rbWloski, rbFrancuski, rbHiszpanski, rbCzeski, rbRuski, rbWegierski };
            // The default is the current language's own code, so a missing value maps back to the
            // same index. An unknown code gives -1 and leaves the language unchanged. Example:
            // "en" gives index 1 and checks rbAngielski.
            int jezyk = Array.IndexOf(jezyki, regKey.GetValue("language", jezyki[comm.wybranyJezyk]).ToString());
            if (jezyk >= 0) comm.wybranyJezyk = (byte)jezyk;
            przyciskiJezykow[comm.wybranyJezyk].Checked = true;

            chIgnorujPlombe.Checked = flaga(regKey, "ignoreopen", chIgnorujPlombe.Checked);
            chIgnorujQmax.Checked = flaga(regKey, "ignoreqmax", chIgnorujQmax.Checked);
            chProtectBuffer.Checked = flaga(regKey, "ProtectBuffer", chProtectBuffer.Checked);
            chIgnorujWsteczny.Checked = flaga(regKey, "ignorebackward", chIgnorujWsteczny.Checked);
            chSprawdzajUpdaty.Checked = flaga(regKey, "UpdateCheck", chSprawdzajUpdaty.Checked);
            tbFolderLogow.Text = regKey.GetValue("LogFolder", tbFolderLogow.Text).ToString();
            chLogowanieBufora.Checked = flaga(regKey, "Logging", chLogowanieBufora.Checked);
            // Only "1250", "852" and "unicode" change the buttons. Any other value, including
            // none, keeps the designer choice.
            string stronaKodowa = regKey.GetValue("LastCPExportSelected", "").ToString();
            if (stronaKodowa == "1250") rbWin.Checked = true;
            if (stronaKodowa == "852") rbDOS.Checked = true;
            if (stronaKodowa == "unicode") rbUnicode.Checked = true;
            tbSeparator.Text = regKey.GetValue("recordsSavingSeparator", tbSeparator.Text).ToString();
            tbImportSeparator.Text = regKey.GetValue("importSeparator", tbImportSeparator.Text).ToString();
            chBmetersMode.Checked = flaga(regKey, "BMode", chBmetersMode.Checked);
            chBlokadaNiezgodnychNumerow.Checked = flaga(regKey, "BlockIncorrectWaterNr", chBlokadaNiezgodnychNumerow.Checked);
            chAutozapisOdczytow.Checked = flaga(regKey, "CSVautosave", chAutozapisOdczytow.Checked);
            // The path is stored both in the text box and in comm. Keys are loaded only if that
            // file exists.
            tbPlikKluczyAES.Text = comm.PlikKluczyAES = regKey.GetValue("AESKeysFile", "").ToString();
            if (File.Exists(comm.PlikKluczyAES)) comm.WczytajPlikKluczy();
            // Stored as text and parsed with Convert.ToDecimal. The control's value then becomes
            // the buffer size as a 16-bit integer.
            nudWielkoscBufora.Value = Convert.ToDecimal(regKey.GetValue("BufferSize", nudWielkoscBufora.Value.ToString()).ToString());
            comm.rozmiarBufora = Convert.ToInt16(nudWielkoscBufora.Value);
            // Only "8" or "9" select a meter number length. Otherwise the designer choice stays.
            string dlugoscNumeru = regKey.GetValue("MeterNrLength", "").ToString();
            if (dlugoscNumeru == "8") rbDlugoscNrWodom8.Checked = true;
            if (dlugoscNumeru == "9") rbDlugoscNrWodom9.Checked = true;
            nudZasiegOdczytowOnline.Value = Convert.ToDecimal(regKey.GetValue("serverReadingsRange", nudZasiegOdczytowOnline.Value.ToString()).ToString());
            tbMailUserName.Text = regKey.GetValue("serverUsername", tbMailUserName.Text).ToString();
            cbImapDomain.Text = regKey.GetValue("serverImapDomain", cbImapDomain.Text).ToString();
            // The server password is kept encrypted and is decrypted only when a value is present.
            string hasloSerwera = regKey.GetValue("serverPassword", "").ToString();
            if (hasloSerwera.Length > 0) tbMailPassword.Text = StringUtil.Decrypt(hasloSerwera);
            chHydrolinkOnline1BuforNaDobe.Checked = flaga(regKey, "serverOneBufferDaily", chHydrolinkOnline1BuforNaDobe.Checked);
            // The chained assignment sets both the combo text and kodPredefiniowany.
            cbPredefiniowanyZestawDanych.Text = kodPredefiniowany = regKey.GetValue("PredefinedDataFormat", cbPredefiniowanyZestawDanych.Text).ToString();
            btWczytajPredefiniowane.Visible = kodPredefiniowany == "ABB-D-001"; // zestaw wybrany w konfiguracji (po restarcie): przycisk na zakładce Start

            // Stored as hex text and turned into the byte array that jestHaslo inspects.
            comm.hasloUzytkownika = Converters.HexToByte(regKey.GetValue("bmtkey", "000000000000").ToString());
            chHasloUstalone.Checked = jestHaslo();
            // Missing counts as visible. Only a stored value other than "1" calls
            // przelaczSpozaListy(true).
            if (!flaga(regKey, "outlistedVisible", true)) przelaczSpozaListy(true);
            regKey.Close();

            // These fields copy the boxes after the registry has set them. The CheckedChanged
            // handlers keep them in step later. chUkrywajOdczytane is not read from the registry,
            // so ukrywanie starts from the designer state.
            chronBufor = chProtectBuffer.Checked;
            ukrywanie = chUkrywajOdczytane.Checked;
            blokadaWprowadzaniaNieprawidlowych = chBlokadaNiezgodnychNumerow.Checked;
        }

        /// <summary>
        /// Flags are stored as the strings "1" and "0", and anything other than "1" reads as false.
        /// Example: with "ignoreqmax" absent and the box checked, the default becomes "1" and the
        /// result is true.
        /// </summary>
        private static bool flaga(RegistryKey regKey, string nazwa, bool domyslnie)
        {
            return regKey.GetValue(nazwa, domyslnie ? "1" : "0").ToString() == "1";
        }

        /// <summary>
        /// Numer seryjny pierwszego dysku (WMI, klasa HardDrive), 14 znaków do okna aktywacji.
        /// Gdzie WMI nie odpowiada (Mono), nazwa komputera.
        /// </summary>
        private static string NumerDysku()
        {
            string numer = "";
            try
            {
                List<HardDrive> dyski = new List<HardDrive>();
                // Only the first disk returned by Win32_DiskDrive is used. Any WMI failure is
                // swallowed by the catch below.
                using (var searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Model, InterfaceType, DeviceID, SerialNumber FROM Win32_DiskDrive"))
                using (var results = searcher.Get())
                    foreach (ManagementObject dysk in results)
                        dyski.Add(new HardDrive { Model = dysk["Model"]?.ToString(), Type = dysk["InterfaceType"]?.ToString(), DeviceID = dysk["DeviceID"]?.ToString(), SerialNo = dysk["SerialNumber"]?.ToString() });
                if (dyski.Count > 0) numer = dyski[0].SerialNo ?? "";
            }
            catch (Exception)
            {
                // WMI niedostępne: niżej nazwa komputera
            }
            // A blank or whitespace serial, or one never read, falls back to the machine name.
            if (numer.Trim().Length == 0) numer = Environment.MachineName;
            // Keeps letters and digits, upper-cases them, pads on the left with '0' to 14
            // characters and then takes the last 14. Example: "ab-12" becomes "AB12", then
            // "0000000000AB12". A 20-character serial keeps only its last 14.
            numer = new string(numer.Where(char.IsLetterOrDigit).ToArray()).ToUpper().PadLeft(14, '0');
            return numer.Substring(numer.Length - 14);
        }

        /// <summary>
        /// Evaluated again on every access from the identity of the current process.
        /// </summary>
        public bool WindowsUserAdminRights
        {
            get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
        }

        /// <summary>
        /// Klucz aktywacji dla numeru komputera. Algorytmu nie ma w plikach programu: nie ma klucza, który pasuje,
        /// więc nie da się zrobić klucza aktywacji.
        /// </summary>
        public string DeszyfrujIDKompa(string numer)
        {
            return null;
        }

        #endregion

        #region haslo transmisji

        // Sześć bajtów hasła transmisji: początek skrótu MD5 tekstu hasła.
        private byte[] haslo2hash(string haslo)
        {
            // The same text always gives the same six bytes, the first six of the MD5 of its UTF-8
            // bytes. That length matches the Take(6) in jestHaslo.
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Encoding.UTF8.GetBytes(haslo)).Take(6).ToArray();
        }

        private bool jestHaslo()
        {
            // True when any of the first six bytes is non-zero. A shorter array is judged by the
            // bytes it has.
            return comm.hasloUzytkownika.Take(6).Any(b => b != 0);
        }

        #endregion

        #region lista i odczyty

        private void budujSpisUlic()
        {
            cbSpisUlic.Items.Clear();
            // Reads every row of odczytyTab, including rows the view hides. Empty names are
            // dropped, duplicates removed and the rest sorted with the default string comparison.
            cbSpisUlic.Items.AddRange(odczytyTab.Rows.Cast<DataRow>().Select(r => r[colZarzadzanieUlica].ToString()).Where(u => u.Length > 0).Distinct().OrderBy(u => u).ToArray());
        }

        private void pokazRekordy()
        {
            // Rows with invisible other than 0 are always hidden. The street condition is only
            // added on top.
            string filtr = "invisible = 0";
            if (chFiltrujUlice.Checked)
                filtr += " AND [" + odczytyTab.Columns[colZarzadzanieUlica].ColumnName.Replace("]", "\\]") + "] = '" + cbSpisUlic.Text.Replace("'", "''") + "'";
            odczytyTab.DefaultView.RowFilter = filtr;
        }

        private void ustawSzerokoscKolumn(string szerokosci)
        {
            // Empty entries are removed before indexing, so positions shift. "80;;100" gives
            // column 0 a width of 80 and column 1 a width of 100. An empty string changes nothing,
            // extra entries are ignored, and a non-numeric entry makes Convert.ToInt32 throw.
            string[] szer = szerokosci.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int c = 0; c < gvOdczyty.ColumnCount && c < szer.Length; c++)
                gvOdczyty.Columns[c].Width = Convert.ToInt32(szer[c]);
        }

        private void btZapiszKonfiguracjeSzerokosciKolumn_Click(object sender, EventArgs e)
        {
            // Opened writable so SetValue can store the widths under ColumnsWidths.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
            regKey.SetValue("ColumnsWidths", szerokosciKolumn());
            regKey.Close();
        }

        private void btPrzywrocKonfiguracjeSzerokosciKolumn_Click(object sender, EventArgs e)
        {
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
            // With no saved value the empty string leaves the widths as they are.
            ustawSzerokoscKolumn(regKey.GetValue("ColumnsWidths", "").ToString());
            regKey.Close();
        }

        private void chUkrywajOdczytane_CheckedChanged(object sender, EventArgs e)
        {
            ukrywanie = chUkrywajOdczytane.Checked;
        }

        // Odczyt on-line (pobieranie buforów z serwera, panelOdczytyOnline) albo walk-by (odbiornik radiowy).
        private void btTrybOdczytu_OnLine_Click(object sender, EventArgs e)
        {
            panelOdczytyOnline.Visible = true;
        }

        private void btTrybOdczytu_WalkBy_Click(object sender, EventArgs e)
        {
            panelOdczytyOnline.Visible = false;
        }

        private void btPrzypiszOdczytyZPliku_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.Filter = "TXT (*.txt)|*.txt|All files (*.*)|*.*";
            dial.Title = ed("langListaDoWczytania");
            if (dial.ShowDialog() == DialogResult.OK)
            {
                // The detected file type picks the C2 reader or the C1/C3 reader. Both get a fresh
                // empty list and the shared NumberListForSearch.
                if (sprawdzRodzajPliku(dial.FileName) == rodzajPlikuTXT.C2) WczytajBuforTXT_RFM_C2(dial.FileName, new List<string>(), NumberListForSearch);
                else WczytajBuforTXT_RFM_C1C3(dial.FileName, new List<string>(), NumberListForSearch);
            }
            dial.Dispose();
        }

        #endregion

        #region bufor

        /// <summary>
        /// Plik bufora (zrzutBufora, ZapiszBuforRAW): wiersz nagłówka, potem po jednym odczycie w wierszu.
        /// </summary>
        private void wczytajPlikBufora(string sciezka)
        {
            // Skip(1) drops the header line and empty lines are ignored. Lines are appended
            // without clearing comm.listaOdczytow, so loading a file again adds its lines a second
            // time.
            foreach (string linia in File.ReadAllLines(sciezka).Skip(1))
                if (linia.Length > 0) comm.listaOdczytow.Add(linia);
        }

        private void btBufferSave_Click(object sender, EventArgs e)
        {
            // Saving goes through the same handler as vtZapiszBufor.
            vtZapiszBufor_Click(sender, e);
        }

        private void btBufferLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.Filter = "Odczyty (*.raw)|*.raw|All files (*.*)|*.*";
            dial.Title = ed("langListaDoWczytania");
            if (dial.ShowDialog() == DialogResult.OK) wczytajPlikBufora(dial.FileName);
            dial.Dispose();
        }

        private void chProtectBuffer_CheckedChanged(object sender, EventArgs e)
        {
            chronBufor = chProtectBuffer.Checked;
        }

        private void btPortRefresh_Click(object sender, EventArgs e)
        {
            // The port list is reloaded only while the port is closed. Either way the first listed
            // port is selected, or blank if there is none.
            if (comm.PortIsClosed()) LoadValues();
            cboPort.Text = cboPort.Items.Count > 0 ? cboPort.Items[0].ToString() : "";
        }

        #endregion

        #region Kamstrup

        private void RefreshKamstrupKeysCounter()
        {
            // Shows how many keys comm.kamstrupKeys holds.
            labLiczbaKluczyKamstrup.Text = comm.kamstrupKeys.GetAll().Count.ToString();
        }

        private void btImportujKluczeKamstrup_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.Filter = "Kamstrup (*.txt;*.xml;*.xlsx)|*.txt;*.xml;*.xlsx|All files (*.*)|*.*";
            if (dial.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The extension is lower-cased, so ".XML" and ".xml" behave the same. Anything
                    // other than .xml or .xlsx goes to the text importer.
                    string rozszerzenie = Path.GetExtension(dial.FileName).ToLower();
                    if (rozszerzenie == ".xml") comm.kamstrupKeys.ImportFromXmlFile(dial.FileName);
                    else if (rozszerzenie == ".xlsx") comm.kamstrupKeys.ImportFromXlsxFile(dial.FileName);
                    else comm.kamstrupKeys.ImportFromTxtFile(dial.FileName);
                }
                catch (Exception ex) { MessageBox.Show(ed("langOperacjaNieudana") + " " + ex.Message); }
                // The counter is refreshed even after a failed import, so it shows whatever the
                // key store holds then.
                RefreshKamstrupKeysCounter();
            }
            dial.Dispose();
        }

        #endregion

        #region ustawienia programowania

        /// <summary>
        /// "nazwa=wartość" każdego pola wyboru, przycisku opcji, pola liczbowego i listy pod kontrolką.
        /// </summary>
        private List<string> ustawieniaProgramowania(Control rodzic)
        {
            // Walks the tree depth-first: a control's own entry comes before its children's.
            // Booleans are written as "True"/"False" and numbers in invariant culture, so 2.5 is
            // always "2.5". Other controls add nothing themselves but are still searched.
            List<string> ustawienia = new List<string>();
            foreach (Control c in rodzic.Controls)
            {
                if (c is CheckBox) ustawienia.Add(c.Name + "=" + ((CheckBox)c).Checked);
                else if (c is RadioButton) ustawienia.Add(c.Name + "=" + ((RadioButton)c).Checked);
                else if (c is NumericUpDown) ustawienia.Add(c.Name + "=" + ((NumericUpDown)c).Value.ToString(CultureInfo.InvariantCulture));
                else if (c is ComboBox) ustawienia.Add(c.Name + "=" + c.Text);
                ustawienia.AddRange(ustawieniaProgramowania(c));
            }
            return ustawienia;
        }

        private void btZapiszKonfiguracjeJakoDomyslna_Click(object sender, EventArgs e)
        {
            List<string> ustawienia = ustawieniaProgramowania(tabProgramowanieModulow);
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
            // Values are numbered from 1: confsettings1, confsettings2 and so on, matching the
            // 1-based range in btResetSettings_Click.
            for (int n = 0; n < ustawienia.Count; n++) regKey.SetValue("confsettings" + (n + 1).ToString(), ustawienia[n]);
            regKey.Close();
        }

        /// <summary>
        /// Ustawienia zapisane jako domyślne, a bez nich te z projektu okna.
        /// </summary>
        private void btResetSettings_Click(object sender, EventArgs e)
        {
            // Without saved values, the snapshot taken in the constructor restores the designer
            // state.
            List<string> ustawienia = domyslneUstawieniaProgramowania;
            int liczba = liczKonfiguracjeWRejestrze();
            if (liczba > 0)
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
                ustawienia = Enumerable.Range(1, liczba).Select(n => regKey.GetValue("confsettings" + n.ToString()).ToString()).ToList();
                regKey.Close();
            }
            foreach (string ustawienie in ustawienia)
            {
                // Splits at the first '=', so a combo text that contains '=' stays whole. Example:
                // "nudX=2.5" gives name "nudX" and value "2.5".
                int p = ustawienie.IndexOf('=');
                // Searches nested controls. Only the first match is used, and names with no match
                // are skipped.
                Control[] kontrolka = tabProgramowanieModulow.Controls.Find(ustawienie.Substring(0, p), true);
                string wartosc = ustawienie.Substring(p + 1);
                if (kontrolka.Length == 0) continue;
                // Compared with bool.TrueString, the same form that bool.ToString wrote when
                // saving.
                if (kontrolka[0] is CheckBox) ((CheckBox)kontrolka[0]).Checked = wartosc == bool.TrueString;
                else if (kontrolka[0] is RadioButton) ((RadioButton)kontrolka[0]).Checked = wartosc == bool.TrueString;
                else if (kontrolka[0] is NumericUpDown) ((NumericUpDown)kontrolka[0]).Value = decimal.Parse(wartosc, CultureInfo.InvariantCulture);
                else if (kontrolka[0] is ComboBox) kontrolka[0].Text = wartosc;
            }
        }

        private void btShowHydroSplitSettings_Click(object sender, EventArgs e)
        {
            // Reveals all the HydroSplit options at once. Nothing here hides them again.
            rbHydroSplit1.Visible = rbHydroSplit10.Visible = rbHydroSplit100.Visible = rbHydroSplitCustom.Visible = cbHydroSplitVersion.Visible = true;
        }

        #endregion
    }
}
