/*
 * Form handlers for the main window cover several areas. Timers poll the serial link, rebuild the
 * programming packets stored on comm from the form's controls, and drain comm's message queue into
 * status boxes and the log. Grid handlers flag duplicate radio numbers in gvLista and sync
 * gvOdczyty rows with gvLista through an edit dialog. Export routines write the odczytyTab rows
 * either into an embedded workbook template or into an XML spreadsheet. Shared state includes
 * comm, SpozaListyUkryte, stanPauzyPrzedEdycja, przyciskDoZgaszenia and the colZaznaczony
 * selection flags, which the XML export clears after writing.
 */
using BMeters.Crypto;
using Microsoft.Win32;
using Npgsql;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using PCComm.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace PCComm
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void timerWylaczKolorPrzyciskuZapisu_Tick(object sender, EventArgs e)
        {
            // Setting UseVisualStyleBackColor back to true drops any custom back colour on the
            // save button, so it returns to the theme's default look.
            btZapiszOdczyty.UseVisualStyleBackColor = true;
        }

        private void timerSprawdzaniePortu_Tick(object sender, EventArgs e)
        {
            // The probe is sent only while the port is open, so a closed port never raises an
            // error here.
            if (!comm.PortIsClosed())
            {
                try
                {
                    // One byte is written to probe the link. A failure shows up as an exception
                    // from WriteData, not as a return value.
                    comm.WriteData(new byte[] { 55 }, 1);
                }
                catch (Exception ex)
                {
                    // The timer is disabled before the message box appears, so a broken link gives
                    // a single warning and not one per tick.
                    timerSprawdzaniePortu.Enabled = false;
                    MessageBox.Show(ed("langSpradzPodlaczenieRFM") + "\n\n" + ex.Message);
                }
            }
        }
        private void btAutoWidth_Click(object sender, EventArgs e)
        {
            // The button turns red and Refresh paints it at once, so the colour is visible while
            // the resize below blocks the UI thread.
            btAutoWidth.BackColor = Color.Red;
            btAutoWidth.Refresh();
            // Columns 0 to 7 are sized to their widest cell, and header text is ignored. Columns
            // past index 7 keep their widths.
            gvOdczyty.AutoResizeColumn(0, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(2, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(3, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(4, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(5, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(6, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            gvOdczyty.AutoResizeColumn(7, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
            btAutoWidth.UseVisualStyleBackColor = true;
        }


        /// <summary>
        /// Marks in red every gvLista row whose column 2 radio number occurs more than once. Each
        /// distinct number becomes one ArrayList string: the number followed by the row indexes
        /// where it appears, each ending with ';'. For example, "12345678" in rows 2 and 5 gives
        /// "123456782;5;". A second pass splits these strings and colours the rows. The message box
        /// is shown only when wyswietlKomunikat is true and a duplicate was found.
        /// </summary>
        private void SprawdzPowtarzalnoscRekordow(Boolean wyswietlKomunikat)
        {
            // All column 2 cells are reset to black first, so a row that is no longer a duplicate
            // loses its red from an earlier check.
            for (int i = 0; i < gvLista.RowCount; i++)
            {
                gvLista[2, i].Style.ForeColor = Color.Black;
            }
            var radiaDublowanePozycje = new ArrayList();
            var wystapilyDuplikaty = false;
            for (int i = 0; i < gvLista.RowCount; i++)
            {
                // Values shorter than 8 characters become empty and are skipped, so short or blank
                // radio numbers are never counted as duplicates.
                string nrRadia = (gvLista[2, i].Value != null && gvLista[2, i].Value.ToString().Length >= 8) ? gvLista[2, i].Value.ToString() : "";
                if (nrRadia.Length >= 8)
                {
                    bool jest_dublet = false;
                    for (int j = 0; j < radiaDublowanePozycje.Count; j++)
                    {
                        string radioZesprawdzanejPozycji = radiaDublowanePozycje[j].ToString();
                        // The stored key is cut back from its appended row indexes. If character 8
                        // is 'T', 9 characters are kept, otherwise 8. So "12345678T4;" compares as
                        // "12345678T" and "123456784;" compares as "12345678".
                        if (radioZesprawdzanejPozycji.Length >= 9)
                        {
                            if (radioZesprawdzanejPozycji[8] == 'T') radioZesprawdzanejPozycji = radioZesprawdzanejPozycji.Substring(0, 9);
                            else radioZesprawdzanejPozycji = radioZesprawdzanejPozycji.Substring(0, 8);
                        }
                        else radioZesprawdzanejPozycji = radioZesprawdzanejPozycji.Substring(0, 8);
                        if (radioZesprawdzanejPozycji == nrRadia)
                        {
                            // The row index is appended to the entry that already exists. The
                            // break stops the search at the first matching entry.
                            radiaDublowanePozycje[j] += i + ";";
                            jest_dublet = true;
                            wystapilyDuplikaty = true;
                            break;
                        }

                    }
                    // A number seen for the first time starts a new entry made of the number and
                    // its own index, such as "123456780;".
                    if (!jest_dublet) radiaDublowanePozycje.Add(nrRadia + i + ";");

                }
            }
            for (int i = 0; i < radiaDublowanePozycje.Count; i++)
            {
                var doudzielania = radiaDublowanePozycje[i].ToString();
                var liczbaPowtorzen = 0;
                // Counting ';' gives the number of rows that hold this number. A count of 1 means
                // the number is unique and the entry is skipped.
                for (int j = 0; j < doudzielania.Length; j++)
                {
                    if (doudzielania[j] == ';') liczbaPowtorzen++;
                }
                if (liczbaPowtorzen > 1)
                {
                    // The same 8- or 9-character prefix rule strips the number, which leaves only
                    // the index list, such as "2;5;".
                    if (doudzielania[8] == 'T') doudzielania = doudzielania.Substring(9, doudzielania.Length - 9);
                    else doudzielania = doudzielania.Substring(8, doudzielania.Length - 8);
                    // Each pass reads the index before the first ';', colours that row, and
                    // removes the index and its ';' until the string is empty.
                    while (doudzielania.IndexOf(";") > -1)
                    {
                        gvLista[2, Convert.ToInt16(doudzielania.Substring(0, (doudzielania.IndexOf(";"))))].Style.ForeColor = Color.Red;
                        doudzielania = doudzielania.Remove(0, doudzielania.IndexOf(";") + 1);
                    }
                }
            }
            // The non-short-circuit & still evaluates both flags, and the message appears only
            // when both are true.
            if (wyswietlKomunikat & wystapilyDuplikaty) MessageBox.Show(ed("langNaLiscieObecneZdublowaneRekordy"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        private void btPrzelaczSpozaListy_Click(object sender, EventArgs e)
        {
            przelaczSpozaListy(false);
        }
        /// <summary>
        /// The toggle button is placed 15 pixels in from the bottom-right corner of gvOdczyty. It
        /// must run again whenever the grid's height changes.
        /// </summary>
        private void aktualizujPozycjeBTPrzelaczSpozaListy()
        {
            btPrzelaczSpozaListy.Top = (gvOdczyty.Height) - (btPrzelaczSpozaListy.Height) - 15;
            btPrzelaczSpozaListy.Left = (gvOdczyty.Width) - (btPrzelaczSpozaListy.Width) - 15;
        }

        /// <summary>
        /// Toggles the panel for readings from outside the list. The grid shrinks by 110 pixels
        /// when the panel is shown and grows by 110 when it is hidden, so the two branches must
        /// stay symmetric or the grid drifts in height. Hiding the panel also unchecks
        /// chRejestrujSpozaListy. The arrow caption shows which way the next click will move the
        /// panel.
        /// </summary>
        private void przelaczSpozaListy(Boolean UruchomienieProgramu)
        {
            if (SpozaListyUkryte)
            {
                panSpozaListy.Visible = true;
                gvOdczyty.Height = gvOdczyty.Height - 110;
                btPrzelaczSpozaListy.Text = "\\/";
                SpozaListyUkryte = false;
                // btUnlockReadings is shown with the panel only when comm.wybranyJezyk is not 0.
                // It is always hidden when the panel is hidden.
                if (comm.wybranyJezyk != 0) btUnlockReadings.Visible = true;
            }
            else
            {
                panSpozaListy.Visible = false;
                chRejestrujSpozaListy.Checked = false;
                gvOdczyty.Height = gvOdczyty.Height + 110;
                btPrzelaczSpozaListy.Text = "/\\";
                SpozaListyUkryte = true;
                btUnlockReadings.Visible = false;
            }


            // The visible state is saved under kluczRejestru as "1" for shown and "0" for hidden.
            // This write is skipped when UruchomienieProgramu is true. The key is opened writable
            // and closed right after the write.
            if (!UruchomienieProgramu) { RegistryKey rejestr = Registry.CurrentUser.OpenSubKey(kluczRejestru, true); rejestr.SetValue("outlistedVisible", SpozaListyUkryte ? "0" : "1"); rejestr.Close(); }

            aktualizujPozycjeBTPrzelaczSpozaListy();
        }

        private void timerAktualizacjaDanych_Tick(object sender, EventArgs e)
        {
            // Both packets are rebuilt on every tick, so comm always holds values matching the
            // current state of the form controls.
            aktualizacja_danych_programowania();
            aktualizacja_danych_programowania_TXE();
        }

        /// <summary>
        /// Fills comm.pakietProgramowania based on which of the three radio buttons is checked. If
        /// none is checked, the packet is left unchanged. For the two-byte values, element [1] is
        /// written before element [0], so their byte order in the packet is the reverse of the
        /// helper's array order.
        /// </summary>
        private void aktualizacja_danych_programowania()
        {
            if (rbTXH.Checked)
            {
                comm.pakietProgramowania[0] = 0x78;
                comm.pakietProgramowania[1] = dataczasNaBCD()[0];
                comm.pakietProgramowania[2] = dataczasNaBCD()[1];
                comm.pakietProgramowania[3] = dataczasNaBCD()[2];
                comm.pakietProgramowania[4] = dataczasNaBCD()[3];
                comm.pakietProgramowania[5] = dataczasNaBCD()[4];
                comm.pakietProgramowania[6] = dataczasNaBCD()[5];
                comm.pakietProgramowania[7] = dataczasNaBCD()[6];
                comm.pakietProgramowania[8] = conf0();
                comm.pakietProgramowania[9] = conf1();
                comm.pakietProgramowania[10] = conf2()[1];
                comm.pakietProgramowania[11] = conf2()[0];
                comm.pakietProgramowania[12] = conf3();
                comm.pakietProgramowania[13] = conf4()[1];
                comm.pakietProgramowania[14] = conf4()[0];
                comm.pakietProgramowania[15] = conf5();
                comm.pakietProgramowania[16] = conf6()[0];
                comm.pakietProgramowania[17] = conf6()[1];
                comm.pakietProgramowania[18] = conf6()[2];
                comm.pakietProgramowania[19] = conf6()[3];
                comm.pakietProgramowania[20] = conf6()[4];
                comm.pakietProgramowania[21] = conf6()[5];
                comm.pakietProgramowania[22] = conf7();

                // comm.zaznaczonaGeneracja is set only in this branch. For the custom option, the
                // first character of cbHydroSplitVersion selects the value: "3" gives 6, "2" gives
                // 7, "1" gives 8, and any other character falls back to 6.
                if (rbHydroCal.Checked) comm.zaznaczonaGeneracja = 4;
                else if (rbHydroSplit1.Checked) comm.zaznaczonaGeneracja = 6;
                else if (rbHydroSplit10.Checked) comm.zaznaczonaGeneracja = 7;
                else if (rbHydroSplit100.Checked) comm.zaznaczonaGeneracja = 8;
                else if (rbHydroSplitCustom.Checked)
                {
                    if (cbHydroSplitVersion.Text.Substring(0, 1).CompareTo("3") == 0) comm.zaznaczonaGeneracja = 6;
                    else if (cbHydroSplitVersion.Text.Substring(0, 1).CompareTo("2") == 0) comm.zaznaczonaGeneracja = 7;
                    else if (cbHydroSplitVersion.Text.Substring(0, 1).CompareTo("1") == 0) comm.zaznaczonaGeneracja = 8;
                    else comm.zaznaczonaGeneracja = 6;
                }
            }
            else if (rbHydrosonis.Checked)
            {
                // This layout shares bytes 0 to 15 with the branch above, but writes its last
                // configuration byte at index 32. Indexes 16 to 31 are not written here.
                comm.pakietProgramowania[0] = 0x78;
                comm.pakietProgramowania[1] = dataczasNaBCD()[0];
                comm.pakietProgramowania[2] = dataczasNaBCD()[1];
                comm.pakietProgramowania[3] = dataczasNaBCD()[2];
                comm.pakietProgramowania[4] = dataczasNaBCD()[3];
                comm.pakietProgramowania[5] = dataczasNaBCD()[4];
                comm.pakietProgramowania[6] = dataczasNaBCD()[5];
                comm.pakietProgramowania[7] = dataczasNaBCD()[6];
                comm.pakietProgramowania[8] = conf0_Qualcosonic();
                comm.pakietProgramowania[9] = conf1_Qualcosonic();
                comm.pakietProgramowania[10] = conf2_Qualcosonic()[1];
                comm.pakietProgramowania[11] = conf2_Qualcosonic()[0];
                comm.pakietProgramowania[12] = conf3_Qualcosonic();
                comm.pakietProgramowania[13] = conf4_Qualcosonic()[1];
                comm.pakietProgramowania[14] = conf4_Qualcosonic()[0];
                comm.pakietProgramowania[15] = conf5_Qualcosonic();
                comm.pakietProgramowania[32] = conf7_Qualcosonic();
            }
            else if (rbHydrosplitM3.Checked)
            {
                // This layout has no date and time bytes. Configuration starts right after the
                // first byte at index 1, and the final byte goes to index 25.
                comm.pakietProgramowania[0] = 0x78;
                comm.pakietProgramowania[1] = conf0_M3();
                comm.pakietProgramowania[2] = conf1_M3();
                comm.pakietProgramowania[3] = conf2_M3()[1];
                comm.pakietProgramowania[4] = conf2_M3()[0];
                comm.pakietProgramowania[5] = conf3_M3();
                comm.pakietProgramowania[6] = conf4_M3()[1];
                comm.pakietProgramowania[7] = conf4_M3()[0];
                comm.pakietProgramowania[8] = conf5_M3();
                comm.pakietProgramowania[25] = conf7_M3();
            }
        }
        private void aktualizacja_danych_programowania_TXE()
        {
            // The medium code is 4, 2 or 3 depending on the checked radio button, and 7 when none
            // of those three is checked.
            if (rb_TXE_OMS_medium_Heat2.Checked) comm.TXE_OMS_Medium = 4;
            else if (rb_TXE_OMS_medium_electric2.Checked) comm.TXE_OMS_Medium = 2;
            else if (rb_TXE_OMS_medium_Gas2.Checked) comm.TXE_OMS_Medium = 3;
            else comm.TXE_OMS_Medium = 7;

            // Packet layout: byte 0, then date and time in 1 to 7, the meter reading as four BCD
            // bytes in 8 to 11, and configuration bytes from 12 to 27.
            comm.pakietProgramowania_TXE[0] = 0x78;
            comm.pakietProgramowania_TXE[1] = dataczasNaBCD()[0];
            comm.pakietProgramowania_TXE[2] = dataczasNaBCD()[1];
            comm.pakietProgramowania_TXE[3] = dataczasNaBCD()[2];
            comm.pakietProgramowania_TXE[4] = dataczasNaBCD()[3];
            comm.pakietProgramowania_TXE[5] = dataczasNaBCD()[4];
            comm.pakietProgramowania_TXE[6] = dataczasNaBCD()[5];
            comm.pakietProgramowania_TXE[7] = dataczasNaBCD()[6];
            comm.pakietProgramowania_TXE[8] = wskazanieNaBCD()[0];
            comm.pakietProgramowania_TXE[9] = wskazanieNaBCD()[1];
            comm.pakietProgramowania_TXE[10] = wskazanieNaBCD()[2];
            comm.pakietProgramowania_TXE[11] = wskazanieNaBCD()[3];
            comm.pakietProgramowania_TXE[12] = TXE_conf0_Gen5();
            comm.pakietProgramowania_TXE[13] = TXE_conf1_Gen5();
            comm.pakietProgramowania_TXE[14] = TXE_conf2_Gen5()[1];
            comm.pakietProgramowania_TXE[15] = TXE_conf2_Gen5()[0];
            comm.pakietProgramowania_TXE[16] = TXE_conf3();
            comm.pakietProgramowania_TXE[17] = TXE_conf4()[1];
            comm.pakietProgramowania_TXE[18] = TXE_conf4()[0];
            comm.pakietProgramowania_TXE[19] = TXE_conf5_Gen5();
            comm.pakietProgramowania_TXE[20] = TXE_conf6()[0];
            comm.pakietProgramowania_TXE[21] = TXE_conf6()[1];
            comm.pakietProgramowania_TXE[22] = TXE_conf6()[2];
            comm.pakietProgramowania_TXE[23] = TXE_conf6()[3];
            comm.pakietProgramowania_TXE[24] = TXE_conf6()[4];
            comm.pakietProgramowania_TXE[25] = TXE_conf6()[5];
            comm.pakietProgramowania_TXE[26] = TXE_conf7();
            comm.pakietProgramowania_TXE[27] = TXE_conf8();
        }
        /// <summary>
        /// Converts nudWskazanie to four packed BCD bytes, lowest digit pair first. The value is
        /// zero-padded on the left to 8 digits, and each pair of digits forms one byte with the
        /// first digit in the high nibble. For example, 1234 becomes "00001234" and returns {0x34,
        /// 0x12, 0x00, 0x00}.
        /// </summary>
        private byte[] wskazanieNaBCD()
        {
            byte[] wynik = new byte[4];
            string doKonwersji = nudWskazanie.Value.ToString();
            int dl = doKonwersji.Length;
            for (int i = 0; i < (8 - dl); i++) doKonwersji = "0" + doKonwersji;
            byte bcd1, bcd2, bcd3, bcd4;
            bcd1 = 0;
            // Subtracting 48 turns an ASCII digit into its numeric value. The second digit of each
            // pair is the low nibble, and the first digit, multiplied by 16, is the high nibble.
            bcd1 = Convert.ToByte(doKonwersji[1] - 48);
            bcd1 = (byte)(bcd1 + Convert.ToByte(doKonwersji[0] - 48) * 16);
            bcd2 = 0;
            bcd2 = Convert.ToByte(doKonwersji[3] - 48);
            bcd2 = (byte)(bcd2 + Convert.ToByte(doKonwersji[2] - 48) * 16);
            bcd3 = 0;
            bcd3 = Convert.ToByte(doKonwersji[5] - 48);
            bcd3 = (byte)(bcd3 + Convert.ToByte(doKonwersji[4] - 48) * 16);
            bcd4 = 0;
            bcd4 = Convert.ToByte(doKonwersji[7] - 48);
            bcd4 = (byte)(bcd4 + Convert.ToByte(doKonwersji[6] - 48) * 16);
            // The pairs are stored in reverse, so wynik[0] holds the last two digits.
            wynik[0] = bcd4;
            wynik[1] = bcd3;
            wynik[2] = bcd2;
            wynik[3] = bcd1;
            return wynik;
        }


        /// <summary>
        /// Drains comm.komunikaty completely on each tick. The while loop only ends when every
        /// branch removes the head item. Known control strings update the programming status
        /// controls. Any other text is appended to rtbDisplay.
        /// </summary>
        private void timerWyswietlanieKomunikatow_Tick(object sender, EventArgs e)
        {
            while (comm.komunikaty.Count > 0)
            {
                // The first 12 characters are compared, so this message carries extra data after
                // its prefix.
                if (comm.komunikaty[0].ToString().Substring(0, 12).CompareTo("TXE_CFG_SENT") == 0)
                {
                    string rec = comm.komunikaty[0].ToString();
                    comm.komunikaty.RemoveAt(0);
                    tbStatusProgramowania.Text = "";
                    rtbStatusProgramowania.Text = ed("langProgramowanieWyslanoKonfiguracje") + "\n" + ed("langProgramowanieSprawdzDiode");
                    // Characters 20 to 27 of the message are read as four two-character pairs in
                    // reverse order. For example, "78563412" there becomes "12345678" in
                    // mtbNumerRadia.
                    mtbNumerRadia.Text = "" + rec.Substring(26, 2) + rec.Substring(24, 2) + rec.Substring(22, 2) + rec.Substring(20, 2);
                    // With chFactoryMode checked, each confirmed configuration is added to the
                    // list at once through the same handler as the add button.
                    if (chFactoryMode.Checked) btDopiszDoListy_Click(this, e);

                }
                else if (comm.komunikaty[0].ToString().CompareTo("CONFREQCOLOR") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    tbStatusProgramowania.BackColor = Color.Black;
                    tbStatusProgramowania.Text = "";
                    rtbStatusProgramowania.Clear();

                }
                else if (comm.komunikaty[0].ToString().CompareTo("TXE_NIE_WYBRANO") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    rtbStatusProgramowania.Text = ed("langNieMoznaZaprogramowacTXE_hydrocalem");
                    // Each "not selected" message writes its explanation, highlights the radio
                    // button the user should pick, and starts timerWybranoZlaWersje.
                    podswietl_radiobutton(rbTXE1_1);
                    timerWybranoZlaWersje.Enabled = true;
                }
                else if (comm.komunikaty[0].ToString().CompareTo("TXEOMS_NIE_WYBRANO") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    rtbStatusProgramowania.Text = ed("langNieMoznaZaprogramowacTXEOMS");
                    podswietl_radiobutton(rbTXE1_1OMS);
                    timerWybranoZlaWersje.Enabled = true;
                }
                else if (comm.komunikaty[0].ToString().CompareTo("HYDROCAL_NIE_WYBRANO") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    rtbStatusProgramowania.Text = ed("langNieMoznaZaprogramowacHydrocala_TXE");
                    podswietl_radiobutton(rbTXH);
                    timerWybranoZlaWersje.Enabled = true;
                }
                else if (comm.komunikaty[0].ToString().CompareTo("QUALCOSONIC_NIE_WYBRANO") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    rtbStatusProgramowania.Text = ed("langNieMoznaZaprogramowacQualcosonic");
                    podswietl_radiobutton(rbHydrosonis);
                    timerWybranoZlaWersje.Enabled = true;
                }
                else if (comm.komunikaty[0].ToString().CompareTo("HYDROSPLIT_M3_NIE_WYBRANO") == 0)
                {
                    comm.komunikaty.RemoveAt(0);
                    rtbStatusProgramowania.Text = ed("langNieMoznaZaprogramowacHydrosplitM3");
                    podswietl_radiobutton(rbHydrosplitM3);
                    timerWybranoZlaWersje.Enabled = true;
                }
                else
                {
                    // Unrecognised messages are logged, and the view scrolls to the caret so the
                    // newest line stays visible.
                    rtbDisplay.AppendText("\n" + comm.komunikaty[0].ToString());                    
                    comm.komunikaty.RemoveAt(0);
                    rtbDisplay.ScrollToCaret();
                }
            }
        }
        /// <summary>
        /// Turns the given radio button red, stores it in przyciskDoZgaszenia, and starts
        /// timerZgasPrzycisk.
        /// </summary>
        private void podswietl_radiobutton(RadioButton przycisk)
        {
            przycisk.BackColor = Color.Red;
            przyciskDoZgaszenia = przycisk;
            timerZgasPrzycisk.Enabled = true;
        }
        private void button4_Click_3(object sender, EventArgs e)
        {
            // Builds a result message from comm.ACKfrom, the fixed number 12345678 and
            // comm.configurationSuccess, then raises jestKomunikatRezultatu. btDev_Click does the
            // same.
            comm.komunikatRezultatu = comm.ACKfrom + " 12345678, " + comm.configurationSuccess;
            comm.jestKomunikatRezultatu = true;

        }


        private void cbSpisUlic_Click(object sender, EventArgs e)
        {
            cbSpisUlic.DroppedDown = true;
        }

        private void cbSpisUlic_DropDown(object sender, EventArgs e)
        {
            // Opening the list moves the filter panel 100 pixels left and widens it by 100.
            // DropDownClosed undoes both, so the two handlers must stay paired.
            panelFiltr.Left = panelFiltr.Left - 100;
            panelFiltr.Width = panelFiltr.Width + 100;
        }

        private void cbSpisUlic_DropDownClosed(object sender, EventArgs e)
        {
            panelFiltr.Left = panelFiltr.Left + 100;
            panelFiltr.Width = panelFiltr.Width - 100;

        }

        private void cbSpisUlic_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Replacing every typed character with '\0' blocks keyboard input, so a street can
            // only be picked from the list.
            e.KeyChar = '\0';
        }

        private void cbSpisUlic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records are refreshed on a new street only while filtering is on. Toggling the
            // filter refreshes only when a street is already chosen.
            if (chFiltrujUlice.Checked) pokazRekordy();
        }

        private void chFiltrujUlice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSpisUlic.Text.Length > 0) pokazRekordy();
        }

        private void timerWylaczKolorACKNACK_Tick(object sender, EventArgs e)
        {
            tbStatusProgramowania.BackColor = Color.White;
            timerWylaczKolorACKNACK.Enabled = false;
        }

        private void gvOdczyty_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The pause state before the edit is saved, and pausing is forced on while the user
            // edits a cell. CellEndEdit restores the saved state, so the two must fire in pairs.
            stanPauzyPrzedEdycja = chPauzaPrzypisan.Checked;
            chPauzaPrzypisan.Checked = true;
        }

        private void gvOdczyty_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            chPauzaPrzypisan.Checked = stanPauzyPrzedEdycja;
        }

        private void btUnlockReadings_Click(object sender, EventArgs e)
        {
            // ImageIndex toggles between 0 and 1, and the readings columns are then set up again.
            if (btUnlockReadings.ImageIndex == 0) btUnlockReadings.ImageIndex = 1; else btUnlockReadings.ImageIndex = 0;
            UstawKolumnyOdczytow();
        }

        private void btDev_Click(object sender, EventArgs e)
        {
            comm.komunikatRezultatu = comm.ACKfrom + " 12345678, " + comm.configurationSuccess;
            comm.jestKomunikatRezultatu = true;
        }



        /// <summary>
        /// Finds the gvLista row whose column 2 radio number, trimmed, equals the double-clicked
        /// reading's number. If there is no match, nothing happens.
        /// </summary>
        private void gvOdczyty_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gvOdczyty.Rows.Count > 0 && gvLista.Rows.Count > 0)
            {
                String nrRadia = gvOdczyty[2, gvOdczyty.CurrentCell.RowIndex].Value.ToString().Trim();
                Boolean znalazlem = false;
                int i = 0;
                for (i = 0; i < gvLista.RowCount; i++)
                {
                    if (gvLista[2, i].Value != null && gvLista[2, i].Value.ToString().Trim().CompareTo(nrRadia) == 0)
                    {
                        znalazlem = true;
                        break;
                    }
                }
                if (znalazlem)
                {
                    // The matching row is made current, and "3" is added to daneDoPrzekazania
                    // before formDodajWodomierz is opened modally with this form.
                    gvLista.CurrentCell = gvLista[2, i];
                    daneDoPrzekazania.Add("3");
                    formDodajWodomierz form = new formDodajWodomierz(this);
                    form.ShowDialog();
                    form.Dispose();
                    // After the dialog closes, columns 0 to 7 of the list row are copied into the
                    // reading row. The duplicate check then runs again without a message.
                    for (i = 0; i < 8; i++)
                    {
                        gvOdczyty[i, gvOdczyty.CurrentCell.RowIndex].Value = gvLista[i, gvLista.CurrentCell.RowIndex].Value;
                    }
                    SprawdzPowtarzalnoscRekordow(false);
                }
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            this.Activate();
            ShowMessageForOldSystems();
        }

        private void tabProgram_Leave(object sender, EventArgs e)
        {
            labNrWiersza.Visible = false;
        }

        private void gvOdczyty_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is zero-based, so 1 is added to show a row number that starts at 1.
            labNrWiersza.Text = (e.RowIndex + 1).ToString();
        }

        private void gvOdczyty_Enter(object sender, EventArgs e)
        {
            labNrWiersza.Visible = true;
        }

        private void chPoniedzialek_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkboxes recompute the forecast text through liczZywotnosc.
            labPrognoza.Text = liczZywotnosc();
        }

        private void chHistoriaZimna_CheckedChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }




        private void nudTrials_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to int, and each retry setting is copied to comm as soon
            // as its spinner changes.
            comm.config_trials = (int)nudTrials.Value;
        }


        private void nudDelay_ValueChanged(object sender, EventArgs e)
        {
            comm.config_trials_delay = (int)nudDelay.Value;
        }

        private void nudStartDelay_ValueChanged(object sender, EventArgs e)
        {
            comm.config_trials_start_delay = (int)nudStartDelay.Value;
        }

        private void nudStartDelay2_ValueChanged(object sender, EventArgs e)
        {
            comm.config_trials_start_delay2 = (int)nudStartDelay2.Value;
        }

        private void nudTrials2_ValueChanged(object sender, EventArgs e)
        {
            comm.config_trials2 = (int)nudTrials2.Value;
        }

        private void nudDelay2_ValueChanged(object sender, EventArgs e)
        {
            comm.config_trials_delay2 = (int)nudDelay2.Value;
        }

        #region eksport_do_plików
        /// <summary>
        /// Fills an embedded workbook template with all rows of a copy of odczytyTab, reduced to
        /// ten columns. The columns are found by their localized names from ed, plus "moduleType".
        /// </summary>
        private void Zapisz_Hydrolink_XLSX(string sciezkaPliku)
        {
            string wybranySeparator = tbSeparator.Text;
            ArrayList idRekordowDoZapisu = new ArrayList();
            for (int i = 0; i < odczytyTab.Rows.Count; i++) if ((bool)odczytyTab.Rows[i][colZaznaczony])
                {
                    idRekordowDoZapisu.Add(i);
                }
            int liczbaWierszy = idRekordowDoZapisu.Count;
            int[] idRekordowDoZapisu2 = new int[liczbaWierszy];
            for (int i = 0; i < liczbaWierszy; i++) idRekordowDoZapisu2[i] = (int)idRekordowDoZapisu[i];
            var _assembly = Assembly.GetExecutingAssembly();
            string _file = "PCComm.Resources.Szablon_HydrolinkOnline_Cieplomierze.xlsx";

            using (Stream stream = _assembly.GetManifestResourceStream(_file))
            {
                // The copy keeps odczytyTab's column order, so ordinals read from the original
                // also match the copy.
                var copy = odczytyTab.Copy();
                List<int> filterOrdinals = new List<int>
                {
                    odczytyTab.Columns[ed("langgvListaID")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaWodomierzNR")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaUliNrBud")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaNr")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaNazwisko")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaImie")].Ordinal,
                    odczytyTab.Columns[ed("langgvListaMiasto")].Ordinal,
                    odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal,
                    odczytyTab.Columns["moduleType"].Ordinal
                };
                // Columns are removed from the last to the first, so removing one never shifts the
                // ordinals of columns still to be checked.
                for (int j = copy.Columns.Count - 1; j >= 0; j--)
                {
                    if (!filterOrdinals.Contains(j))
                    {
                        copy.Columns.RemoveAt(j);
                    }
                }
                PCComm.Helpers.XLS.FillDraftAndSaveSheet(stream, copy, sciezkaPliku);
            }
        }

        /// <summary>
        /// Writes an XML spreadsheet that Excel can open. The columns come from lbCSVcolumns in
        /// list order: each item's first two characters give a column index, so an item starting
        /// "03" exports column 3. Headers come from gvOdczyty and values from odczytyTab at that
        /// index. After writing, every row's colZaznaczony flag is cleared.
        /// </summary>
        private void ZapiszOdczytyXML(string sciezkaPliku)
        {
            string wybranySeparator = tbSeparator.Text;
            ArrayList idRekordowDoZapisu = new ArrayList();
            for (int i = 0; i < odczytyTab.Rows.Count; i++) if ((bool)odczytyTab.Rows[i][colZaznaczony])
                {
                    idRekordowDoZapisu.Add(i);
                }
            int liczbaWierszy = idRekordowDoZapisu.Count;
            int[] idRekordowDoZapisu2 = new int[liczbaWierszy];
            for (int i = 0; i < liczbaWierszy; i++) idRekordowDoZapisu2[i] = (int)idRekordowDoZapisu[i];

            StringBuilder xmlSpreadsheet = new StringBuilder("");
            // The encoding named in the XML declaration must match the writer's encoding chosen
            // below. A comm.wybranyJezyk value of 6 uses windows-1251, 0 uses windows-1250, and
            // any other value uses UTF-8.
            if (comm.wybranyJezyk == 6) xmlSpreadsheet.Append("<?xml version=\"1.0\" encoding=\"windows-1251\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<ss:Workbook xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"> \n"); else
            if (comm.wybranyJezyk == 0) xmlSpreadsheet.Append("<?xml version=\"1.0\" encoding=\"windows-1250\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<ss:Workbook xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"> \n"); else
                    xmlSpreadsheet.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<ss:Workbook xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"> \n");

            xmlSpreadsheet.Append(" <ss:Styles>\n");
            // Style "1" sets bold text and is used only for the header row.
            xmlSpreadsheet.Append(" <ss:Style ss:ID=\"1\">\n");
            xmlSpreadsheet.Append(" <ss:Font ss:Bold=\"1\"/>\n");
            xmlSpreadsheet.Append(" </ss:Style>\n");
            xmlSpreadsheet.Append(" </ss:Styles>\n");
            xmlSpreadsheet.Append(" <ss:Worksheet ss:Name=\"Sheet1\">\n");
            xmlSpreadsheet.Append(" <ss:Table>\n");

            for (int i = 0; i < lbCSVcolumns.Items.Count; i++)
            {
                // Each exported column is given a fixed width of 70.
                xmlSpreadsheet.Append(string.Format("            <ss:Column ss:Width=\"{0}\"/>", 70) + "\n");

            }
            xmlSpreadsheet.Append("            <ss:Row ss:StyleID=\"1\">\n");
            for (int i = 0; i < lbCSVcolumns.Items.Count; i++)
            {
                xmlSpreadsheet.Append("               <ss:Cell>\n");
                // Header text is escaped with SecurityElement.Escape, so characters such as & and
                // < cannot break the XML.
                xmlSpreadsheet.Append(string.Format("                   <ss:Data ss:Type=\"String\">{0}</ss:Data>", SecurityElement.Escape(gvOdczyty.Columns[(Byte)Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0, 2))].HeaderText)) + "\n");
                xmlSpreadsheet.Append("              </ss:Cell>\n");
            }
            xmlSpreadsheet.Append("            </ss:Row>\n");


            int wierszId = 0;
            foreach (DataRow dr in odczytyTab.Rows)
            {
                // If chZaznaczone is unchecked, every row is written. Otherwise a row is written
                // only when its position is in the list of marked rows. Because || short-circuits,
                // wierszId only advances while chZaznaczone is checked.
                if (!chZaznaczone.Checked || jestWZbiorze(idRekordowDoZapisu2, wierszId++))
                {
                    xmlSpreadsheet.Append("            <ss:Row>\n");
                    for (int i = 0; i < lbCSVcolumns.Items.Count; i++)
                    {
                        string fieldVal = "";
                        if (dr[(Byte)Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0, 2))] != null) fieldVal = dr[(Byte)Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0, 2))].ToString();
                        // Every cell is written with type String, so numbers arrive in the sheet
                        // as text.
                        string fieldType = "String";
                        string fieldTemplate = "{0}";
                        xmlSpreadsheet.Append("                <ss:Cell>\n");
                        xmlSpreadsheet.Append(string.Format("                   <ss:Data ss:Type=\"" + fieldType + "\">" + fieldTemplate + "</ss:Data>", SecurityElement.Escape(fieldVal)) + "\n");
                        xmlSpreadsheet.Append("                </ss:Cell>\n");
                    }
                    xmlSpreadsheet.Append("            </ss:Row>\n");
                }

            }
            xmlSpreadsheet.Append("        </ss:Table>\n");
            xmlSpreadsheet.Append("    </ss:Worksheet>\n");
            xmlSpreadsheet.Append("</ss:Workbook>\n");

            // Every comma in the finished document becomes a dot, which turns decimal commas into
            // dots. This also changes commas in names and other text values.
            xmlSpreadsheet.Replace(",", ".");


            StreamWriter fileWriterCSV;
            // A new StreamWriter with append set to false overwrites any existing file at
            // sciezkaPliku.
            if (comm.wybranyJezyk == 0) fileWriterCSV = new StreamWriter(sciezkaPliku, false, Encoding.GetEncoding(1250));
            else if (comm.wybranyJezyk == 6) fileWriterCSV = new StreamWriter(sciezkaPliku, false, Encoding.GetEncoding(1251));
            else fileWriterCSV = new StreamWriter(sciezkaPliku, false, Encoding.UTF8);

            fileWriterCSV.Write(xmlSpreadsheet);
            fileWriterCSV.Close();




            // All selection flags are cleared, including rows that were not exported.
            for (int i = 0; i < odczytyTab.Rows.Count; i++)
            {
                odczytyTab.Rows[i][colZaznaczony] = false;
            }
        }





        #endregion eksport_do_plików

        #region ustawienia_wyświetlania


        private void chNiezaznaczoneUkrywaj_CheckedChanged(object sender, EventArgs e)
        {
            UstawKolumnyOdczytow();
        }

        private void rb100litrow_CheckedChanged(object sender, EventArgs e)
        {
            ustawOpisLitrow();
        }
        /// <summary>
        /// With rb1litr checked, the unit label is hidden. Otherwise it shows the multiplier of the
        /// checked option, such as "100 x".
        /// </summary>
        private void ustawOpisLitrow()
        {
            if (rb1litr.Checked) labJednostki.Visible = false;
            else
            {
                labJednostki.Visible = true;
                if (rb10litrow.Checked) labJednostki.Text = "10 x";
                if (rb100litrow.Checked) labJednostki.Text = "100 x";
                if (rb1000litrow.Checked) labJednostki.Text = "1000 x";
            }
        }

        #endregion
    }
}
