/*
 * Routes incoming meter readings into the form's readings table and downloads reading buffers from
 * a server for one chosen day. A timer drains the direct-reading lists held by comm and matches
 * each reading to a row of odczytyTab by radio number. Readings with no matching row go once per
 * radio into gvSpozaListy, but only while chRejestrujSpozaListy is checked and
 * przerzucanieWszystkichDoListy is false. The download first reads settings, checks the user and
 * loads signature and hub lists from a MySQL database. It then calls the portal, mailbox or frc
 * reader chosen by the user's source, and all of them feed raw bytes into wczytajZbytearray.
 * Progress and per-type counts go to the shared importReadingsReportControl window, and
 * trwaPobieranieBuforowZSerwera is raised for the length of each import.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PCComm.Models;
using MySql.Data.MySqlClient;
using S22.Imap;
using PCComm.Portal;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;

namespace PCComm
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds a comma-separated list from the text ed returns for each set status bit, in a
        /// fixed order: A1, A0, D1, D0, E3 to E0, then F3 to F1. For example, with only BitA1 and
        /// BitE2 set, the result is ed("landisA1") + ", " + ed("landisE2"). With no bits set,
        /// string.Join returns an empty string.
        /// </summary>
        private string LandisStatusToString(LandisStatus status)
        {
            var parts = new List<string>();

            if (status.BitA1)
                parts.Add(ed("landisA1"));

            if (status.BitA0)
                parts.Add(ed("landisA0"));

            if (status.BitD1)
                parts.Add(ed("landisD1"));

            if (status.BitD0)
                parts.Add(ed("landisD0"));

            if (status.BitE3)
                parts.Add(ed("landisE3"));

            if (status.BitE2)
                parts.Add(ed("landisE2"));

            if (status.BitE1)
                parts.Add(ed("landisE1"));

            if (status.BitE0)
                parts.Add(ed("landisE0"));

            if (status.BitF3)
                parts.Add(ed("landisF3"));

            if (status.BitF2)
                parts.Add(ed("landisF2"));

            if (status.BitF1)
                parts.Add(ed("landisF1"));

            return string.Join(", ", parts);
        }

        private void chRejestrujSpozaListy_CheckedChanged(object sender, EventArgs e)
        {
            // Only turning the option on triggers PrzypiszOdczytyZBufora; turning it off does
            // nothing here.
            if (chRejestrujSpozaListy.Checked)
                PrzypiszOdczytyZBufora();
        }

        private void timerBiezaceOdczyty_Tick(object sender, EventArgs e)
        {
            // Each tick drains both direct lists before the counters are refreshed, so the
            // displayed numbers include the readings assigned on this tick.
            PrzypiszOdczytyZListyBezposredniej();
            PrzypiszOdczytyZListyBezposredniejKamstrup();
            policzOdczytyIBufor();
        }

        private void policzOdczytyIBufor()
        {
            try
            {
                // The buffer count is the sum of both pending collections, listaOdczytow and
                // kamstrupBuffer.
                labLicznikOdczytow.Text =
                    ed("langOdczytowWBuforze") + (comm.listaOdczytow.Count + comm.kamstrupBuffer.Count()).ToString() + "\n";

                // The column is looked up by the name ed returns, so the progress counter is
                // skipped entirely when the grid has no such column.
                DataGridViewColumn tmpIdx = gvOdczyty.Columns[ed("langodczytyCieplo")];

                if (tmpIdx != null)
                {
                    // The index comes from the grid's column but is used to index odczytyTab rows,
                    // so the two must keep the same column order.
                    int energiaIdx = gvOdczyty.Columns[ed("langodczytyCieplo")].Index;       //odczyt energii cieplnej

                    int j = 0;

                    // Counts rows whose energy cell is non-empty, giving text such as "3 / 10"
                    // when 3 of 10 rows have a reading.
                    for (int ii = 0; ii < odczytyTab.Rows.Count; ii++)
                        if (odczytyTab.Rows[ii][energiaIdx].ToString().Length > 0)
                            j++;

                    tbLicznikOdczytow.Text = j.ToString() + " / " + odczytyTab.Rows.Count.ToString();
                }
            }
            catch
            {
            }
        }

        private void PrzypiszOdczytyZListyBezposredniejKamstrup()
        {
            // Takes a snapshot and then clears the shared list, so each queued reading is handled
            // once; anything queued later waits for the next tick.
            List<KamstrupReading> readingsToProcess = comm.listaBezposredniaKamstrup.ToList<KamstrupReading>();
            comm.listaBezposredniaKamstrup.Clear();
            for (int ii = 0; ii < readingsToProcess.Count; ii++)            // poszczególne odczyty
            {
                try
                {
                    Boolean rozpoznano = false;
                    // There is no break after a match, so every table row carrying the same radio
                    // number receives the reading.
                    for (int j = 0; j < odczytyTab.Rows.Count; j++)        // sprawdz w wierszach w dataTable
                    {
                        string numerRadio = "";
                        // Cells shorter than 8 characters count as an empty radio number, so such
                        // rows never match a reading with a non-empty RadioNo.
                        if (odczytyTab.Rows[j][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString().Length >= 8)
                            numerRadio = odczytyTab.Rows[j][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString();

                        if (readingsToProcess[ii].RadioNo == numerRadio)                     // wsadz odczyt do tabeli jezeli pasuje do odczytu
                        {
                            // Builds the decoded reading from the raw bytes and the key that
                            // comm.kamstrupKeys returns for this radio. Any failure here lands in
                            // the catch below, and that catch covers only this one reading.
                            var reading = new KamstrupHeatmeterReading(readingsToProcess[ii].Reading, comm.kamstrupKeys.Get(readingsToProcess[ii].RadioNo).Key, readingsToProcess[ii].ReceivedDate);
                            PrzypiszPojedynczyOdczytKamstrup(reading, j); //wsadz odczyt!
                            rozpoznano = true;
                        }
                    }

                    // An unmatched reading is listed outside the table only when registering
                    // outside the list is enabled and a transfer of all readings into the list is
                    // not in progress.
                    if (!rozpoznano && chRejestrujSpozaListy.Checked && !przerzucanieWszystkichDoListy)
                    {                                                                                       //nierozpoznany, dodanie nowego wiersza do gvSpozaListy
                        bool znaleziony = false;

                        // Linear search on column 0 of gvSpozaListy with an ordinal-sensitive
                        // CompareTo, so radio numbers differing only in case count as distinct.
                        for (int i = 0; i < gvSpozaListy.Rows.Count; i++)                               //szukanie czy radio nie jest juz w spozaListy
                        {
                            string radioNoToCompare = readingsToProcess[ii].RadioNo;
                            string radioNoFromSOL = gvSpozaListy[0, i].Value.ToString();

                            int compareResult = radioNoToCompare.CompareTo(radioNoFromSOL);

                            if (compareResult == 0)                                                     //juz bylo jest, nie dodajemy
                            {
                                znaleziony = true;
                                break;
                            }
                        }

                        if (!znaleziony)
                        {
                            // New row layout: radio number, the fixed value 0, the receive time as
                            // yyyy.MM.dd HH:mm:ss, then the reading in hex.
                            gvSpozaListy.Rows.Add(readingsToProcess[ii].RadioNo, 0,
                                        readingsToProcess[ii].ReceivedDate.ToString("yyyy.MM.dd HH:mm:ss"),
                                        readingsToProcess[ii].ReadingHex);
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Logging happens only when obslugaBledow is on; otherwise the failed reading
                    // is dropped silently and the loop continues with the next one.
                    if (obslugaBledow)
                    {
                        // On first use the log file is created with a header line, and each later
                        // error is appended with a timestamp, the message and pakietBledny.
                        if (!File.Exists(plikBledow))
                        {
                            StreamWriter st = new StreamWriter(plikBledow, false, Encoding.UTF8);
                            st.Write("Hydrocal errors log, file creation: " + DateTime.Now.ToString() + " \r\n\r\n");
                            st.Close();
                        }

                        StreamWriter sw = new StreamWriter(plikBledow, true, Encoding.UTF8);

                        sw.Write(DateTime.Now.ToString() + " " + ex.Message + "\r\ndata: " + pakietBledny + "\r\n");

                        sw.Close();
                    }
                }
            }

            // Refreshes the counters so that the label reflects the drained list even when this
            // method runs outside the timer.
            policzOdczytyIBufor();

        }

        private void PrzypiszOdczytyZListyBezposredniej()
        {
            bool polaczenieOk = false;
            // Copies the shared list into listaOdczytowDoWrzucenia and clears the original, so
            // each string is processed exactly once.
            listaOdczytowDoWrzucenia = new ArrayList(comm.listaBezposrednia);
            comm.listaBezposrednia.Clear();
            string roboczyNumerRadio = "OK";

            int piter = listaOdczytowDoWrzucenia.Count;
            for (int i = 0; i < piter; i++)       // poszczególne odczyty
            {
                try
                {
                    // Each reading is a positional string; a string shorter than 89 characters
                    // makes Substring throw, and that reading is then only logged.
                    string odczyt = listaOdczytowDoWrzucenia[i].ToString();

                    bool czyT = false;
                    // A '7' at position 88 marks the variant whose radio number gets a trailing
                    // "T".
                    if (odczyt.Substring(88, 1).CompareTo("7") == 0)
                        czyT = true;

                    Boolean rozpoznano = false;
                    for (int j = 0; j < odczytyTab.Rows.Count; j++) // sprawdz w wierszach w dataTable
                    {


                        // The radio number is the first 8 characters plus the optional suffix, so
                        // "12345678" with a '7' at position 88 becomes "12345678T".
                        string numerRadio = odczyt.Substring(0, 8) + (czyT ? "T" : "");

                        roboczyNumerRadio = numerRadio;

                        string radioj = "";
                        if (odczytyTab.Rows[j][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString().Length >= 8)
                            radioj = odczytyTab.Rows[j][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString();
                        // As in the other direct list, every matching row is filled, because the
                        // loop does not stop at the first match.
                        if (numerRadio == radioj) // wsadz odczyt do tabeli jezeli pasuje do odczytu
                        {

                            przypiszPojedynczyOdczyt(odczyt, j, numerRadio, false); //wsadz odczyt!
                            rozpoznano = true;
                        }
                    }

                    // The same conditions as for the other list decide whether an unmatched
                    // reading is recorded outside the list.
                    if (!rozpoznano && chRejestrujSpozaListy.Checked && !przerzucanieWszystkichDoListy)
                    {    //nierozpoznany, dodanie nowego wiersza do gvSpozaListy

                        bool znaleziony = false;
                        // Skips adding the row if a row for this radio number, suffix included, is
                        // already present.
                        for (int j = 0; j < gvSpozaListy.Rows.Count; j++)      //szukanie czy radio nie jest juz w spozaListy
                        {
                            string radioOdczytu = odczyt.Substring(0, 8) + (czyT ? "T" : "");
                            string radioSpozaListy = gvSpozaListy[0, j].Value.ToString();

                            int roznica = radioOdczytu.CompareTo(radioSpozaListy);

                            if (roznica == 0)                                       //juz bylo jest, nie dodajemy
                            {
                                znaleziony = true;
                                break;
                            }
                        }

                        if (!znaleziony)
                        {
                            // Columns come from fixed offsets: the 19 characters starting at
                            // position 47 are shown as the date, and everything from position 69
                            // to the end is shown as the payload.
                            gvSpozaListy.Rows.Add(odczyt.Substring(0, 8) + (czyT ? "T" : ""),
                                        0,
                                        odczyt.Substring(47, 19),
                                        odczyt.Substring(69, odczyt.Length - 69)
                                        );
                        }

                        
                    }
                }
                catch (Exception ex)
                {
                    // Same error logging as for the other list: the log file is created with a
                    // header if it is missing, and the error is then appended.
                    if (obslugaBledow)
                    {
                        if (!File.Exists(plikBledow))
                        {
                            StreamWriter st = new StreamWriter(plikBledow, false, Encoding.UTF8);
                            st.Write("Hydrocal errors log, file creation: " + DateTime.Now.ToString() + " \r\n\r\n");
                            st.Close();
                        }

                        StreamWriter sw = new StreamWriter(plikBledow, true, Encoding.UTF8);

                        sw.Write(DateTime.Now.ToString() + " " + ex.Message + "\r\ndata: " + pakietBledny + "\r\n");

                        sw.Close();

                    }
                }

            }
            if (polaczenieOk)
            {
                string kreseczki = "";
                if (kierunekdupika == 1)
                    kreseczki = ">";
                else
                    kreseczki = "<";

                for (int j = 0; j <= dupik; j++)
                    kreseczki = " " + kreseczki;

                if (kierunekdupika == 1)
                    dupik++;
                else
                    dupik--;

                if (dupik == 20)
                    kierunekdupika = 0;
                if (dupik == 0)
                    kierunekdupika = 1;
                this.Text = ed("langNazwaGlownejFormatki") + "   " + kreseczki;
            }
            // The counters are recalculated once per drain, after every string has been processed.
            policzOdczytyIBufor();

        }

        /// <summary>
        /// ImageIndex 0 means locked. Unlocking enables grKluczAES only after the user confirms the
        /// warning, while locking again needs no confirmation.
        /// </summary>
        private void btAESoptionsUnlocker_Click(object sender, EventArgs e)
        {
            // Toggle the icon

            if (btAESoptionsUnlocker.ImageIndex == 0)
            {
                if (MessageBox.Show(ed("langAreYouSureToUnlock"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    DialogResult.Yes)
                {
                    btAESoptionsUnlocker.ImageIndex = 1;
                    grKluczAES.Enabled = true;
                }
            }
            else
            {
                btAESoptionsUnlocker.ImageIndex = 0;
                grKluczAES.Enabled = false;
            }

        }



        /// <summary>
        /// The two text file kinds that sprawdzRodzajPliku can tell apart.
        /// </summary>
        enum rodzajPlikuTXT
        {
            C2, C1C3
        }

        /// <summary>
        /// Decides the kind from the first byte alone: a value of 94 gives C2 and any other value
        /// gives C1C3. An empty file leaves the buffer at 0, so it is classed as C1C3. An
        /// access-denied error keeps the default C2, while any other I/O error is thrown to the
        /// caller.
        /// </summary>
        rodzajPlikuTXT sprawdzRodzajPliku(string filepath)
        {
            rodzajPlikuTXT wynik = rodzajPlikuTXT.C2;
            Byte[] rr = new byte[1];
            try
            {
                using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    fs.Read(rr, 0, 1);
                    fs.Close();
                }
                if (rr[0] == (byte)94) wynik = rodzajPlikuTXT.C2; else wynik = rodzajPlikuTXT.C1C3;

            }
            catch (UnauthorizedAccessException UAEx)
            {
                Debug.Print(UAEx.Message);
            }

            return wynik;
        }

        /// <summary>
        /// Returns OK when at least one users row matches the trimmed login and the MD5 hash of the
        /// trimmed password, and BrakUsera otherwise. That includes the case where OpenConnection
        /// fails, because the list then stays empty.
        /// </summary>
        private StatusLogowania GetUserStatus()
        {
            Boolean userOnList = false;
            ArrayList lista = new ArrayList();


            var readingsApiAddress = "db.readings.example";
            var readingsSource = "podzielniki_readingsrouter";
            var serverUserName = "<db-user>";
            var serverUserPassword = "<db-password>";
            // Joins server, database, user and password into the key=value; form that
            // MySqlConnection parses.
            string serverConnectionString = "SERVER=" + readingsApiAddress + ";" + "DATABASE=" +
            readingsSource + ";" + "UID=" + serverUserName + ";" + "PASSWORD=" + serverUserPassword + ";";
            MySqlConnection conn = new MySqlConnection(serverConnectionString);

            var newUserLogin = tbLogin.Text.Trim();
            var newUserPassword = tbHaslo.Text.Trim();
            // The stored password is compared as a lower-case hex MD5 string, so the hash is
            // lower-cased before the query.
            var hashedPassword = CalculateMD5Hash(newUserPassword).ToLower();

            string selectUserSql = "SELECT login FROM users where login = @login and password = @password";
            // The reader is closed before CloseConnection, because the connection cannot be
            // released while a reader is still open on it.
            if (OpenConnection(conn) == true)
            {

                MySqlCommand cmd = new MySqlCommand(selectUserSql, conn);
                cmd.Parameters.AddWithValue("@login", newUserLogin);
                cmd.Parameters.AddWithValue("@password", hashedPassword);

                MySqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    lista.Add(dataReader["login"]);
                }

                dataReader.Close();

                CloseConnection(conn);
            }
            if (lista.Count > 0)
                return StatusLogowania.OK;
            else
                return StatusLogowania.BrakUsera;
        }

        /// <summary>
        /// Loads the user's settings and device lists from the database, then downloads and imports
        /// the readings for one day from the source the user is assigned to. If the connection
        /// cannot be opened, the defaults stay in force: source "mail" and no signatures or hubs,
        /// which leads to the "no signatures and hubs" message.
        /// </summary>
        private void PobierzBuforyZSerwera(DateTime dzienOdczytow, List<string> numery)
        {
            List<string> listaSygnatur = new List<string>();
            var readingsApiAddress = "db.readings.example";
            var readingsSource = "podzielniki_readingsrouter";
            var serverUserName = "<db-user>";
            var serverUserPassword = "<db-password>";
            string serverConnectionString = "SERVER=" + readingsApiAddress + ";" + "DATABASE=" +
            readingsSource + ";" + "UID=" + serverUserName + ";" + "PASSWORD=" + serverUserPassword + ";";
            MySqlConnection conn = new MySqlConnection(serverConnectionString);

            var newUserLogin = tbLogin.Text.Trim();
            var newUserPassword = tbHaslo.Text.Trim();
            var hashedPassword = CalculateMD5Hash(newUserPassword).ToLower();
            var readingsSource2 = "mail";
            var readingsApiAddress2 = "empty";
            var readingsApiAuthorization2 = "abc";
            var frcApiAddress = "http://localhost";

            var listaHubow = new List<string>();
            var listaHubowFRC = new List<string>();

            if (OpenConnection(conn))
            {
                // odczyty z panelu
                string settingsSql = "SELECT name, value FROM settings WHERE settings.name = 'readingsApiAddress'";
                MySqlCommand cmd2 = new MySqlCommand(settingsSql, conn);
                MySqlDataReader dataReader2 = cmd2.ExecuteReader();
                // Each settings loop keeps the value of the last row returned, so if names were
                // duplicated, the last one would win.
                while (dataReader2.Read())
                {
                    readingsApiAddress2 = (dataReader2["value"]).ToString();
                }

                dataReader2.Close();

                string settingsSql2 =
                    "SELECT name, value FROM settings WHERE settings.name = 'readingsApiXAuthorizationValue'";
                cmd2 = new MySqlCommand(settingsSql2, conn);
                dataReader2 = cmd2.ExecuteReader();
                while (dataReader2.Read())
                {
                    readingsApiAuthorization2 = (dataReader2["value"]).ToString();
                }

                dataReader2.Close();


                string settingsSql3 =
                    "SELECT name, value FROM settings WHERE settings.name = 'frcHttpAddress'";
                cmd2 = new MySqlCommand(settingsSql3, conn);
                dataReader2 = cmd2.ExecuteReader();
                while (dataReader2.Read())
                {
                    frcApiAddress = (dataReader2["value"]).ToString();
                }

                dataReader2.Close();

                string selectUserSql = "SELECT * FROM users WHERE users.login = @login and users.password = @password";

                Boolean czyJestUzytkownik = false;


                cmd2 = new MySqlCommand(selectUserSql, conn);
                cmd2.Parameters.AddWithValue("@login", newUserLogin);
                cmd2.Parameters.AddWithValue("@password", hashedPassword);
                dataReader2 = cmd2.ExecuteReader();

                // Reads the user's source and the comma-separated hub id lists. Empty fields leave
                // the lists empty, and ids are not trimmed, so "H1, H2" yields " H2".
                while (dataReader2.Read())
                {
                    czyJestUzytkownik = true;
                    readingsSource2 = (dataReader2["source"]).ToString();
                    var lansenHubIds = (dataReader2["portalLansenHubIds"]).ToString();
                    var frcHubIds = (dataReader2["portalFrcHubIds"]).ToString();
                    if(lansenHubIds.Length > 0) 
                    {
                        listaHubow = lansenHubIds.Split(',').ToList();
                    }
                    if (frcHubIds.Length > 0)
                    {
                        listaHubowFRC = frcHubIds.Split(',').ToList();
                    }
                }

                dataReader2.Close();

                // A failed login ends the method here, before the devices query runs.
                if (!czyJestUzytkownik)
                {
                    MessageBox.Show("Nieudane logowanie, sprawdź poprawność hasła");
                    return;
                }

                string selectUserSql2 =
                    "SELECT signature, subject FROM devices inner join users on users.login = devices.login where devices.login = @login and users.password = @password";
                cmd2 = new MySqlCommand(selectUserSql2, conn);
                cmd2.Parameters.AddWithValue("@login", newUserLogin);
                cmd2.Parameters.AddWithValue("@password", hashedPassword);


                dataReader2 = cmd2.ExecuteReader();

                while (dataReader2.Read())
                {
                    // Each device is stored as "signature|subject". ReadFromPortal later splits on
                    // '|' and keeps only the subject.
                    listaSygnatur.Add((dataReader2["signature"])?.ToString() + "|" + (dataReader2["subject"])?.ToString());
                }
                dataReader2.Close();
                CloseConnection(conn);
            }
            // Buffers are kept under the machine-wide application data folder in
            // MeterData\BuffersFromMails, and the folder is created on first use.
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                "\\MeterData\\BuffersFromMails"))
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                "\\MeterData\\BuffersFromMails");
            var folderNaBufory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                "\\MeterData\\BuffersFromMails\\";

            // Nothing is downloaded unless at least one signature, hub or frc hub is known.
            if (!listaSygnatur.Any() && !listaHubow.Any() && !listaHubowFRC.Any())
                MessageBox.Show("Brak sygnatur i hubów");
            else
            {
                try
                {
                    // okienko z informacjami o pobieraniu wiadomości
                    importReadingsReportControl = importReadingsReportControl ?? new ReportForm();
                    importReadingsReportControl.LockCloseButton();
                    importReadingsReportControl.Clear();
                    importReadingsReportControl.Show();
                    importReadingsReportControl.BringToFront();

                    importReadingsReportControl.AddMessage(
                        $"Start pobierania odczytów z dnia {dzienOdczytow.ToShortDateString()}\n");
                    // Lets the report window paint before the long download blocks the UI thread.
                    Application.DoEvents();

                    int i = 0;

                    //Akceptowanie tylko poprawnych certyfikatów
                    RemoteCertificateValidationCallback scvc = new RemoteCertificateValidationCallback((s, c, h, e) => e == SslPolicyErrors.None);

                    // Each reader returns its own reading count, and i accumulates these, so it
                    // ends as the total of the three portal downloads. A source other than portal,
                    // mail or frc downloads nothing.
                    if (readingsSource2 == "portal")
                    {
                        if (listaSygnatur.Any())
                        {
                            i = i + ReadFromPortal(dzienOdczytow, numery, listaSygnatur, folderNaBufory, i, scvc,
                            readingsApiAddress2,
                            readingsApiAuthorization2);
                        }

                        if (listaHubow.Any())
                        {
                            i = i + ReadLansenFromPortal(dzienOdczytow, numery, listaHubow, folderNaBufory, i, scvc,
                            readingsApiAddress2,
                            readingsApiAuthorization2);
                        }

                        if(listaHubowFRC.Any())
                        {
                            i = i + ReadFrcFromPortal(dzienOdczytow, numery, listaHubowFRC, folderNaBufory, i, scvc,
                            readingsApiAddress2,
                            readingsApiAuthorization2);
                        }
                        
                    }

                    else if (readingsSource2 == "mail")
                    {
                        i = i + ReadFromMailbox(dzienOdczytow, numery, listaSygnatur, folderNaBufory, i, scvc);
                    }
                    else if (readingsSource2 == "frc")
                    {
                        i = i + ReadFromFrc(dzienOdczytow, numery, listaSygnatur, i, scvc, frcApiAddress);
                    }
                    
                    // On success the report stays visible only in adminHydrolinkOnline mode, where
                    // the detailed per-file and per-type lines were written.
                    if (!adminHydrolinkOnline)
                    {
                        importReadingsReportControl.Hide();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    importReadingsReportControl.AddMessage("błąd: " + ex.Message);
                    importReadingsReportControl.AddMessage(
                        $"Koniec pobierania odczytów z dnia {dzienOdczytow.ToShortDateString()}, pobrano {i} odczytów\n");
                }
                finally 
                {
                
                // Runs even after an error or a download, so the report window can always be
                // closed afterwards.
                importReadingsReportControl.UnlockCloseButton();
                }
            }
        }

        /// <summary>
        /// Downloads portal messages for the device subjects and imports every reading they
        /// contain. It returns the number of raw readings fetched, ignoring the value passed in i.
        /// </summary>
        private int ReadFromPortal(
            DateTime dzienOdczytow,
            List<string> numery,
            List<string> listaUrzadzen,
            string folderNaBufory,
            int i,
            RemoteCertificateValidationCallback scvc,
            string apiAddress,
            string xAuthorization
            )
        {
            // Moves the date to 23:59:59 of the same day, so the request covers the whole chosen
            // day.
            dzienOdczytow = new DateTime(dzienOdczytow.Year, dzienOdczytow.Month, dzienOdczytow.Day, 23, 59, 59);

            //Utworzenie listy elementów do pobrania
            var listaSygnaturSubject = new List<string>();
            foreach (var urzadzenie in listaUrzadzen)
            {
                listaSygnaturSubject.Add(urzadzenie);
            }
            // Keeps the part after '|', so "SIG1|ABC" gives "ABC" and "SIG2|" is dropped as empty.
            // An entry without '|' makes the index [1] throw, and the caller's catch handles it.
            var listaSubject = listaSygnaturSubject.Select(x => x.Split('|')[1]).Where(y => y.Any()).ToList();

            importReadingsReportControl.AddMessage("Pobieranie wiadomości dla sygnatur: " + string.Join(", ", listaSubject) + "\n");

            var data = PortalReader.GetReadings(dzienOdczytow, listaSubject, folderNaBufory, apiAddress, xAuthorization);

            if (adminHydrolinkOnline == true)
            {                
                // In admin mode each distinct message subject is listed, numbered from 1.
                var subjects = data.Select(x => x.MessageSubject).Distinct().ToList();
                int liczba=1;
                subjects.ForEach(x =>
                {
                    importReadingsReportControl.AddMessage(liczba + ". Temat wiadomości: " + x);                    
                    liczba++;
                });
            }
            
            var readings = new List<byte[]>();
            // Flattens the readings of all returned messages into one list of byte arrays for a
            // single import call.
            data.ForEach(x => readings.AddRange(x.Readings));

            i = readings.Count;

            importReadingsReportControl.AddMessage($"\nPobrano {readings.Count()} odczytów\n");

            // The flag stays raised only while wczytajZbytearray runs and is lowered right after
            // the per-type report.
            trwaPobieranieBuforowZSerwera = true;

            var readingsInOneFileImportResult = wczytajZbytearray(readings, dzienOdczytow, numery, NumberListForSearch);

            // A Total of 0 means nothing in the downloaded data was imported, which is reported in
            // purple. Otherwise the observables that were caught are listed.
            if (readingsInOneFileImportResult.Total == 0)
            {
                importReadingsReportControl.AddColorMessage("Brak odczytów w pliku", Color.Purple);
            }
            else
            {

                if (readingsInOneFileImportResult.CatchedObservables.Any())
                {
                    importReadingsReportControl.AddMessage("Zawiera: " + string.Join(", ", readingsInOneFileImportResult.CatchedObservables));
                }
            }
            
            if (adminHydrolinkOnline == true)
            {
                importReadingsReportControl.AddMessage("Liczba komunikatów dla poszczególnych typów (wszystkie/unikalne):");

                // Prints total and distinct-serial counts for each listed reading type, in a fixed
                // order.
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Unknown));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrocal));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.TXE));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.TXEOMS));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrosonis));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrosonis_ULC_Landis));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.HydrosplitM3));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.HydrocalM4));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Kamstrup));

            }

            trwaPobieranieBuforowZSerwera = false;

            return i;
        }

        private int ReadLansenFromPortal(
            DateTime dzienOdczytow,
            List<string> numery,
            List<string> hubIds,
            string folderNaBufory,
            int i,
            RemoteCertificateValidationCallback scvc,
            string apiAddress,
            string xAuthorization)
        {
            // Adds a trailing slash so that Uri combining appends "lansen" to the base path;
            // without it, a base ending in ".../api" would have "api" replaced. An empty address
            // makes Last() throw.
            if (apiAddress.Last() != '/')
            {
                apiAddress += "/";
            }

            importReadingsReportControl.AddMessage("Pobieranie wiadomości Lansen:\n");

            // The final true argument selects the Lansen variant in ReadLansenFrcFromPortal.
            return ReadLansenFrcFromPortal(
                dzienOdczytow,
                numery,
                hubIds,
                folderNaBufory,
                i,
                scvc,
                new Uri(new Uri(apiAddress), "lansen").ToString(),
                xAuthorization,
                true);
        }

        private int ReadFrcFromPortal(
            DateTime dzienOdczytow,
            List<string> numery,
            List<string> hubIds,
            string folderNaBufory,
            int i,
            RemoteCertificateValidationCallback scvc,
            string apiAddress,
            string xAuthorization)
        {
            // Same trailing-slash rule as for Lansen, so "frc04http" is appended under the base
            // path instead of replacing its last segment.
            if (apiAddress.Last() != '/')
            {
                apiAddress += "/";
            }

            importReadingsReportControl.AddMessage("Pobieranie wiadomości FRC:\n");

            // Passing false as the final argument makes the shared reader use the frc request
            // instead of the Lansen one.
            return ReadLansenFrcFromPortal(
                dzienOdczytow,
                numery,
                hubIds,
                folderNaBufory,
                i,
                scvc,
                new Uri(new Uri(apiAddress), "frc04http").ToString(),
                xAuthorization,
                false);
        }

        /// <summary>
        /// Shared download for both hub kinds: fetches the zipped reading files for the hubs,
        /// reports each file in admin mode, imports all readings and returns their count.
        /// </summary>
        private int ReadLansenFrcFromPortal(
            DateTime dzienOdczytow,
            List<string> numery,
            List<string> hubIds,
            string folderNaBufory,
            int i,
            RemoteCertificateValidationCallback scvc,
            string apiAddress,
            string xAuthorization,
            Boolean lansen)
        {
            importReadingsReportControl.AddColorMessage($"HUBy: {string.Join(", ", hubIds)}\n", Color.DarkRed);

            dzienOdczytow = new DateTime(dzienOdczytow.Year, dzienOdczytow.Month, dzienOdczytow.Day, 23, 59, 59);

            //Utworzenie listy elementów do pobrania
            var listaHub = new List<string>();

            // The lansen flag is passed through, so one reader serves both endpoints.
            var data = PortalReader.GetLansenFrcReadings(dzienOdczytow, hubIds, folderNaBufory, apiAddress, xAuthorization, lansen);

            var readings = new List<byte[]>();
            data.ForEach(x => readings.AddRange(x.Readings));


            List<string> internalHubs = new List<string>();
            if (adminHydrolinkOnline)
            {
                foreach (ZipFileReadings zipFileReadings in data)
                {
                    foreach (ReadingsFile readingsFile in zipFileReadings.ReadingsFiles)
                    {
                        importReadingsReportControl.AddColorMessage(
                            $"{readingsFile.FileName} - {readingsFile.ReadingsCount} odczytów\n",
                            Color.Green);

                        // The hub id is taken from the third underscore-separated part of the file
                        // name, so "a_b_H7_c.txt" gives "H7". Names with fewer than three parts
                        // add no hub.
                        var fileNameParts = readingsFile.FileName.Split('_').ToList();
                        if (fileNameParts.Count >= 3)
                            internalHubs.Add(fileNameParts[2]);
                    }
                }
            }

            i = readings.Count;

            // Hubs with no returned file are reported only in admin mode, because internalHubs is
            // filled only in that mode.
            IEnumerable<string> missing = hubIds.Except(internalHubs);
            if (missing.Any() && adminHydrolinkOnline)
            {
                importReadingsReportControl.AddColorMessage($"Brak odczytów z HUBów: {string.Join(", ", missing)}\n", Color.Red);
            }

            importReadingsReportControl.AddMessage($"\nPobrano {readings.Count()} odczytów\n");

            trwaPobieranieBuforowZSerwera = true;

            // Imports all hub readings in one call, with the same flag handling as the portal
            // path.
            var readingsInOneFileImportResult = wczytajZbytearray(readings, dzienOdczytow, numery, NumberListForSearch);

            if (readingsInOneFileImportResult.Total == 0)
            {
                importReadingsReportControl.AddColorMessage("Brak odczytów w pliku\n", Color.Purple);
            }
            else
            {
                if (readingsInOneFileImportResult.CatchedObservables.Any())
                {
                    importReadingsReportControl.AddMessage("Zawiera: " + string.Join(", ", readingsInOneFileImportResult.CatchedObservables));
                }
            }

            if (adminHydrolinkOnline == true)
            {
                importReadingsReportControl.AddMessage("Liczba komunikatów dla poszczególnych typów (wszystkie/unikalne):");

                // Same per-type breakdown as the portal path, written in the same fixed order.
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Unknown));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrocal));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.TXE));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.TXEOMS));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrosonis));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Hydrosonis_ULC_Landis));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.HydrosplitM3));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.HydrocalM4));
                importReadingsReportControl.AddMessage(ReadingsCountForType(readingsInOneFileImportResult, ReadingType.Kamstrup));
            }

            trwaPobieranieBuforowZSerwera = false;

            return i;
        }

        /// <summary>
        /// Formats one line as "type: total/distinct". For example, three readings of one type with
        /// serials A, A and B give "TXE: 3/2".
        /// </summary>
        private string ReadingsCountForType(RecordsImportResult result, ReadingType type)
        {
            return
                $"{type.ToString()}: " +
                $"{result.ReadingsInfo.Where(x => x.Type == type).Count()}" +
                $"/{result.ReadingsInfo.Where(x => x.Type == type).Select(x => x.SerialNo).Distinct().Count()}";
        }
    }
}
