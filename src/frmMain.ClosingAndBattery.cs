/*
 * Event handlers and helpers of the main form: starting a new list, the closing sequence,
 * heat-reading statistics, BCD packing of the clock and radio number, programming mode, adding
 * radio numbers to the list, a battery-life forecast and dumping the readings buffer to a file.
 * Most of them share the comm object, the gvLista grid and the form flags. trybProgramowania and
 * comm.KonfiguracjaPonizej10LatBaterii are set both by the programming toggle and by the forecast.
 * Records are queued in daneDoPrzekazania before a formDodajWodomierz dialog is opened with this
 * form, and the list is reloaded or checked after it closes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using MySql.Data.MySqlClient;
using QRCoder;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using S22.Imap;
using System.Data.OleDb;
using System.Management;
using Npgsql;
using System.Net.Mail;
using PCComm.Service;

namespace PCComm
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Clears the current list after a Yes answer. In meters mode it clears without saving.
        /// Otherwise it saves through btZapisz_Click first, but only when the list already has a
        /// file. An unsaved list with rows is refused with a stop message.
        /// </summary>
        private void btNowaLista_Click_1(object sender, EventArgs e)
        {
            // Meters mode skips the saving step entirely, so any unsaved rows are lost on Yes.
            if (chBmetersMode.Checked)
            {
                if (MessageBox.Show(ed("langNowaLista"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    gvLista.Rows.Clear();
                    plikAktualnejListy = "";
                    tbPlik.Text = "";
                    PlikOdczytow = "";
                    this.edNazwaListy.Text = "";
                    skasowaneRekordy = "";
                    // Resets the list password held by comm and hides its label, so the next list
                    // starts without one.
                    comm.hasloZListy = new byte[6] { 0, 0, 0, 0, 0, 0 };
                    labHasloZListyObecne.Visible = false;
                }
            }
            else if (plikAktualnejListy.Length > 0)
            {
                if (MessageBox.Show(ed("langNowaLista"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The save runs before the grid is cleared, because btZapisz_Click works on
                    // the rows still in gvLista.
                    btZapisz_Click(sender, e);
                    gvLista.Rows.Clear();
                    plikAktualnejListy = "";
                    PlikOdczytow = "";
                    tbPlik.Text = "";
                    this.edNazwaListy.Text = "";
                    skasowaneRekordy = "";
                    comm.hasloZListy = new byte[6] { 0, 0, 0, 0, 0, 0 };
                    labHasloZListyObecne.Visible = false;
                }
                else
                {
                    
                }
            }
            else
            {
                // With no file behind the list and rows present, nothing is cleared; the user must
                // save first. An empty grid with no file does nothing.
                if (gvLista.Rows.Count > 0)
                    MessageBox.Show(ed("langNalezyZapisacObecna"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// The closing sequence runs in this order: refuse while readings are being saved, log the
        /// buffer, ask about unsaved changes, delete the buffer file, then close the port and
        /// persist the buffers. zachowajNrWodomierzaRok runs at the end even when closing was
        /// cancelled by a prompt; only the first early return skips it.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused outright, with no prompt, while blokadaWyjsciaTrwaZapisOdczytow
            // is set.
            if (blokadaWyjsciaTrwaZapisOdczytow)
            {
                e.Cancel = true;
                return;
            }
            // The readings log is written before any prompt, so it is kept even if the user then
            // cancels the close.
            if (chLogowanieBufora.Checked && comm.listaOdczytow.Count > 0)
                this.ZapiszLogOdczytow();

            bool zamykaj = true;
            // The else below belongs to the inner if. So the unsaved-list question is asked only
            // when the grid has rows, a change was made and there is no list file.
            if (gvLista.Rows.Count > 0 && bylaZmiana)
                if (plikAktualnejListy.Length > 0)
                {
                    DialogResult rozpoznaj = MessageBox.Show(ed("langZapisacZmiany"), ed("langUwaga"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (rozpoznaj == DialogResult.Yes)
                        btZapisz_Click(sender, e);

                    if (rozpoznaj == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        zamykaj = false;
                    }
                }
                else
                {
                    if (MessageBox.Show(ed("langAktualnaListaNiezapisana"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        zamykaj = false;
                        e.Cancel = true;
                    }
                }
            // The buffer file is deleted only on a real close, when neither chronBufor nor
            // nieUsuwajBufora is set. The emergency exit sets nieUsuwajBufora to keep the file.
            if (!chronBufor && zamykaj && !nieUsuwajBufora && File.Exists(plikBufora))
            {
                File.Delete(plikBufora);
            }
            // The port is closed and the dump timer stopped before the final dump, so no tick can
            // write to the buffer file at the same time.
            if (zamykaj)
            {
                comm.ClosePort();
                timerZrzutBufora.Enabled = false;
                // With chronBufor set, the file was not deleted above and is rewritten here with
                // the current readings.
                if (chronBufor)
                {
                    zrzutBufora();
                }
                // Both comm buffers are written to their files on every real close, whatever the
                // buffer options are.
                comm.kamstrupBuffer.SaveToFile(plikBuforaKamstrup);
                comm.kamstrupKeys.SaveToFile(plikKluczyKamstrup);

                // The update check runs only when it is enabled and the patch path for the current
                // language is non-empty. Language 0 uses update_patch_pl and any other language
                // uses update_patch_en.
                if (chSprawdzajUpdaty.Checked&&((comm.wybranyJezyk==0 && update_patch_pl.Length > 0)|| (comm.wybranyJezyk!=0 && update_patch_en.Length > 0)))
                {
                    UpdateService us = new UpdateService(updatesDirectory,
                        comm.wybranyJezyk == 0 ? update_patch_pl : update_patch_en,
                        "Hydrocal", obsoleteOS, ed, new Version("3.0"));
                    us.Update();
                }
            }
            zachowajNrWodomierzaRok();
        }

        /// <summary>
        /// Moves the selected reading from the grid of readings outside the list into the list. It
        /// queues a "2|" record built from the first cell of the current row and opens the add
        /// dialog. Afterwards it reloads the list, clears the outside grid and reassigns the
        /// buffered readings to list entries.
        /// </summary>
        private void btNieskojarzonyDoListy_Click(object sender, EventArgs e)
        {
            if (gvSpozaListy.Rows.Count > 0)
            {
                int idx = gvSpozaListy.CurrentRow.Index;
                daneDoPrzekazania.Add("2" + "|" + gvSpozaListy[0, idx].Value.ToString());
                formDodajWodomierz newMDIChild = new formDodajWodomierz(this);
                newMDIChild.ShowDialog();
                newMDIChild.Dispose();
                // These three calls must follow the dialog in this order. The reload picks up the
                // new entry before the buffered readings are matched against it again.
                btWczytaj_Click(sender, e);
                btCzyscSpozaListy_Click(sender, e);
                PrzypiszOdczytyZBufora();
            }
        }

        /// <summary>
        /// Sums, maximises and averages the non-empty heat column of odczytyTab, then plots each
        /// value against its index. The column is found by the name that ed("langodczytyCieplo")
        /// returns. Example: values 2 and 5 give a maximum of 5, a sum of 7 and an average of 3.5.
        /// </summary>
        private void btObliczStatystyki_Click(object sender, EventArgs e)
        {
            ArrayList liczby = new ArrayList();
            bool przeliczone = false;
            int rozpoczeciaTransakcji = 0;
            // Any exception inside a pass is swallowed and the pass is retried, up to 10 passes.
            // If all of them fail, przeliczone stays false and the chart is left untouched.
            while (!przeliczone && rozpoczeciaTransakcji < 10)
                try
                {
                    rozpoczeciaTransakcji++;
                    double aktualnaLiczba = 0;
                    double maksymalnaLiczba = 0;
                    int iloscObliczonych = 0;
                    // With an empty table the text boxes keep their old values, but the pass still
                    // counts as done, so the chart is cleared.
                    if (odczytyTab.Rows.Count == 0)
                        ;
                    else
                    {
                        for (int i = 0; i < odczytyTab.Rows.Count; i++)
                        {

                            // Null and DBNull cells are skipped. They add nothing to the sum and
                            // do not count toward the average's divisor.
                            if (odczytyTab.Rows[i][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] != null && !(odczytyTab.Rows[i][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] is DBNull))
                            {
                                iloscObliczonych++;
                                string wskazanieStr = odczytyTab.Rows[i][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal].ToString();
                                double wskazanie = Convert.ToDouble(wskazanieStr);
                                aktualnaLiczba += wskazanie;
                                liczby.Add(wskazanie);
                                // The maximum starts at 0, so if every value is negative the
                                // maximum shown is 0.
                                if (wskazanie > maksymalnaLiczba)
                                    maksymalnaLiczba = wskazanie;
                            }
                        }
                        tbMaksymalneWskazanie.Text = maksymalnaLiczba.ToString();
                        tbSumaWskazan.Text = aktualnaLiczba.ToString();
                        // The average is rounded to 3 decimals. With no usable cells the box is
                        // emptied instead of dividing by zero.
                        if (iloscObliczonych > 0)
                            tbSrednieWskazanie.Text = Math.Round(aktualnaLiczba / iloscObliczonych, 3).ToString();
                        else
                            tbSrednieWskazanie.Text = "";
                    }
                    przeliczone = true;
                }
                catch
                {
                }
            // The chart is rebuilt from scratch from liczby, with the X value being the value's
            // position in the list.
            if (przeliczone)
            {
                chartWykres.Series[0].Points.Clear();
                for (int i = 0; i < liczby.Count; i++)
                {
                    chartWykres.Series[0].Points.AddXY(i, liczby[i]);
                }
            }
        }

        private void btTestZakres_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            byte zakres = conf2()[0];
            byte podzakres = conf2()[1];
        }


        private void btTestZakresyWysylania_Click(object sender, EventArgs e)
        {
            byte zakresWysylania = conf1();
        }

        private void btConf0_Click(object sender, EventArgs e)
        {
            byte wynik = conf0();
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            byte min_mies = conf4()[0];
            byte min_dek = conf4()[1];
        }


        /// <summary>
        /// Packs the current local time into 7 bytes: day, day of week, month, two-digit year,
        /// hour, minute and second. Each two-digit field is written as BCD, with the tens digit in
        /// the high nibble. Example: day 23 becomes 2*16+3, which is 0x23.
        /// </summary>
        private byte[] dataczasNaBCD()
        {
            DateTime teraz = System.DateTime.Now;
            byte[] BCD = new byte[7];
            string dzien = teraz.Day.ToString();
            byte dzienBajt = 0;
            // Single-digit values are already valid BCD, so they are stored as they are. For
            // example, 7 stays 0x07.
            if (dzien.Length == 1)
            {
                dzienBajt = Convert.ToByte(dzien);
            }
            else
            {
                dzienBajt = Convert.ToByte(dzien[1] - '0');
                dzienBajt += (byte)(Convert.ToByte(dzien[0] - '0') * 16);
            }
            BCD[0] = dzienBajt;
            // The day of week is the plain DayOfWeek number, with Sunday as 0 and Saturday as 6,
            // and is not BCD-packed.
            BCD[1] = (byte)teraz.DayOfWeek;
            string miesiac = teraz.Month.ToString();
            byte miesiacBajt = 0;
            if (miesiac.Length == 1)
            {
                miesiacBajt = Convert.ToByte(miesiac);
            }
            else
            {
                miesiacBajt = Convert.ToByte(miesiac[1] - '0');
                miesiacBajt += (byte)(Convert.ToByte(miesiac[0] - '0') * 16);
            }
            BCD[2] = miesiacBajt;
            string rok = teraz.Year.ToString();
            byte rokBajt = 0;
            // Only the last two digits of the year are kept. For example, digits 2 and 5 become
            // 0x25.
            rokBajt = Convert.ToByte(rok[3] - '0');
            rokBajt += (byte)(Convert.ToByte(rok[2] - '0') * 16);
            BCD[3] = rokBajt;
            string godzina = teraz.Hour.ToString();
            byte godzinaBajt = 0;
            if (godzina.Length == 1)
            {
                godzinaBajt = Convert.ToByte(godzina);
            }
            else
            {
                godzinaBajt = Convert.ToByte(godzina[1] - '0');
                godzinaBajt += (byte)(Convert.ToByte(godzina[0] - '0') * 16);
            }
            BCD[4] = godzinaBajt;
            string minuta = teraz.Minute.ToString();
            byte minutaBajt = 0;
            if (minuta.Length == 1)
            {
                minutaBajt = Convert.ToByte(minuta);
            }
            else
            {
                minutaBajt = Convert.ToByte(minuta[1] - '0');
                minutaBajt += (byte)(Convert.ToByte(minuta[0] - '0') * 16);
            }
            BCD[5] = minutaBajt;
            string sekunda = teraz.Second.ToString();
            byte sekundaBajt = 0;
            if (sekunda.Length == 1)
            {
                sekundaBajt = Convert.ToByte(sekunda);
            }
            else
            {
                sekundaBajt = Convert.ToByte(sekunda[1] - '0');
                sekundaBajt += (byte)(Convert.ToByte(sekunda[0] - '0') * 16);
            }
            BCD[6] = sekundaBajt;
            return BCD;
        }

        /// <summary>
        /// Turns the radio number typed in mtbNumerRadia into 4 BCD bytes, least significant pair
        /// first. Example: "1234567" is padded to "01234567", packed as 0x01 0x23 0x45 0x67 and
        /// returned as 0x67 0x45 0x23 0x01.
        /// </summary>
        private byte[] numerNaBCD()
        {
            byte[] BCD = new byte[4];
            string numer = mtbNumerRadia.Text;
            int dlugoscNum = numer.Length;
            // Left-pads with zeros to 8 characters; an empty box gives "00000000". Text longer
            // than 8 is not padded, and only its first 8 characters are used. A character below
            // '0' gives a negative value, which makes Convert.ToByte throw.
            for (int dop = 0; dop < 8 - dlugoscNum; dop++)
                numer = "0" + numer;
            byte bajt1, bajt2, bajt3, bajt4;
            bajt1 = 0;
            bajt1 = Convert.ToByte(numer[1] - '0');
            bajt1 += (byte)(Convert.ToByte(numer[0] - '0') * 16);
            bajt2 = 0;
            bajt2 = Convert.ToByte(numer[3] - '0');
            bajt2 += (byte)(Convert.ToByte(numer[2] - '0') * 16);
            bajt3 = 0;
            bajt3 = Convert.ToByte(numer[5] - '0');
            bajt3 += (byte)(Convert.ToByte(numer[4] - '0') * 16);
            bajt4 = 0;
            bajt4 = Convert.ToByte(numer[7] - '0');
            bajt4 += (byte)(Convert.ToByte(numer[6] - '0') * 16);
            // The byte order is reversed here, so the last digit pair goes first.
            BCD[0] = bajt4;
            BCD[1] = bajt3;
            BCD[2] = bajt2;
            BCD[3] = bajt1;
            return BCD;
        }

        private void btWskazanieNaBCD_Click(object sender, EventArgs e)
        {
        }

        private void btTestWskazanie_Click(object sender, EventArgs e)
        {
        }

        private void btNumerSeryjny_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles programming mode. Switching on clears comm.blokadaProgramowania and enables
        /// radio configuration. Switching off blocks programming, disables the button and clears
        /// the radio number box.
        /// </summary>
        private void btProgramowanie_Click(object sender, EventArgs e)
        {
            if (!trybProgramowania)
            {
                tbProgramowanie.Text = ed("langOczekiwanieNaWcisnieciePrzycisku");
                tbProgramowanie.ForeColor = Color.Green;
                btProgramowanie.Text = ed("langWylaczProgramowanie");
                trybProgramowania = true;
                comm.blokadaProgramowania = false;
                btKonfigurujRadio.Enabled = true;
                // pbBattery is shown by liczZywotnosc when the forecast is under 10 years. In that
                // case the mode still turns on, but comm is flagged and the low-battery warning
                // replaces the waiting message.
                if (pbBattery.Visible)
                {
                    comm.KonfiguracjaPonizej10LatBaterii = true;
                    tbProgramowanie.ForeColor = Color.Red;
                    tbProgramowanie.Text = ed("langBlokadaProgramowaniaPonizej10Lat");
                }
            }
            else
            {
                btKonfigurujRadio.Enabled = false;
                mtbNumerRadia.Text = "";
                trybProgramowania = false;
                comm.blokadaProgramowania = true;
                tbProgramowanie.Text = ed("langBlokadaProgramowania");
                tbProgramowanie.ForeColor = Color.Red;
                btProgramowanie.Text = ed("langWlaczProgramowanie");
            }
        }

        /// <summary>
        /// Sends a single zero byte through comm.
        /// </summary>
        private void btGetPrompt_Click(object sender, EventArgs e)
        {
            byte[] test = new byte[1];
            comm.WriteData(test, 1);
        }



        private void dodajWodomierzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btDodajWodomierz_Click(sender, e);
        }

        private void edytujWodomierzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btEdytuj_Click(sender, e);
        }

        private void usuńWodomierzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btUsunWodomierz_Click(sender, e);
        }

        /// <summary>
        /// On a right-click over a cell, selects that row before the context menu acts on it. A row
        /// that is already selected keeps the whole current selection, so the menu can work on
        /// several rows.
        /// </summary>
        private void gvLista_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = gvLista.HitTest(e.X, e.Y);
                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    if (!gvLista.Rows[info.RowIndex].Selected)
                    {
                        this.gvLista.ClearSelection();
                        gvLista.Rows[info.RowIndex].Selected = true;
                        // The current cell is moved to the meter number column of the clicked row,
                        // so handlers that read CurrentRow see this row.
                        gvLista.CurrentCell = this.gvLista[colZarzadzanieNrWodomierza, info.RowIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Adds the radio number from mtbNumerRadia to the list. In the no-window or factory mode
        /// it adds a grid row directly, after a duplicate check. Otherwise it queues a
        /// pipe-separated record and opens the add dialog. A "T" suffix is appended to the radio
        /// number when comm.wyslanaKonfiguracjaTXE is set.
        /// </summary>
        private void AddThoTheList()
        {
            bool numerPrawidlowy = true;
            // The question is asked only when blocking is enabled, the meter number box is red and
            // the no-window mode is on. Answering No stops the add; answering Yes adds anyway.
            if (blokadaWprowadzaniaNieprawidlowych && mtbNrWodomierza.BackColor == Color.Red && chDodawanieBezOkna.Checked)
                if (MessageBox.Show(ed("langNieprawidlowyNumerWodomierza") + "\n" + ed("langDodacCzyPoprawic"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    numerPrawidlowy = true;
                else
                    numerPrawidlowy = false;
            // Nothing is added when the radio number is empty.
            if (mtbNumerRadia.Text.Length > 0 & numerPrawidlowy)
            {
                if (chDodawanieBezOkna.Checked || chFactoryMode.Checked)
                { // dodawanie do listy bez okna

                    bool czyjuzByl = false;
                    // Compares against the radio number with the same "T" suffix that the new row
                    // would get. So a plain number and its "T" form count as different entries.
                    for (int i = 0; i < gvLista.Rows.Count; i++)
                        if (gvLista[colZarzadzanieRadioNR, i].Value.ToString().CompareTo(mtbNumerRadia.Text + (comm.wyslanaKonfiguracjaTXE ? "T" : "")) == 0)
                            czyjuzByl = true;
                    if (!czyjuzByl)
                    {

                        string nrWodomierza = mtbNrWodomierza.Text;
                        // A meter number of 2 characters or fewer is stored as empty.
                        if (nrWodomierza.Length <= 2)
                            nrWodomierza = "";
                        rtbStatusProgramowania.Clear();
                        rtbStatusProgramowania.SelectedText = string.Empty;
                        rtbStatusProgramowania.SelectionFont = new Font(rtbStatusProgramowania.SelectionFont, FontStyle.Regular);
                        rtbStatusProgramowania.SelectionColor = Color.Green;
                        rtbStatusProgramowania.SelectionAlignment = HorizontalAlignment.Center;
                        // The new row has 8 cells: ID, meter number, radio number, two empty
                        // cells, "F" and two more empty cells. It is saved straight away through
                        // Zapisz, and the meter number box is then cleared for the next entry.
                        gvLista.Rows.Add(mtbID.Text, nrWodomierza, mtbNumerRadia.Text + (comm.wyslanaKonfiguracjaTXE ? "T" : ""), "", "", "F", "", "");
                        rtbStatusProgramowania.AppendText(ed("langProgramowanieDodanoDoListy") + "\n" + mtbID.Text + " / "+ mtbNumerRadia.Text + (comm.wyslanaKonfiguracjaTXE ? "T" : "") + " / " + nrWodomierza);
                        Zapisz();
                        mtbNrWodomierza.Text = "";
                    }
                    else
                    {
                        rtbStatusProgramowania.Clear();
                        rtbStatusProgramowania.SelectedText = string.Empty;
                        rtbStatusProgramowania.SelectionFont = new Font(rtbStatusProgramowania.SelectionFont, FontStyle.Regular);
                        rtbStatusProgramowania.SelectionColor = Color.Red;
                        rtbStatusProgramowania.SelectionAlignment = HorizontalAlignment.Center;
                        rtbStatusProgramowania.AppendText(ed("langProgramowanieNieMoznaDodac") + "\n");
                    }
                } //dodawanie do listy bez okna
                else
                {
                    if (mtbNumerRadia.Text != "")
                    {
                        // When kodPredefiniowany equals this code string, the record starts with
                        // "G" and also carries the place and route IDs, trimmed. Any other code
                        // sends a "2" record with the literal "null" in its third field.
                        if (kodPredefiniowany == "ABB-D-001")
                        {
                            String text="G|"+ mtbNumerRadia.Text + (comm.wyslanaKonfiguracjaTXE ? "T" : "") + "|" + mtbNrWodomierza.Text+"|" + mtbID.Text + "|" + tbIDMiejsca.Text.Trim() + "|" + tbIDTrasy.Text.Trim();
                            daneDoPrzekazania.Add(text);
                        }
                        else
                        {
                            string nrWodomierza = "null";
                            daneDoPrzekazania.Add("2" + "|" + mtbNumerRadia.Text + (comm.wyslanaKonfiguracjaTXE ? "T" : "") + "|" + nrWodomierza + "|" + mtbNrWodomierza.Text + "|" + mtbID.Text);
                        }
                        formDodajWodomierz newMDIChild = new formDodajWodomierz(this);
                        newMDIChild.ShowDialog();
                        newMDIChild.Dispose();
                    }
                }
            }
        }

        private void btDopiszDoListy_Click(object sender, EventArgs e)
        {
            AddThoTheList();
        }

        /// <summary>
        /// Opens the add dialog for the current list row. Then it reruns the duplicate check,
        /// because the dialog may have changed the row.
        /// </summary>
        private void gvLista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gvLista.Rows.Count > 0)
            {

                daneDoPrzekazania.Add("3"); //tylko pobranie danych aktualnej pozycji z listy
                formDodajWodomierz newMDIChild = new formDodajWodomierz(this);
                newMDIChild.ShowDialog();
                newMDIChild.Dispose();
                SprawdzPowtarzalnoscRekordow(false);
            }
        }

        private void czasAktualny_Tick(object sender, EventArgs e)
        {
            mtbDataGodzina.Text = DateTime.Now.ToString();
        }

        private void btTestHistoriaNaString_Click(object sender, EventArgs e)
        {
            byte[] test = { 105, 0, 0 };
        }

        private void gvSpozaListy_DoubleClick(object sender, EventArgs e)
        {
            btNieskojarzonyDoListy_Click(sender, e);
        }

        private void btZapiszUstawienia_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Counts the checked month boxes, from 0 to 12; liczZywotnosc uses the count to scale
        /// yearly sending.
        /// </summary>
        private int LiczbaZaznaczonychMiesiecy()
        {
            int suma = 0;
            if (chStyczen.Checked) suma++;
            if (chLuty.Checked) suma++;
            if (chMarzec.Checked) suma++;
            if (chKwiecien.Checked) suma++;
            if (chMaj.Checked) suma++;
            if (chCzerwiec.Checked) suma++;
            if (chLipiec.Checked) suma++;
            if (chSierpien.Checked) suma++;
            if (chWrzesien.Checked) suma++;
            if (chPazdziernik.Checked) suma++;
            if (chListopad.Checked) suma++;
            if (chGrudzien.Checked) suma++;
            return suma;
        }

        /// <summary>
        /// Forecasts battery life from the sending schedule and returns the years, plus a months
        /// line when months are non-zero. It also sets the forecast bar, the low-battery warning
        /// and comm.KonfiguracjaPonizej10LatBaterii. One branch is for the two TXE radio buttons
        /// and the other for every other type; each branch has its own model.
        /// </summary>
        private String liczZywotnosc()
        {
            if (rbTXE1_1.Checked || rbTXE1_1OMS.Checked)
            {
                double Qc = 2.6;
                double Ic_sr = Qc * 0.03;
                double Uc = 0.1314;
                double Ip = 0.032;
                double Up = 5.2908333333333336E-08;
                double Ic_aktywne = Ip * Up;

                int il_czasTransmisji = 0;
                // Sends per day in the window: 3600 divided by the interval, with integer
                // division, times the hours. Example: an interval of 10 from hour 6 to 22 gives
                // 360*16=5760.
                if (chSelectedHours.Checked)
                    il_czasTransmisji = 3600 / (int)nudInterwal.Value * (Convert.ToInt16(cbHourTo.Text) - Convert.ToInt16(cbHourFrom.Text));
                else
                    il_czasTransmisji = 3600 / (int)nudInterwal.Value * 24;
                // A window that wraps past midnight comes out negative and is moved into range by
                // one full day. Example: 22 to 6 gives -5760+8640=2880, which is 8 hours.
                if (il_czasTransmisji < 0)
                    il_czasTransmisji += 3600 / (int)nudInterwal.Value * 24;

                double I_srednie_dobowy = 0;
                // Each checked weekday adds 52, giving sending days per year; all seven give 364.
                int wysylaniaTygodniowo = 0;
                if (chMonday.Checked) wysylaniaTygodniowo += 52;
                if (chTuesday.Checked) wysylaniaTygodniowo += 52;
                if (chWednesday.Checked) wysylaniaTygodniowo += 52;
                if (chThursday.Checked) wysylaniaTygodniowo += 52;
                if (chFriday.Checked) wysylaniaTygodniowo += 52;
                if (chSaturday.Checked) wysylaniaTygodniowo += 52;
                if (chSunday.Checked) wysylaniaTygodniowo += 52;

                int wysylazczasWysylania = 0;
                // With selected months the yearly days are divided by 12 with integer division and
                // then multiplied by the month count. Example: 364/12=30, and 6 months give 180.
                if (chSelectedMonths.Checked)
                    wysylazczasWysylania = LiczbaZaznaczonychMiesiecy() * (wysylaniaTygodniowo / 12) * il_czasTransmisji;
                else
                    wysylazczasWysylania = wysylaniaTygodniowo * il_czasTransmisji;

                // c_H1 starts at 26 and grows with each option that is checked: 36 for history, 6
                // for date and time, and 1 for battery state.
                int c_H1 = 26;
                if (chHistoriaWskazan.Checked) c_H1 += 36;
                c_H1 += 6; //data i czas
                if (chStanBaterii.Checked) c_H1++;

                // The integer division by 1000 happens before the multiplication. Example: 364
                // days at 8640 sends gives 3144960, then 3144, and times 33 gives 103752.
                I_srednie_dobowy = wysylazczasWysylania /1000* c_H1;
                double I_sr_fe_SEX = I_srednie_dobowy * Ic_aktywne;

                I_sr_fe_SEX *= 1000;

                int int_BAT_rok = 0;
                int int_BAT_mies = 0;
                double BAT = 0;
                // Each pass takes one year's drain. Uc and Ic_sr are positive, so the loop always
                // ends. The last, partial year is taken off after the loop. Example: a drain of
                // 0.2662 from 2.6 gives 10 passes and 9 whole years, leaving BAT at 0.204 for the
                // month loop.
                while (Qc > 0)
                {
                    BAT = Qc;
                    Qc = Qc - (I_sr_fe_SEX) - Uc - Ic_sr;
                    int_BAT_rok++;
                }
                // The pass that took Qc to zero or below is not a whole year, so it is removed
                // here. Its starting charge stays in BAT.
                int_BAT_rok--;
                // BAT is at most one yearly drain, so this counts from 1 to 12 months of a twelfth
                // of the yearly drain.
                while (BAT > 0)
                {
                    BAT -= (I_sr_fe_SEX + Uc + Ic_sr) / 12.0;
                    int_BAT_mies++;
                }
                // A full 12 months is carried over as one more year.
                if (int_BAT_mies == 12)
                {
                    int_BAT_mies = 0;
                    int_BAT_rok++;
                }
                // int_BAT_mies is below 12 here, so the month term adds nothing and the bar shows
                // years times 10, capped at 150.
                int wykres = (int_BAT_rok + (int_BAT_mies / 12)) * 10;
                if (wykres > 150) wykres = 150;
                pbPrognozaBaterii.Value = wykres;
                // Below 10 years the warning and the comm flag are set, whatever the programming
                // mode is.
                if (int_BAT_rok < 10)
                {
                    pbBattery.Visible = true;
                    tbProgramowanie.ForeColor = Color.Red;
                    tbProgramowanie.Text = ed("langBlokadaProgramowaniaPonizej10Lat");
                    comm.KonfiguracjaPonizej10LatBaterii = true;
                }
                else
                {
                    pbBattery.Visible = false;
                    tbProgramowanie.ForeColor = Color.Green;
                    comm.KonfiguracjaPonizej10LatBaterii = false;
                    // Puts back the same text and colours that btProgramowanie sets for the
                    // current mode, replacing any earlier low-battery warning.
                    if (trybProgramowania)
                    {
                        tbProgramowanie.Text = ed("langOczekiwanieNaWcisnieciePrzycisku");
                        tbProgramowanie.ForeColor = Color.Green;
                        btProgramowanie.Text = ed("langWylaczProgramowanie");
                    }
                    else
                    {
                        tbProgramowanie.Text = ed("langBlokadaProgramowania");
                        tbProgramowanie.ForeColor = Color.Red;
                        btProgramowanie.Text = ed("langWlaczProgramowanie");
                    }

                }
                string wynikBateria = ed("langLata") + int_BAT_rok.ToString();
                if (int_BAT_mies > 0)
                    wynikBateria += "\n" + ed("langMiesiace") + int_BAT_mies.ToString();
                return wynikBateria;
            }
            else
            { //stary algorytm dla Pulsacyjnych
                // Hours per sending day. A wrapping window is moved into range below; for example,
                // 22 to 6 gives -16+24=8.
                int il_czasTransmisji = 24;
                if (chSelectedHours.Checked)
                    il_czasTransmisji = Convert.ToInt16(cbHourTo.Text) - Convert.ToInt16(cbHourFrom.Text);
                else
                    il_czasTransmisji = 24;
                if (il_czasTransmisji < 0)
                    il_czasTransmisji += 24;
                int il_wysylek = 0;
                if (chMonday.Checked) il_wysylek += 52;
                if (chTuesday.Checked) il_wysylek += 52;
                if (chWednesday.Checked) il_wysylek += 52;
                if (chThursday.Checked) il_wysylek += 52;
                if (chFriday.Checked) il_wysylek += 52;
                if (chSaturday.Checked) il_wysylek += 52;
                if (chSunday.Checked) il_wysylek += 52;

                // The month scaling is done in floating point and then truncated. Example:
                // 364*6/12 gives 182.
                if (chSelectedMonths.Checked)
                    il_wysylek = (int)(il_wysylek * (LiczbaZaznaczonychMiesiecy() / 12.000000));
                // With no sending days the forecast would divide by zero, so "ERR" is returned and
                // the bar and warning are left as they were.
                if (il_wysylek == 0)
                    return "ERR";
                // il_bitow_H1 starts at 35, and each checked option adds to it; the daily formula
                // uses only the amount above 35.
                int il_bitow_H1 = 35;
                if (chHeatingHistory.Checked) il_bitow_H1 += 39;
                if (chCoolHistory.Checked) il_bitow_H1 += 39;
                if (chInternalDateAndTime.Checked) il_bitow_H1 += 6;
                if (chBatteryState.Checked) il_bitow_H1++;
                if (chCoolingEnergyOnMemoryDay.Checked) il_bitow_H1 += 3;
                if (chHeatingEnergyOnMemoryDay.Checked) il_bitow_H1 += 3;

                double pojemnoscBaterii = 800;// mAh
                // Daily drain is a fixed part plus a part that grows with il_bitow_H1 and shrinks
                // with the interval. It is then raised by 15%. Example: 35 and an interval of 60
                // give 2.971+167.5/60=5.763, and 6.627 after the margin.
                double wydatekDobowy = 2.971000 + (83.75000 + 1.900000 * (il_bitow_H1 - 35)) * 2.000000 / (double)nudInterwal.Value;
                wydatekDobowy *= 1.15;
                // Yearly drain is the daily figure times days and hours, divided by 1000. Example:
                // 6.627*364*24/1000 gives 57.894.
                double wydatekRoczny = wydatekDobowy * il_wysylek * il_czasTransmisji;
                wydatekRoczny /= 1000.000000;
                // Years are the 800 capacity divided by the yearly drain, capped at 15. Example:
                // 800/57.894 gives 13.818, which is 13 years.
                double iloscLat = pojemnoscBaterii / wydatekRoczny;
                if (iloscLat > 15.0) iloscLat = 15.00000;
                int rokiZycia = (int)(Math.Truncate(iloscLat));
                // The fraction is multiplied by 10 and truncated to get the month count. Example:
                // 0.818 gives 8.
                double miesiaceDoZycia_DoFragmentu = (iloscLat - rokiZycia) * 10.00000;
                int miesiaceDoZycia = (int)(miesiaceDoZycia_DoFragmentu * 1.0000);
                int wykres = (rokiZycia + (miesiaceDoZycia / 12)) * 10;
                if (wykres > 150) wykres = 150;
                pbPrognozaBaterii.Value = wykres;
                // The same 10-year rule and text restoring as in the TXE branch.
                if (rokiZycia < 10)
                {
                    pbBattery.Visible = true;
                    comm.KonfiguracjaPonizej10LatBaterii = true;
                    tbProgramowanie.ForeColor = Color.Red;
                    tbProgramowanie.Text = ed("langBlokadaProgramowaniaPonizej10Lat");
                }
                else
                {
                    pbBattery.Visible = false;
                    comm.KonfiguracjaPonizej10LatBaterii = false;
                    if (trybProgramowania)
                    {
                        tbProgramowanie.Text = ed("langOczekiwanieNaWcisnieciePrzycisku");
                        tbProgramowanie.ForeColor = Color.Green;
                        btProgramowanie.Text = ed("langWylaczProgramowanie");
                    }
                    else
                    {
                        tbProgramowanie.Text = ed("langBlokadaProgramowania");
                        tbProgramowanie.ForeColor = Color.Red;
                        btProgramowanie.Text = ed("langWlaczProgramowanie");
                    }

                }
                string wynikBateria = ed("langLata") + rokiZycia.ToString();
                if (miesiaceDoZycia > 0)
                    wynikBateria += "\n" + ed("langMiesiace") + miesiaceDoZycia.ToString();
                return wynikBateria;
            }
        }

        private void btOblicz_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler and the next three recompute the forecast label whenever an input of
        /// liczZywotnosc changes.
        /// </summary>
        private void nudInterwal_ValueChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        private void cbZakresOd_SelectedValueChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        private void cbZakresDo_SelectedValueChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        private void chWybraneMiesiace_CheckedChanged(object sender, EventArgs e)
        {
            labPrognoza.Text = liczZywotnosc();
        }

        private void timerZrzutBufora_Tick(object sender, EventArgs e)
        {
            zrzutBufora();
        }

        /// <summary>
        /// Rewrites plikBufora with a header line holding the current time, followed by each entry
        /// of comm.listaOdczytow on its own line. comm.OdczytZapisBufora is set for the whole write
        /// and cleared at the end.
        /// </summary>
        private void zrzutBufora()
        {
            comm.OdczytZapisBufora = true;
            StringBuilder bufor = new StringBuilder("");
            bufor.Append("WelnoTix HydroCal RAW " + DateTime.Now.ToString() + Environment.NewLine);
            bool udalosieZapisac = false;
            // A failed write is retried until it succeeds, with Application.DoEvents between
            // attempts so the window stays responsive. While the file stays unwritable, the method
            // does not return.
            while (!udalosieZapisac)
                try
                {
                    // Each attempt starts from a copy of the header, so a failed attempt leaves no
                    // partial text for the next one.
                    StringBuilder zapis = new StringBuilder(bufor.ToString());
                    for (int i = 0;i<comm.listaOdczytow.Count;i++)
                    {
                        zapis.Append(comm.listaOdczytow[i].ToString());
                        zapis.Append(Environment.NewLine);
                    }
                    using (TextWriter tw = new StreamWriter(plikBufora))
                    {
                        tw.Write(zapis);
                    }
                    udalosieZapisac = true;
                }
                catch
                {
                    Application.DoEvents();
                }
            // After the write, everyone is granted full control of the file. Any failure here is
            // ignored, and the flag is still cleared.
            try
            {
                GrantAccess(plikBufora);
            }
            catch (Exception)
            {
            }
            comm.OdczytZapisBufora = false;
        }

        /// <summary>
        /// Adds an allow rule giving the world SID full control, with object and container
        /// inheritance, to the path opened as a DirectoryInfo. It returns true on success; errors
        /// are thrown to the caller.
        /// </summary>
        private bool GrantAccess(string fullPath)
        {
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
            return true;
        }

        /// <summary>
        /// Emergency exit: nieUsuwajBufora keeps the buffer file through FormClosing, and the dump
        /// is made before Close so the file holds the current readings.
        /// </summary>
        private void btWyjscieAwaryjne_Click(object sender, EventArgs e)
        {
            nieUsuwajBufora = true;
            timerZrzutBufora_Tick(sender,e);
            this.Close();
        }

        private void gvOdczyty_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        /// <summary>
        /// Empties comm.listaOdczytow; the buffer file keeps its content until the next dump.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            comm.listaOdczytow.Clear();
        }

        /// <summary>
        /// Toggles the port: when the Close button is enabled the port is treated as open and
        /// closed, otherwise it is opened.
        /// </summary>
        private void button3_Click_2(object sender, EventArgs e)
        {
            if (cmdClose.Enabled)
                cmdClose_Click(sender, e);
            else
                cmdOpen_Click(sender, e);
        }
    }
}
