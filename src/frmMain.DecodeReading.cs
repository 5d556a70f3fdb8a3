/*
 * Decodes one received radio reading, held as a hex string, either into row x of the odczytyTab
 * table or, in time-check mode, into the meter's own clock value. The frame text starts at
 * character 69 of element. Fixed header bytes sort it into one of seven device families, it is
 * decrypted where needed through comm, Decode or LandisDecode, and then the parser for that family
 * runs. Each parser reads fields at fixed offsets shifted by the running offset poczSztucznie,
 * which grows or shrinks as optional records are present or absent so that later fields stay
 * aligned. Most cell writes are skipped when sprawdzenieCzasu is true, and the method then returns
 * the first device date it can build; a fixed date in 2100 is returned when no earlier return is
 * taken.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PCComm.Models;
using PCComm.Helpers;
using BMeters.Crypto;

namespace PCComm
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Decodes one record and returns a date. element is the whole record text, with the
        /// frame's hex digits from character 69 on. x is the odczytyTab row that receives the
        /// values. nrSeryjny chooses a per-device key, the M3 module type text and the prefix of
        /// display lines. With sprawdzenieCzasu true, almost nothing is written and the method
        /// returns the device time as soon as it is decoded. Otherwise it returns DateTime.Now on
        /// some early exits or the 2100 date at the end. Frames shorter than the offsets a branch
        /// reads throw IndexOutOfRangeException or ArgumentOutOfRangeException.
        /// </summary>
        private DateTime przypiszPojedynczyOdczyt(string element, int x, string nrSeryjny, bool sprawdzenieCzasu = false)
        {    // czy TXH, czy TXE-OMS
            // At most one of these flags becomes true, because each is set in a separate branch of
            // one if/else chain. When none is set, no parser below runs and the method falls
            // through to the 2100 return without touching the row.
            bool TXE = false, TXH = false, Hydrocal_M3 = false, Hydrosonis = false, TXE_OMS = false, Landis = false, Hydrocal_M4 = false;
            // Byte k of the frame comes from characters 69+2k and 70+2k of element. That is how
            // the character positions tested below map onto frame bytes: characters 85-86 are byte
            // 8, and character 88 is the second hex digit of byte 9. The frame must have at least
            // ten bytes for the test that follows.
            byte[] ramkaOrg = Converters.HexToByte(element.Substring(69));
            // Bytes 8 and 9 are tested before any of the text tests, so a frame that matches here
            // is always handled as Hydrocal_M4, even if its later bytes would match another
            // family.
            if (ramkaOrg[8] == 0x1a && (ramkaOrg[9] == 0x0D || ramkaOrg[9] == 0x04))
            {
                Hydrocal_M4 = true;
            }
            else
            {
                // metoda is the two-digit hex text of frame byte 8. Comparisons are plain string
                // compares, so they depend on the letter case HexToByte's input used. The same
                // digits are read again later as Substring(85, 2).
                string metoda = element.Substring(85, 2);
                // Characters 73-76 are frame bytes 2 and 3 as text. This test comes first in the
                // else branch, so a matching frame is Landis whatever bytes 8 and 9 hold.
                if (element.Substring(73, 4).CompareTo("A732") == 0)
                    Landis = true;
                else if (metoda.CompareTo("12") == 0)
                    TXE_OMS = true;
                else if (element.Substring(88, 1).CompareTo("7") == 0)
                    TXE = true;
                else if (element.Substring(88, 1).CompareTo("4") == 0)
                {
                    // With the second digit of byte 9 equal to 4, only these four byte-8 values
                    // give TXH. Any other value leaves every flag false. TXH later reads the
                    // second digit of byte 8 as przecinek, so on this path it is 4, 6, 7 or 8.
                    if (metoda.CompareTo("04") == 0 || metoda.CompareTo("06") == 0 || metoda.CompareTo("07") == 0 || metoda.CompareTo("08") == 0)
                        TXH = true;
                }
                else if (element.Substring(88, 1).CompareTo("D") == 0)
                {
                    // Same text as metoda, byte 8. A second digit D in byte 9 with any byte-8
                    // value other than 11 or 0B leaves all flags false.
                    if (element.Substring(85, 2).CompareTo("11") == 0)
                        Hydrosonis = true;
                    else if (element.Substring(85, 2).CompareTo("0B") == 0)
                        Hydrocal_M3 = true;
                }
            }
            // When error handling is enabled, the raw record text is kept in pakietBledny before
            // any parsing that could throw. Code elsewhere can then see which record was being
            // decoded.
            if (obslugaBledow)
            {
                pakietBledny = element;
            }
            // Set when the TXE/TXH block yields FFFF or when LandisDecode fails. Either flag sends
            // control to the final else, which marks the heat cell instead of parsing.
            bool bladDeszyfracji = false;
            // Set when Decode returns an empty array for an OMS-type frame; it has the same effect
            // as bladDeszyfracji.
            bool bladDecode = false;
            // xd is used only by the TXE and TXH parsers. It holds the six bytes of characters
            // 99-110 as text, decrypted or taken as they are.
            string xd = "";
            // Non-short-circuit OR on two bools. Only TXE and TXH frames use this character-level
            // path; all other families are turned into bytes further down.
            if (TXH | TXE)
            {
                // ver is frame byte 14 (characters 97-98) parsed as hex. Zero means the payload is
                // taken as it is, without calling comm.Deszyfruj.
                byte ver = Convert.ToByte(element.Substring(97, 2), 16);
                if (ver != 0)
                {
                    // The text passed on is byte 11 followed by the twelve characters of bytes 15
                    // to 20. What comes back is used through its first twelve hex digits once
                    // spaces are removed.
                    xd = comm.Deszyfruj(element.Substring(91, 2) + element.Substring(99, 12));
                }
                else
                {
                    // Unencrypted case: xd is the twelve characters of bytes 15 to 20 unchanged.
                    xd = element.Substring(99, 12);
                }
                // Spaces are removed so that xd's character positions line up with hex digits.
                // Substring(3, 1), Substring(4, 8) and the copy loop below rely on this.
                xd = xd.Replace(" ", "");
                // Needs at least four characters in xd; a shorter result throws
                // ArgumentOutOfRangeException here.
                string xd_t = xd.Substring(0, 4);
                // FFFF in the first two bytes is the only check made on the decryption result. Any
                // other value is accepted and parsed.
                if (xd_t.CompareTo("FFFF") == 0)
                {
                    bladDeszyfracji = true;
                }
                else
                {
                    // With wyswietlajZdekodowane on, a copy of the frame with the decrypted bytes
                    // in place is printed as serial;hex, so the user sees plaintext where the
                    // ciphertext was.
                    if (wyswietlajZdekodowane)
                    {
                        // The StringBuilder is a copy, so element itself keeps its ciphertext. The
                        // later TXH code, which reads element at characters 93 and beyond, is not
                        // affected by this overwrite.
                        StringBuilder resultDec = new StringBuilder(element);
                        // Characters 99 to 110 are overwritten one by one with xd[0]..xd[11]. This
                        // needs xd to hold at least twelve characters, which holds for the
                        // unencrypted branch and depends on Deszyfruj otherwise.
                        resultDec[99] = xd[0];
                        resultDec[100] = xd[1];
                        resultDec[101] = xd[2];
                        resultDec[102] = xd[3];
                        resultDec[103] = xd[4];
                        resultDec[104] = xd[5];
                        resultDec[105] = xd[6];
                        resultDec[106] = xd[7];
                        resultDec[107] = xd[8];
                        resultDec[108] = xd[9];
                        resultDec[109] = xd[10];
                        resultDec[110] = xd[11];
                        string tmp = resultDec.ToString();
                        // Everything from character 69 on is converted. The print that follows is
                        // skipped only when that conversion gives no bytes.
                        byte[] dek = Converters.HexToByte(tmp.Substring(69, tmp.Length - 69));
                        if (dek.Length != 0)
                            rtbDisplay.AppendText(nrSeryjny + ";" + Converters.ByteToHexWithoutSpace(dek) + "\n");
                    }
                }
            }
            // resultSOrg stays empty for TXE and TXH frames. Those parsers read element and xd
            // directly, and the print below therefore shows nothing for them.
            byte[] resultSOrg = new byte[0];
            // useEnc records whether the frame went through decryption. Besides choosing
            // decryption, it decides whether poczSztucznie starts at 0 or -2.
            bool useEnc = false;
            if (Landis)
            {
                // The Landis frame as bytes. LandisDecode receives it by ref and may replace it
                // with the decrypted frame.
                resultSOrg = Converters.HexToByte(element.Substring(69, element.Length - 69));
                // Prints the raw bytes before any decryption when the Landis debug option is on.
                if (pokazDeszyfrowanieLandis)
                {
                    rtbDisplay.AppendText("Landis data " + Converters.ByteToHex(resultSOrg) + "\n");
                }
                // A zero low nibble in byte 14 means the frame is not encrypted, and it is parsed
                // as received.
                if ((resultSOrg[14] & 0x0F) == 0)
                {
                    useEnc = false;
                }
                else
                {
                    // Decryption runs only when byte 8 is 0x0A as well. A non-zero nibble with
                    // another byte-8 value leaves useEnc false and the frame undecoded, and it
                    // then goes to the T230/T330 parser as received.
                    if (resultSOrg[8] == 0x0A)
                    {
                        useEnc = true;
                        // LandisDecode reports success through its return value; false stops
                        // parsing and the row is marked as encrypted.
                        bladDeszyfracji = !LandisDecode(ref resultSOrg);
                    }
                }
            }
            else if (Hydrocal_M3 | Hydrosonis | TXE_OMS | Hydrocal_M4)
            {
                // All four OMS-type families share this path. Their plain bytes are decrypted in
                // place by Decode when useEnc is set.
                resultSOrg = Converters.HexToByte(element.Substring(69, element.Length - 69));
                // The debug line shows the bytes before decryption; the decrypted form is printed
                // later under wyswietlajZdekodowane.
                if (kontrolaDeszyfrowaniaOMS)
                    rtbDisplay.AppendText("encoded: " + Converters.ByteToHex(resultSOrg) + "\n");
                // encFrom and encTo are passed to Decode unchanged. Hydrocal_M4 uses values three
                // higher, 14 and 18, than the other families.
                int encFrom = 11;
                int encTo = 15;
                if (Hydrocal_M4)
                {
                    encFrom = 14;
                    encTo = 18;
                    // For Hydrocal_M4 the deciding byte is byte 17. Only 0x00 and 0x20 mean plain;
                    // every other value triggers decryption.
                    useEnc = !(resultSOrg[17] == 0x00 || resultSOrg[17] == 0x20);
                }
                else
                {
                    // For the other three families, a non-zero low nibble of byte 14 means
                    // encrypted. Example: 0x05 gives useEnc true, 0x50 gives false.
                    if ((resultSOrg[14] & 0x0F) == 0)
                    {
                        useEnc = false;
                    }
                    else
                    {
                        useEnc = true;
                    }
                }
                if (useEnc)
                {
                    // Candidate keys are handed to Decode in list order. comm.BmetersCryptoHansaB
                    // is always first and comm.AES_Key always follows the optional extra entry.
                    var keys = new List<byte[]>() { comm.BmetersCryptoHansaB };
                    // Hydrocal_M4 gets one more fixed 16-byte key between the first and the
                    // comm.AES_Key entry. The list has 3 or 4 keys for it and 2 or 3 for the other
                    // families.
                    if (Hydrocal_M4)
                        keys.Add(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                    keys.Add(comm.AES_Key);
                    // indeksKluczaDeszyfrujacego looks the serial number up. A value of -1 means
                    // no per-device key, and the list stays without one.
                    var indeksKluczaDeszyfrujacego = comm.indeksKluczaDeszyfrujacego(nrSeryjny);
                    if (indeksKluczaDeszyfrujacego > -1)
                        keys.Add(comm.kluczDeszyfrujacyDlaPodzielnika(indeksKluczaDeszyfrujacego));
                    // Decode receives encTo before encFrom, plus the key list, and its result
                    // replaces resultSOrg. An empty array is taken as failure.
                    resultSOrg = Decode(resultSOrg, encTo, encFrom, keys, Decryption.Manufacturer.Bmeters);
                    if (resultSOrg.Length == 0)
                    {
                        bladDecode = true;
                    }
                }
            }

            // poczSztucznie is added to every fixed index below. The offsets are written for an
            // encrypted frame, so a plain non-Landis frame starts at -2 and every field is read
            // two bytes earlier. Example: TXE_OMS energy at 19..22 is read from 17..20 in a plain
            // frame. Parsers then adjust it as optional records appear or are missing.
            int poczSztucznie = 0;
            if (!useEnc && !Landis)
                poczSztucznie -= 2;

            // Parsing runs only when neither decryption step failed; otherwise the row only gets
            // the encrypted marker in the final else.
            if (!bladDeszyfracji && !bladDecode)
            {
                if (wyswietlajZdekodowane)
                {
                    // Empty for TXE and TXH, so only OMS-type and Landis frames print their
                    // decoded bytes here.
                    if (resultSOrg.Length != 0)
                        rtbDisplay.AppendText(nrSeryjny + ";" + Converters.ByteToHexWithoutSpace(resultSOrg) + "\n");
                }
                #region TXE-OMS
                // TXE_OMS parser: fixed offsets with optional blocks. Each missing block lowers
                // poczSztucznie by its size so that the fields after it are still found.
                if (TXE_OMS)
                {
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "TXE-OMS";
                    // mnoznik stays 1 except for two unit codes. Its only use is choosing history
                    // format 4 instead of 3 for historiaNaString.
                    double mnoznik = 1;
                    string jednostkiCiepla = "kWh";
                    // The unit code at 18+poczSztucznie picks the text shown in the units column.
                    // A code not listed keeps kWh and moves nothing.
                    if (resultSOrg[18 + poczSztucznie] == 0x08)
                        jednostkiCiepla = "J";
                    else if (resultSOrg[18 + poczSztucznie] == 0x0B)
                        jednostkiCiepla = "kJ";
                    else if (resultSOrg[18 + poczSztucznie] == 0x06)
                        jednostkiCiepla = "kWh";
                    else if (resultSOrg[18 + poczSztucznie] == 0xFB)
                    {
                        // This unit code takes two more bytes than the others.
                        jednostkiCiepla = "kCal";
                        // Adding 2 moves every later field of this frame two bytes on. Example: a
                        // plain frame starting at -2 reaches 0, so energy is read from 19..22.
                        poczSztucznie += 2;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x80)
                    {
                        jednostkiCiepla = "BTU";
                        // This unit code takes one extra byte, so later fields move one byte on.
                        poczSztucznie++;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x13)
                    {
                        jednostkiCiepla = "1 l";
                        // This unit and the next one set mnoznik to 10, which only changes the
                        // history format chosen further down.
                        mnoznik = 10;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x14)
                    {
                        jednostkiCiepla = "10 l";
                        mnoznik = 10;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x15)
                        jednostkiCiepla = "100 l";
                    else if (resultSOrg[18 + poczSztucznie] == 0x16)
                        jednostkiCiepla = "m3";
                    else if (resultSOrg[18 + poczSztucznie] == 0x93)
                    {
                        jednostkiCiepla = "US Gallon";
                        // One extra byte, as for code 0x80.
                        poczSztucznie++;
                    }

                    double energia = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[22 + poczSztucznie], resultSOrg[21 + poczSztucznie], resultSOrg[20 + poczSztucznie], resultSOrg[19 + poczSztucznie] }));
                    // Energy is stored as text in the row, and unit text goes into its own column
                    // on the next line.
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = energia.ToString();
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = jednostkiCiepla;

                    // miesiac defaults to the PC's current month when the frame carries no date
                    // record. It later decides how far the history is rotated.
                    int miesiac = DateTime.Now.Month;
                    // A date record is recognised by bytes 0x04,0x6D at 23/24. Its four bytes at
                    // 25..28 go to DataCzas_13757_TypeF. When it is absent, poczSztucznie drops by
                    // 6 so the following fields are read six bytes earlier.
                    if (resultSOrg[23 + poczSztucznie] == 0x04 && resultSOrg[24 + poczSztucznie] == 0x6D)
                    {
                        // In time-check mode the method returns this date here and writes nothing
                        // else. Without the date record, time-check mode carries on through the
                        // rest of the branch.
                        DateTime dt = DataCzas_13757_TypeF(resultSOrg[25 + poczSztucznie], resultSOrg[26 + poczSztucznie], resultSOrg[27 + poczSztucznie], resultSOrg[28 + poczSztucznie]);
                        // The decoded month replaces the PC month for the history rotation below.
                        miesiac = dt.Month;
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = dt.Year.ToString("D4") + "." + dt.Month.ToString("D2") + "." + dt.Day.ToString("D2") + " " + dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
                        else
                            return dt;
                    }
                    else
                        poczSztucznie -= 6;

                    // Byte 12 is read at a fixed position, not shifted by poczSztucznie, because
                    // it precedes the shifting fields.
                    byte alarm = resultSOrg[12];
                    byte alarmy = 0;
                    // Bit 2 (value 4) of byte 12 is the battery alarm. Dividing the masked value
                    // by 4 gives 0 or 1.
                    byte alarmBaterii = (byte)((4 & alarm) / 4);
                    if (alarmBaterii == 1)
                    {
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmBaterii")].Ordinal] = "1";
                        // alarmy counts alarms found; only this one bit feeds it, so it is 0 or 1.
                        alarmy++;
                    }
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = alarmy.ToString();

                    // The info byte and everything after it are read only when the frame is long
                    // enough to hold byte 30+poczSztucznie.
                    if (resultSOrg.Length > 30 + poczSztucznie)
                    {
                        // Four bits of the info byte say which optional blocks follow: bit 0
                        // battery, bit 1 error date, bit 4 history, bit 7 a three-byte ID block.
                        // They are handled in that order.
                        byte info = resultSOrg[30 + poczSztucznie];
                        bool bateria = (1 & info) == 1;
                        bool dataBledu = (2 & info) == 2;
                        bool historia = (16 & info) == 16;
                        bool daneID = (128 & info) == 128;
                        // A frame without the battery block has one byte less, so poczSztucznie is
                        // lowered by 1 before the error date is read.
                        if (bateria)
                        {
                            // Only the low nibble of the battery byte selects a voltage text.
                            // Values 0 and 0x0F fall to the default 3.7.
                            byte napiecie = (byte)(resultSOrg[31 + poczSztucznie] & 0x0F);
                            string vBat = "";
                            switch (napiecie)
                            {
                                case 0x01:
                                    vBat = "1.9";
                                    break;
                                case 0x02:
                                    vBat = "2.1";
                                    break;
                                case 0x03:
                                    vBat = "2.2";
                                    break;
                                case 0x04:
                                    vBat = "2.3";
                                    break;
                                case 0x05:
                                    vBat = "2.4";
                                    break;
                                case 0x06:
                                    vBat = "2.5";
                                    break;
                                case 0x07:
                                    vBat = "2.65";
                                    break;
                                case 0x08:
                                    vBat = "2.8";
                                    break;
                                case 0x09:
                                    vBat = "2.9";
                                    break;
                                case 0x0A:
                                    vBat = "3.05";
                                    break;
                                case 0x0B:
                                    vBat = "3.2";
                                    break;
                                case 0x0C:
                                    vBat = "3.35";
                                    break;
                                case 0x0D:
                                    vBat = "3.5";
                                    break;
                                case 0x0E:
                                    vBat = "3.7";
                                    break;
                                default:
                                    vBat = "3.7";
                                    break;
                            }
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = vBat;
                        }
                        else
                            poczSztucznie--;

                        // opisAlarmow collects error-date descriptions. It is still empty when the
                        // error block is read, so the first branch of the join below is the one
                        // taken.
                        string opisAlarmow = "";
                        // The error-date block is three bytes at 32+poczSztucznie; when it is
                        // absent, poczSztucznie drops by 3.
                        if (dataBledu)
                        {
                            // Three bytes: year, a flags-and-month byte, and day. The start index
                            // is cast to byte, so the offset must stay below 256.
                            byte[] tmp = subArray(resultSOrg, (byte)(32 + poczSztucznie), 3);
                            // tmp[1] / 16 * 16 keeps the high nibble as flagi, and the subtraction
                            // leaves the month in the low nibble. Example: 0x83 gives flagi 0x80
                            // and month 3.
                            byte flagi = (byte)(tmp[1] / 16 * 16);
                            tmp[1] = (byte)(tmp[1] - flagi);
                            // Year and day are printed as hex text, so BCD values show their
                            // digits, while the month is printed in decimal. Example: bytes
                            // 0x24,0x83,0x15 give 2024.03.15 once dodajZero has run, with the
                            // magnet flag set.
                            string dataAlarmu = "20" + dodajZero(Convert.ToString(tmp[0], 16)) + "." + dodajZero(Convert.ToString(tmp[1], 10)) + "." + dodajZero(Convert.ToString(tmp[2], 16)) + " ";
                            // Bit 7 of the flag nibble adds the magnet text to the description.
                            byte magnes = (byte)((128 & flagi) / 128);
                            string opis = "";
                            if (magnes == 1) opis += ed("langgvListaMagnes");
                            if (opisAlarmow.Length == 0) opisAlarmow = dataAlarmu + opis;
                            else opisAlarmow = opisAlarmow + ", " + dataAlarmu + opis;
                        }
                        else
                            poczSztucznie -= 3;
                        if (!sprawdzenieCzasu)
                        {
                            // When an error date was found, its description replaces the alarm
                            // count written a few lines earlier.
                            if (opisAlarmow.Length > 0)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = opisAlarmow;
                        }
                        // The three-byte ID block is never read, only accounted for. Without it,
                        // poczSztucznie drops by 3 so the history still starts at
                        // 38+poczSztucznie.
                        if (!daneID)
                            poczSztucznie -= 3;
                        // Without the history block poczSztucznie drops by 36, twelve values of
                        // three bytes, which keeps the offset consistent with the frame's length.
                        if (historia)
                        {
                            string[] historiaTab = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
                            // The format number passed to historiaNaString is 4 when a unit code
                            // set mnoznik to 10 and 3 otherwise.
                            int format = mnoznik == 1 ? 3 : 4;
                            // Values are stored from the end: i=0 reads bytes 38..40 into
                            // historiaTab[11], and i=11 reads bytes 71..73 into historiaTab[0],
                            // all shifted by poczSztucznie.
                            for (int i = 0; i < 12; i++)
                                historiaTab[11 - i] = historiaNaString(subArray(resultSOrg, (byte)(38 + 3 * i + poczSztucznie), 3), format);
                            // For months after January, the twelve entries are rotated with
                            // rolujTabliceWLewo by 12-(miesiac-1) positions. Example: miesiac 4
                            // gives a count of 9; January leaves the order unchanged.
                            if (miesiac > 1)
                                historiaTab = rolujTabliceWLewo(historiaTab, (uint)(12 - (miesiac - 1)));
                            // The twelve values go into twelve adjacent columns starting at
                            // langodczytyCieploHistoria1, so those columns must be consecutive in
                            // odczytyTab.
                            if (!sprawdzenieCzasu)
                                for (int i = 0; i < 12; i++)
                                    odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = historiaTab[i] != null ? historiaTab[i].ToString() : "";
                        }
                        else
                            poczSztucznie -= 36;
                    }
                }
                #endregion
                #region LandisT330
                else if (Landis)
                {
                    // Landis frames never received the -2 shift, so this keeps the offset at 0 and
                    // the whole byte array is handed to LandisHeatmeterReading.
                    poczSztucznie = 0;
                    LandisHeatmeterReading result;
                    // Byte 8 equal to 0x07 selects the T230 reading with its key and a false flag.
                    // Any other value takes the T330 path with its own key and true.
                    if (resultSOrg[8] == 0x07)
                    {
                        //T230
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrosonis ULC T230";

                        // The key comes from a hex constant in StaticValues converted to bytes.
                        // LandisHeatmeterReading does all field decoding for these frames.
                        result = new LandisHeatmeterReading(Converters.subArray(resultSOrg, poczSztucznie, resultSOrg.Length - poczSztucznie), Converters.HexToByte(StaticValues.LANDIS_T230_KEY), false);
                    }
                    else
                    {
                        //T330
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrosonis ULC T330";

                        result = new LandisHeatmeterReading(Converters.subArray(resultSOrg, poczSztucznie, resultSOrg.Length - poczSztucznie), Converters.HexToByte(StaticValues.LANDIS_T330_KEY), true);
                    }
                    // Each value is written only when LandisHeatmeterReading supplied it, so
                    // missing fields keep whatever the row held. In time-check mode the else
                    // returns the device clock, or DateTime.Now when the reading has none.
                    if (!sprawdzenieCzasu)
                    {
                        if (result.EnergiaCieplna != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = result.EnergiaCieplna.ToString();
                        }
                        if (result.EnergyUnits != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = result.EnergyUnits.ToString();
                        }
                        if (result.Objetosc != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = result.Objetosc.ToString();
                        }
                        if (result.CzasUrzadzenia != null)
                        {
                            // The device clock is formatted as yyyy.MM.dd HH:mm:ss. The
                            // langodczytyDataCzas cell is overwritten again at the end of this
                            // block with the record's own date text.
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = result.CzasUrzadzenia.Value.ToString("yyyy.MM.dd HH:mm:ss");
                        }
                        if (result.EnergiaCieplnaPoprzedniMiesiac != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal] = result.EnergiaCieplnaPoprzedniMiesiac.ToString();
                        }

                        if (result.EnergiaZimna != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = result.EnergiaZimna.ToString();
                        }

                        if (result.EnergiaZimnaPoprzedniMiesiac != null)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal] = result.EnergiaZimnaPoprzedniMiesiac.ToString();
                        }

                        if (result.Moc != null)
                        {
                            // Power is shown with a W suffix added here, unlike the other Landis
                            // values, which are written bare.
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTPOWER")].Ordinal] = result.Moc.ToString() + "W";
                        }

                        // The note cell is cleared first, so it holds only this frame's
                        // fault-energy text or nothing.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langOdczytyColUwagi")].Ordinal] = "";
                        // The note is written only when fault energy is present and non-zero.
                        if (result.EnergiaCieplnaBledna != null && result.EnergiaCieplnaBledna != 0)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langOdczytyColUwagi")].Ordinal] = ed("langFaultEnergyLandis") + ": " + result.EnergiaCieplnaBledna.ToString();
                        }

                        var opstring = LandisStatusToString(result.Status);
                        // An empty status text is shown as 0 so the alarm column is never left
                        // blank for Landis rows.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = opstring.Length > 0 ? opstring : "0";
                        if (result.EnergiaCieplnaPoprzedniRok != null)
                        {
                            // The previous-year heat value is written to the
                            // langodczytyZimnoNaKoniecOkresu column as the object itself, not as
                            // text.
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoNaKoniecOkresu")].Ordinal] = result.EnergiaCieplnaPoprzedniRok;
                        }
                        if (result.FlowTemperature != null)
                        {
                            // These three columns are addressed by grid column Index instead of by
                            // looked-up name, so the grid and table column orders must match.
                            odczytyTab.Rows[x][odczytyAktTempZasilania.Index] = result.FlowTemperature.ToString();
                        }
                        if (result.ReturnTemperature != null)
                        {
                            odczytyTab.Rows[x][odczytyTempPowrotu.Index] = result.ReturnTemperature.ToString();
                        }
                        if (result.VolumeFlow != null)
                        {
                            odczytyTab.Rows[x][colOdczytyINSTANTFLOWRATE.Index] = result.VolumeFlow.ToString();
                        }
                        // Characters 47-65 of element, the 19 characters before the frame text,
                        // replace the device time written above in the date column.
                        odczytyTab.Rows[x][odczytyDataCzas.Index] = element.Substring(47, 19);
                    }
                    else
                        return result.CzasUrzadzenia != null ? result.CzasUrzadzenia.Value : DateTime.Now;
                }
                #endregion
                #region Qualcosonic
                else if (Hydrosonis)
                {
                    // Parser for the Hydrosonis flag. It reads fixed offsets, and each optional
                    // record that is missing lowers poczSztucznie by its length.
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Qualcosonic";
                    bool Jdodoczytu = false;
                    // Unit code 6 at 18+poczSztucznie means values are kept as read and shown as
                    // kWh. Any other code divides energies and power by 1000 and labels them GJ.
                    if (resultSOrg[18 + poczSztucznie] == 6) Jdodoczytu = true;
                    StringBuilder alarm = new StringBuilder("");
                    // Bits 2 to 7 of byte 12 each add a text ending in ", ". Bits 4 to 7 add fixed
                    // labels rather than looked-up texts.
                    if ((resultSOrg[12] & 4) == 4) alarm.Append(ed("m3_alarm_bit2_radio_module_battery") + ", ");
                    if ((resultSOrg[12] & 8) == 8) alarm.Append(ed("m3_alarm_bit3_comm_error") + ", ");
                    if ((resultSOrg[12] & 16) == 16) alarm.Append("bit4, ");
                    if ((resultSOrg[12] & 32) == 32) alarm.Append("bit5, ");
                    if ((resultSOrg[12] & 64) == 64) alarm.Append("bit6, ");
                    if ((resultSOrg[12] & 128) == 128) alarm.Append(" bit7, ");
                    // The trailing ", " is cut off; with no bits set, the alarm text becomes 0
                    // instead of an empty cell.
                    if (alarm.Length > 0) alarm.Remove(alarm.Length - 2, 2);
                    else alarm = new StringBuilder("0");
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = alarm.ToString();

                    // BCD energy from bytes 19..22, highest index first. Example: digits 00045678
                    // give 45678, shown as 45.678 GJ when the unit code is not 6.
                    double y_ener = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[22 + poczSztucznie], resultSOrg[21 + poczSztucznie], resultSOrg[20 + poczSztucznie], resultSOrg[19 + poczSztucznie] }));
                    if (!Jdodoczytu)
                        y_ener = y_ener / 1000;
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = y_ener.ToString();
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = Jdodoczytu ? "kWh" : "GJ";

                    // The date is taken from 25..28 without checking a record header. In
                    // time-check mode the method returns it on the following lines.
                    DateTime dt = DataCzas_13757_TypeF(resultSOrg[25 + poczSztucznie], resultSOrg[26 + poczSztucznie], resultSOrg[27 + poczSztucznie], resultSOrg[28 + poczSztucznie]);
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = dt.Year.ToString("D4") + "." + dt.Month.ToString("D2") + "." + dt.Day.ToString("D2") + " " + dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
                    else
                        return dt;

                    // Volume from bytes 31..34 as BCD, written without scaling or unit.
                    double objetosc = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[34 + poczSztucznie], resultSOrg[33 + poczSztucznie], resultSOrg[32 + poczSztucznie], resultSOrg[31 + poczSztucznie] }));
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = objetosc.ToString();

                    // The cooling-energy record is recognised by 0x0C at 35 with 0x06 or 0x0E at
                    // 36, and its value sits at 37..40.
                    if (resultSOrg[35 + poczSztucznie] == 0x0C && (resultSOrg[36 + poczSztucznie] == 0x06 || resultSOrg[36 + poczSztucznie] == 0x0E))
                    {
                        // The cooling value is BCD like the heat value and divided by 1000 under
                        // the same GJ rule.
                        double zimno1 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[40 + poczSztucznie], resultSOrg[39 + poczSztucznie], resultSOrg[38 + poczSztucznie], resultSOrg[37 + poczSztucznie] }));
                        if (!Jdodoczytu)
                            zimno1 = zimno1 / 1000;
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = zimno1.ToString();
                    }
                    else
                        poczSztucznie -= 6;
                    // This subtraction runs in both cases, while the else adds another 6 when
                    // cooling is absent. With cooling, the next record at 41 is read as 47-6;
                    // without it, the next record at 35 is read as 47-12.
                    poczSztucznie -= 6;

                    // The pulse record is a header at 47/48 with pulse 1 at 49..52 and pulse 2 at
                    // 55..58, two bytes apart. When it is absent, poczSztucznie drops by 12.
                    if (resultSOrg[47 + poczSztucznie] == 0x0C && (resultSOrg[48 + poczSztucznie] == 0x13 || resultSOrg[48 + poczSztucznie] == 0x00))
                    {
                        double pulse1 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[52 + poczSztucznie], resultSOrg[51 + poczSztucznie], resultSOrg[50 + poczSztucznie], resultSOrg[49 + poczSztucznie] }));
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse1Volume")].Ordinal] = pulse1.ToString();
                        // Pulse counts are written raw, without the GJ division used for energies.
                        double pulse2 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[58 + poczSztucznie], resultSOrg[57 + poczSztucznie], resultSOrg[56 + poczSztucznie], resultSOrg[55 + poczSztucznie] }));
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse2Volume")].Ordinal] = pulse2.ToString();
                    }
                    else
                        poczSztucznie -= 12;

                    // The instantaneous record starts with 0x0B,0x3B at 59/60; when it is absent,
                    // poczSztucznie drops by 18, the record's full length.
                    if (resultSOrg[59 + poczSztucznie] == 0x0B && resultSOrg[60 + poczSztucznie] == 0x3B)
                    {
                        //moc, akt temp zasilania, akt temp powrotu, chwilowy przelyw
                        double inst_flow = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[63 + poczSztucznie], resultSOrg[62 + poczSztucznie], resultSOrg[61 + poczSztucznie] }));
                        // Power is three BCD bytes at 66..68 divided by 10. Example: digits 012345
                        // give 1234.5, and in GJ mode the following division makes it 1.2345.
                        double inst_power = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[68 + poczSztucznie], resultSOrg[67 + poczSztucznie], resultSOrg[66 + poczSztucznie] })) / 10;
                        if (!Jdodoczytu)
                            inst_power = inst_power / 1000;
                        // The flow and return temperatures are two BCD bytes each, at 71..72 and
                        // 75..76, divided by 10. Example: bytes 0x15,0x06 give 0615, that is 61.5.
                        double zasilanie = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[72 + poczSztucznie], resultSOrg[71 + poczSztucznie] })) / 10;
                        double powrot = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[76 + poczSztucznie], resultSOrg[75 + poczSztucznie] })) / 10;
                        if (!sprawdzenieCzasu)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTFLOWRATE")].Ordinal] = inst_flow.ToString();
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTPOWER")].Ordinal] = inst_power.ToString();
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = zasilanie.ToString();
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = powrot.ToString();
                        }
                    }
                    else
                        poczSztucznie -= 18;
                    // The end-of-period cooling record is 0x4C with 0x06 or 0x0E; when it is
                    // absent, poczSztucznie drops by 10.
                    if (resultSOrg[77 + poczSztucznie] == 0x4C && (resultSOrg[78 + poczSztucznie] == 0x06 || resultSOrg[78 + poczSztucznie] == 0x0E))
                    {
                        double zimno = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[82 + poczSztucznie], resultSOrg[81 + poczSztucznie], resultSOrg[80 + poczSztucznie], resultSOrg[79 + poczSztucznie] }));
                        if (!Jdodoczytu)
                            zimno = zimno / 1000;
                        //zimno
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoNaKoniecOkresu")].Ordinal] = zimno.ToString();
                    }
                    else
                        poczSztucznie -= 10;

                    // History is read only when the frame has at least 110+poczSztucznie bytes.
                    // Shorter frames leave the history columns as they were.
                    if (resultSOrg.Length < 110 + poczSztucznie) { }
                    else
                    {
                        // The count byte at 88+poczSztucznie selects one of four history layouts.
                        // Zero and values above 4 write no history.
                        byte ile = resultSOrg[88 + poczSztucznie];
                        double[] hCiep = new double[12];
                        double[] hZim = new double[12];
                        double[] hImp1 = new double[12];
                        double[] hImp2 = new double[12];
                        if (ile == 0)
                        { }
                        else
                        {
                            // Adding 10 makes 79+poczSztucznie point at the byte right after the
                            // count byte. Example: with poczSztucznie 0 the count is at 88 and the
                            // first history byte at 89.
                            poczSztucznie += 10;
                            // Layout 1: twelve heat values, four bytes each, in the 48 bytes after
                            // the count byte.
                            if (ile == 1)
                            {
                                //historia ciepla
                                hCiep[0] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[81 + poczSztucznie] * (256 * 256) + resultSOrg[80 + poczSztucznie] * (256) + resultSOrg[79 + poczSztucznie]);
                                // History values are 32-bit little-endian binary, unlike the BCD
                                // current values. Example: bytes 0x10,0x27,0x00,0x00 give 10000.
                                hCiep[1] = Convert.ToDouble(resultSOrg[86 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                hCiep[2] = Convert.ToDouble(resultSOrg[90 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[89 + poczSztucznie] * (256 * 256) + resultSOrg[88 + poczSztucznie] * (256) + resultSOrg[87 + poczSztucznie]);
                                hCiep[3] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[93 + poczSztucznie] * (256 * 256) + resultSOrg[92 + poczSztucznie] * (256) + resultSOrg[91 + poczSztucznie]);
                                hCiep[4] = Convert.ToDouble(resultSOrg[98 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                hCiep[5] = Convert.ToDouble(resultSOrg[102 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[101 + poczSztucznie] * (256 * 256) + resultSOrg[100 + poczSztucznie] * (256) + resultSOrg[99 + poczSztucznie]);
                                hCiep[6] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[105 + poczSztucznie] * (256 * 256) + resultSOrg[104 + poczSztucznie] * (256) + resultSOrg[103 + poczSztucznie]);
                                hCiep[7] = Convert.ToDouble(resultSOrg[110 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                hCiep[8] = Convert.ToDouble(resultSOrg[114 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[113 + poczSztucznie] * (256 * 256) + resultSOrg[112 + poczSztucznie] * (256) + resultSOrg[111 + poczSztucznie]);
                                hCiep[9] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[117 + poczSztucznie] * (256 * 256) + resultSOrg[116 + poczSztucznie] * (256) + resultSOrg[115 + poczSztucznie]);
                                hCiep[10] = Convert.ToDouble(resultSOrg[122 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                hCiep[11] = Convert.ToDouble(resultSOrg[126 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[125 + poczSztucznie] * (256 * 256) + resultSOrg[124 + poczSztucznie] * (256) + resultSOrg[123 + poczSztucznie]);
                                // Heat history goes to twelve consecutive columns from
                                // langodczytyCieploHistoria1, divided by 1000 unless the unit code
                                // was 6.
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                            }
                            else if (ile == 2)
                            {
                                //historia ciepla
                                hCiep[0] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[81 + poczSztucznie] * (256 * 256) + resultSOrg[80 + poczSztucznie] * (256) + resultSOrg[79 + poczSztucznie]);
                                // Layout 2: twelve heat values followed by twelve cooling values,
                                // 96 bytes in all, the cooling series at 127..174.
                                hCiep[1] = Convert.ToDouble(resultSOrg[86 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                hCiep[2] = Convert.ToDouble(resultSOrg[90 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[89 + poczSztucznie] * (256 * 256) + resultSOrg[88 + poczSztucznie] * (256) + resultSOrg[87 + poczSztucznie]);
                                hCiep[3] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[93 + poczSztucznie] * (256 * 256) + resultSOrg[92 + poczSztucznie] * (256) + resultSOrg[91 + poczSztucznie]);
                                hCiep[4] = Convert.ToDouble(resultSOrg[98 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                hCiep[5] = Convert.ToDouble(resultSOrg[102 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[101 + poczSztucznie] * (256 * 256) + resultSOrg[100 + poczSztucznie] * (256) + resultSOrg[99 + poczSztucznie]);
                                hCiep[6] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[105 + poczSztucznie] * (256 * 256) + resultSOrg[104 + poczSztucznie] * (256) + resultSOrg[103 + poczSztucznie]);
                                hCiep[7] = Convert.ToDouble(resultSOrg[110 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                hCiep[8] = Convert.ToDouble(resultSOrg[114 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[113 + poczSztucznie] * (256 * 256) + resultSOrg[112 + poczSztucznie] * (256) + resultSOrg[111 + poczSztucznie]);
                                hCiep[9] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[117 + poczSztucznie] * (256 * 256) + resultSOrg[116 + poczSztucznie] * (256) + resultSOrg[115 + poczSztucznie]);
                                hCiep[10] = Convert.ToDouble(resultSOrg[122 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                hCiep[11] = Convert.ToDouble(resultSOrg[126 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[125 + poczSztucznie] * (256 * 256) + resultSOrg[124 + poczSztucznie] * (256) + resultSOrg[123 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //zimno
                                hZim[0] = Convert.ToDouble(resultSOrg[130 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[129 + poczSztucznie] * (256 * 256) + resultSOrg[128 + poczSztucznie] * (256) + resultSOrg[127 + poczSztucznie]);
                                // The cooling history uses the same binary format and scaling as
                                // heat and goes to the columns from langodczytyZimnoHistoria1.
                                hZim[1] = Convert.ToDouble(resultSOrg[134 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[133 + poczSztucznie] * (256 * 256) + resultSOrg[132 + poczSztucznie] * (256) + resultSOrg[131 + poczSztucznie]);
                                hZim[2] = Convert.ToDouble(resultSOrg[138 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[137 + poczSztucznie] * (256 * 256) + resultSOrg[136 + poczSztucznie] * (256) + resultSOrg[135 + poczSztucznie]);
                                hZim[3] = Convert.ToDouble(resultSOrg[142 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[141 + poczSztucznie] * (256 * 256) + resultSOrg[140 + poczSztucznie] * (256) + resultSOrg[139 + poczSztucznie]);
                                hZim[4] = Convert.ToDouble(resultSOrg[146 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[145 + poczSztucznie] * (256 * 256) + resultSOrg[144 + poczSztucznie] * (256) + resultSOrg[143 + poczSztucznie]);
                                hZim[5] = Convert.ToDouble(resultSOrg[150 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[149 + poczSztucznie] * (256 * 256) + resultSOrg[148 + poczSztucznie] * (256) + resultSOrg[147 + poczSztucznie]);
                                hZim[6] = Convert.ToDouble(resultSOrg[154 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[153 + poczSztucznie] * (256 * 256) + resultSOrg[152 + poczSztucznie] * (256) + resultSOrg[151 + poczSztucznie]);
                                hZim[7] = Convert.ToDouble(resultSOrg[158 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[157 + poczSztucznie] * (256 * 256) + resultSOrg[156 + poczSztucznie] * (256) + resultSOrg[155 + poczSztucznie]);
                                hZim[8] = Convert.ToDouble(resultSOrg[162 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[161 + poczSztucznie] * (256 * 256) + resultSOrg[160 + poczSztucznie] * (256) + resultSOrg[159 + poczSztucznie]);
                                hZim[9] = Convert.ToDouble(resultSOrg[166 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[165 + poczSztucznie] * (256 * 256) + resultSOrg[164 + poczSztucznie] * (256) + resultSOrg[163 + poczSztucznie]);
                                hZim[10] = Convert.ToDouble(resultSOrg[170 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[169 + poczSztucznie] * (256 * 256) + resultSOrg[168 + poczSztucznie] * (256) + resultSOrg[167 + poczSztucznie]);
                                hZim[11] = Convert.ToDouble(resultSOrg[174 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[173 + poczSztucznie] * (256 * 256) + resultSOrg[172 + poczSztucznie] * (256) + resultSOrg[171 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal + i] = (hZim[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                            }
                            else if (ile == 3)
                            {
                                //ciepla
                                hCiep[0] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[81 + poczSztucznie] * (256 * 256) + resultSOrg[80 + poczSztucznie] * (256) + resultSOrg[79 + poczSztucznie]);
                                // Layout 3: six heat, six pulse-1 and six pulse-2 values, filling
                                // only the first six columns of each series.
                                hCiep[1] = Convert.ToDouble(resultSOrg[86 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                hCiep[2] = Convert.ToDouble(resultSOrg[90 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[89 + poczSztucznie] * (256 * 256) + resultSOrg[88 + poczSztucznie] * (256) + resultSOrg[87 + poczSztucznie]);
                                hCiep[3] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[93 + poczSztucznie] * (256 * 256) + resultSOrg[92 + poczSztucznie] * (256) + resultSOrg[91 + poczSztucznie]);
                                hCiep[4] = Convert.ToDouble(resultSOrg[98 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                hCiep[5] = Convert.ToDouble(resultSOrg[102 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[101 + poczSztucznie] * (256 * 256) + resultSOrg[100 + poczSztucznie] * (256) + resultSOrg[99 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //pulse1
                                hImp1[0] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[105 + poczSztucznie] * (256 * 256) + resultSOrg[104 + poczSztucznie] * (256) + resultSOrg[103 + poczSztucznie]);
                                hImp1[1] = Convert.ToDouble(resultSOrg[110 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                hImp1[2] = Convert.ToDouble(resultSOrg[114 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[113 + poczSztucznie] * (256 * 256) + resultSOrg[112 + poczSztucznie] * (256) + resultSOrg[111 + poczSztucznie]);
                                hImp1[3] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[117 + poczSztucznie] * (256 * 256) + resultSOrg[116 + poczSztucznie] * (256) + resultSOrg[115 + poczSztucznie]);
                                hImp1[4] = Convert.ToDouble(resultSOrg[122 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                hImp1[5] = Convert.ToDouble(resultSOrg[126 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[125 + poczSztucznie] * (256 * 256) + resultSOrg[124 + poczSztucznie] * (256) + resultSOrg[123 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls1Historia1")].Ordinal + i] = hImp1[i].ToString();
                                //pulse2
                                hImp2[0] = Convert.ToDouble(resultSOrg[130 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[129 + poczSztucznie] * (256 * 256) + resultSOrg[128 + poczSztucznie] * (256) + resultSOrg[127 + poczSztucznie]);
                                hImp2[1] = Convert.ToDouble(resultSOrg[134 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[133 + poczSztucznie] * (256 * 256) + resultSOrg[132 + poczSztucznie] * (256) + resultSOrg[131 + poczSztucznie]);
                                hImp2[2] = Convert.ToDouble(resultSOrg[138 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[137 + poczSztucznie] * (256 * 256) + resultSOrg[136 + poczSztucznie] * (256) + resultSOrg[135 + poczSztucznie]);
                                hImp2[3] = Convert.ToDouble(resultSOrg[142 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[141 + poczSztucznie] * (256 * 256) + resultSOrg[140 + poczSztucznie] * (256) + resultSOrg[139 + poczSztucznie]);
                                hImp2[4] = Convert.ToDouble(resultSOrg[146 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[145 + poczSztucznie] * (256 * 256) + resultSOrg[144 + poczSztucznie] * (256) + resultSOrg[143 + poczSztucznie]);
                                hImp2[5] = Convert.ToDouble(resultSOrg[150 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[149 + poczSztucznie] * (256 * 256) + resultSOrg[148 + poczSztucznie] * (256) + resultSOrg[147 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls2Historia1")].Ordinal + i] = hImp2[i].ToString();
                            }
                            else if (ile == 4)
                            {
                                //historia ciepla
                                hCiep[0] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[81 + poczSztucznie] * (256 * 256) + resultSOrg[80 + poczSztucznie] * (256) + resultSOrg[79 + poczSztucznie]);
                                // Layout 4: six values each of heat, cooling, pulse 1 and pulse 2,
                                // in that order, 96 bytes in all.
                                hCiep[1] = Convert.ToDouble(resultSOrg[86 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                hCiep[2] = Convert.ToDouble(resultSOrg[90 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[89 + poczSztucznie] * (256 * 256) + resultSOrg[88 + poczSztucznie] * (256) + resultSOrg[87 + poczSztucznie]);
                                hCiep[3] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[93 + poczSztucznie] * (256 * 256) + resultSOrg[92 + poczSztucznie] * (256) + resultSOrg[91 + poczSztucznie]);
                                hCiep[4] = Convert.ToDouble(resultSOrg[98 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                hCiep[5] = Convert.ToDouble(resultSOrg[102 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[101 + poczSztucznie] * (256 * 256) + resultSOrg[100 + poczSztucznie] * (256) + resultSOrg[99 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //zimno
                                hZim[0] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[105 + poczSztucznie] * (256 * 256) + resultSOrg[104 + poczSztucznie] * (256) + resultSOrg[103 + poczSztucznie]);
                                hZim[1] = Convert.ToDouble(resultSOrg[110 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                hZim[2] = Convert.ToDouble(resultSOrg[114 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[113 + poczSztucznie] * (256 * 256) + resultSOrg[112 + poczSztucznie] * (256) + resultSOrg[111 + poczSztucznie]);
                                hZim[3] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[117 + poczSztucznie] * (256 * 256) + resultSOrg[116 + poczSztucznie] * (256) + resultSOrg[115 + poczSztucznie]);
                                hZim[4] = Convert.ToDouble(resultSOrg[122 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                hZim[5] = Convert.ToDouble(resultSOrg[126 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[125 + poczSztucznie] * (256 * 256) + resultSOrg[124 + poczSztucznie] * (256) + resultSOrg[123 + poczSztucznie]);
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal + i] = (hZim[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //pulse1
                                hImp1[0] = Convert.ToDouble(resultSOrg[130 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[129 + poczSztucznie] * (256 * 256) + resultSOrg[128 + poczSztucznie] * (256) + resultSOrg[127 + poczSztucznie]);
                                hImp1[1] = Convert.ToDouble(resultSOrg[134 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[133 + poczSztucznie] * (256 * 256) + resultSOrg[132 + poczSztucznie] * (256) + resultSOrg[131 + poczSztucznie]);
                                hImp1[2] = Convert.ToDouble(resultSOrg[138 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[137 + poczSztucznie] * (256 * 256) + resultSOrg[136 + poczSztucznie] * (256) + resultSOrg[135 + poczSztucznie]);
                                hImp1[3] = Convert.ToDouble(resultSOrg[142 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[141 + poczSztucznie] * (256 * 256) + resultSOrg[140 + poczSztucznie] * (256) + resultSOrg[139 + poczSztucznie]);
                                hImp1[4] = Convert.ToDouble(resultSOrg[146 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[145 + poczSztucznie] * (256 * 256) + resultSOrg[144 + poczSztucznie] * (256) + resultSOrg[143 + poczSztucznie]);
                                hImp1[5] = Convert.ToDouble(resultSOrg[150 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[149 + poczSztucznie] * (256 * 256) + resultSOrg[148 + poczSztucznie] * (256) + resultSOrg[147 + poczSztucznie]);

                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls1Historia1")].Ordinal + i] = hImp1[i].ToString();
                                //pulse2
                                hImp2[0] = Convert.ToDouble(resultSOrg[154 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[153 + poczSztucznie] * (256 * 256) + resultSOrg[152 + poczSztucznie] * (256) + resultSOrg[151 + poczSztucznie]);
                                hImp2[1] = Convert.ToDouble(resultSOrg[158 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[157 + poczSztucznie] * (256 * 256) + resultSOrg[156 + poczSztucznie] * (256) + resultSOrg[155 + poczSztucznie]);
                                hImp2[2] = Convert.ToDouble(resultSOrg[162 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[161 + poczSztucznie] * (256 * 256) + resultSOrg[160 + poczSztucznie] * (256) + resultSOrg[159 + poczSztucznie]);
                                hImp2[3] = Convert.ToDouble(resultSOrg[166 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[165 + poczSztucznie] * (256 * 256) + resultSOrg[164 + poczSztucznie] * (256) + resultSOrg[163 + poczSztucznie]);
                                hImp2[4] = Convert.ToDouble(resultSOrg[170 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[169 + poczSztucznie] * (256 * 256) + resultSOrg[168 + poczSztucznie] * (256) + resultSOrg[167 + poczSztucznie]);
                                hImp2[5] = Convert.ToDouble(resultSOrg[174 + poczSztucznie] * (256 * 256 * 256) + resultSOrg[173 + poczSztucznie] * (256 * 256) + resultSOrg[172 + poczSztucznie] * (256) + resultSOrg[171 + poczSztucznie]);

                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls2Historia1")].Ordinal + i] = hImp2[i].ToString();
                            }
                        }
                    }
                    // With hiding enabled, the decoded row is flagged in colUkryty. The TXE, TXH
                    // and M3 branches do the same.
                    if (ukrywanie)
                        odczytyTab.Rows[x][colUkryty] = true;
                }
                #endregion
                //Hydrocal-M4
                else if (Hydrocal_M4)
                {
                    #region defaultValues
                    // A dash is first written to alarm, history and device-clock columns, so cells
                    // this frame never fills show "-" instead of older data.
                    if (!sprawdzenieCzasu)
                    {
                        odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrocal-M4";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmPlomby")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmCzujnika")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmZegara")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploNaKoniecOkresu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoNaKoniecOkresu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataBledu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataWyczerpaniaBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktualnyCzasCieplomierza")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria13")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria13")].Ordinal] = "-";
                    }
                    #endregion

                    // DateTime.Now is only a starting value; both branches below replace it with
                    // the decoded date.
                    DateTime dt = DateTime.Now;
                    // If byte 20+poczSztucznie is 0x04, the date is at 22..25 and records start at
                    // 26; otherwise the date is at 30..33 and records start at 34. From here on,
                    // poczSztucznie is a cursor and each record begins at index 0+poczSztucznie.
                    if (resultSOrg[20 + poczSztucznie] == 0x04)
                    {
                        dt = DataCzas_13757_TypeF(resultSOrg[22 + poczSztucznie], resultSOrg[23 + poczSztucznie], resultSOrg[24 + poczSztucznie], resultSOrg[25 + poczSztucznie]);
                        poczSztucznie += 26;
                    }
                    else
                    {
                        dt = DataCzas_13757_TypeF(resultSOrg[30 + poczSztucznie], resultSOrg[31 + poczSztucznie], resultSOrg[32 + poczSztucznie], resultSOrg[33 + poczSztucznie]);
                        poczSztucznie += 34;
                    }
                    // In time-check mode the method returns here. Everything after runs only when
                    // filling the table, which is why the later writes are not guarded by
                    // sprawdzenieCzasu.
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = dt.Year.ToString("D4") + "." + dt.Month.ToString("D2") + "." + dt.Day.ToString("D2") + " " + dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
                    else
                        return dt;

                    // From here each optional record is tested at the cursor. When it matches, it
                    // is decoded by VifVifeTable.GetValue and the cursor moves past it. The
                    // records must come in the order tested; one out of order is not recognised
                    // and blocks the ones after it. The heat record is 0x0C followed by 0x00-0x0F
                    // or by 0xFB.
                    if (resultSOrg[0 + poczSztucznie] == 0x0C && (resultSOrg[1 + poczSztucznie] >= 0x00 && resultSOrg[1 + poczSztucznie] <= 0x0F || resultSOrg[1 + poczSztucznie] == 0xFB))
                    {
                        // With 0xFB, a third header byte follows and the record is 7 bytes;
                        // otherwise it is 6: two header bytes and four data bytes.
                        bool extended = (resultSOrg[1 + poczSztucznie] == 0xFB);
                        OmsValue heat;
                        if (extended)
                        {
                            heat = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], resultSOrg[2 + poczSztucznie], new byte[] {
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                                                        });
                            poczSztucznie += 7;
                        }
                        else
                        {
                            heat = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                        });
                            poczSztucznie += 6;
                        }

                        // kJ values are shown through ToStringGJ with the unit column set to GJ;
                        // other unit types keep their own text and units.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = heat.Type == UnitsType.kJ ? heat.ToStringGJ() : heat.ToString();
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = heat.Type == UnitsType.kJ ? "GJ" : heat.Units;
                    }
                    // The volume record is 0x0C with a second byte 0x10-0x17, four data bytes, 6
                    // bytes in all.
                    if (resultSOrg[0 + poczSztucznie] == 0x0C && resultSOrg[1 + poczSztucznie] >= 0x10 && resultSOrg[1 + poczSztucznie] <= 0x17)
                    {
                        var vol = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                        });

                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = vol.StringWithUnits;
                        poczSztucznie += 6;
                    }
                    // The cooling-energy record starts 0x8C,0x10, and its type byte is at +2
                    // rather than +1. With 0xFB it is 8 bytes, otherwise 7.
                    if (resultSOrg[0 + poczSztucznie] == 0x8C && resultSOrg[1 + poczSztucznie] == 0x10 && ((resultSOrg[2 + poczSztucznie] >= 0x00 && resultSOrg[2 + poczSztucznie] <= 0x0F) || resultSOrg[2 + poczSztucznie] == 0xFB))
                    {
                        bool extended = (resultSOrg[2 + poczSztucznie] == 0xFB);
                        OmsValue heat;
                        if (extended)
                        {
                            heat = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[2 + poczSztucznie], resultSOrg[3 + poczSztucznie], new byte[] {
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                                                          resultSOrg[7 + poczSztucznie],
                                                        });
                            poczSztucznie += 8;
                        }
                        else
                        {
                            heat = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[2 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                                                        });
                            poczSztucznie += 7;
                        }
                        // Only the cooling energy column is written; the heat units column is left
                        // as the heat record set it.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = heat.Type == UnitsType.kJ ? heat.ToStringGJ() : heat.ToString();

                    }
                    // The cooling-volume record is 0x8C,0x10 with the type byte at +2 and four
                    // data bytes, 7 bytes in all.
                    if (resultSOrg[0 + poczSztucznie] == 0x8C && resultSOrg[1 + poczSztucznie] == 0x10 && resultSOrg[1 + poczSztucznie] >= 0x10 && resultSOrg[1 + poczSztucznie] <= 0x17)
                    {
                        var vol = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[2 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                                                        });

                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolCoolingVolume")].Ordinal] = vol.StringWithUnits;
                        poczSztucznie += 7;
                    }

                    // The record 0x0B with a second byte 0x38-0x3F has three data bytes, 5 bytes
                    // in all, and is written to the instantaneous flow-rate column.
                    if (resultSOrg[0 + poczSztucznie] == 0x0B && resultSOrg[1 + poczSztucznie] >= 0x38 && resultSOrg[1 + poczSztucznie] <= 0x3F)
                    {
                        var power = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                        });

                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTFLOWRATE")].Ordinal] = power.StringWithUnits;
                        poczSztucznie += 5;
                    }
                    // The record 0x0B,0xFB is consumed only when its third byte is one of the four
                    // values listed. With any other third byte the cursor stays put, and the
                    // records after it are not matched.
                    if (resultSOrg[0 + poczSztucznie] == 0x0B && resultSOrg[1 + poczSztucznie] == 0xFB)
                    {
                        if (resultSOrg[2 + poczSztucznie] == 0x40 || resultSOrg[2 + poczSztucznie] == 0x41 || resultSOrg[2 + poczSztucznie] == 0x48 || resultSOrg[2 + poczSztucznie] == 0x49)
                        {
                            var power = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], resultSOrg[2 + poczSztucznie], new byte[] {
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                 });
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTPOWER")].Ordinal] = power.StringWithUnits;
                            poczSztucznie += 6;

                        }
                    }
                    // The record 0x0B with a second byte 0x28-0x37 also goes to the power column.
                    // If both power forms are present, this one is written last and is the one
                    // kept.
                    if (resultSOrg[0 + poczSztucznie] == 0x0B && resultSOrg[1 + poczSztucznie] >= 0x28 && resultSOrg[1 + poczSztucznie] <= 0x37)
                    {
                        var power = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],

                                             });
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTPOWER")].Ordinal] = power.StringWithUnits;
                        poczSztucznie += 5;
                    }

                    // Temperature records are 0x0A with a type byte and two data bytes, 4 bytes in
                    // all: 0x59-0x5B is written as flow temperature, 0x5D-0x5F as return
                    // temperature.
                    if (resultSOrg[0 + poczSztucznie] == 0x0A && resultSOrg[1 + poczSztucznie] >= 0x59 && resultSOrg[1 + poczSztucznie] <= 0x5b)
                    {
                        var ft = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                        });
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = ft.StringWithUnits;
                        poczSztucznie += 4;
                    }
                    if (resultSOrg[0 + poczSztucznie] == 0x0A && resultSOrg[1 + poczSztucznie] >= 0x5D && resultSOrg[1 + poczSztucznie] <= 0x5F)
                    {
                        var ft = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[1 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[2 + poczSztucznie],
                                                          resultSOrg[3 + poczSztucznie],
                        });
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = ft.StringWithUnits;
                        poczSztucznie += 4;
                    }

                    // The pulse-1 record is 0x8C,0x40 with the type byte at +2 and data at +3..+6,
                    // 7 bytes in all.
                    if (resultSOrg[0 + poczSztucznie] == 0x8C && resultSOrg[1 + poczSztucznie] == 0x40)
                    {
                        var pulse1 = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[2 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[3 + poczSztucznie],
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                        });
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse1Volume")].Ordinal] = pulse1.StringWithUnits;
                        poczSztucznie += 7;
                    }
                    // The pulse-2 record is 0x8C,0x80 with the type byte at +3 and data at +4..+7,
                    // 8 bytes in all.
                    if (resultSOrg[0 + poczSztucznie] == 0x8C && resultSOrg[1 + poczSztucznie] == 0x80)
                    {
                        var pulse2 = VifVifeTable.GetValue(resultSOrg[0 + poczSztucznie], resultSOrg[3 + poczSztucznie], null, new byte[] {
                                                          resultSOrg[4 + poczSztucznie],
                                                          resultSOrg[5 + poczSztucznie],
                                                          resultSOrg[6 + poczSztucznie],
                                                          resultSOrg[7 + poczSztucznie],
                        });
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse2Volume")].Ordinal] = pulse2.StringWithUnits;
                        poczSztucznie += 8;
                    }

                    // The manufacturer block must start with 0x0F. Otherwise the method returns
                    // DateTime.Now, keeping the cells already written.
                    if (resultSOrg[0 + poczSztucznie] != 0x0F) return DateTime.Now;
                    poczSztucznie++;

                    // The first byte of the block is written with a percent sign into the
                    // battery-voltage column.
                    byte alarm1 = resultSOrg[0 + poczSztucznie];
                    odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = alarm1.ToString() + "%";
                    poczSztucznie++;
                    // alarm2 is read only to step over its byte.
                    byte alarm2 = resultSOrg[0 + poczSztucznie];
                    poczSztucznie++;

                    // Five status bytes are combined little-endian into 40 bits. Bytes 3 and 4 are
                    // cast to ulong before multiplying, so the high bytes do not overflow int.
                    // Example: 0x04,0,0,0,0x01 gives 4 + 2^32.
                    ulong combined = (ulong)(resultSOrg[0 + poczSztucznie] + resultSOrg[1 + poczSztucznie] * 256 + resultSOrg[2 + poczSztucznie] * 256 * 256) + (ulong)resultSOrg[3 + poczSztucznie] * 256 * 256 * 256 + (ulong)resultSOrg[4 + poczSztucznie] * 4294967296ul;
                    // The alarm tests below read allAlarms up to index 37, so GetBitsBoolArray
                    // must return at least 38 entries.
                    var allAlarms = Converters.GetBitsBoolArray(combined);

                    // When enabled, the raw status is also shown as hex with the set positions
                    // listed.
                    if (DekodujStatusDlaHydrocalM4)
                    {
                        var enabled = new List<long>();
                        for (int i = 0; i < allAlarms.Length; i++)
                        {
                            if (allAlarms[i])
                            {
                                // Positions are listed 1-based, so allAlarms[0] appears as 1.
                                enabled.Add(i + 1);
                            }
                        }
                        // The hex text lists the five status bytes last byte first, the reverse of
                        // the order they appear in the frame.
                        var combinedString = "0x" + Converters.ByteToHexWithoutSpace(new byte[] { 
                            resultSOrg[4 + poczSztucznie],
                            resultSOrg[3 + poczSztucznie],
                            resultSOrg[2 + poczSztucznie],
                            resultSOrg[1 + poczSztucznie],
                            resultSOrg[0 + poczSztucznie]
                        });
                        if (enabled.Any())
                        {
                            odczytyTab.Rows[x][odczytyStatusM4.Index] = combinedString + " (" + string.Join(", ", enabled) + ")";
                        }
                        else
                        {
                            odczytyTab.Rows[x][odczytyStatusM4.Index] = combinedString;
                        }
                    }

                    // Several status positions are folded into each category. Each category
                    // becomes "1" or "-" in its own column.
                    int alarmLowBattery = (allAlarms[10] || allAlarms[37]) ? 1 : 0;
                    int alarmSensor = (allAlarms[11] || allAlarms[17] || allAlarms[18] || allAlarms[23]) ? 1 : 0;
                    int alarmReverse = (allAlarms[5]) ? 1 : 0;
                    int alarmQmax = (allAlarms[2]) ? 1 : 0;
                    int alarmTimer = (allAlarms[16]) ? 1 : 0;
                    odczytyTab.Rows[x][odczytyAlarmBaterii.Index] = alarmLowBattery == 1 ? "1" : "-";
                    odczytyTab.Rows[x][odczytyAlarmCzujnika.Index] = alarmSensor == 1 ? "1" : "-";
                    odczytyTab.Rows[x][odczytyAlarmWsteczny.Index] = alarmReverse == 1 ? "1" : "-";
                    odczytyTab.Rows[x][odczytyAlarmQmax.Index] = alarmQmax == 1 ? "1" : "-";
                    odczytyTab.Rows[x][odczytyAlarmTimer.Index] = alarmTimer == 1 ? "1" : "-";
                    // The alarm column gets the number of categories set, 0 to 5. The int sum is
                    // stored as it is, not as text.
                    odczytyTab.Rows[x][odczytyAlarmy.Index] = alarmLowBattery + alarmSensor + alarmTimer + alarmReverse + alarmQmax;
                    // Moves the cursor past the five status bytes to the flag byte that lists
                    // which history blocks follow.
                    poczSztucznie += 5;

                    // Each bit of zakres1 enables one history block. The blocks are read in the
                    // order tested below, whatever the bit order.
                    byte zakres1 = resultSOrg[0 + poczSztucznie];
                    bool Units = (zakres1 & 0x01) == 0x01;
                    bool L = (zakres1 & 0x02) == 0x02;
                    bool Overflow = (zakres1 & 0x04) == 0x04;
                    bool W = (zakres1 & 0x08) == 0x08;
                    bool K = (zakres1 & 0x10) == 0x10;
                    bool F = (zakres1 & 0x20) == 0x20;
                    bool T = (zakres1 & 0x40) == 0x40;
                    bool Extended = (zakres1 & 0x80) == 0x80;
                    poczSztucznie++;
                    // Every block is preceded by an end-of-array check that returns DateTime.Now
                    // and keeps what was written so far.
                    if (poczSztucznie > resultSOrg.Length - 1)
                    {
                        return DateTime.Now;
                    }

                    // Heat history comes first when Units or Overflow is set. It has two header
                    // bytes, or three when the second is 0xFB, then up to twelve three-byte
                    // values.
                    if (Units || Overflow)
                    {
                        byte oktet1 = resultSOrg[poczSztucznie];
                        byte oktet2 = resultSOrg[poczSztucznie + 1];
                        var valExt = oktet2 == 0xFB;

                        var valType = valExt ? resultSOrg[2 + poczSztucznie] : (byte?)null;

                        // The cursor skips the header: 3 bytes when extended, 2 otherwise.
                        poczSztucznie += valExt ? 3 : 2;
                        List<OmsValue> vals = new List<OmsValue>();
                        for (int i = 0; i < 12; i++)
                        {
                            // Reading stops early at the end of the frame, so fewer than twelve
                            // values can be stored.
                            if (poczSztucznie > resultSOrg.Length - 1)
                            {
                                break;
                            }

                            // byte.TryParse accepts the hex text only when both digits are 0-9.
                            // Reading therefore also stops at the first value whose leading byte
                            // has a nibble A-F.
                            if (!byte.TryParse(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[poczSztucznie] }), out byte combByte))
                            {
                                break;
                            }
                            vals.Add(VifVifeTable.GetValue(oktet1, oktet2, valType, new byte[] { resultSOrg[0 + poczSztucznie],
                                                          resultSOrg[1 + poczSztucznie],
                                                          resultSOrg[2 + poczSztucznie] }));
                            // Each history value takes three bytes, and the header bytes are
                            // reused for every value.
                            poczSztucznie += 3;
                        }

                        int xxx = 0;
                        foreach (var v in vals)
                        {
                            // Values fill consecutive columns from langodczytyCieploHistoria1; kJ
                            // values are converted to GJ text as with the current heat.
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + xxx++] = v.Type == UnitsType.kJ ? v.ToStringGJ() : v.ToString();
                        }
                    }

                    if (poczSztucznie > resultSOrg.Length - 1)
                    {
                        return DateTime.Now;
                    }
                    // Cooling history follows when L or W is set, with the same header and value
                    // layout as heat, written from langodczytyZimnoHistoria1.
                    if (L || W)
                    {
                        byte oktet1 = resultSOrg[poczSztucznie];
                        byte oktet2 = resultSOrg[poczSztucznie + 1];
                        var valExt = oktet2 == 0xFB;

                        var valType = valExt ? resultSOrg[2 + poczSztucznie] : (byte?)null;

                        poczSztucznie += valExt ? 3 : 2;
                        List<OmsValue> vals = new List<OmsValue>();
                        for (int i = 0; i < 12; i++)
                        {
                            if (poczSztucznie > resultSOrg.Length - 1)
                            {
                                break;
                            }

                            if (!byte.TryParse(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[poczSztucznie] }), out byte combByte))
                            {
                                break;
                            }
                            vals.Add(VifVifeTable.GetValue(oktet1, oktet2, valType, new byte[] { resultSOrg[0 + poczSztucznie],
                                                          resultSOrg[1 + poczSztucznie],
                                                          resultSOrg[2 + poczSztucznie] }));
                            poczSztucznie += 3;
                        }

                        int xxx = 0;
                        foreach (var v in vals)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal + xxx++] = v.Type == UnitsType.kJ ? v.ToStringGJ() : v.ToString();
                        }
                    }

                    if (poczSztucznie > resultSOrg.Length - 1)
                    {
                        return DateTime.Now;
                    }
                    // K or F enables the pulse-1 history. Its values are stored as numbers through
                    // DoubleVal, not as text.
                    if (K || F)
                    {
                        byte oktet1 = resultSOrg[poczSztucznie];
                        byte oktet2 = resultSOrg[poczSztucznie + 1];
                        var valExt = oktet2 == 0xFB;

                        var valType = valExt ? resultSOrg[2 + poczSztucznie] : (byte?)null;

                        poczSztucznie += valExt ? 3 : 2;
                        List<OmsValue> vals = new List<OmsValue>();
                        for (int i = 0; i < 12; i++)
                        {
                            if (poczSztucznie > resultSOrg.Length - 1)
                            {
                                break;
                            }

                            if (!byte.TryParse(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[poczSztucznie] }), out byte combByte))
                            {
                                break;
                            }
                            vals.Add(VifVifeTable.GetValue(oktet1, oktet2, valType, new byte[] { resultSOrg[0 + poczSztucznie],
                                                          resultSOrg[1 + poczSztucznie],
                                                          resultSOrg[2 + poczSztucznie] }));
                            poczSztucznie += 3;
                        }

                        int xxx = 0;
                        foreach (var v in vals)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls1Historia1")].Ordinal + xxx++] = v.DoubleVal;
                        }
                    }
                    if (poczSztucznie > resultSOrg.Length - 1)
                    {
                        return DateTime.Now;
                    }
                    // The T block always has a two-byte header with no extended form, and its
                    // values fill the columns from odczytyCieploHistoriaObjetosc1.
                    if (T)
                    {
                        byte oktet1 = resultSOrg[poczSztucznie];
                        byte oktet2 = resultSOrg[poczSztucznie + 1];
                        poczSztucznie += 2;
                        List<OmsValue> vals = new List<OmsValue>();
                        for (int i = 0; i < 12; i++)
                        {
                            if (poczSztucznie > resultSOrg.Length - 1)
                            {
                                break;
                            }

                            if (!byte.TryParse(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[poczSztucznie] }), out byte combByte))
                            {
                                break;
                            }
                            vals.Add(VifVifeTable.GetValue(oktet1, oktet2, null, new byte[] { resultSOrg[0 + poczSztucznie],
                                                          resultSOrg[1 + poczSztucznie],
                                                          resultSOrg[2 + poczSztucznie] }));
                            poczSztucznie += 3;
                        }

                        int xxx = 0;
                        foreach (var v in vals)
                        {
                            odczytyTab.Rows[x][odczytyCieploHistoriaObjetosc1.Index + xxx++] = v.DoubleVal;
                        }
                    }
                    if (poczSztucznie > resultSOrg.Length - 1)
                    {
                        return DateTime.Now;
                    }

                    // The Extended bit enables one last block with a two-byte header. Its values
                    // go to the columns from odczytyZimnoHistoriaObjetosc1.
                    if (Extended)
                    {
                        var adress = resultSOrg[0 + poczSztucznie];
                        var vif = resultSOrg[1 + poczSztucznie];

                        poczSztucznie += 2;

                        List<OmsValue> v = new List<OmsValue>();

                        for (int i = 0; i < 12; i++)
                        {
                            if (poczSztucznie > resultSOrg.Length - 1)
                            {
                                break;
                            }

                            if (!byte.TryParse(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[poczSztucznie] }), out byte combByte))
                            {
                                break;
                            }
                            v.Add(VifVifeTable.GetValue(adress, vif, null, new byte[] { resultSOrg[0 + poczSztucznie],
                                                          resultSOrg[1 + poczSztucznie],
                                                          resultSOrg[2 + poczSztucznie] }));
                            poczSztucznie += 3;
                        }

                        int xxx = 0;
                        foreach (var vv in v)
                        {
                            odczytyTab.Rows[x][odczytyZimnoHistoriaObjetosc1.Index + xxx++] = vv.DoubleVal;
                        }
                    }


                }
                #region Hydrocal-M3
                else if (Hydrocal_M3)
                {
                    // The module-type text depends on the serial number: numbers from 2000000 to
                    // 2999999 get the M3 text, and any other or non-numeric serial gets the split
                    // variant.
                    if (!sprawdzenieCzasu)
                    {
                        long nrSeryjnyLong;
                        if (long.TryParse(nrSeryjny, out nrSeryjnyLong))
                        {
                            if (nrSeryjnyLong >= 2000000 && nrSeryjnyLong <= 2999999)
                                odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrocal-M3";
                            else
                                odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrosplit-M3";
                        }
                        else
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Hydrosplit-M3";
                        }
                        // As in the M4 branch, dashes prefill the columns this frame may not fill.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmPlomby")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmCzujnika")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmZegara")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploNaKoniecOkresu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoNaKoniecOkresu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataBledu")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataWyczerpaniaBaterii")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktualnyCzasCieplomierza")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria13")].Ordinal] = "-";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria13")].Ordinal] = "-";
                    }

                    // Jdodoczytu chooses kWh or GJ output. divider multiplies the current energy,
                    // dividerDays scales the history, and znak2/znak3 remember the unit code for
                    // the history block.
                    bool Jdodoczytu = false;
                    double divider = 1;
                    double dividerDays = 1;
                    byte znak2 = 0;
                    byte znak3 = 0;
                    // A one-byte unit code lowers poczSztucznie by 1. The offsets below are
                    // written for the two-byte 0xFB form, which shifts nothing.
                    if (resultSOrg[18 + poczSztucznie] == 0x06) // k Wh
                    {
                        znak2 = 0x06;
                        Jdodoczytu = true;
                        divider = 1;
                        poczSztucznie--;
                    } // k Wh
                    else if (resultSOrg[18 + poczSztucznie] == 0x07) //0.1 kWh
                    {
                        // Code 0x07 multiplies energy by 10; 0x0F does the same in GJ mode.
                        znak2 = 0x07;
                        Jdodoczytu = true;
                        divider = 10;
                        poczSztucznie--;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x0E)
                    {
                        znak2 = 0x0E;
                        Jdodoczytu = false;
                        divider = 1;
                        poczSztucznie--;
                    }
                    else if (resultSOrg[18 + poczSztucznie] == 0x0F)
                    {
                        znak2 = 0x0F;
                        Jdodoczytu = false;
                        divider = 10;
                        poczSztucznie--;
                    } //0.1 GJ
                    else if (resultSOrg[18 + poczSztucznie] == 0xFB)
                    {
                        // With 0xFB the unit comes from the next byte: 0x00 gives kWh and 0x08
                        // gives GJ output, both times 100. Any other byte leaves GJ and 1.
                        znak2 = 0xFB;
                        if (resultSOrg[19 + poczSztucznie] == 0x00) // W
                        {
                            znak3 = 0x00;
                            Jdodoczytu = true;
                            divider = 100;
                        } // W
                        else if (resultSOrg[19 + poczSztucznie] == 0x08) // kJ
                        {
                            znak3 = 0x08;
                            Jdodoczytu = false;
                            divider = 100;
                        } // kJ
                    }
                    // Bits 2 to 5 of byte 12 each add a text. Bit 5 also makes the code read the
                    // heat-meter error word near the end.
                    StringBuilder alarm = new StringBuilder("");
                    if ((resultSOrg[12] & 4) == 4) alarm.Append(ed("m3_alarm_bit2_radio_module_battery") + ", ");
                    if ((resultSOrg[12] & 8) == 8) alarm.Append(ed("m3_alarm_bit3_comm_error") + ", ");
                    if ((resultSOrg[12] & 16) == 16) alarm.Append(ed("m3_alarm_bit4_free") + ", ");
                    bool alarmHeatMeter = false;
                    if ((resultSOrg[12] & 32) == 32)
                    {
                        alarm.Append(ed("m3_alarm_bit5_heatmeter_on_error") + ", ");
                        alarmHeatMeter = true;
                    }

                    // The trailing separator is removed. Unlike the Hydrosonis branch, an empty
                    // text stays empty here, and the final alarm cell decides on 0.
                    if (alarm.Length > 0) alarm.Remove(alarm.Length - 2, 2);
                    // BCD energy from bytes 20..23, highest first, times divider. Example: code
                    // 0x07 with digits 00001234 gives 12340, shown as kWh.
                    double y_ener = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[23 + poczSztucznie], resultSOrg[22 + poczSztucznie], resultSOrg[21 + poczSztucznie], resultSOrg[20 + poczSztucznie] })) * divider;
                    if (!sprawdzenieCzasu)
                    {
                        // GJ mode divides by 1000 for display, so the stored value is treated as
                        // thousandths of a GJ.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = (y_ener / (Jdodoczytu ? 1 : 1000)).ToString();
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = Jdodoczytu ? "kWh" : "GJ";
                    }

                    // The date is taken from 26..29; in time-check mode the method returns it two
                    // lines further on.
                    DateTime dt = DataCzas_13757_TypeF(resultSOrg[26 + poczSztucznie], resultSOrg[27 + poczSztucznie], resultSOrg[28 + poczSztucznie], resultSOrg[29 + poczSztucznie]);
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = dt.Year.ToString("D4") + "." + dt.Month.ToString("D2") + "." + dt.Day.ToString("D2") + " " + dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
                    else
                        return dt;
                    // Volume is BCD at 32..35, with a unit byte at 31: 0x14 multiplies by 10 and
                    // 0x15 by 100. Example: digits 00012345 with 0x14 give 123450, shown as 123.45
                    // m³.
                    double objetosc = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[35 + poczSztucznie], resultSOrg[34 + poczSztucznie], resultSOrg[33 + poczSztucznie], resultSOrg[32 + poczSztucznie] }));
                    if (resultSOrg[31 + poczSztucznie] == 0x14) objetosc *= 10; //1l
                    else if (resultSOrg[31 + poczSztucznie] == 0x15) objetosc *= 100; //10l
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = (objetosc / 1000).ToString() + " m³";

                    // The cooling record is 0x0C at 36 with one of five unit bytes at 37. When it
                    // is absent, poczSztucznie drops by 13, the length of both cooling values with
                    // their headers.
                    if (resultSOrg[36 + poczSztucznie] == 0x0C && (resultSOrg[37 + poczSztucznie] == 0x06 || resultSOrg[37 + poczSztucznie] == 0x07 || resultSOrg[37 + poczSztucznie] == 0x0E || resultSOrg[37 + poczSztucznie] == 0x0F || resultSOrg[37 + poczSztucznie] == 0xFB))
                    {
                        double div = 1;
                        // As for heat, one-byte unit codes lower poczSztucznie by 1, and 0x07/0x0F
                        // also multiply by 10. With 0xFB the multiplier is 100 and nothing shifts.
                        if (resultSOrg[37 + poczSztucznie] == 0x06 || resultSOrg[37 + poczSztucznie] == 0x0E) poczSztucznie--;
                        else if (resultSOrg[37 + poczSztucznie] == 0x07 || resultSOrg[37 + poczSztucznie] == 0x0F)
                        {
                            div = 10;
                            poczSztucznie--;
                        }
                        else if (resultSOrg[37 + poczSztucznie] == 0xFB) div = 100;
                        // Cooling energy is at 39..42 and cooling volume at 45..48, with the
                        // volume's unit byte at 44 scaled as for the main volume.
                        double zimno1 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[42 + poczSztucznie], resultSOrg[41 + poczSztucznie], resultSOrg[40 + poczSztucznie], resultSOrg[39 + poczSztucznie] }));
                        zimno1 *= div;
                        double zimno2 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[48 + poczSztucznie], resultSOrg[47 + poczSztucznie], resultSOrg[46 + poczSztucznie], resultSOrg[45 + poczSztucznie] }));
                        if (resultSOrg[44 + poczSztucznie] == 0x14) zimno2 *= 10; //1l
                        else if (resultSOrg[44 + poczSztucznie] == 0x15) zimno2 *= 100; //10l
                        if (!sprawdzenieCzasu)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = (zimno1 / (Jdodoczytu ? 1 : 1000)).ToString();
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolCoolingVolume")].Ordinal] = (zimno2 / 1000).ToString() + " m³";
                        }
                    }
                    else
                        poczSztucznie -= 13;

                    // The pulse multipliers are kept because the history block later reuses them
                    // for the pulse series.
                    double pulse1Mult = 1;
                    double pulse2Mult = 1;
                    // The pulse record is 0x0C at 49 with unit 0x13, 0x14 or 0x15 at 50. Pulse 1
                    // is at 51..54, pulse 2 has its unit at 56 and value at 57..60. When the
                    // record is absent, poczSztucznie drops by 12.
                    if (resultSOrg[49 + poczSztucznie] == 0x0C && (resultSOrg[50 + poczSztucznie] == 0x13 || resultSOrg[50 + poczSztucznie] == 0x14 || resultSOrg[50 + poczSztucznie] == 0x15))
                    {
                        double pulse1 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[54 + poczSztucznie], resultSOrg[53 + poczSztucznie], resultSOrg[52 + poczSztucznie], resultSOrg[51 + poczSztucznie] }));
                        if (resultSOrg[50 + poczSztucznie] == 0x14) //10 l
                        {
                            pulse1 *= 10;
                            pulse1Mult = 10;
                        }
                        else if (resultSOrg[50 + poczSztucznie] == 0x15) //100 l
                        {
                            pulse1 *= 100;
                            pulse1Mult = 100;
                        }
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse1Volume")].Ordinal] = pulse1.ToString();
                        double pulse2 = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[60 + poczSztucznie], resultSOrg[59 + poczSztucznie], resultSOrg[58 + poczSztucznie], resultSOrg[57 + poczSztucznie] }));
                        if (resultSOrg[56 + poczSztucznie] == 0x14) //10 l
                        {
                            pulse2 *= 10;
                            pulse2Mult = 10;
                        }
                        else if (resultSOrg[56 + poczSztucznie] == 0x15) //100 l
                        {
                            pulse2 *= 100;
                            pulse2Mult = 100;
                        }
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolPulse2Volume")].Ordinal] = pulse2.ToString();
                    }
                    else
                        poczSztucznie -= 12;

                    // The temperature record is 0x0A,0x5A at 61/62, with flow at 63..64 and return
                    // at 67..68, each BCD divided by 10. When it is absent, poczSztucznie drops by
                    // 8.
                    if (resultSOrg[61 + poczSztucznie] == 0x0A && resultSOrg[62 + poczSztucznie] == 0x5A)
                    {
                        //zasilanie, powrot
                        double zasilanie = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[64 + poczSztucznie], resultSOrg[63 + poczSztucznie] })) / 10;
                        if (!sprawdzenieCzasu)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = zasilanie.ToString();
                        }
                        double powrot = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[68 + poczSztucznie], resultSOrg[67 + poczSztucznie] })) / 10;
                        if (!sprawdzenieCzasu)
                        {
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = powrot.ToString();
                        }
                    }
                    else
                    {
                        poczSztucznie -= 8;
                    }

                    // Frames shorter than 100+poczSztucznie skip the history. The offset drops by
                    // 72 so the error word, read at 143+poczSztucznie, is looked for at 71
                    // instead.
                    if (resultSOrg.Length < 100 + poczSztucznie) { poczSztucznie -= 72; }
                    else
                    {
                        //parametry żądanych historii
                        byte ile = (byte)(resultSOrg[70 + poczSztucznie] & 0x7F);
                        // The history count is the low seven bits of byte 70, and the top bit
                        // chooses the encoding. Example: 0x82 gives two series with the top bit
                        // set.
                        bool znaczyOdczytOdPoczatku = resultSOrg[70 + poczSztucznie] >> 7 == 0x01;
                        if (znaczyOdczytOdPoczatku == false)
                        {
                            // With the top bit clear, pulse history is written unscaled; with it
                            // set, both pulse multipliers are raised ten times on top of the unit
                            // multiplier.
                            pulse1Mult = 1;
                            pulse2Mult = 1;
                        }
                        else
                        {
                            pulse1Mult = pulse1Mult * 10;
                            pulse2Mult = pulse2Mult * 10;
                        }
                        // dividerDays depends on the unit code and the top bit. Example: code 0x0E
                        // gives 36 with the bit clear and 10 with it set.
                        if (znak2 == 0x06) // kWh
                        {
                            Jdodoczytu = true;
                            dividerDays = 10;
                        }
                        else if (znak2 == 0x07) // 0.1 kWh
                        {
                            Jdodoczytu = true;
                            if (znaczyOdczytOdPoczatku == false) dividerDays = 10; else dividerDays = 100;
                        }
                        else if (znak2 == 0x0E) // GJ
                        {
                            Jdodoczytu = false;
                            if (znaczyOdczytOdPoczatku == false) dividerDays = 36; else dividerDays = 10;
                        }
                        else if (znak2 == 0x0F) // 0.1 GJ
                        {
                            Jdodoczytu = false;
                            if (znaczyOdczytOdPoczatku == false) dividerDays = 360; else dividerDays = 100;
                        }
                        else if (znak2 == 0xFB) // kWh lub kJ
                        {
                            if (znak3 == 0x00) // kWh
                            {
                                Jdodoczytu = true;
                                if (znaczyOdczytOdPoczatku == false) dividerDays = 10; else dividerDays = 1000;
                            }
                            else if (znak3 == 0x08) //kJ
                            {
                                Jdodoczytu = false;
                                if (znaczyOdczytOdPoczatku == false) dividerDays = 3600; else dividerDays = 1000;
                            }
                        }


                        // Arrays of twelve values each; layouts 3 and 4 fill only the first six
                        // entries.
                        double[] hCiep = new double[12];
                        double[] hZim = new double[12];
                        double[] hImp1 = new double[12];
                        double[] hImp2 = new double[12];
                        if (ile == 0)
                        { }
                        else
                        {

                            // Layout 1: twelve heat values from 71+poczSztucznie, three bytes
                            // each.
                            if (ile == 1)
                            {
                                //historia ciepla
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    // With the top bit set, values are 24-bit little-endian
                                    // binary. Example: 0x39,0x30,0x00 gives 12345.
                                    hCiep[0] = Convert.ToDouble(resultSOrg[73 + poczSztucznie] * (256 * 256) + resultSOrg[72 + poczSztucznie] * (256) + resultSOrg[71 + poczSztucznie]);
                                    hCiep[1] = Convert.ToDouble(resultSOrg[76 + poczSztucznie] * (256 * 256) + resultSOrg[75 + poczSztucznie] * (256) + resultSOrg[74 + poczSztucznie]);
                                    hCiep[2] = Convert.ToDouble(resultSOrg[79 + poczSztucznie] * (256 * 256) + resultSOrg[78 + poczSztucznie] * (256) + resultSOrg[77 + poczSztucznie]);
                                    hCiep[3] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256) + resultSOrg[81 + poczSztucznie] * (256) + resultSOrg[80 + poczSztucznie]);
                                    hCiep[4] = Convert.ToDouble(resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                    hCiep[5] = Convert.ToDouble(resultSOrg[88 + poczSztucznie] * (256 * 256) + resultSOrg[87 + poczSztucznie] * (256) + resultSOrg[86 + poczSztucznie]);
                                    hCiep[6] = Convert.ToDouble(resultSOrg[91 + poczSztucznie] * (256 * 256) + resultSOrg[90 + poczSztucznie] * (256) + resultSOrg[89 + poczSztucznie]);
                                    hCiep[7] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256) + resultSOrg[93 + poczSztucznie] * (256) + resultSOrg[92 + poczSztucznie]);
                                    hCiep[8] = Convert.ToDouble(resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                    hCiep[9] = Convert.ToDouble(resultSOrg[100 + poczSztucznie] * (256 * 256) + resultSOrg[99 + poczSztucznie] * (256) + resultSOrg[98 + poczSztucznie]);
                                    hCiep[10] = Convert.ToDouble(resultSOrg[103 + poczSztucznie] * (256 * 256) + resultSOrg[102 + poczSztucznie] * (256) + resultSOrg[101 + poczSztucznie]);
                                    hCiep[11] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256) + resultSOrg[105 + poczSztucznie] * (256) + resultSOrg[104 + poczSztucznie]);
                                }
                                else
                                {
                                    // With the top bit clear, the same three bytes are read as BCD
                                    // through their hex text. A nibble A-F throws FormatException.
                                    hCiep[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[73 + poczSztucznie], resultSOrg[72 + poczSztucznie], resultSOrg[71 + poczSztucznie] }));
                                    hCiep[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[76 + poczSztucznie], resultSOrg[75 + poczSztucznie], resultSOrg[74 + poczSztucznie] }));
                                    hCiep[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[79 + poczSztucznie], resultSOrg[78 + poczSztucznie], resultSOrg[77 + poczSztucznie] }));
                                    hCiep[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[82 + poczSztucznie], resultSOrg[81 + poczSztucznie], resultSOrg[80 + poczSztucznie] }));
                                    hCiep[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[85 + poczSztucznie], resultSOrg[84 + poczSztucznie], resultSOrg[83 + poczSztucznie] }));
                                    hCiep[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[88 + poczSztucznie], resultSOrg[87 + poczSztucznie], resultSOrg[86 + poczSztucznie] }));
                                    hCiep[6] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[91 + poczSztucznie], resultSOrg[90 + poczSztucznie], resultSOrg[89 + poczSztucznie] }));
                                    hCiep[7] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[94 + poczSztucznie], resultSOrg[93 + poczSztucznie], resultSOrg[92 + poczSztucznie] }));
                                    hCiep[8] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[97 + poczSztucznie], resultSOrg[96 + poczSztucznie], resultSOrg[95 + poczSztucznie] }));
                                    hCiep[9] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[100 + poczSztucznie], resultSOrg[99 + poczSztucznie], resultSOrg[98 + poczSztucznie] }));
                                    hCiep[10] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[103 + poczSztucznie], resultSOrg[102 + poczSztucznie], resultSOrg[101 + poczSztucznie] }));
                                    hCiep[11] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[106 + poczSztucznie], resultSOrg[105 + poczSztucznie], resultSOrg[104 + poczSztucznie] }));
                                }
                                // Each value is dividerDays times the raw value, divided by 1000
                                // in GJ mode. Example: code 0x0E, bit clear, raw 123 gives
                                // 36*123/1000 = 4.428.
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (dividerDays * hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                // Layout 1 uses 36 bytes, ending at 106. Lowering by 36 moves the
                                // error word from 143 to 107, the byte right after the history.
                                poczSztucznie -= 36;
                            }
                            else if (ile == 2)
                            {
                                //historia ciepla
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    // Layout 2: twelve heat values at 71..106 and twelve cooling
                                    // values at 107..142. Together they reach 143 exactly, so no
                                    // shift follows.
                                    hCiep[0] = Convert.ToDouble(resultSOrg[73 + poczSztucznie] * (256 * 256) + resultSOrg[72 + poczSztucznie] * (256) + resultSOrg[71 + poczSztucznie]);
                                    hCiep[1] = Convert.ToDouble(resultSOrg[76 + poczSztucznie] * (256 * 256) + resultSOrg[75 + poczSztucznie] * (256) + resultSOrg[74 + poczSztucznie]);
                                    hCiep[2] = Convert.ToDouble(resultSOrg[79 + poczSztucznie] * (256 * 256) + resultSOrg[78 + poczSztucznie] * (256) + resultSOrg[77 + poczSztucznie]);
                                    hCiep[3] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256) + resultSOrg[81 + poczSztucznie] * (256) + resultSOrg[80 + poczSztucznie]);
                                    hCiep[4] = Convert.ToDouble(resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                    hCiep[5] = Convert.ToDouble(resultSOrg[88 + poczSztucznie] * (256 * 256) + resultSOrg[87 + poczSztucznie] * (256) + resultSOrg[86 + poczSztucznie]);
                                    hCiep[6] = Convert.ToDouble(resultSOrg[91 + poczSztucznie] * (256 * 256) + resultSOrg[90 + poczSztucznie] * (256) + resultSOrg[89 + poczSztucznie]);
                                    hCiep[7] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256) + resultSOrg[93 + poczSztucznie] * (256) + resultSOrg[92 + poczSztucznie]);
                                    hCiep[8] = Convert.ToDouble(resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                    hCiep[9] = Convert.ToDouble(resultSOrg[100 + poczSztucznie] * (256 * 256) + resultSOrg[99 + poczSztucznie] * (256) + resultSOrg[98 + poczSztucznie]);
                                    hCiep[10] = Convert.ToDouble(resultSOrg[103 + poczSztucznie] * (256 * 256) + resultSOrg[102 + poczSztucznie] * (256) + resultSOrg[101 + poczSztucznie]);
                                    hCiep[11] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256) + resultSOrg[105 + poczSztucznie] * (256) + resultSOrg[104 + poczSztucznie]);
                                }
                                else
                                {
                                    hCiep[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[73 + poczSztucznie], resultSOrg[72 + poczSztucznie], resultSOrg[71 + poczSztucznie] }));
                                    hCiep[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[76 + poczSztucznie], resultSOrg[75 + poczSztucznie], resultSOrg[74 + poczSztucznie] }));
                                    hCiep[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[79 + poczSztucznie], resultSOrg[78 + poczSztucznie], resultSOrg[77 + poczSztucznie] }));
                                    hCiep[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[82 + poczSztucznie], resultSOrg[81 + poczSztucznie], resultSOrg[80 + poczSztucznie] }));
                                    hCiep[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[85 + poczSztucznie], resultSOrg[84 + poczSztucznie], resultSOrg[83 + poczSztucznie] }));
                                    hCiep[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[88 + poczSztucznie], resultSOrg[87 + poczSztucznie], resultSOrg[86 + poczSztucznie] }));
                                    hCiep[6] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[91 + poczSztucznie], resultSOrg[90 + poczSztucznie], resultSOrg[89 + poczSztucznie] }));
                                    hCiep[7] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[94 + poczSztucznie], resultSOrg[93 + poczSztucznie], resultSOrg[92 + poczSztucznie] }));
                                    hCiep[8] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[97 + poczSztucznie], resultSOrg[96 + poczSztucznie], resultSOrg[95 + poczSztucznie] }));
                                    hCiep[9] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[100 + poczSztucznie], resultSOrg[99 + poczSztucznie], resultSOrg[98 + poczSztucznie] }));
                                    hCiep[10] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[103 + poczSztucznie], resultSOrg[102 + poczSztucznie], resultSOrg[101 + poczSztucznie] }));
                                    hCiep[11] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[106 + poczSztucznie], resultSOrg[105 + poczSztucznie], resultSOrg[104 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (dividerDays * hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //zimno
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    // Cooling history uses the same two encodings and the same
                                    // dividerDays scaling as heat.
                                    hZim[0] = Convert.ToDouble(resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                    hZim[1] = Convert.ToDouble(resultSOrg[112 + poczSztucznie] * (256 * 256) + resultSOrg[111 + poczSztucznie] * (256) + resultSOrg[110 + poczSztucznie]);
                                    hZim[2] = Convert.ToDouble(resultSOrg[115 + poczSztucznie] * (256 * 256) + resultSOrg[114 + poczSztucznie] * (256) + resultSOrg[113 + poczSztucznie]);
                                    hZim[3] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256) + resultSOrg[117 + poczSztucznie] * (256) + resultSOrg[116 + poczSztucznie]);
                                    hZim[4] = Convert.ToDouble(resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                    hZim[5] = Convert.ToDouble(resultSOrg[124 + poczSztucznie] * (256 * 256) + resultSOrg[123 + poczSztucznie] * (256) + resultSOrg[122 + poczSztucznie]);
                                    hZim[6] = Convert.ToDouble(resultSOrg[127 + poczSztucznie] * (256 * 256) + resultSOrg[126 + poczSztucznie] * (256) + resultSOrg[125 + poczSztucznie]);
                                    hZim[7] = Convert.ToDouble(resultSOrg[130 + poczSztucznie] * (256 * 256) + resultSOrg[129 + poczSztucznie] * (256) + resultSOrg[128 + poczSztucznie]);
                                    hZim[8] = Convert.ToDouble(resultSOrg[133 + poczSztucznie] * (256 * 256) + resultSOrg[132 + poczSztucznie] * (256) + resultSOrg[131 + poczSztucznie]);
                                    hZim[9] = Convert.ToDouble(resultSOrg[136 + poczSztucznie] * (256 * 256) + resultSOrg[135 + poczSztucznie] * (256) + resultSOrg[134 + poczSztucznie]);
                                    hZim[10] = Convert.ToDouble(resultSOrg[139 + poczSztucznie] * (256 * 256) + resultSOrg[138 + poczSztucznie] * (256) + resultSOrg[137 + poczSztucznie]);
                                    hZim[11] = Convert.ToDouble(resultSOrg[142 + poczSztucznie] * (256 * 256) + resultSOrg[141 + poczSztucznie] * (256) + resultSOrg[140 + poczSztucznie]);
                                }
                                else
                                {
                                    hZim[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[109 + poczSztucznie], resultSOrg[108 + poczSztucznie], resultSOrg[107 + poczSztucznie] }));
                                    hZim[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[112 + poczSztucznie], resultSOrg[111 + poczSztucznie], resultSOrg[110 + poczSztucznie] }));
                                    hZim[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[115 + poczSztucznie], resultSOrg[114 + poczSztucznie], resultSOrg[113 + poczSztucznie] }));
                                    hZim[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[118 + poczSztucznie], resultSOrg[117 + poczSztucznie], resultSOrg[116 + poczSztucznie] }));
                                    hZim[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[121 + poczSztucznie], resultSOrg[120 + poczSztucznie], resultSOrg[119 + poczSztucznie] }));
                                    hZim[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[124 + poczSztucznie], resultSOrg[123 + poczSztucznie], resultSOrg[122 + poczSztucznie] }));
                                    hZim[6] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[127 + poczSztucznie], resultSOrg[126 + poczSztucznie], resultSOrg[125 + poczSztucznie] }));
                                    hZim[7] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[130 + poczSztucznie], resultSOrg[129 + poczSztucznie], resultSOrg[128 + poczSztucznie] }));
                                    hZim[8] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[133 + poczSztucznie], resultSOrg[132 + poczSztucznie], resultSOrg[131 + poczSztucznie] }));
                                    hZim[9] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[136 + poczSztucznie], resultSOrg[135 + poczSztucznie], resultSOrg[134 + poczSztucznie] }));
                                    hZim[10] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[139 + poczSztucznie], resultSOrg[138 + poczSztucznie], resultSOrg[137 + poczSztucznie] }));
                                    hZim[11] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[142 + poczSztucznie], resultSOrg[141 + poczSztucznie], resultSOrg[140 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 12; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal + i] = (dividerDays * hZim[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                            }
                            else if (ile == 3)
                            {
                                //ciepla
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    // Layout 3: six heat values at 71..88, six pulse-1 values at
                                    // 89..106 and six pulse-2 values at 107..124.
                                    hCiep[0] = Convert.ToDouble(resultSOrg[73 + poczSztucznie] * (256 * 256) + resultSOrg[72 + poczSztucznie] * (256) + resultSOrg[71 + poczSztucznie]);
                                    hCiep[1] = Convert.ToDouble(resultSOrg[76 + poczSztucznie] * (256 * 256) + resultSOrg[75 + poczSztucznie] * (256) + resultSOrg[74 + poczSztucznie]);
                                    hCiep[2] = Convert.ToDouble(resultSOrg[79 + poczSztucznie] * (256 * 256) + resultSOrg[78 + poczSztucznie] * (256) + resultSOrg[77 + poczSztucznie]);
                                    hCiep[3] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256) + resultSOrg[81 + poczSztucznie] * (256) + resultSOrg[80 + poczSztucznie]);
                                    hCiep[4] = Convert.ToDouble(resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                    hCiep[5] = Convert.ToDouble(resultSOrg[88 + poczSztucznie] * (256 * 256) + resultSOrg[87 + poczSztucznie] * (256) + resultSOrg[86 + poczSztucznie]);
                                }
                                else
                                {
                                    hCiep[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[73 + poczSztucznie], resultSOrg[72 + poczSztucznie], resultSOrg[71 + poczSztucznie] }));
                                    hCiep[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[76 + poczSztucznie], resultSOrg[75 + poczSztucznie], resultSOrg[74 + poczSztucznie] }));
                                    hCiep[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[79 + poczSztucznie], resultSOrg[78 + poczSztucznie], resultSOrg[77 + poczSztucznie] }));
                                    hCiep[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[82 + poczSztucznie], resultSOrg[81 + poczSztucznie], resultSOrg[80 + poczSztucznie] }));
                                    hCiep[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[85 + poczSztucznie], resultSOrg[84 + poczSztucznie], resultSOrg[83 + poczSztucznie] }));
                                    hCiep[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[88 + poczSztucznie], resultSOrg[87 + poczSztucznie], resultSOrg[86 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (dividerDays * hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //pulse1
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    hImp1[0] = Convert.ToDouble(resultSOrg[91 + poczSztucznie] * (256 * 256) + resultSOrg[90 + poczSztucznie] * (256) + resultSOrg[89 + poczSztucznie]);
                                    hImp1[1] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256) + resultSOrg[93 + poczSztucznie] * (256) + resultSOrg[92 + poczSztucznie]);
                                    hImp1[2] = Convert.ToDouble(resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                    hImp1[3] = Convert.ToDouble(resultSOrg[100 + poczSztucznie] * (256 * 256) + resultSOrg[99 + poczSztucznie] * (256) + resultSOrg[98 + poczSztucznie]);
                                    hImp1[4] = Convert.ToDouble(resultSOrg[103 + poczSztucznie] * (256 * 256) + resultSOrg[102 + poczSztucznie] * (256) + resultSOrg[101 + poczSztucznie]);
                                    hImp1[5] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256) + resultSOrg[105 + poczSztucznie] * (256) + resultSOrg[104 + poczSztucznie]);
                                }
                                else
                                {
                                    hImp1[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[91 + poczSztucznie], resultSOrg[90 + poczSztucznie], resultSOrg[89 + poczSztucznie] }));
                                    hImp1[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[94 + poczSztucznie], resultSOrg[93 + poczSztucznie], resultSOrg[92 + poczSztucznie] }));
                                    hImp1[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[97 + poczSztucznie], resultSOrg[96 + poczSztucznie], resultSOrg[95 + poczSztucznie] }));
                                    hImp1[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[100 + poczSztucznie], resultSOrg[99 + poczSztucznie], resultSOrg[98 + poczSztucznie] }));
                                    hImp1[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[103 + poczSztucznie], resultSOrg[102 + poczSztucznie], resultSOrg[101 + poczSztucznie] }));
                                    hImp1[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[106 + poczSztucznie], resultSOrg[105 + poczSztucznie], resultSOrg[104 + poczSztucznie] }));
                                }
                                // Pulse history is multiplied by the pulse multiplier worked out
                                // from the unit bytes and the top bit.
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls1Historia1")].Ordinal + i] = (pulse1Mult * hImp1[i]).ToString();
                                //pulse2
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    hImp2[0] = Convert.ToDouble(resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                    hImp2[1] = Convert.ToDouble(resultSOrg[112 + poczSztucznie] * (256 * 256) + resultSOrg[111 + poczSztucznie] * (256) + resultSOrg[110 + poczSztucznie]);
                                    hImp2[2] = Convert.ToDouble(resultSOrg[115 + poczSztucznie] * (256 * 256) + resultSOrg[114 + poczSztucznie] * (256) + resultSOrg[113 + poczSztucznie]);
                                    hImp2[3] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256) + resultSOrg[117 + poczSztucznie] * (256) + resultSOrg[116 + poczSztucznie]);
                                    hImp2[4] = Convert.ToDouble(resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                    hImp2[5] = Convert.ToDouble(resultSOrg[124 + poczSztucznie] * (256 * 256) + resultSOrg[123 + poczSztucznie] * (256) + resultSOrg[122 + poczSztucznie]);
                                }
                                else
                                {
                                    hImp2[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[109 + poczSztucznie], resultSOrg[108 + poczSztucznie], resultSOrg[107 + poczSztucznie] }));
                                    hImp2[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[112 + poczSztucznie], resultSOrg[111 + poczSztucznie], resultSOrg[110 + poczSztucznie] }));
                                    hImp2[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[115 + poczSztucznie], resultSOrg[114 + poczSztucznie], resultSOrg[113 + poczSztucznie] }));
                                    hImp2[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[118 + poczSztucznie], resultSOrg[117 + poczSztucznie], resultSOrg[116 + poczSztucznie] }));
                                    hImp2[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[121 + poczSztucznie], resultSOrg[120 + poczSztucznie], resultSOrg[119 + poczSztucznie] }));
                                    hImp2[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[124 + poczSztucznie], resultSOrg[123 + poczSztucznie], resultSOrg[122 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls2Historia1")].Ordinal + i] = (pulse2Mult * hImp2[i]).ToString();
                                // Layout 3 ends at 124, and lowering by 18 puts the error word at
                                // 125.
                                poczSztucznie -= 18;
                            }
                            else if (ile == 4)
                            {
                                //historia ciepla
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    // Layout 4: six values each of heat, cooling, pulse 1 and
                                    // pulse 2, from 71 to 142, so the error word stays at 143.
                                    hCiep[0] = Convert.ToDouble(resultSOrg[73 + poczSztucznie] * (256 * 256) + resultSOrg[72 + poczSztucznie] * (256) + resultSOrg[71 + poczSztucznie]);
                                    hCiep[1] = Convert.ToDouble(resultSOrg[76 + poczSztucznie] * (256 * 256) + resultSOrg[75 + poczSztucznie] * (256) + resultSOrg[74 + poczSztucznie]);
                                    hCiep[2] = Convert.ToDouble(resultSOrg[79 + poczSztucznie] * (256 * 256) + resultSOrg[78 + poczSztucznie] * (256) + resultSOrg[77 + poczSztucznie]);
                                    hCiep[3] = Convert.ToDouble(resultSOrg[82 + poczSztucznie] * (256 * 256) + resultSOrg[81 + poczSztucznie] * (256) + resultSOrg[80 + poczSztucznie]);
                                    hCiep[4] = Convert.ToDouble(resultSOrg[85 + poczSztucznie] * (256 * 256) + resultSOrg[84 + poczSztucznie] * (256) + resultSOrg[83 + poczSztucznie]);
                                    hCiep[5] = Convert.ToDouble(resultSOrg[88 + poczSztucznie] * (256 * 256) + resultSOrg[87 + poczSztucznie] * (256) + resultSOrg[86 + poczSztucznie]);
                                }
                                else
                                {
                                    hCiep[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[73 + poczSztucznie], resultSOrg[72 + poczSztucznie], resultSOrg[71 + poczSztucznie] }));
                                    hCiep[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[76 + poczSztucznie], resultSOrg[75 + poczSztucznie], resultSOrg[74 + poczSztucznie] }));
                                    hCiep[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[79 + poczSztucznie], resultSOrg[78 + poczSztucznie], resultSOrg[77 + poczSztucznie] }));
                                    hCiep[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[82 + poczSztucznie], resultSOrg[81 + poczSztucznie], resultSOrg[80 + poczSztucznie] }));
                                    hCiep[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[85 + poczSztucznie], resultSOrg[84 + poczSztucznie], resultSOrg[83 + poczSztucznie] }));
                                    hCiep[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[88 + poczSztucznie], resultSOrg[87 + poczSztucznie], resultSOrg[86 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal + i] = (dividerDays * hCiep[i] / (Jdodoczytu ? 1 : 1000)).ToString();
                                //zimno
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    hZim[0] = Convert.ToDouble(resultSOrg[91 + poczSztucznie] * (256 * 256) + resultSOrg[90 + poczSztucznie] * (256) + resultSOrg[89 + poczSztucznie]);
                                    hZim[1] = Convert.ToDouble(resultSOrg[94 + poczSztucznie] * (256 * 256) + resultSOrg[93 + poczSztucznie] * (256) + resultSOrg[92 + poczSztucznie]);
                                    hZim[2] = Convert.ToDouble(resultSOrg[97 + poczSztucznie] * (256 * 256) + resultSOrg[96 + poczSztucznie] * (256) + resultSOrg[95 + poczSztucznie]);
                                    hZim[3] = Convert.ToDouble(resultSOrg[100 + poczSztucznie] * (256 * 256) + resultSOrg[99 + poczSztucznie] * (256) + resultSOrg[98 + poczSztucznie]);
                                    hZim[4] = Convert.ToDouble(resultSOrg[103 + poczSztucznie] * (256 * 256) + resultSOrg[102 + poczSztucznie] * (256) + resultSOrg[101 + poczSztucznie]);
                                    hZim[5] = Convert.ToDouble(resultSOrg[106 + poczSztucznie] * (256 * 256) + resultSOrg[105 + poczSztucznie] * (256) + resultSOrg[104 + poczSztucznie]);
                                }
                                else
                                {
                                    hZim[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[91 + poczSztucznie], resultSOrg[90 + poczSztucznie], resultSOrg[89 + poczSztucznie] }));
                                    hZim[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[94 + poczSztucznie], resultSOrg[93 + poczSztucznie], resultSOrg[92 + poczSztucznie] }));
                                    hZim[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[97 + poczSztucznie], resultSOrg[96 + poczSztucznie], resultSOrg[95 + poczSztucznie] }));
                                    hZim[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[100 + poczSztucznie], resultSOrg[99 + poczSztucznie], resultSOrg[98 + poczSztucznie] }));
                                    hZim[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[103 + poczSztucznie], resultSOrg[102 + poczSztucznie], resultSOrg[101 + poczSztucznie] }));
                                    hZim[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[106 + poczSztucznie], resultSOrg[105 + poczSztucznie], resultSOrg[104 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal + i] = (dividerDays * hZim[i] / (Jdodoczytu ? 1 : 1000)).ToString();

                                //pulse1
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    hImp1[0] = Convert.ToDouble(resultSOrg[109 + poczSztucznie] * (256 * 256) + resultSOrg[108 + poczSztucznie] * (256) + resultSOrg[107 + poczSztucznie]);
                                    hImp1[1] = Convert.ToDouble(resultSOrg[112 + poczSztucznie] * (256 * 256) + resultSOrg[111 + poczSztucznie] * (256) + resultSOrg[110 + poczSztucznie]);
                                    hImp1[2] = Convert.ToDouble(resultSOrg[115 + poczSztucznie] * (256 * 256) + resultSOrg[114 + poczSztucznie] * (256) + resultSOrg[113 + poczSztucznie]);
                                    hImp1[3] = Convert.ToDouble(resultSOrg[118 + poczSztucznie] * (256 * 256) + resultSOrg[117 + poczSztucznie] * (256) + resultSOrg[116 + poczSztucznie]);
                                    hImp1[4] = Convert.ToDouble(resultSOrg[121 + poczSztucznie] * (256 * 256) + resultSOrg[120 + poczSztucznie] * (256) + resultSOrg[119 + poczSztucznie]);
                                    hImp1[5] = Convert.ToDouble(resultSOrg[124 + poczSztucznie] * (256 * 256) + resultSOrg[123 + poczSztucznie] * (256) + resultSOrg[122 + poczSztucznie]);
                                }
                                else
                                {
                                    hImp1[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[109 + poczSztucznie], resultSOrg[108 + poczSztucznie], resultSOrg[107 + poczSztucznie] }));
                                    hImp1[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[112 + poczSztucznie], resultSOrg[111 + poczSztucznie], resultSOrg[110 + poczSztucznie] }));
                                    hImp1[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[115 + poczSztucznie], resultSOrg[114 + poczSztucznie], resultSOrg[113 + poczSztucznie] }));
                                    hImp1[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[118 + poczSztucznie], resultSOrg[117 + poczSztucznie], resultSOrg[116 + poczSztucznie] }));
                                    hImp1[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[121 + poczSztucznie], resultSOrg[120 + poczSztucznie], resultSOrg[119 + poczSztucznie] }));
                                    hImp1[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[124 + poczSztucznie], resultSOrg[123 + poczSztucznie], resultSOrg[122 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls1Historia1")].Ordinal + i] = (pulse1Mult * hImp1[i]).ToString();
                                //pulse2
                                if (znaczyOdczytOdPoczatku == true)
                                {
                                    hImp2[0] = Convert.ToDouble(resultSOrg[127 + poczSztucznie] * (256 * 256) + resultSOrg[126 + poczSztucznie] * (256) + resultSOrg[125 + poczSztucznie]);
                                    hImp2[1] = Convert.ToDouble(resultSOrg[130 + poczSztucznie] * (256 * 256) + resultSOrg[129 + poczSztucznie] * (256) + resultSOrg[128 + poczSztucznie]);
                                    hImp2[2] = Convert.ToDouble(resultSOrg[133 + poczSztucznie] * (256 * 256) + resultSOrg[132 + poczSztucznie] * (256) + resultSOrg[131 + poczSztucznie]);
                                    hImp2[3] = Convert.ToDouble(resultSOrg[136 + poczSztucznie] * (256 * 256) + resultSOrg[135 + poczSztucznie] * (256) + resultSOrg[134 + poczSztucznie]);
                                    hImp2[4] = Convert.ToDouble(resultSOrg[139 + poczSztucznie] * (256 * 256) + resultSOrg[138 + poczSztucznie] * (256) + resultSOrg[137 + poczSztucznie]);
                                    hImp2[5] = Convert.ToDouble(resultSOrg[142 + poczSztucznie] * (256 * 256) + resultSOrg[141 + poczSztucznie] * (256) + resultSOrg[140 + poczSztucznie]);
                                }
                                else
                                {
                                    hImp2[0] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[127 + poczSztucznie], resultSOrg[126 + poczSztucznie], resultSOrg[125 + poczSztucznie] }));
                                    hImp2[1] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[130 + poczSztucznie], resultSOrg[129 + poczSztucznie], resultSOrg[128 + poczSztucznie] }));
                                    hImp2[2] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[133 + poczSztucznie], resultSOrg[132 + poczSztucznie], resultSOrg[131 + poczSztucznie] }));
                                    hImp2[3] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[136 + poczSztucznie], resultSOrg[135 + poczSztucznie], resultSOrg[134 + poczSztucznie] }));
                                    hImp2[4] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[139 + poczSztucznie], resultSOrg[138 + poczSztucznie], resultSOrg[137 + poczSztucznie] }));
                                    hImp2[5] = Convert.ToDouble(Converters.ByteToHexWithoutSpace(new byte[] { resultSOrg[142 + poczSztucznie], resultSOrg[141 + poczSztucznie], resultSOrg[140 + poczSztucznie] }));
                                }
                                if (!sprawdzenieCzasu)
                                    for (int i = 0; i < 6; i++)
                                        odczytyTab.Rows[x][odczytyTab.Columns[ed("OdczytyImpuls2Historia1")].Ordinal + i] = (pulse2Mult * hImp2[i]).ToString();
                            }
                        }
                    }
                    // alA stays empty unless bit 5 of byte 12 was set.
                    string alA = "";
                    if (alarmHeatMeter)
                    {
                        // The error word is two bytes little-endian at 143..144+poczSztucznie. Its
                        // position depends on the history layout shifts above.
                        ushort errors = Convert.ToUInt16(resultSOrg[143 + poczSztucznie] + resultSOrg[144 + poczSztucznie] * 256);
                        List<string> errorLst;
                        List<string> errorLstM3 = new List<string>();
                        // errorLst is just another name for errorLstM3; both refer to the same
                        // list.
                        errorLst = errorLstM3;
                        // Each of the sixteen bits adds one looked-up text, in bit order from bit
                        // 0.
                        if ((errors & 0x01) > 0) errorLst.Add(ed("langM3Error101"));
                        if ((errors & 0x02) > 0) errorLst.Add(ed("langM3Error102"));
                        if ((errors & 0x04) > 0) errorLst.Add(ed("langM3Error103"));
                        if ((errors & 0x08) > 0) errorLst.Add(ed("langM3Error105"));
                        if ((errors & 0x10) > 0) errorLst.Add(ed("langM3Error106"));
                        if ((errors & 0x20) > 0) errorLst.Add(ed("langM3Error107"));
                        if ((errors & 0x40) > 0) errorLst.Add(ed("langM3Error108"));
                        if ((errors & 0x80) > 0) errorLst.Add(ed("langM3Error201"));
                        if ((errors & 0x100) > 0) errorLst.Add(ed("langM3Error202"));
                        if ((errors & 0x200) > 0) errorLst.Add(ed("langM3Error203"));
                        if ((errors & 0x400) > 0) errorLst.Add(ed("langM3Error204"));
                        if ((errors & 0x800) > 0) errorLst.Add(ed("langM3Error205"));
                        if ((errors & 0x1000) > 0) errorLst.Add(ed("langM3Error206"));
                        if ((errors & 0x2000) > 0) errorLst.Add(ed("langM3Error207"));
                        if ((errors & 0x4000) > 0) errorLst.Add(ed("langM3Error301"));
                        if ((errors & 0x8000) > 0) errorLst.Add(ed("langM3Error302"));
                        if (errorLst.Any())
                        {
                            // The texts are joined with commas after an M3 prefix with no
                            // separator.
                            alA = "M3" + string.Join(", ", errorLst);
                        }
                    }

                    if (!sprawdzenieCzasu)
                    {
                        // The cell gets 0 only when both the byte-12 alarms and the error word are
                        // empty; otherwise both texts are joined with a space.
                        if (alarm.Length == 0 && alA.Length == 0) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = "0";
                        else odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = alarm.ToString() + " " + alA;
                    }

                    if (ukrywanie)
                        odczytyTab.Rows[x][colUkryty] = true;
                }
                #endregion
                #region TXE
                else if (TXE)
                {
                    // The TXE parser works on hex text, not decoded bytes: xd for energy and
                    // units, and the frame text for the rest.
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "TXE";
                    // ramka is the frame text, so characters 2k and 2k+1 are byte k.
                    string ramka = element.Substring(69, element.Length - 69);

                    // Energy is taken from xd characters 4..11 with the byte pairs reversed and
                    // read as decimal. Example: 78563412 gives 12345678.
                    string ener = xd.Substring(10, 2) + xd.Substring(8, 2) + xd.Substring(6, 2) + xd.Substring(4, 2);
                    double x_ener = Convert.ToDouble(ener);
                    // xd character 3 is the unit digit: 3 keeps the value, 4 multiplies by 10, 5
                    // by 100 and 6 by 1000. A letter there makes Convert.ToInt16 throw
                    // FormatException.
                    int jednostki = Convert.ToInt16(xd.Substring(3, 1));
                    if (jednostki == 3)
                    {
                        //kWh - nie trzeba mnożyć;
                    }
                    else if (jednostki == 4)
                        x_ener = x_ener * 10;
                    else if (jednostki == 5)
                        x_ener = x_ener * 100;
                    else if (jednostki == 6)
                        x_ener = x_ener * 1000;
                    if (!sprawdzenieCzasu)
                    {
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = x_ener.ToString();
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "kWh";
                        // The date cell gets the 19 characters before the frame text. Then table
                        // columns 16 to 52 are cleared by position, so only cells written later in
                        // this branch survive in that range.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = element.Substring(47, 19);
                        for (int i = 16; i < 53; i++)
                            odczytyTab.Rows[x][i] = "";
                    }

                    // Characters 24-25 of ramka are byte 12. Its bit 2 is the battery alarm, the
                    // only alarm counted here.
                    byte alarm = Convert.ToByte(ramka.Substring(24, 2), 16);
                    byte xb = 0;
                    byte xA = (byte)((4 & alarm) / 4);
                    if (xA == 1)
                    {
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmBaterii")].Ordinal] = "1";
                        xb++;
                    }
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = xb.ToString();

                    // The info byte is frame byte 22 (characters 44-45), and the data blocks begin
                    // at byte 23.
                    if (ramka.Length > 44)
                    {
                        byte info = Convert.ToByte(ramka.Substring(44, 2), 16);
                        byte bat = (byte)((1 & info) / 1);
                        byte TM = (byte)((2 & info) / 2);
                        byte DI = (byte)((4 & info) / 4);
                        byte TA = (byte)((8 & info) / 8);
                        byte config = (byte)((16 & info) / 16);
                        byte TR = (byte)((32 & info) / 32);
                        byte TI = (byte)((64 & info) / 64);
                        byte ID = (byte)((128 & info) / 128);

                        // dane is consumed from the front in a fixed order: battery 1 byte, TI 3,
                        // TM 3, ID 3, DI 4, TR 3, TA 6, then the history.
                        byte[] dane = Converters.HexToByte(ramka.Substring(46, ramka.Length - 46));
                        if (bat == 1)
                        {
                            byte batt = dane[0];
                            // Once read, the battery byte is cut off so the next block starts at
                            // dane[0]. The length is passed as a byte.
                            dane = subArray(dane, 1, (byte)(dane.Length - 1));
                            string vBat = "";
                            // Unlike TXE_OMS, the whole byte selects the voltage text, so any
                            // value above 0x0E gives 3.7.
                            switch (batt)
                            {
                                case 0x01:
                                    vBat = "1.9";
                                    break;
                                case 0x02:
                                    vBat = "2.1";
                                    break;
                                case 0x03:
                                    vBat = "2.2";
                                    break;
                                case 0x04:
                                    vBat = "2.3";
                                    break;
                                case 0x05:
                                    vBat = "2.4";
                                    break;
                                case 0x06:
                                    vBat = "2.5";
                                    break;
                                case 0x07:
                                    vBat = "2.65";
                                    break;
                                case 0x08:
                                    vBat = "2.8";
                                    break;
                                case 0x09:
                                    vBat = "2.9";
                                    break;
                                case 0x0A:
                                    vBat = "3.05";
                                    break;
                                case 0x0B:
                                    vBat = "3.2";
                                    break;
                                case 0x0C:
                                    vBat = "3.35";
                                    break;
                                case 0x0D:
                                    vBat = "3.5";
                                    break;
                                case 0x0E:
                                    vBat = "3.7";
                                    break;
                                default:
                                    vBat = "3.7";
                                    break;
                            }
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = vBat;
                        }
                        if (TI == 1)
                        {
                            // The TI block holds a three-byte date written like the TXE_OMS error
                            // date: year and day as hex text, month in decimal.
                            byte[] tmp = subArray(dane, 0, 3);
                            dane = subArray(dane, 3, (byte)(dane.Length - 3));
                            string dataBaterii = "20" + dodajZero(Convert.ToString(tmp[0], 16)) + "." + dodajZero(Convert.ToString(tmp[1], 10)) + "." + dodajZero(Convert.ToString(tmp[2], 16)) + " ";
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataWyczerpaniaBaterii")].Ordinal] = dataBaterii;
                        }
                        // The TM, ID, DI and TR blocks are skipped by their sizes without being
                        // read.
                        if (TM == 1)
                            dane = subArray(dane, 3, (byte)(dane.Length - 3));
                        if (ID == 1)
                            dane = subArray(dane, 3, (byte)(dane.Length - 3));
                        if (DI == 1)
                            dane = subArray(dane, 4, (byte)(dane.Length - 4));
                        if (TR == 1)
                            dane = subArray(dane, 3, (byte)(dane.Length - 3));
                        int miesiac = 1;
                        if (TA == 1)
                        {
                            // The TA block is six bytes, seconds in tmp[0] up to year in tmp[5].
                            // Each byte is printed as hex text, so BCD digits come through as they
                            // are.
                            byte[] tmp = subArray(dane, 0, 6);
                            dane = subArray(dane, 6, (byte)(dane.Length - 6));
                            string teraz = "20" + dodajZero(Convert.ToString(tmp[5], 16)) + "." + dodajZero(Convert.ToString(tmp[4], 16)) + "." + dodajZero(Convert.ToString(tmp[3], 16)) + " " + dodajZero(Convert.ToString(tmp[2], 16)) + ":" + dodajZero(Convert.ToString(tmp[1], 16)) + ":" + dodajZero(Convert.ToString(tmp[0], 16));
                            // The month comes from the hex text of tmp[4] read as decimal.
                            // Example: 0x09 gives 9 and 0x12 gives 12.
                            miesiac = Convert.ToInt16(Convert.ToString(tmp[4], 16));
                            if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktualnyCzasCieplomierza")].Ordinal] = teraz;
                            else
                            {
                                DateTime czasNaUrzadzeniu = new DateTime(2100, 1, 1);
                                // If parsing fails, TryParse sets czasNaUrzadzeniu to
                                // DateTime.MinValue, overwriting the 2100 starting value, and that
                                // is what is returned.
                                DateTime.TryParse(teraz, out czasNaUrzadzeniu);
                                return czasNaUrzadzeniu;
                            }
                        }
                        else
                        {
                            // Without a device clock, the PC's month drives the history order.
                            miesiac = DateTime.Now.Month;
                        }
                        ArrayList historia = new ArrayList();
                        // The history of twelve three-byte values is read only when the config bit
                        // is set and the table is being filled.
                        if (config == 1 && !sprawdzenieCzasu)
                        {
                            historia.Add(historiaNaString(subArray(dane, 0, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 3, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 6, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 9, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 12, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 15, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 18, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 21, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 24, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 27, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 30, 3), jednostki));
                            historia.Add(historiaNaString(subArray(dane, 33, 3), jednostki));

                            // The columns go backwards from the month before miesiac, wrapping
                            // from 1 to 12. Example: miesiac 3 puts historia[1] in column 1,
                            // historia[0] in column 2, historia[11] in column 3, and so on.
                            int idx = miesiac - 1;
                            if (miesiac == 1) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria2")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria3")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria4")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria5")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria6")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria7")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria8")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria9")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria10")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria11")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria12")].Ordinal] = historia[idx - 1].ToString();
                            idx--;
                            if (idx == 0) idx = 12;
                        }
                        if (ukrywanie)
                            odczytyTab.Rows[x][colUkryty] = true;
                    }
                }
                #endregion
                #region TXH
                else if (TXH)
                {
                    // The TXH parser reads nearly everything from element at fixed character
                    // positions, plus xd for energy and units.
                    if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "TXH";

                    // As in TXE, energy is xd characters 4..11 with the byte pairs reversed. A
                    // parse failure gives -1, which later shows as ERR.PR.
                    string ener = xd.Substring(10, 2) + xd.Substring(8, 2) + xd.Substring(6, 2) + xd.Substring(4, 2);
                    double x_ener;
                    try
                    {
                        x_ener = Convert.ToDouble(ener);
                    }
                    catch { x_ener = -1; }
                    // xd character 3 selects the unit; a character other than 6, E, 7 or F keeps
                    // 6.
                    byte jednostki = 6;
                    if (xd.Substring(3, 1).CompareTo("6") == 0)
                        jednostki = 0x06;
                    else if (xd.Substring(3, 1).CompareTo("E") == 0)
                        jednostki = 0x0E;
                    else if (xd.Substring(3, 1).CompareTo("7") == 0)
                        jednostki = 0x07;
                    else if (xd.Substring(3, 1).CompareTo("F") == 0)
                        jednostki = 0x0F;
                    // Character 86 is the second digit of byte 8, one of 4, 6, 7 or 8 on this
                    // path. A letter there would make Convert.ToByte throw.
                    byte przecinek = Convert.ToByte(element.Substring(86, 1));

                    double objetosc_ilorazDnia = 1;
                    double impuly_ilorazDnia = 1;

                    // przecinek scales volume by 1, 10 or 100. Pulse history scales by the same
                    // factor in kWh units, or by a thousandth of it in GJ units. Example: 7 with
                    // unit 0x0F gives 10 and 0.01.
                    if (przecinek == 4 || przecinek == 6)
                    {
                        objetosc_ilorazDnia = 1;
                        if (jednostki == 0x0E || jednostki == 0x0F)
                            impuly_ilorazDnia = 0.001;
                        else
                            impuly_ilorazDnia = 1;
                    }
                    else if (przecinek == 7)
                    {
                        objetosc_ilorazDnia = 10;
                        if (jednostki == 0x0E || jednostki == 0x0F)
                            impuly_ilorazDnia = 0.01;
                        else
                            impuly_ilorazDnia = 10;
                    }
                    else if (przecinek == 8)
                    {
                        objetosc_ilorazDnia = 100;
                        if (jednostki == 0x0E || jednostki == 0x0F)
                            impuly_ilorazDnia = 0.1;
                        else
                            impuly_ilorazDnia = 100;
                    }

                    // Energy scaling: 0x06 as read in kWh, 0x0E divided by 1000 as GJ, 0x07 times
                    // 10 in kWh, 0x0F divided by 1000 and times 10 as GJ.
                    if (x_ener != -1)
                    {
                        if (jednostki == 0x06)
                        {
                            if (!sprawdzenieCzasu)
                            {
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = x_ener.ToString();
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "kWh";
                            }
                        }
                        else if (jednostki == 0x0E)
                        {
                            if (!sprawdzenieCzasu)
                            {
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = (x_ener / 1000).ToString();
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "GJ";
                            }
                        }
                        else if (jednostki == 0x07)
                        {
                            if (!sprawdzenieCzasu)
                            {
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = (x_ener * 10).ToString();
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "kWh";
                            }
                        }
                        else if (jednostki == 0x0F)
                        {
                            if (!sprawdzenieCzasu)
                            {
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = (((x_ener / 1000)) * 10).ToString();
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "GJ";
                            }
                        }
                    }
                    else
                        if (!sprawdzenieCzasu)
                    {
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = "ERR.PR";
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = "ERR.PR";
                    }
                    #region defaultValues
                    if (!sprawdzenieCzasu)
                    {
                        // The date cell gets the text before the frame. Then columns 16 to 52 are
                        // cleared by position, after the energy cells were written, so those cells
                        // survive only if they lie outside that range.
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = element.Substring(47, 19);
                        for (int i = 16; i < 53; i++)
                            odczytyTab.Rows[x][i] = "";
                    }
                    #endregion
                    // The alarm byte is frame byte 12 (characters 93-94). Bits 7 to 2 are split
                    // into separate flags that are used by the error-date text and the alarm count
                    // below.
                    byte alarm = Convert.ToByte(element.Substring(93, 2), 16);
                    byte alarmDlaDekodera = 0;
                    byte alarmCzujnik = (byte)((alarm & 0x80) / 0x80);
                    byte alarmLura = (byte)((alarm & 0x40) / 0x40);
                    byte alarmWyciek = (byte)((alarm & 0x20) / 0x20);
                    byte alarmCzujnikDla4bitsow = (byte)((alarm & 0x10) / 0x10);
                    byte alarmPlomba = (byte)((alarm & 0x08) / 0x08);
                    byte alarmBateria = (byte)((alarm & 0x04) / 0x04);
                    // A seal alarm counts toward the decoder alarm total and sets its own column.
                    if (alarmPlomba == 1)
                    {
                        alarmDlaDekodera++;
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmPlomby")].Ordinal] = "1";
                    }
                    // The info byte is frame byte 22. Its bits 0 to 6 say which trailing blocks
                    // are present in the text after byte 35.
                    byte info = Convert.ToByte(element.Substring(113, 2), 16);
                    byte batDate = (byte)((1 & info) / 1);
                    byte dateOfDep = (byte)((2 & info) / 2);
                    byte histTot = (byte)((4 & info) / 4);
                    byte histUnit = (byte)((8 & info) / 8);
                    byte tempFlow = (byte)((16 & info) / 16);
                    byte tempRet = (byte)((32 & info) / 32);
                    byte curTime = (byte)((64 & info) / 64);

                    // Bytes 23..26 with their pairs reversed are read as a decimal number and
                    // shown as volume times the przecinek factor; a parse failure shows ERR.PR.
                    string timeFromReadout = element.Substring(121, 2) + element.Substring(119, 2) + element.Substring(117, 2) + element.Substring(115, 2);
                    int objetosc;
                    try { objetosc = Convert.ToInt32(timeFromReadout); }
                    catch { objetosc = -1; }
                    if (objetosc != -1)
                    {
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = ((double)objetosc_ilorazDnia * objetosc).ToString();
                    }
                    else
                        if (!sprawdzenieCzasu)
                        odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = "ERR.PR";

                    // The flow temperature is bytes 27..28 reversed, divided by 10. On failure,
                    // the error text shows the two bytes in frame order.
                    string tempA = element.Substring(125, 2) + element.Substring(123, 2);
                    double tempAktualnaZasilania;
                    try { tempAktualnaZasilania = Convert.ToDouble(tempA) / 10; }
                    catch { tempAktualnaZasilania = -999999; }
                    if (tempAktualnaZasilania != -999999)
                    {
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = tempAktualnaZasilania.ToString();
                    }
                    else
                    {
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = "ERR.VAL " + element.Substring(123, 2) + element.Substring(125, 2);
                    }
                    string tempT = element.Substring(129, 2) + element.Substring(127, 2);
                    double tempTemp;
                    try { tempTemp = Convert.ToDouble(tempT) / 10; }
                    catch { tempTemp = -999999; }
                    if (tempTemp != -999999)
                    {
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = tempTemp.ToString();
                    }
                    else
                    {
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = "ERR.VAL " + element.Substring(127, 2) + element.Substring(129, 2);
                    }
                    // Bytes 31..34 reversed give a value that is scaled by the energy unit and
                    // written to the langodczytyChlodzenie column.
                    string akObjetosc = element.Substring(137, 2) + element.Substring(135, 2) + element.Substring(133, 2) + element.Substring(131, 2);
                    double chwilowyPrzeplyw;
                    try
                    {
                        // The integer parse also acts as the validity check, and for unit 0x06 its
                        // value is kept unscaled.
                        chwilowyPrzeplyw = Convert.ToInt32(akObjetosc);
                        if (jednostki == 0x0E)
                            chwilowyPrzeplyw = Convert.ToDouble(akObjetosc) / 1000;
                        else if (jednostki == 0x07)
                            chwilowyPrzeplyw = Convert.ToDouble(akObjetosc) * 10;
                        else if (jednostki == 0x0F)
                            chwilowyPrzeplyw = Convert.ToDouble(akObjetosc) / 1000 * 10;
                    }
                    catch { chwilowyPrzeplyw = -1; }
                    if (!sprawdzenieCzasu)
                    {
                        if (chwilowyPrzeplyw != -1)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = chwilowyPrzeplyw.ToString();
                        else
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = "ERR.PR";
                    }
                    // moc holds the text from byte 35 on. Each block below takes its bytes from
                    // the front and cuts them off, so block order must follow the info bits as
                    // tested.
                    string moc = element.Substring(139, element.Length - 139);
                    // The histUnit block holds thirteen values written right to left: i=0 goes to
                    // langodczytyCieploHistoria13 and i=12 to the column twelve places before it.
                    if (histUnit == 1)
                    {
                        for (int i = 0; i < 13; i++)
                        {
                            byte[] ami = Converters.HexToByte(moc.Substring(0, 2) + moc.Substring(2, 2) + moc.Substring(4, 2));
                            // Three bytes little-endian binary. Example: 0x40,0x42,0x0F gives
                            // 1000000, which is then multiplied by the pulse factor.
                            int c_ener = (ami[0] + ami[1] * 256 + ami[2] * 65536);
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria13")].Ordinal - i] = ((double)impuly_ilorazDnia * c_ener).ToString();
                            moc = moc.Substring(6, moc.Length - 6);
                        }
                    }
                    // The tempFlow block holds thirteen more values, written backwards from
                    // langodczytyZimnoHistoria13.
                    if (tempFlow == 1)
                    {
                        for (int i = 0; i < 13; i++)
                        {
                            byte[] ami = Converters.HexToByte(moc.Substring(0, 2) + moc.Substring(2, 2) + moc.Substring(4, 2));
                            int c_ener = (ami[0] + ami[1] * 256 + ami[2] * 65536);
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria13")].Ordinal - i] = ((double)impuly_ilorazDnia * c_ener).ToString();
                            moc = moc.Substring(6, moc.Length - 6);
                        }
                    }
                    // The curTime and tempRet blocks each hold one three-byte value, written to
                    // the end-of-period heat and cooling columns.
                    if (curTime == 1)
                    {
                        byte[] ami = Converters.HexToByte(moc.Substring(0, 2) + moc.Substring(2, 2) + moc.Substring(4, 2));
                        int c_ener = (ami[0] + ami[1] * 256 + ami[2] * 65536);
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploNaKoniecOkresu")].Ordinal] = ((double)impuly_ilorazDnia * c_ener).ToString();
                        moc = moc.Substring(6, moc.Length - 6);
                    }
                    if (tempRet == 1)
                    {
                        byte[] ami = Converters.HexToByte(moc.Substring(0, 2) + moc.Substring(2, 2) + moc.Substring(4, 2));
                        int c_ener = (ami[0] + ami[1] * 256 + ami[2] * 65536);
                        if (!sprawdzenieCzasu)
                            odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoNaKoniecOkresu")].Ordinal] = ((double)impuly_ilorazDnia * c_ener).ToString();
                        moc = moc.Substring(6, moc.Length - 6);
                    }

                    byte hDeA = 0;
                    byte hCzA = 0;
                    byte hTmA = 0;
                    byte hDIA = 0;
                    byte hTAA = 0;
                    byte hOfA = 0;
                    // The histTot block is three bytes: a flag byte, the day, then a byte with the
                    // month in its high nibble and the year offset in its low nibble.
                    if (histTot == 1)
                    {
                        byte[] ami = Converters.HexToByte(moc.Substring(0, 6));
                        hDeA = (byte)((1 & ami[0]) / 1);
                        hCzA = (byte)((2 & ami[0]) / 2);
                        hTmA = (byte)((4 & ami[0]) / 4);
                        hDIA = (byte)((32 & ami[0]) / 32);
                        hTAA = (byte)((64 & ami[0]) / 64);
                        hOfA = (byte)((128 & ami[0]) / 128);
                        // Example: 0x35 gives month 3 and year 2015, because the year is 2010 plus
                        // the low nibble.
                        byte month = (byte)(ami[2] >> 4);
                        int year = 2010 + (byte)(ami[2] & 0x0f);
                        byte day = ami[1];
                        string how = year.ToString("D4") + "." + month.ToString("D2") + "." + day.ToString("D2");
                        if (hDIA == 1) how += ", OTSCB";
                        if (hTAA == 1) how += ", OTSCS";
                        if (hOfA == 1) how += ", RTSCB";
                        // The error list also takes flags from the alarm byte read earlier, not
                        // only from this block.
                        if (alarmCzujnikDla4bitsow == 1) how += ", RTSCS";
                        if (hDeA == 1) how += ", CAL Err";
                        if (hCzA == 1) how += ", E_OF";
                        if (hTmA == 1) how += ", RAM Err";
                        if (alarmWyciek == 1) how += ", CHK E Err";
                        if (alarmLura == 1) how += ", CHK Cal Err";
                        if (alarmCzujnik == 1) how += ", LOW BAT";
                        // Any listed flag sets the sensor-alarm column and adds one to the decoder
                        // alarm count.
                        if ((hDIA == 1) | (hTAA == 1) | (hOfA == 1) | (alarmCzujnikDla4bitsow == 1) | (alarmCzujnik == 1) | (alarmLura == 1) | (alarmWyciek == 1) | (hDeA == 1) | (hCzA == 1) | (hTmA == 1))
                        {
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmCzujnika")].Ordinal] = "1";
                            alarmDlaDekodera++;

                        }
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataBledu")].Ordinal] = how;
                        moc = moc.Substring(6, moc.Length - 6);
                    }
                    // The battery text defaults to 3.7 when no battery byte is present.
                    string bateria = "3.7";
                    if (batDate == 1)
                    {
                        byte[] ami = Converters.HexToByte(moc.Substring(0, 2));
                        switch (ami[0])
                        {
                            case 0x01:
                                bateria = "1.9";
                                break;
                            case 0x02:
                                bateria = "2.1";
                                break;
                            case 0x03:
                                bateria = "2.2";
                                break;
                            case 0x04:
                                bateria = "2.3";
                                break;
                            case 0x05:
                                bateria = "2.4";
                                break;
                            case 0x06:
                                bateria = "2.5";
                                break;
                            case 0x07:
                                bateria = "2.65";
                                break;
                            case 0x08:
                                bateria = "2.8";
                                break;
                            case 0x09:
                                bateria = "2.9";
                                break;
                            case 0x0A:
                                bateria = "3.05";
                                break;
                            case 0x0B:
                                bateria = "3.2";
                                break;
                            case 0x0C:
                                bateria = "3.35";
                                break;
                            case 0x0D:
                                bateria = "3.5";
                                break;
                            case 0x0E:
                                bateria = "3.7";
                                break;
                            default:
                                bateria = "3.7";
                                break;
                        }
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyNapiecieBaterii")].Ordinal] = bateria;
                        moc = moc.Substring(2, moc.Length - 2);
                    }
                    // With przecinek 4, the battery alarm is dropped when the voltage text starts
                    // with a digit above 1, that is for any 2.x or 3.x value. Example: 1.9 keeps
                    // the alarm.
                    if ((alarmBateria == 1) && ((przecinek == 4) && (Convert.ToInt16(bateria.Substring(0, 1)) > 1)))
                        alarmBateria = 0;
                    // With ignoruj_alarm_baterii set, the battery alarm is never counted or shown.
                    if (ignoruj_alarm_baterii) alarmBateria = 0;
                    if (alarmBateria == 1)
                    {
                        alarmDlaDekodera++;
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmBaterii")].Ordinal] = "1";
                    }
                    // The alarm count sums seal, sensor and battery, so it ranges from 0 to 3.
                    if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = alarmDlaDekodera.ToString();

                    // The depletion date is three bytes printed as 20YY.MM.DD. Its six characters
                    // are removed even when the date is hidden, so the clock block after it stays
                    // aligned.
                    if (dateOfDep == 1)
                    {
                        if (!ignoruj_alarm_baterii)
                        {
                            if (!sprawdzenieCzasu)
                                odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataWyczerpaniaBaterii")].Ordinal] = "20" + moc.Substring(0, 2) + "." + moc.Substring(2, 2) + "." + moc.Substring(4, 2);
                        }
                        moc = moc.Substring(6, moc.Length - 6);
                    }
                    // Twelve or more remaining characters are taken as a six-byte clock with its
                    // pairs reversed. A failed parse in time-check mode returns DateTime.MinValue.
                    if (moc.Length >= 12)
                    {
                        string terA = "20" + moc.Substring(10, 2) + "." + moc.Substring(8, 2) + "." + moc.Substring(6, 2) + " " + moc.Substring(4, 2) + ":" + moc.Substring(2, 2) + ":" + moc.Substring(0, 2);
                        if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktualnyCzasCieplomierza")].Ordinal] = terA;
                        else
                        {
                            DateTime czasNaUrzadzeniu = new DateTime(2100, 1, 1);
                            DateTime.TryParse(terA, out czasNaUrzadzeniu);
                            return czasNaUrzadzeniu;
                        }
                    }
                    if (ukrywanie)
                        odczytyTab.Rows[x][colUkryty] = true;
                }
                #endregion
            }
            else
            {
                // Failed decryption or decoding leaves only the encrypted marker in the heat cell.
                if (!sprawdzenieCzasu) odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = ed("langOdczytyZaszyfrowane");
            }
            // This fixed 2100 date is returned whenever no branch returned earlier, including
            // failed decoding and unrecognised frames.
            return new DateTime(2100, 1, 1);

        }
    }
}
