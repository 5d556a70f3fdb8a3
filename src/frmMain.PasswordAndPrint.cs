/*
 * Handles the user transmission password, keystroke filters, saved import-column settings, ID
 * stepping, a fixed-layout CSV import, list printing and programming-status polling for frmMain.
 * The password lives in memory as a six-byte hash in comm.hasloUzytkownika and in the registry
 * value "bmtkey" as the text made by Converters.ByteToHexWithoutSpace; the expand/collapse helpers
 * and the current-password TextChanged check decide which password fields are usable. Import
 * column choices are packed into one registry string by zapiszKolumnyImportuDoRejestru and
 * unpacked by odczytajKolumnyImportuZRejestr, so both must keep the same field order. Printing
 * shares the form field i between btPrint_Click, the BeginPrint/EndPrint handlers and PrintPage,
 * which resumes from it on each page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using S22.Imap;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Net.Mail;
using System.Security.Cryptography;
using QRCoder;
using System.Diagnostics;

namespace PCComm
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Opens the search dialog on gvOdczyty modally; Dispose runs only after the dialog closes,
        /// because ShowDialog blocks until then.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            formWyszukiwanie formularz = new formWyszukiwanie(this, gvOdczyty);
            formularz.ShowDialog();
            formularz.Dispose();
        }

        /// <summary>
        /// Same search dialog as bt_Click, but bound to gvLista instead of the readings grid.
        /// </summary>
        private void btSzukajNaLiscie_Click(object sender, EventArgs e)
        {
            formWyszukiwanie formularz = new formWyszukiwanie(this, gvLista);
            formularz.ShowDialog();
            formularz.Dispose();
        }

        /// <summary>
        /// After a Yes answer, overwrites the stored registry value, zeroes the in-memory hash,
        /// clears the three fields and collapses the panel, so registry and memory agree that no
        /// password is set. The key named by kluczRejestru must already exist, because OpenSubKey
        /// returns null for a missing key.
        /// </summary>
        private void btUsunHaslo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ed("langCzyNapewnoUsunacHaslo"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //wyzeruj w rejestrze
                RegistryKey RejestrKomputera;
                RejestrKomputera = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
                RejestrKomputera.SetValue("bmtkey", "000000000000");
                chHasloUstalone.Checked = false;
                zerujHasloUzytkownika();
                czyscPola();
                schowajZmienianieHasla();
            }
        }

        /// <summary>
        /// Zeroes the six hash bytes in place in the array that comm.hasloUzytkownika currently
        /// points to; the array must have at least six elements.
        /// </summary>
        private void zerujHasloUzytkownika()
        {
            comm.hasloUzytkownika[0] = 0;
            comm.hasloUzytkownika[1] = 0;
            comm.hasloUzytkownika[2] = 0;
            comm.hasloUzytkownika[3] = 0;
            comm.hasloUzytkownika[4] = 0;
            comm.hasloUzytkownika[5] = 0;
        }

        /// <summary>
        /// Compares only positions 0 to 5, so bytes past index 5 are ignored, and both arrays need
        /// at least six elements.
        /// </summary>
        private bool takieSame(byte[] x, byte[] y)
        {
            if ((x[0] == y[0]) && (x[1] == y[1]) && (x[2] == y[2]) && (x[3] == y[3]) && (x[4] == y[4]) && (x[5] == y[5]))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Runs on every edit, so the new-password controls unlock the moment the typed text hashes
        /// to the stored value and lock again on the next keystroke that breaks the match.
        /// </summary>
        private void mtbHasloObecne_TextChanged(object sender, EventArgs e)
        {
            string aktualneHaslo;
            byte[] aktualny6bajtowyHash;
            byte[] zapisanyGdzieIndziej6bajtowyHash;

            aktualneHaslo = mtbHasloObecne.Text;
            aktualny6bajtowyHash = haslo2hash(aktualneHaslo);
            // The comparison uses the in-memory hash in comm, not the registry value.
            zapisanyGdzieIndziej6bajtowyHash = comm.hasloUzytkownika;

            if (takieSame(zapisanyGdzieIndziej6bajtowyHash, aktualny6bajtowyHash) == true)
            {
                btUsunHaslo.Visible = true;
                mtbHasloNowe.Enabled = true;
                mtbHasloWeryfikacja.Enabled = true;
                btHasloUstawNowe.Enabled = true;
            }
            else
            {
                btUsunHaslo.Visible = false;
                mtbHasloNowe.Enabled = false;
                mtbHasloWeryfikacja.Enabled = false;
                btHasloUstawNowe.Enabled = false;
            }
     

        }

        /// <summary>
        /// Widens the group box to the left: Left moves back by the size difference so the right
        /// edge stays put. With sizes of 200 and 500 and Left at 700, Left becomes 400 and the
        /// right edge stays at 900. The width check stops a second click from shifting the box
        /// again.
        /// </summary>
        private void pojawZmienianieHasla()
        {
            if (grHasloSzyfrowaniaTransmisji.Width < rozmiarRozkurczony)
            {
                grHasloSzyfrowaniaTransmisji.Left -= (rozmiarRozkurczony - rozmiarSkurczony);
                grHasloSzyfrowaniaTransmisji.Width = rozmiarRozkurczony;
                panelUstawHaslo.Visible = true;
            }

        }

        /// <summary>
        /// Shrinks the box by its current width, so calling it when already collapsed shifts Left
        /// by zero. From width 500 back to 200, Left grows by 300, which undoes
        /// pojawZmienianieHasla.
        /// </summary>
        private void schowajZmienianieHasla()
        {
            int x;

            x = grHasloSzyfrowaniaTransmisji.Width;
            grHasloSzyfrowaniaTransmisji.Left += (x - rozmiarSkurczony);
            grHasloSzyfrowaniaTransmisji.Width = rozmiarSkurczony;
            panelUstawHaslo.Visible = false;

        }

        /// <summary>
        /// Clearing mtbHasloObecne raises its TextChanged handler, so the lock state of the
        /// new-password controls is recomputed for the empty text.
        /// </summary>
        private void czyscPola()
        {
            mtbHasloObecne.Text = "";
            mtbHasloNowe.Text = "";
            mtbHasloWeryfikacja.Text = "";
        }

        /// <summary>
        /// Has three outcomes: a non-empty new password that matches the verification is stored; a
        /// non-empty mismatch shows an error; an empty new password deletes an existing password,
        /// or only collapses the panel when there is none.
        /// </summary>
        private void btHasloUstawNowe_Click(object sender, EventArgs e)
        {

            if (mtbHasloNowe.Text.Length > 0)
                if (mtbHasloNowe.Text.CompareTo(mtbHasloWeryfikacja.Text) == 0)
                {
                    RegistryKey RejestrKomputera;
                    string haslo;
                    RejestrKomputera = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);

                    // The hash is stored twice: as converted text in the registry and as bytes in
                    // comm.hasloUzytkownika, which the TextChanged check compares against.
                    haslo = Converters.ByteToHexWithoutSpace(haslo2hash(mtbHasloNowe.Text));
                    comm.hasloUzytkownika = haslo2hash(mtbHasloNowe.Text);
                    RejestrKomputera.SetValue("bmtkey", haslo);
                    // The checkbox is set from jestHaslo after the write, and is left unchanged
                    // when jestHaslo reports false.
                    if (jestHaslo())
                        chHasloUstalone.Checked = true;

                    schowajZmienianieHasla();
                    btUsunHaslo.Visible = false;
                    mtbHasloNowe.Enabled = false;
                    mtbHasloWeryfikacja.Enabled = false;
                    btHasloUstawNowe.Enabled = false;
                    czyscPola();
                }
                else
                    MessageBox.Show(ed("langWprowadzonoRozneHasla"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                // An empty new password with one already set goes through the delete handler, so
                // the user still gets its Yes/No confirmation.
                if (jestHaslo())
                    btUsunHaslo_Click(sender, e); //usun jeżeli się hasło wpisało puste, a już jakieś było
                else
                    schowajZmienianieHasla();
            }
        }


        /// <summary>
        /// With no password stored, the current-password field is disabled and the new fields open
        /// at once. With one stored, only the current field is enabled, and the new fields unlock
        /// through mtbHasloObecne_TextChanged.
        /// </summary>
        private void btUstawHaslo_Click(object sender, EventArgs e)
        {
            pojawZmienianieHasla();
            if (jestHaslo() == false)
            {
                mtbHasloObecne.Enabled = false;  // bo nie ma nic do wpisania
                mtbHasloNowe.Enabled = true;
                mtbHasloWeryfikacja.Enabled = true;
                btHasloUstawNowe.Enabled = true;
                mtbHasloNowe.Focus();
            }
            else
            {
                mtbHasloObecne.Enabled = true;  // bo musi to weryfikować
                mtbHasloObecne.Focus();
            }

        }

        /// <summary>
        /// Substitutes a space for the key instead of discarding it, so the typed character still
        /// lands in the list name.
        /// </summary>
        private void edNazwaListy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // zabronione znaki | - separatory
            if (e.KeyChar == '|')
                e.KeyChar = ' ';
        }

        /// <summary>
        /// Returns the key unchanged when its code is in dozwolone and the field holds fewer than
        /// 16 characters; code 8 always passes; every other key comes back as char 0x07.
        /// </summary>
        public char walidacjaZnakuDoHasla(char znak, int dlugoscHasla)
        {
            byte[] wyrzuc = { 8 /*kasowanie*/ };
            byte[] dozwolone = { 

                  48, 49, 50, 51, 52, 53, 54, 55, 56, 57 
                , 65 ,66, 67 ,68 ,69 ,70 ,71 ,72 ,73 ,74 ,75 ,76 ,77, 78, 79, 80 ,81 ,82 ,83 ,84 ,85 ,86, 87, 88 ,89 ,90
                , 97, 98, 99, 100 ,101 ,102, 103, 104, 105 ,106 ,107 ,108 ,109 ,110 ,111 ,112 ,113 ,114 ,115 ,116 ,117 ,118 ,119 ,120 ,121 ,122
            
            };


            byte[] sprawdzane;

            // sprawdzane is only another reference to dozwolone, so a single table is checked.
            sprawdzane = dozwolone;

            // The length is taken before the key is inserted: at 15 characters one more allowed
            // key is accepted, at 16 only code 8 still passes.
            for (int i = 0; i < sprawdzane.Length; i++)
                if (znak == sprawdzane[i] && dlugoscHasla < 16)
                    return znak;

            for (int i = 0; i < wyrzuc.Length; i++)
                if (znak == wyrzuc[i])
                    return znak;


            return Convert.ToChar(0x07);

        }

        /// <summary>
        /// Same scheme as walidacjaZnakuDoHasla with a smaller table and a length cap of 9, or 8
        /// when rbDlugoscNrWodom8 is checked.
        /// </summary>
        public char walidacjaZnakuDoNrWodomierza(char znak, int dlugoscNumeru)
        {
            byte[] dozwolone = { 45, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57 };
            byte[] wyrzuc = { 8 /*kasowanie*/ };

            int dlugoscDlaMaski;

            dlugoscDlaMaski = 9;

            // Only the 8-digit radio button is tested, so any other state, including neither
            // button checked, keeps the cap at 9.
            if (rbDlugoscNrWodom8.Checked) dlugoscDlaMaski = 8;


            for (int i = 0; i < dozwolone.Length; i++)
                if (znak == dozwolone[i] && dlugoscNumeru < dlugoscDlaMaski)
                    return znak;

            for (int i = 0; i < wyrzuc.Length; i++)
                if (znak == wyrzuc[i])
                    return znak;


            return Convert.ToChar(0x07);
        }

        /// <summary>
        /// The caps here are 7, or 6 with rbDlugoscNrWodom8, and they apply only while
        /// chBlokadaNiezgodnychNumerow is checked. With the lock off, an allowed code is accepted
        /// at any length, for example at 20 characters.
        /// </summary>
        public char walidacjaZnakuDoNrWodomierzaNaFormieDodawania(char znak, int dlugoscNumeru)
        {
            byte[] dozwolone = { 45, 47, 48 , 49, 50, 51, 52, 53, 54, 55, 56, 57, 95 /* _ */ };
            byte[] wyrzuc = { 8 /*kasowanie*/ };

            int dlugoscDlaMaski;

            dlugoscDlaMaski = 7;

            if (rbDlugoscNrWodom8.Checked) dlugoscDlaMaski = 6;


            for (int i = 0; i < dozwolone.Length; i++)
                if (znak == dozwolone[i] && (dlugoscNumeru < dlugoscDlaMaski || !chBlokadaNiezgodnychNumerow.Checked))
                    return znak;

            for (int i = 0; i < wyrzuc.Length; i++)
                if (znak == wyrzuc[i])
                    return znak;


            return Convert.ToChar(0x07);
        }

        /// <summary>
        /// Works the other way round from the other filters: only the two codes in wyrzuc become
        /// 0x07, and every other key passes with no length limit.
        /// </summary>
        public char walidacjaZnakuDoID(char znak)
        {
            byte[] wyrzuc = { 59, 124 /*;|*/ };

            for (int i = 0; i < wyrzuc.Length; i++)
                if (znak == wyrzuc[i])
                    return Convert.ToChar(0x07);


            return znak;
        }




        /// <summary>
        /// Each of the three password boxes passes its own current length, so the 16-character cap
        /// applies to each field separately.
        /// </summary>
        private void mtbHasloObecne_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = walidacjaZnakuDoHasla(e.KeyChar, mtbHasloObecne.Text.Length);
        }

        private void mtbHasloNowe_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = walidacjaZnakuDoHasla(e.KeyChar, mtbHasloNowe.Text.Length);
        }

        private void mtbHasloWeryfikacja_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = walidacjaZnakuDoHasla(e.KeyChar, mtbHasloWeryfikacja.Text.Length);
        }

        /// <summary>
        /// The readings tab is selected only when the load left rows in gvOdczyty. TabPages[1]
        /// relies on the tab order.
        /// </summary>
        private void button4_Click_4(object sender, EventArgs e)
        {
            // otwórz listę, pobierz odczyty, przejdź do nich

            btOtworzListe_Click(sender, e);
            btWczytaj_Click(sender, e);
            if (gvOdczyty.Rows.Count > 0)    // coś wczytało
                tabProgram.SelectedTab = tabProgram.TabPages[1];

        }

        /// <summary>
        /// Packs nine fields, each followed by separatorImport, then the encoding word: positions 0
        /// to 6 are the column names, 7 is the import separator text, 8 is the ID column and 9 is
        /// the encoding. If a column name contains a character of separatorImport, the fields shift
        /// when they are read back.
        /// </summary>
        public void zapiszKolumnyImportuDoRejestru()
        {
            String importEjestr;

            RegistryKey RejestrKomputera = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);


            importEjestr =
                cbKolumnaNrWodomierza.Text + separatorImport +
                cbKolumnaRadioNr.Text + separatorImport +
                cbKolumnaUlica.Text + separatorImport +
                cbKolumnaNr.Text + separatorImport +
                cbKolumnaNazwisko.Text + separatorImport +
                cbKolumnaImie.Text + separatorImport +
                cbKolumnaMiasto.Text + separatorImport +
                tbImportSeparator.Text + separatorImport +
                cbKolumnaID.Text + separatorImport;


            // DOS and Win are checked first, so Unicode is written whenever neither of those two
            // is selected.
            if (rbKodowanieImportDOS.Checked) importEjestr += "DOS";
                else if (rbKodowanieImportWin.Checked) importEjestr += "Win";
                    else importEjestr += "Unicode";

            // The separator and the second encoding choice are also written as separate values,
            // and odczytajKonfiguracjeImportu reads only those separate values.
            RejestrKomputera.SetValue("importSetup", importEjestr);
            RejestrKomputera.SetValue("importSeparator", tbImportSeparator.Text);
            RejestrKomputera.SetValue("importEncodingEU", rbUnicode2.Checked ? "Unicode" : "UTF-8");
            RejestrKomputera.Close(); 

        }

        /// <summary>
        /// Sets the combo text only when an item matches exactly under string.CompareTo, a
        /// culture-sensitive comparison. On no match the combo is left untouched and false is
        /// returned.
        /// </summary>
        private bool WpiszDoKombo(ComboBox kombo, string text)
        {
            bool znaleziono;
            znaleziono = false;

            
            for (int i = 0; i < kombo.Items.Count; i++)
                if (kombo.Items[i].ToString().CompareTo(text) == 0)
                {
                    znaleziono = true;
                    break;
                }
            if (znaleziono) kombo.Text = text;

            return znaleziono;
        }

        /// <summary>
        /// Opens the key read-only. A missing value defaults to "Unicode" and ";", and any stored
        /// encoding other than "Unicode" selects rbUTF8.
        /// </summary>
        private void odczytajKonfiguracjeImportu()
        {
            string szukaneEU;
            RegistryKey RejestrKomputera;
            string importSeparator;
            RejestrKomputera = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
            szukaneEU = RejestrKomputera.GetValue("importEncodingEU", "Unicode").ToString(); //domyślnie unicode
            if (szukaneEU == "Unicode") rbUnicode2.Checked = true; else rbUTF8.Checked = true; // unicode lub UTF-8
            importSeparator = RejestrKomputera.GetValue("importSeparator", ";").ToString(); // separator
            tbImportSeparator.Text = importSeparator;
        }


        /// <summary>
        /// Returns true only when importSetup is non-empty and every column name it looks up is
        /// found among the combo items; an empty value returns false and changes nothing.
        /// </summary>
        private bool odczytajKolumnyImportuZRejestr()
        {
            bool success;

            success = true;

            RegistryKey RejestrKomputera;

            RejestrKomputera = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
            String szukane = RejestrKomputera.GetValue("importSetup", "").ToString();

            if (szukane.Length > 0)
            {
                // Split treats every character of separatorImport as a delimiter. The current
                // writer yields ten tokens, with ID at index 8 and encoding at 9; a string without
                // the ID field yields nine, with encoding at 8.
                String[] ustawienia = szukane.Split(separatorImport.ToCharArray());
                success &= WpiszDoKombo(cbKolumnaNrWodomierza, ustawienia[0]);
                success &= WpiszDoKombo(cbKolumnaRadioNr, ustawienia[1]);
                success &= WpiszDoKombo(cbKolumnaUlica, ustawienia[2]);
                success &= WpiszDoKombo(cbKolumnaNr, ustawienia[3]);
                success &= WpiszDoKombo(cbKolumnaNazwisko, ustawienia[4]);
                success &= WpiszDoKombo(cbKolumnaImie, ustawienia[5]);
                success &= WpiszDoKombo(cbKolumnaMiasto, ustawienia[6]);
                // The ID column is restored only for the ten-token layout, so with nine tokens a
                // missing ID cannot make the result false.
                if (ustawienia.Length > 9) success &= WpiszDoKombo(cbKolumnaID, ustawienia[8]);
                int separatorIndex = 8;
                if (ustawienia.Length > 9) separatorIndex = 9;
                // Index 7, the saved separator text, is skipped here. An encoding word other than
                // DOS or Win falls back to Unicode.
                if (ustawienia[separatorIndex].CompareTo("DOS") == 0) rbKodowanieImportDOS.Checked = true;
                else if (ustawienia[separatorIndex].CompareTo("Win") == 0) rbKodowanieImportWin.Checked = true;
                    else rbKodowanieImportUnicode.Checked = true;
            }
            else
                success = false;


            return success;

        }

        private void btZapiszKolumnyDoImportu_Click(object sender, EventArgs e)
        {
            zapiszKolumnyImportuDoRejestru();
        }

        /// <summary>
        /// Reads the encoding and separator first, then the columns; the success flag from the
        /// column lookup is dropped here.
        /// </summary>
        private void btWczytajKolumnyDoImportu_Click(object sender, EventArgs e)
        {
            odczytajKonfiguracjeImportu();
            odczytajKolumnyImportuZRejestr();
        }

        /// <summary>
        /// The whole chain stops with an error if any saved column name is not among the combo
        /// items at the moment of the lookup, right after the file dialog.
        /// </summary>
        private void button4_Click_5(object sender, EventArgs e)
        {
            // otworz plik, wczytaj ustawienia z rejestru, zrób podgląd, wczytaj do listy, wczytaj odczyty, przejdź do nich
            btOtworzPlikDoImportu_Click(sender, e);
            if (odczytajKolumnyImportuZRejestr())
            {
                btImportPodglad_Click(sender, e);
                btPrzerzucDoListy_Click(sender, e);
                btWczytaj_Click(sender, e);
                if (gvOdczyty.Rows.Count > 0)    // coś wczytało
                    tabProgram.SelectedTab = tabProgram.TabPages[1];


            }
            else
            {
                MessageBox.Show(ed("langImportBrakKolumn"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ustawMaskeNrWodomierza()
        {
        }

        private void rbDlugoscNrWodom8_CheckedChanged(object sender, EventArgs e)
        {
            ustawMaskeNrWodomierza();
        }


        /// <summary>
        /// Removes spaces before counting, so with the 8-digit option "12 345 678" counts as 8 and
        /// passes, while the 9-digit option rejects it. Empty text is always valid, and with
        /// neither option checked any text passes.
        /// </summary>
        public bool prawidlowyNRWodomierza(MaskedTextBox maskowanyTekst)
        {

            bool prawid;
                
            prawid = true; 
            if (rbDlugoscNrWodom8.Checked)
                if (maskowanyTekst.Text.Replace(" ", "").Length < 8)
                    prawid = false;
            if (rbDlugoscNrWodom9.Checked) 
                if (maskowanyTekst.Text.Replace(" ", "").Length < 9)
                    prawid = false;
            // This test uses the raw length, so a field holding only spaces is non-empty and keeps
            // the false result from the stripped check.
            if (maskowanyTekst.Text.Length == 0) prawid = true;
                    
            return prawid;


        }

        /// <summary>
        /// Only colours the field, green for valid or empty and red otherwise; nothing here blocks
        /// the value.
        /// </summary>
        private void mtbNrWodomierza_TextChanged(object sender, EventArgs e)
        {
            if (prawidlowyNRWodomierza(mtbNrWodomierza))
            {
                mtbNrWodomierza.BackColor = Color.FromArgb(192, 255, 192);
                mtbNrWodomierza.ForeColor = Color.Black;
            }
            else
            {
                mtbNrWodomierza.BackColor = Color.Red;
                mtbNrWodomierza.ForeColor = Color.White;
            }

        }

        private void zachowajNrWodomierzaRok()
        {

        }

        /// <summary>
        /// Keeps blokadaWprowadzaniaNieprawidlowych in step with the checkbox on every toggle.
        /// </summary>
        private void chBlokadaNiezgodnychNumerow_CheckedChanged(object sender, EventArgs e)
        {
            if (chBlokadaNiezgodnychNumerow.Checked)
                blokadaWprowadzaniaNieprawidlowych = true;
            else
                blokadaWprowadzaniaNieprawidlowych = false;
        }

        /// <summary>
        /// dodanieDoObecnej is true only while btOtworzListe_Click runs, so that call alone sees
        /// the flag set.
        /// </summary>
        private void btOtworzDoDodania_Click(object sender, EventArgs e)
        {
            dodanieDoObecnej = true;

            btOtworzListe_Click(sender, e);

            dodanieDoObecnej = false;
        }

        /// <summary>
        /// Builds the text in reverse order, character by character; for example "AB12" becomes
        /// "21BA".
        /// </summary>
        private string RevString(string wyraz)
        {
            string nowy;
            int dl;
            int i;
            nowy = "";
            dl = wyraz.Length;
            for (i = 0; i < dl; i++)
                nowy += wyraz[dl - i - 1];
            return nowy;
        }

        /// <summary>
        /// Accepts only the ten characters '0' to '9'; everything else returns false.
        /// </summary>
        private bool cyfra(char znak)
        {
            bool cyfra;

            cyfra = false;
            switch (znak)
            {
                case '0': cyfra = true; break;
                case '1': cyfra = true; break;
                case '2': cyfra = true; break;
                case '3': cyfra = true; break;
                case '4': cyfra = true; break;
                case '5': cyfra = true; break;
                case '6': cyfra = true; break;
                case '7': cyfra = true; break;
                case '8': cyfra = true; break;
                case '9': cyfra = true; break;
            }
            return cyfra;
        }

        /// <summary>
        /// Counts the trailing digits by scanning the reversed text, adds one to that number and
        /// pads it back to the same width, growing the width by one on carry. "AB099" becomes
        /// "AB100", and "AB999" becomes 1000, which has four digits, so the result is "AB1000".
        /// Text without trailing digits is left unchanged.
        /// </summary>
        private void btIDup_Click(object sender, EventArgs e)
        {
            string revID;
            string idAlfaNum;
            string orgIDalfaNum;

            int dl; // zmiana na liczbę cyfr
            int i;
            ulong nr;   // zmiana na unsigned long

            if (mtbID.Text.Length > 0)
            {
                revID = RevString(mtbID.Text);

                // liczymy ile cyfr w id jest
                dl = 0;
                for (i = 0; i < revID.Length; i++)
                {
                    if (!cyfra(revID[i]))
                    {
                        break;
                    }
                    else dl++;
                }

                if (dl > 0)  // a przypadkiem nie było cyfr
                {
                    idAlfaNum = mtbID.Text.Substring(0, mtbID.Text.Length - dl);
                    // A digit tail too large for ulong makes Convert.ToUInt64 throw an
                    // OverflowException.
                    nr = Convert.ToUInt64(mtbID.Text.Substring(mtbID.Text.Length - dl, dl));
                    nr = nr + 1;
                    orgIDalfaNum = nr.ToString();
                    if (orgIDalfaNum.Length > dl)
                        dl++;
                    // The "D" format with dl pads with leading zeros to dl digits, which keeps
                    // prefixes such as "AB0" intact.
                    mtbID.Text = idAlfaNum + nr.ToString("D" + dl);
                }
            }
        }

        /// <summary>
        /// Mirror of btIDup_Click that subtracts one: "AB100" becomes "AB099" and keeps its three
        /// digits, and an all-zero tail such as "AB000" stays as it is.
        /// </summary>
        private void btIDdown_Click(object sender, EventArgs e)
        {
            string revID;
            string idAlfaNum;

            // liczymy ile cyfr w id jest


            int dl; // zmiana na liczbę cyfr
            int i;
            ulong nr;   // zmiana na unsigned long
            string orgIDalfaNum;    // przechowywanie liczby do wyliczenia liczby cyfr
            if (mtbID.Text.Length > 0)
            {
                revID = RevString(mtbID.Text);

                dl = 0;
                for (i = 0; i < revID.Length; i++)
                {
                    if (!cyfra(revID[i]))
                    {
                        break;
                    }
                    else dl++;
                }

                if (dl > 0)    // jak nie było to nie ruszaj
                {
                    idAlfaNum = mtbID.Text.Substring(0, mtbID.Text.Length - dl);
                    nr = Convert.ToUInt64(mtbID.Text.Substring(mtbID.Text.Length - dl, dl));
                    if (nr != 0) nr = nr - 1;
                    orgIDalfaNum = nr.ToString();
                    // A decremented number never has more digits than dl, so the width is kept and
                    // never narrows.
                    if (orgIDalfaNum.Length > dl)
                        dl++;
                    mtbID.Text = idAlfaNum + nr.ToString("D" + dl);
                }
            }
        }

        /// <summary>
        /// Every key goes through walidacjaZnakuDoID, which rejects only its two listed codes.
        /// </summary>
        private void mtbID_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = walidacjaZnakuDoID(e.KeyChar);
        }

        /// <summary>
        /// The current text length is passed so the filter can enforce the 8- or 9-character cap.
        /// </summary>
        private void mtbNrWodomierza_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = walidacjaZnakuDoNrWodomierza(e.KeyChar, mtbNrWodomierza.Text.Length);
        }

        /// <summary>
        /// Every typed character is replaced with char 0, whichever key was pressed.
        /// </summary>
        private void cbPredefiniowanyZestawDanych_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Convert.ToChar(0);
        }

        /// <summary>
        /// The combo text only has to be non-empty; which import runs depends on kodPredefiniowany,
        /// and for any code other than the one tested here nothing happens.
        /// </summary>
        private void btWczytajPredefiniowane_Click(object sender, EventArgs e)
        {
            if (cbPredefiniowanyZestawDanych.Text.Length > 0)
            {
                if (kodPredefiniowany == "ABB-D-001") Predefiniowane_Import_1(sender, e);

            } else MessageBox.Show("Nie wybrano zestawu danych w konfiguracji programu!", "UWAGA!",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reads the chosen file whole, splits it into lines, skips the header line and fills
        /// gvLista with the first nine fields of each remaining line, then loads readings and
        /// switches tabs when any rows arrive.
        /// </summary>
        private void Predefiniowane_Import_1(object sender, EventArgs e)
        {

            // Szukanie pliku
            OpenFileDialog searchFileDialog = new OpenFileDialog();
            searchFileDialog.DefaultExt = "csv";
            searchFileDialog.Filter = kodPredefiniowany + " (*.csv)|*.csv|All files (*.*)|*.*";
            searchFileDialog.AddExtension = true;
            searchFileDialog.RestoreDirectory = true;
            searchFileDialog.Title = ed("langListaDoWczytania"); ;
            searchFileDialog.InitialDirectory = "C:/";

            Encoding kodIso = Encoding.GetEncoding(Encoding.Unicode.CodePage);
            // Decoding uses code page 1250 whatever encoding the file is actually in.
            kodIso = Encoding.GetEncoding(1250);
            // chcę tylko to

            string importFileName = "";

            if (searchFileDialog.ShowDialog() == DialogResult.OK)
            {
                importFileName = searchFileDialog.FileName;
                const string separatorZapisuOdczytu = ";";

                if (importFileName.Length > 0)
                {
                    try
                    {
                        // The list is emptied before parsing starts, so an error part-way leaves
                        // only the rows added before it.
                        gvLista.Rows.Clear();
                        byte[] cala = File.ReadAllBytes(importFileName);
                        String obcieteImiona = kodIso.GetString(cala);
                        //czytanie z podglądem
                        string[] nowy;

                        int licznik = 0;

                        // Splits on CRLF; a last line without one gets CRLF appended so it is
                        // still taken. "H\r\nA;B\r\nC;D" gives the lines H, A;B and C;D, and lines
                        // ended by a bare LF stay joined.
                        while (obcieteImiona.Length != 0)
                        {
                            int indexOf = obcieteImiona.IndexOf("\r\n");
                            if (indexOf == -1)
                            {
                                obcieteImiona += "\r\n";
                                indexOf = obcieteImiona.Length - 2;
                            }
                            int lenghtOrg = obcieteImiona.Length;
                            string tmp = obcieteImiona.Substring(0, indexOf);
                            obcieteImiona = obcieteImiona.Substring(indexOf + 2, lenghtOrg - indexOf - 2);
                            licznik++;
                            
                            if (licznik > 1)
                              if (tmp.Length > 0)
                                {
                                    // Every double quote is removed before splitting on ';', so a
                                    // quoted field that contains ';' is split into two.
                                    string nowy_2 = tmp.Replace("\"", "");
                                    nowy = nowy_2.Split(separatorZapisuOdczytu.ToCharArray());
                                    
                                    // Each line needs at least nine fields, because indexes 0 to 8
                                    // are read before Take cuts the array to the grid's column
                                    // count. A shorter line throws, and the catch then stops
                                    // processing the remaining lines.
                                    gvLista.Rows.Add(new object[] { nowy[0], nowy[1], nowy[2], nowy[3], nowy[4], nowy[5], nowy[6], nowy[7], nowy[8] }.Take(gvLista.ColumnCount).ToArray()); // Mono: nadmiarowa wartość rzuca wyjątek
                                }

                        }//while

                    }// try
                    catch (Exception ex)
                    {
                        // Shows the full exception text; rows already added stay in the grid.
                        MessageBox.Show(ex.ToString());
                    }//try
                }//if importFileName.Length>0
                // Runs whenever the dialog returned OK, even after an error part-way through the
                // file.
                btWczytaj_Click(sender, e);
                if (gvOdczyty.Rows.Count > 0)    // coś wczytało
                    tabProgram.SelectedTab = tabProgram.TabPages[1];
            }// Import dialog OK
        }

        /// <summary>
        /// The warning is suppressed while fazaLadowaniaProgramu is set, so selections made while
        /// the program loads do not show it.
        /// </summary>
        private void cbPredefiniowanyZestawDanych_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!fazaLadowaniaProgramu)
                MessageBox.Show("Po zmianie zestawu należy zapisać ustawienia i ponownie uruchomić program.", "UWAGA!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Any cell edit in the list marks it as changed through bylaZmiana.
        /// </summary>
        private void gvLista_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            bylaZmiana = true;
        }

        /// <summary>
        /// The check runs on Enter, so the programming tab is entered first and then the list tab,
        /// index 2, is selected instead.
        /// </summary>
        private void tabProgramowanie_Enter(object sender, EventArgs e)
        {
            if (blokadaProgramowania)
            tabProgram.SelectedTab = tabProgram.TabPages[2];  // lista
        }
        private void rb1litr_CheckedChanged(object sender, EventArgs e)
        {
            ustawOpisLitrow();
        }
        /// <summary>
        /// Preview opens only when the list has rows; PrintPage reads Rows[0] for the header
        /// height, so an empty list must not reach it. After the preview closes, the shared row
        /// index is reset and the first-call flag is set for the next preview.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            if (gvLista.RowCount > 0)
            {
                printPreviewDialog1.ShowDialog();
                i = 0; // że nie ma strony zero druku (dla Reseta)
                pierwszeWywolanieWydruku = true;

            }
        }


        /// <summary>
        /// Resets the shared row index after every print job so the next job starts again from row
        /// 0.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            i = 0;
        }

        /// <summary>
        /// The first pass after btPrint_Click, the preview render, runs without a dialog and clears
        /// the flag. Later passes show the printer dialog, and cancelling it cancels that print
        /// job.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {

            if (!pierwszeWywolanieWydruku)
            {
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.PrinterSettings = printDialog1.PrinterSettings;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
                pierwszeWywolanieWydruku = false;


        }

        /// <summary>
        /// Called once per page: draws a header of columns 0 to 7 except 5 and 6, six columns in
        /// all, each 40 points wider than in the grid, then draws rows from the field i onward.
        /// When a page fills, HasMorePages is set and the method returns, and the next call
        /// continues at the same i with a fresh header.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

            // page header Y
            int headerY;

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            // Pen to draw lines and borders
            Pen blackPen = new Pen(Color.Black, 2.5f);


            // Starting point and margin of the cell.
            int topMargin = 10;
            int leftMargin = 10;

            // Coloumn header font
            Font font = new Font("Arial", 8f, FontStyle.Bold);
            int textPadding = 40;

            // Draw coloumn header based on coulmn width
            int column_offset = 0;
            // Column positions add up: with grid widths 100 and 80, the first cell spans 10 to 150
            // and the second starts at 150 with width 120.
            for (int j = 0; j <= 7; j++)
            {
                if (j != 5 && j != 6)    // wyłącz dwie kolumny: model i klasę metrologiczną, port
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(leftMargin + column_offset, topMargin, gvLista.Columns[j].Width + textPadding, gvLista.Rows[0].Height));
                    e.Graphics.DrawRectangle(Pens.Black, leftMargin + column_offset, topMargin, gvLista.Columns[j].Width + textPadding, gvLista.Rows[0].Height);

                    e.Graphics.DrawString(gvLista.Columns[j].HeaderText, font, Brushes.Black,
                       new RectangleF((float)(leftMargin + column_offset), (float)topMargin, (float)(gvLista.Columns[j].Width + textPadding), (float)(gvLista.Rows[0].Height)), stringFormat);


                    column_offset = column_offset + (gvLista.Columns[j].Width + textPadding);
                }//if
            }

            headerY = topMargin + gvLista.Rows[0].Height;


            // headerY is advanced before a row is drawn, so the first data row sits just under the
            // header row. The page-end test uses MarginBounds.Height plus 100 as its limit.
            while (i < gvLista.Rows.Count)
            {
                // Detect for end of page
                if (headerY > e.MarginBounds.Height + 100)
                {
                    headerY = topMargin;
                    e.HasMorePages = true;
                    return;
                }

                column_offset = 0;
                headerY = headerY + gvLista.Rows[i].Height;
                for (int j = 0; j <= 7; j++)
                {
                    if (j != 5 && j != 6)
                    {
                        e.Graphics.DrawRectangle(Pens.Black, leftMargin + column_offset, headerY, gvLista.Columns[j].Width + textPadding, gvLista.Rows[i].Height);
                        // A null cell prints as empty text instead of failing on ToString.
                        e.Graphics.DrawString((gvLista.Rows[i].Cells[j].Value != null) ? gvLista.Rows[i].Cells[j].Value.ToString() : "", gvLista.Font, Brushes.Black, new RectangleF((float)(leftMargin + column_offset), (float)headerY, (float)(gvLista.Columns[j].Width + textPadding), (float)gvLista.Rows[i].Height), stringFormat);


                        column_offset = column_offset + (gvLista.Columns[j].Width + textPadding);

                    }
                }
                i++;
            }


        }

        /// <summary>
        /// Toggles the panel between 355 and 22 pixels wide, placing it from the right of
        /// gvOdczyty. Any width other than 355 counts as collapsed and is expanded. With gvOdczyty
        /// 900 wide, Left is 860 collapsed and 525 expanded.
        /// </summary>
        private void btRozwin_Click(object sender, EventArgs e)
        {
            if (panelWydruk.Width == 355)
            {
                btRozwin.Text = "<";
                panelWydruk.Width = 22;

                panelWydruk.Left = gvOdczyty.Width - 40;

            }
            else
            {
                btRozwin.Text = ">";
                panelWydruk.Width = 355;

                panelWydruk.Left = gvOdczyty.Width - 40 - 335;

            }
        }

        private void btImportOdczytyTXT_Click(object sender, EventArgs e)
        {
            // Szukanie pliku
            OpenFileDialog searchFileDialog = new OpenFileDialog();
            searchFileDialog.DefaultExt = "txt";
            searchFileDialog.Filter = "TXT (*.txt)|*.txt|All files (*.*)|*.*";
            searchFileDialog.AddExtension = true;
            searchFileDialog.RestoreDirectory = true;
            searchFileDialog.Title = ed("langListaDoWczytania"); ;
            searchFileDialog.InitialDirectory = "C:/";

            if (searchFileDialog.ShowDialog() == DialogResult.OK)
            {
                searchFileDialog.Dispose();
                searchFileDialog = null;
            }
            else
            {
            }

        }

        /// <summary>
        /// Replaces every typed character with char 0.
        /// </summary>
        private void cbAlarmWycieku_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Convert.ToChar(0);
        }

        /// <summary>
        /// Replaces every typed character with char 0.
        /// </summary>
        private void cbAlarmPrzeplywuWstecznego_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Convert.ToChar(0);
        }

        /// <summary>
        /// Hands the fixed address to Process.Start, which opens it with the system's default
        /// handler for that scheme.
        /// </summary>
        private void label10_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// Returns the index of the first item whose text equals the combo text. With no match the
        /// loop runs to the end and returns Items.Count, for example 3 for three items, so callers
        /// must treat Count as not found.
        /// </summary>
        private int indeksWybranejWersjiHydroSplita()
        {
            int i;


            i = 0;
            for (i = 0; i < cbHydroSplitVersion.Items.Count; i++)
                if (cbHydroSplitVersion.Text.CompareTo(cbHydroSplitVersion.Items[i].ToString()) == 0)  {
                    break;
                }

            return i;
        }

        /// <summary>
        /// Recomputes the battery forecast text each time this option is toggled.
        /// </summary>
        private void chHistoriaWskazan_CheckedChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        /// <summary>
        /// Recomputes the battery forecast text each time this option is toggled.
        /// </summary>
        private void chWewnetrznaData_CheckedChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        /// <summary>
        /// Bound to Ctrl+Shift+Up: swaps every cell of the current row with the row above and moves
        /// the selection up one row; on the first row nothing happens. Every cell in both rows must
        /// have a non-null Value, because each one is read with ToString.
        /// </summary>
        private void naDol()
        {
            if (gvLista.RowCount > 1)
            {


                if (gvLista.CurrentCell.RowIndex != 0)
                {
                    int columns = gvLista.Columns.Count;
                    string[] current = new string[columns];
                    string[] previous = new string[columns];
                    // Values are copied as strings, so after a swap every cell of both rows holds
                    // a string whatever its type was before.
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        current[i] = gvLista[i, gvLista.CurrentCell.RowIndex - 1].Value.ToString();
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        previous[i] = gvLista[i, gvLista.CurrentCell.RowIndex].Value.ToString();

                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        gvLista[i, gvLista.CurrentCell.RowIndex].Value = current[i];
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        gvLista[i, gvLista.CurrentCell.RowIndex - 1].Value = previous[i];

                    // CurrentRow is still the original row here, since CurrentCell is moved only
                    // on the next line.
                    gvLista.Rows[gvLista.CurrentRow.Index].Selected = false;
                    gvLista.Rows[gvLista.CurrentRow.Index - 1].Selected = true;
                    gvLista.CurrentCell = gvLista[0, gvLista.CurrentRow.Index - 1];
                }
            }
        }

        /// <summary>
        /// Bound to Ctrl+Shift+Down: swaps the current row with the row below and moves the
        /// selection down; the last row and single-row lists are left unchanged.
        /// </summary>
        private void doGory()
        {
            if (gvLista.RowCount > 1) // bo jak jeden to na sztywno wychodzimy
                if (gvLista.CurrentCell.RowIndex != gvLista.RowCount - 1)
                {
                    int columns = gvLista.Columns.Count;
                    string[] current = new string[columns];
                    string[] previous = new string[columns];
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        previous[i] = gvLista[i, gvLista.CurrentCell.RowIndex + 1].Value.ToString();
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        current[i] = gvLista[i, gvLista.CurrentCell.RowIndex].Value.ToString();

                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        gvLista[i, gvLista.CurrentCell.RowIndex].Value = previous[i];
                    for (int i = 0; i < gvLista.Columns.Count; i++)
                        gvLista[i, gvLista.CurrentCell.RowIndex + 1].Value = current[i];

                    gvLista.Rows[gvLista.CurrentRow.Index].Selected = false;
                    gvLista.Rows[gvLista.CurrentRow.Index + 1].Selected = true;
                    gvLista.CurrentCell = gvLista[0, gvLista.CurrentRow.Index + 1];
                }
        }


        /// <summary>
        /// Only the exact Ctrl+Shift combination triggers a swap; other modifiers fall through with
        /// the key not marked handled.
        /// </summary>
        private void gvLista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up && e.Modifiers == (Keys.Control | Keys.Shift))
            {
                naDol();
                e.Handled = true;
            }
            else
            {
                if (e.KeyCode == Keys.Down && e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    doGory();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The two reading-mode buttons are shown only while tabOdczyt is the selected page.
        /// </summary>
        private void tabProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            btTrybOdczytu_WalkBy.Visible = btTrybOdczytu_OnLine.Visible = (tabProgram.SelectedTab == tabOdczyt);
        }

        private void tabProgram_Selecting(object sender, TabControlCancelEventArgs e)
        {

        }

        /// <summary>
        /// Polls comm every 200 ms. An empty message turns the status red; a message containing
        /// "ERR1" turns it red and writes a notice to the rich box; any other message turns it
        /// green and fills mtbNumerRadia from it.
        /// </summary>
        private void timerStatusProgramowania_Tick(object sender, EventArgs e)
        {
            if (comm.jestKomunikatRezultatu)
            {
                tbStatusProgramowania.Text = comm.komunikatRezultatu;
                if (comm.komunikatRezultatu.Length == 0)
                {
                    tbStatusProgramowania.BackColor = Color.Red;
                }
                else if (comm.komunikatRezultatu.IndexOf("ERR1") != -1) // stary FW
                {
                    tbStatusProgramowania.BackColor = Color.Red;
                    rtbStatusProgramowania.Clear();
                    // Font, colour and alignment are set on the empty selection before AppendText,
                    // so the appended notice takes that formatting.
                    rtbStatusProgramowania.SelectedText = string.Empty;
                    rtbStatusProgramowania.SelectionFont = new Font(rtbStatusProgramowania.SelectionFont, FontStyle.Regular);
                    rtbStatusProgramowania.SelectionColor = Color.Red;
                    rtbStatusProgramowania.SelectionAlignment = HorizontalAlignment.Left;
                    rtbStatusProgramowania.AppendText(ed("langZadanieZaprogramowaniaOldFW") + "\n");
                    // Starts the 3000 ms timer whose tick runs timerWylaczKolorACKNACK_Tick.
                    timerWylaczKolorACKNACK.Enabled = true;

                }
                else
                {
                    tbStatusProgramowania.BackColor = Color.LimeGreen;
                
                    // Takes 8 characters after the ACKfrom prefix and one more character. If
                    // ACKfrom were 3 characters long, this would be the characters at positions 4
                    // to 11, so the message must be at least ACKfrom.Length plus 9 characters long
                    // or Substring throws.
                    mtbNumerRadia.Text = tbStatusProgramowania.Text.Substring(comm.ACKfrom.Length + 1, 8);
                    timerWylaczKolorACKNACK.Enabled = true;
                    // In factory mode each successful result is added to the list at once, with
                    // the form passed as sender.
                    if (chFactoryMode.Checked) btDopiszDoListy_Click(this, e);
                }


                // Clearing both the flag and the text means each result is shown once, and the
                // next tick does nothing until comm posts a new one.
                comm.jestKomunikatRezultatu = false;
                comm.komunikatRezultatu = "";
            }
        }

        /// <summary>
        /// Giving the version combo focus selects the custom radio button.
        /// </summary>
        private void comboBox1_Enter(object sender, EventArgs e)
        {
            rbHydroSplitCustom.Checked = true;
        }

        /// <summary>
        /// Every typed key is replaced with '\0'.
        /// </summary>
        private void cbHydroSplitVersion_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
    }
}
