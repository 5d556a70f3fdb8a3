/*
 * Checks the readings table for problems and imports radio packets from a byte list or from text
 * files. ValidateReadings runs per-column checks over odczytyTab, where each check returns true
 * when every row passes, and turns them into flags that are true on a problem. With M4 it runs
 * fewer checks but treats unparsable values as failures. Duplicate detection reads the grid
 * gvLista rather than the table. Each import method reverses its input, counts packets above a
 * length threshold and passes each to ProcessSingleReading, which filters by serial number and
 * hands the reading field to comm; a list shared for one import stops a serial and byte 9 pair
 * being added twice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using S22.Imap;
using MySql.Data.MySqlClient;
using System.Globalization;
using NPOI.SS.UserModel;

using Microsoft.Win32;

namespace PCComm
{
    using PCComm.Models;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Mail;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Decrypts reading fields and receives the readings. Its OdczytZapisBufora flag is raised
        /// while the file-buffer imports run and cleared when each import ends.
        /// </summary>
        private CommunicationManager comm;
        /// <summary>
        /// DubleObecne reads cells from columns 1 and 2 of this grid directly, not from odczytyTab.
        /// </summary>
        public DataGridView gvLista;
        /// <summary>
        /// Each check uses the Index of one of these grid columns as the column position in
        /// odczytyTab, so the table's columns must be in the same order as the grid's.
        /// </summary>
        private DataGridViewTextBoxColumn odczytyCieplo;
        private DataGridViewTextBoxColumn odczytyObjetosc;
        private DataGridViewTextBoxColumn odczytyChlodzenie;
        private DataGridViewTextBoxColumn colCoolingVolume;
        private DataGridViewTextBoxColumn odczytyJednostkiCiepla;
        private DataGridViewTextBoxColumn odczytyDataCzas;
        private DataGridViewTextBoxColumn odczytyAlarmy;
        private DataGridViewTextBoxColumn odczytyAktTempZasilania;
        private DataGridViewTextBoxColumn odczytyTempPowrotu;
        /// <summary>
        /// The heat-history check scans every table column from this column's Index through
        /// odczytyCieploHistoria13's Index inclusive, so these columns must sit next to each other
        /// in that order.
        /// </summary>
        private DataGridViewTextBoxColumn odczytyCieploHistoria1;
        private DataGridViewTextBoxColumn odczytyCieploHistoria13;
        /// <summary>
        /// Same contiguous-range rule as the heat history: the check walks from this column's Index
        /// through odczytyZimnoHistoria13's Index.
        /// </summary>
        private DataGridViewTextBoxColumn odczytyZimnoHistoria1;
        private DataGridViewTextBoxColumn odczytyZimnoHistoria13;
        /// <summary>
        /// When this is null, JednostkiOK passes every table without comparing units.
        /// </summary>
        private ProtocolsDatabase.ProtocolsList ProtocolsControl;


        /// <summary>
        /// Source of every check except DubleObecne; an empty table passes them all, because each
        /// loop has no rows to reject.
        /// </summary>
        public DataTable odczytyTab;

        /// <summary>
        /// Builds the flags by inverting each check, so true means a problem. With M4 the clock,
        /// temperature and history checks are skipped and their flags keep their defaults. The
        /// energy and volume checks then fail on an unparsable cell instead of skipping it. For
        /// example, an energy cell "abc" passes the normal run but sets nie_wyzerowane_cieplo under
        /// M4.
        /// </summary>
        private ValidationFlags ValidateReadings(bool M4 = false)
        {
            ValidationFlags walidacja = new ValidationFlags();
            walidacja.liczbaRekordow = odczytyTab.Rows.Count;

            if (M4)
            {
                // The "? false : true" pattern inverts a pass into a problem flag; duble below is
                // not inverted because DubleObecne already returns true when duplicates exist.
                walidacja.alarmy = (AlarmyOK() ? false : true);
                walidacja.bledne_jednostki = (JednostkiOK() ? false : true);
                walidacja.nie_wyzerowane_cieplo = (WyzerowaneCieplo(M4) ? false : true);
                walidacja.nie_wyzerowany_chlod = (WyzerowanyChlod(M4) ? false : true);
                walidacja.nie_wyzerowana_objetosc_cieplo = (WyzerowanaObjetoscCiepla(M4) ? false : true);
                walidacja.nie_wyzerowana_objetosc_chlod = (WyzerowanaObjetoscChlodu(M4) ? false : true);

                walidacja.duble = (DubleObecne() ? true : false);
            }
            else
            {
                walidacja.alarmy = (AlarmyOK() ? false : true);
                walidacja.rozjazd_zegara = (ZegaryOK() ? false : true);
                walidacja.bledne_jednostki = (JednostkiOK() ? false : true);
                walidacja.bledne_temperatury = (TemperaturyOK() ? false : true);
                walidacja.nie_wyzerowane_cieplo = (WyzerowaneCieplo() ? false : true);
                walidacja.nie_wyzerowany_chlod = (WyzerowanyChlod() ? false : true);
                walidacja.nie_wyzerowana_objetosc_cieplo = (WyzerowanaObjetoscCiepla() ? false : true);
                walidacja.nie_wyzerowana_objetosc_chlod = (WyzerowanaObjetoscChlodu() ? false : true);
                walidacja.nie_wyzerowana_historia_ciepla = (WyzerowanaHistoriaCiepla() ? false : true);
                walidacja.nie_wyzerowana_historia_chlodu = (WyzerowanaHistoriaChlodu() ? false : true);

                walidacja.duble = (DubleObecne() ? true : false);
            }
            return walidacja;
        }

        /// <summary>
        /// Passes unless some row holds a nonzero integer. Cells that are not integers, such as
        /// empty text, are skipped, so "0", "" and "x" all pass and "4" fails on its row.
        /// </summary>
        private bool AlarmyOK()
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string alarm = odczytyTab.Rows[i][odczytyAlarmy.Index].ToString();
                int alarmInt = 0;
                if (!int.TryParse(alarm, out alarmInt))
                {
                    continue;
                }

                if (alarmInt != 0)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Stops at the first row whose clock fails ZegarOK.
        /// </summary>
        private bool ZegaryOK()
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                if (!ZegarOK(i))
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Parses the row's date-time text with the current culture and compares calendar dates
        /// only, ignoring the time of day. Unparsable text fails. A reading stamped 23:59 yesterday
        /// and checked at 00:01 today fails, while one stamped 00:01 today passes.
        /// </summary>
        public bool ZegarOK(int rowNo)
        {
            string czas = odczytyTab.Rows[rowNo][odczytyDataCzas.Index].ToString();
            DateTime czasWyjaz = new DateTime();
            DateTime now = DateTime.Now;
            bool actionResult = DateTime.TryParse(czas, out czasWyjaz);
            if (!actionResult)
                return false;

            return (czasWyjaz.Date == now.Date);
        }


        /// <summary>
        /// Compares each row's unit text with ProtocolsControl.Jednostki() case-insensitively. It
        /// calls Jednostki once per row, and the first mismatch fails the table.
        /// </summary>
        private bool JednostkiOK()
        {
            if (ProtocolsControl == null)
                return true;

            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                if (!odczytyTab.Rows[i][odczytyJednostkiCiepla.Index].ToString().Equals(ProtocolsControl.Jednostki(), StringComparison.InvariantCultureIgnoreCase))
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Both supply and return temperatures must lie within 15 to 35 inclusive. Commas and dots
        /// are both turned into the current culture's decimal separator, so "21.5" and "21,5" parse
        /// alike. double.TryParse writes 0 on failure, overwriting the 15.0 start value, so an
        /// unparsable temperature reads as 0 and fails the range.
        /// </summary>
        private bool TemperaturyOK()
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string zasilanie = odczytyTab.Rows[i][odczytyAktTempZasilania.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator); ;
                string powrot = odczytyTab.Rows[i][odczytyTempPowrotu.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator); ;
                double ilosc = 15.0;
                double ilosc2 = 15.0;

                double.TryParse(zasilanie, out ilosc);
                double.TryParse(powrot, out ilosc2);

                if (ilosc < 15.0 || ilosc > 35.0)
                    return false;

                if (ilosc2 < 15.0 || ilosc2 > 35.0)
                    return false;

            }
            return true;
        }


        /// <summary>
        /// Fails on the first row whose heat energy parses to any nonzero value, including
        /// negatives. "0,000" parses to 0 and passes. An unparsable cell is skipped normally but
        /// fails when M4 is set.
        /// </summary>
        private bool WyzerowaneCieplo(bool M4 = false)
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string energia = odczytyTab.Rows[i][odczytyCieplo.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                double ilosc = 0;
                if (!double.TryParse(energia, out ilosc))
                {
                    if (M4)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                if (ilosc != 0.0)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Same rule as WyzerowaneCieplo, applied to the cooling energy column.
        /// </summary>
        private bool WyzerowanyChlod(bool M4 = false)
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string energia = odczytyTab.Rows[i][odczytyChlodzenie.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                double ilosc = 0;
                if (!double.TryParse(energia, out ilosc))
                {
                    if (M4)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                if (ilosc != 0.0)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Unlike the energy checks, this passes any volume from 0 to 15 inclusive, so 3.25 passes
        /// and 15.5 or -1 fails. Text with a unit after a space is cut to its first token, so "3.25
        /// m3" becomes "3.25". Unparsable cells are skipped, or fail under M4.
        /// </summary>
        private bool WyzerowanaObjetoscCiepla(bool M4 = false)
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string objetosc = odczytyTab.Rows[i][odczytyObjetosc.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (objetosc.Contains(" "))
                {
                    objetosc = objetosc.Split(' ')[0];
                }
                double ilosc = 0;
                if (!double.TryParse(objetosc, out ilosc))
                {
                    if (M4)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                if (ilosc < 0.0 || ilosc > 15.0)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Same range and parsing rules as WyzerowanaObjetoscCiepla, applied to the cooling volume
        /// column.
        /// </summary>
        private bool WyzerowanaObjetoscChlodu(bool M4 = false)
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                string objetosc = odczytyTab.Rows[i][colCoolingVolume.Index].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (objetosc.Contains(" "))
                {
                    objetosc = objetosc.Split(' ')[0];
                }
                double ilosc = 0;
                if (!double.TryParse(objetosc, out ilosc))
                {
                    if (M4)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                if (ilosc < 0.0 || ilosc > 15.0)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Checks every history cell of every row and fails on the first value above zero. Negative
        /// and unparsable cells pass.
        /// </summary>
        private bool WyzerowanaHistoriaCiepla()
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                for (int j = odczytyCieploHistoria1.Index; j <= odczytyCieploHistoria13.Index; j++)
                {
                    string energia = odczytyTab.Rows[i][j].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    double ilosc = 0;
                    if (!double.TryParse(energia, out ilosc))
                    {
                        continue;
                    }
                    if (ilosc > 0.0)
                        return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Same rule as WyzerowanaHistoriaCiepla over the cooling history columns.
        /// </summary>
        private bool WyzerowanaHistoriaChlodu()
        {
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                for (int j = odczytyZimnoHistoria1.Index; j <= odczytyZimnoHistoria13.Index; j++)
                {
                    string energia = odczytyTab.Rows[i][j].ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    double ilosc = 0;
                    if (!double.TryParse(energia, out ilosc))
                    {
                        continue;
                    }
                    if (ilosc > 0.0)
                        return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Reports whether any column-1 grid value of at least 8 characters appears on more than
        /// one row. A null cell, a column-2 value not exactly 8 long, or a column-1 value shorter
        /// than 8 becomes "" and is skipped.
        /// </summary>
        private bool DubleObecne()
        {
            ArrayList Odczyty = new ArrayList();
            ArrayList AdresyUwagi = new ArrayList();
            Boolean dubleObecne = false;

            for (int i = 0; i < gvLista.RowCount; i++)
            {
                // Odczyty entries are the 8-character value followed by row numbers, such as
                // "12345678" + "0;" and later "3;", matched on their first 8 characters; they do
                // not affect the return value.
                string odczyt = (gvLista[2, i].Value == null || gvLista[2, i].Value.ToString().Length != 8) ? "" : gvLista[2, i].Value.ToString();
                string adres = (gvLista[1, i].Value == null || gvLista[1, i].Value.ToString().Length < 8) ? "" : gvLista[1, i].Value.ToString();

                if (odczyt.Length == 8)
                {
                    Boolean xista = false;
                    for (int j = 0; j < Odczyty.Count; j++)
                    {
                        if (Odczyty[j].ToString().Substring(0, 8) == odczyt)
                        {
                            Odczyty[j] += i.ToString() + ";";
                            xista = true;
                            break;
                        }

                    }
                    if (!xista)
                        Odczyty.Add(odczyt + i.ToString() + ";");
                }

                if (adres.Length >= 8)
                {
                    Boolean xista = false;
                    for (int j = 0; j < AdresyUwagi.Count; j++)
                    {
                        // AdresyUwagi entries start with the value and "|", so the text before the
                        // first "|" is the key. If rows 0 and 3 both hold "ABCDEFGH", the entry
                        // becomes "ABCDEFGH|0;|3;" and duplicates are reported.
                        if (AdresyUwagi[j].ToString().Substring(0, AdresyUwagi[j].ToString().IndexOf("|")) == adres)
                        {
                            AdresyUwagi[j] += "|" + i.ToString() + ";";
                            xista = true;
                            dubleObecne = true;
                            break;
                        }

                    }
                    if (!xista)
                        AdresyUwagi.Add(adres + "|" + i.ToString() + ";");
                }
            }

            return dubleObecne;
        }


        /// <summary>
        /// Copies the packets in reverse, so the last one in the list is processed first. Once comm
        /// accepts a packet, later packets with the same serial and byte 9 are skipped, so the one
        /// nearest the end of the list wins. Packets of 3 bytes or fewer are not counted. An
        /// exception ends the loop after showing a message, and the counts so far are still
        /// returned.
        /// </summary>
        private RecordsImportResult wczytajZbytearray(List<byte[]> readings, DateTime czasOdczytu, List<string> numery, List<string> observables)
        {
            RecordsImportResult result = new RecordsImportResult();
            var wrzucone = new List<string>();
            var localReadings = new List<byte[]>();
            for (int i = (readings.Count - 1); i >= 0; i--)
            {
                localReadings.Add(readings[i]);
            }
            readings = localReadings;
            try
            {
                for (int i = 0; i < readings.Count; i++)
                {
                    var pojedynczy_pakiet = readings[i];
                    if (pojedynczy_pakiet.Length > 3)
                    {
                        result.Total++;
                        ProcessSingleReading(ref numery, observables, result, wrzucone, pojedynczy_pakiet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ed("langOperacjaNieudana"));
            }
            // Cleared even when the loop failed.
            comm.OdczytZapisBufora = false;
            return result;
        }


        /// <summary>
        /// Reads one hex packet per nonblank line, then processes them last line first under the
        /// same rules as wczytajZbytearray. If reading fails partway, the lines read so far are
        /// still processed. A read error is shown only when numery is empty, and a processing error
        /// only when numery has entries.
        /// </summary>
        private RecordsImportResult WczytajBuforTXT_RFM_C1C3(string sciezkaPliku, List<string> numery, List<string> observables)
        {
            RecordsImportResult result = new RecordsImportResult();

            ArrayList odczyty = new ArrayList();
            var wrzucone = new List<string>();
            try
            {
                String line;
                using (StreamReader sr = new StreamReader(sciezkaPliku))
                {
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line == "")
                        { line = sr.ReadLine(); continue; }
                        odczyty.Add(line);
                        line = sr.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                if (numery.Count == 0)
                    MessageBox.Show(ex.ToString(), ed("langOperacjaNieudana"));
            }

            ArrayList temp = new ArrayList();
            for (int i = (odczyty.Count - 1); i >= 0; i--)
            {
                temp.Add(odczyty[i]);
            }
            odczyty = temp;
            // Raised for the duration of packet processing and cleared after it, whether or not an
            // exception was caught.
            comm.OdczytZapisBufora = true;
            try
            {
                for (int i = 0; i < odczyty.Count; i++)
                {
                    byte[] pojedynczy_pakiet = Converters.HexToByte(odczyty[i].ToString());

                    if (pojedynczy_pakiet.Length > 3)
                    {
                        result.Total++;
                        ProcessSingleReading(ref numery, observables, result, wrzucone, pojedynczy_pakiet);
                    }
                }
            }
            catch (Exception ex)
            {
                if (numery.Count > 0)
                    MessageBox.Show(ex.ToString(), ed("langOperacjaNieudana"));
            }
            comm.OdczytZapisBufora = false;
            return result;
        }


        /// <summary>
        /// Reads comma-separated lines, skipping those under 60 characters. Field 5 holds the
        /// packet hex inside one wrapping character at each end, and field 1 holds a Unix
        /// timestamp. A line with too few fields throws, so reading stops there and the earlier
        /// lines are kept.
        /// </summary>
        private RecordsImportResult WczytajBuforTXT_RFM_C2(string sciezkaPliku, List<string> numery, List<string> observables)
        {
            RecordsImportResult result = new RecordsImportResult();

            ArrayList odczyty = new ArrayList();
            ArrayList chmury = new ArrayList();
            var wrzucone = new List<string>();
            comm.OdczytZapisBufora = true;
            try
            {
                String line;
                using (StreamReader sr = new StreamReader(sciezkaPliku))
                {
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line == "" || line.Length < 60)
                        { line = sr.ReadLine(); continue; }

                        String[] wiersz = line.Split(',');
                        // Strips the first and last character of field 5. For a field of 40 hex
                        // digits, dlugosc is 20, and the stored string is "14" followed by those
                        // digits, prefixing the packet with its byte length.
                        line = wiersz[5].Substring(1, wiersz[5].Length - 2);

                        byte dlugosc = (byte)(line.Length / 2);

                        odczyty.Add(Converters.ByteToHexWithoutSpace(new byte[] { dlugosc }) + line);
                        chmury.Add(wiersz[1]);
                        line = sr.ReadLine();
                    }
                }
            }
            catch (Exception ex)
            {
                if (numery.Count > 0)
                    MessageBox.Show(ex.ToString(), ed("langOperacjaNieudana"));
            }

            ArrayList temp = new ArrayList();
            for (int i = (odczyty.Count - 1); i >= 0; i--)
            {
                temp.Add(odczyty[i]);
            }
            odczyty = temp;

            try
            {
                for (int i = 0; i < odczyty.Count; i++)
                {
                    byte[] pojedynczy_pakiet = Converters.HexToByte(odczyty[i].ToString());
                    DateTime data = UnixTimeStampToDateTime(Convert.ToDouble(chmury[i].ToString()));
                    // Only packets over 20 bytes, counting the length prefix, are counted and
                    // processed here.
                    if (pojedynczy_pakiet.Length > 20)
                    {
                        result.Total++;
                        ProcessSingleReading(ref numery, observables, result, wrzucone, pojedynczy_pakiet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ed("langOperacjaNieudana"));
            }
            comm.OdczytZapisBufora = false;
            return result;
        }


        /// <summary>
        /// Packets of 13 bytes or fewer are ignored entirely and do not appear in ReadingsInfo.
        /// Longer ones are recorded with their type and serial. Sonim packets stop there, Kamstrup
        /// packets go to comm's Kamstrup stores, and every other type may be decrypted and added to
        /// comm's list. numery acts as a filter only when it has entries.
        /// </summary>
        private void ProcessSingleReading(ref List<string> numery, List<string> observables, RecordsImportResult result, List<string> wrzucone, byte[] pojedynczy_pakiet)
        {
            var type = Converters.GetType(pojedynczy_pakiet);
            if (pojedynczy_pakiet.Length > 13)
            {
                // Bytes 7 to 4 are read in reverse order, so packet bytes 78 56 34 12 at offsets 4
                // to 7 give the serial "12345678".
                string NrSeryjny = Converters.ByteToHexWithoutSpace(new byte[] { pojedynczy_pakiet[7], pojedynczy_pakiet[6], pojedynczy_pakiet[5], pojedynczy_pakiet[4] });

                result.ReadingsInfo.Add(new ReadingInfo(type, NrSeryjny));
                if (type != ReadingType.Sonim && type != ReadingType.Kamstrup)
                {
                    // The observable is recorded even if the numery filter below rejects this
                    // serial.
                    if (observables.Contains(NrSeryjny))
                        result.CatchedObservables.Add(NrSeryjny);

                    bool dodacDoListy = true;
                    if (numery.Count > 0)
                    {
                        if (!numery.Contains(NrSeryjny))
                            dodacDoListy = false;
                    }
                    System.Console.WriteLine(NrSeryjny);

                    // The duplicate key joins the serial and byte 9 written in decimal, so serial
                    // "12345678" with byte 9 equal to 5 gives "123456785".
                    if (dodacDoListy && !wrzucone.Contains(NrSeryjny + pojedynczy_pakiet[9]))
                    {
                        bool odszyfrowac = true;

                        if (type == ReadingType.HydrocalM4)
                        {
                            odszyfrowac = false;
                        }

                        // A packet whose byte 8 is not 0x1A and whose byte 13 is zero is read
                        // without decryption.
                        if (pojedynczy_pakiet[8] != 0x1A && pojedynczy_pakiet[13] == 0x00)
                        {
                            odszyfrowac = false;
                        }


                        // Returns after the ReadingsInfo entry was added, so a short packet is
                        // still listed but never added.
                        if (type != ReadingType.HydrocalM4 && pojedynczy_pakiet.Length < 21)
                            return;

                        string Wynik = "";
                        if (odszyfrowac)
                        {
                            // Substring offsets count hex characters, two per byte. Offset 22 is
                            // byte 11, and offset 30 for 12 characters is bytes 15 to 20. The
                            // packet therefore needs at least 21 bytes; a shorter one is skipped
                            // above.
                            Wynik = comm.Deszyfruj(Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(22, 2) + Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12));
                        }
                        else
                        {
                            if (type == ReadingType.HydrocalM4)
                            {
                                // An M4 packet skips the field extraction and uses this fixed
                                // 12-digit text, which yields liczba "FFFF 00000000".
                                Wynik = "FFFF00000000";
                            }
                            else
                            {
                                // The unencrypted path copies bytes 15 to 20 without the byte-11
                                // prefix that the decryption input carries.
                                Wynik = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12);
                            }
                        }
                        // Spaces are removed so the fixed offsets below count hex digits only.
                        Wynik = Wynik.Replace(" ", "");
                        // Keeps the first 4 digits, then reverses the next four byte pairs. Wynik
                        // "ABCD78563412" becomes "ABCD 12345678".
                        String liczba = Wynik.Substring(0, 4) + " " + Wynik.Substring(10, 2) + Wynik.Substring(8, 2) + Wynik.Substring(6, 2) + Wynik.Substring(4, 2);

                        // The key is stored only when comm reports the reading was added, so a
                        // rejected packet lets a later one with the same key try again.
                        bool dodano = comm.DodajDoListy(NrSeryjny, pojedynczy_pakiet, Wynik, liczba);
                        if (dodano)
                            wrzucone.Add(NrSeryjny + pojedynczy_pakiet[9]);
                    }
                }
                else if (type == ReadingType.Kamstrup)
                {
                    if (observables.Contains(NrSeryjny))
                        result.CatchedObservables.Add(NrSeryjny);

                    // Kamstrup packets skip the numery filter and the duplicate key; the direct
                    // list stamps them with the local receive time.
                    comm.kamstrupBuffer.Add(NrSeryjny, pojedynczy_pakiet);
                    comm.listaBezposredniaKamstrup.Add(new KamstrupReading
                    {
                        RadioNo = NrSeryjny,
                        Reading = pojedynczy_pakiet,
                        ReceivedDate = DateTime.Now,
                    });
                }
            }
        }


        /// <summary>
        /// Setting ServicePointManager.SecurityProtocol is process-wide, so constructing one of
        /// these limits every later connection in the process to TLS 1.1 and 1.2. Each instance
        /// also sends a fixed User-Agent header.
        /// </summary>
        public class NewWebClient : WebClient
        {
            public NewWebClient()
                : base()
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                Headers.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 8.0)");
            }
        }


        /// <summary>
        /// Static holder; the private constructor prevents instances.
        /// </summary>
        public sealed class FolderBrowserDialogEx
        {
            private FolderBrowserDialogEx()
            {
            }

            /// <summary>
            /// Writes FolderBrowserDialog's non-public rootFolder field by reflection, casting the
            /// CSIDL number straight to Environment.SpecialFolder. If the framework has no field by
            /// that name, GetField returns null and SetValue throws.
            /// </summary>
            public static void SetRootFolder(FolderBrowserDialog fbd, CsIdl csidl)
            {
                var dialogType = fbd.GetType();
                FieldInfo rootFolderField = dialogType.GetField("rootFolder", BindingFlags.Instance | BindingFlags.NonPublic);
                rootFolderField.SetValue(fbd, (Environment.SpecialFolder)csidl);
            }

            /// <summary>
            /// The low byte of a value names a shell folder. The values from 0x0800 up are modifier
            /// flags that FlagMask 0xFF00 covers, so a folder can be combined with, say,
            /// FlagCreate.
            /// </summary>
            [Flags]
            public enum CsIdl
            {
                FlagCreate = 0x8000,
                FlagDontVerify = 0x4000,
                FlagNoAlias = 0x1000,
                FlagPerUserInit = 0x0800,
                FlagMask = 0xFF00,
                AdminTools = 0x0030,
                AltStartup = 0x001D,
                CommonAppdata = 0x0023,
                CommonAltStartup = 0x001E,
                CommonDocuments = 0x002E,
                CommonStartMenu = 0x0016,
                CommonPrograms = 0x0017,
                CommonStartup = 0x0018,
                CommonDesktopDirectory = 0x0019,
                CommonTemplates = 0x002D,
                Favorites = 0x0006,
                Fonts = 0x0014,
                CdBurnArea = 0x003B,
                Cookies = 0x0021,
                Desktop = 0x0000,
                Internet = 0x0001,
                Programs = 0x0002,
                Controls = 0x0003,
                Printers = 0x0004,
                Personal = 0x0005,
                DesktopDirectory = 0x0010,
                Drives = 0x0011,
                Network = 0x0012,
                Templates = 0x0015,
                ProgramFiles = 0x0026,
                ProgramFilesCommon = 0x002B,
                ProgramFilesCommonx86 = 0x002C,
                ProgramFilesX86 = 0x002A,
                Resources = 0x0038,
                Recent = 0x0008,
                SendTo = 0x0009,
                StartMenu = 0x000B,
                MyDocuments = 0x000C,
                MyMusic = 0x000D,
                MyVideo = 0x000E,
                Startup = 0x0007,
                System = 0x0025,
                SystemX86 = 0x0029,
                Windows = 0x0024,
                Connections = 0x0031,
                CommonMusic = 0x0035,
                CommonPictures = 0x0036,
                CommonVideo = 0x0037,
                Nethood = 0x0013,
                PrintHood = 0x001B,
                Profile = 0x0028,
                MyPictures = 0x0027,
                BitBucket = 0x000A,
                AppData = 0x001A,
                LocalAppData = 0x001C,
                InternetCache = 0x0020,
                CommonFavorites = 0x001F,
                History = 0x0022,
                CommonAdminTools = 0x002F,
                ComputersNearMe = 0x003D,
                ResourcesLocalized = 0x0039,
                CommonOemLinks = 0x003A
            }
        }

        /// <summary>
        /// Plain holder of four text properties, each null until set.
        /// </summary>
        private class HardDrive
        {
            private string model = null;
            public string Model
            {
                get { return model; }
                set { model = value; }
            }

            private string type = null;
            public string Type
            {
                get { return type; }
                set { type = value; }
            }

            private string serialNo = null;
            public string SerialNo
            {
                get { return serialNo; }
                set { serialNo = value; }
            }

            private string deviceID = null;
            public string DeviceID
            {
                get { return deviceID; }
                set { deviceID = value; }
            }
        }

        private enum StatusLogowania
        {
            BrakUsera,
            BrakUrzadzen,
            OK
        }
    }
}
