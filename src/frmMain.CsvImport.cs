/*
 * Handles the readings, list and import-preview grids of the main form, plus the settings, CSV
 * import and log buttons. In the readings grid, the alarm and radio cells are coloured from the
 * row's alarm flag columns. Three grids can be sorted by street and zero-padded house number
 * through a temporary hidden key column. A CSV import runs in three steps: the header row fills
 * the column-mapping combos, the mapped fields of every later row fill gvPodglad, and those rows
 * are then appended to gvLista. Settings are written to the registry, and the reading buffer can
 * be cleared, loaded from a RAW file or saved as a timestamped log.
 */
using BMeters.Crypto;
using MySql.Data.MySqlClient;
using Npgsql;
using NPOI.HSSF.UserModel;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using QRCoder;
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using S22.Imap;

namespace PCComm
{
    public partial class frmMain : Form
    {
        #region Komórki odczytów

        /// <summary>
        /// Restyles only the alarm and radio cells of data rows, choosing one colour from the row's
        /// alarm column. "0" gives green, an empty string or a null gives white with light-gray
        /// selection. Any other value goes through the specific flags in a fixed priority. The
        /// colours are set on the cell's Style, so they persist on the cell rather than being drawn
        /// only for this paint pass.
        /// </summary>
        void gvOdczyty_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells arrive with RowIndex -1, so this check keeps column headers out of the
            // restyling.
            if (e.RowIndex >= 0 && (e.ColumnIndex == kolumnaAlarm || e.ColumnIndex == kolumnaRadio))
            {
                if (gvOdczyty[kolumnaAlarm, e.RowIndex].Value != null)
                {
                    // CompareTo("0") == 0 matches only the exact text "0". A value such as "00" or
                    // " 0" falls through to the alarm branches.
                    if (gvOdczyty[kolumnaAlarm, e.RowIndex].Value.ToString().CompareTo("0") == 0)
                    {
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Green;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.White;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.Green;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.White;
                    }
                    else if (gvOdczyty[kolumnaAlarm, e.RowIndex].Value != null && gvOdczyty[kolumnaAlarm, e.RowIndex].Value.ToString().Length == 0)
                    {
                        // Reached when the alarm value is the empty string, which is treated like
                        // a missing value: white with light-gray selection.
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightGray;
                        gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                    }
                    else
                    {
                        // The flags are tested in this order and the first one equal to exactly
                        // "1" wins. With the reverse-flow flag and the sensor flag both "1", the
                        // cell is white, not red. Each flag is compared as text, so "true" or "01"
                        // never matches.
                        if (gvOdczyty[kolumnaAlarmWsteczny, e.RowIndex].Value != null && gvOdczyty[kolumnaAlarmWsteczny, e.RowIndex].Value.ToString() == "1")
                        {
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightGray;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                        }
                        else if (gvOdczyty[kolumnaAlarmSensora, e.RowIndex].Value != null && gvOdczyty[kolumnaAlarmSensora, e.RowIndex].Value.ToString() == "1")
                        {
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.Red;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                        }
                        else if (gvOdczyty[kolumnaAlarmOtwarcia, e.RowIndex].Value != null && gvOdczyty[kolumnaAlarmOtwarcia, e.RowIndex].Value.ToString() == "1")
                        {
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Yellow;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.Yellow;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                        }
                        else if (gvOdczyty[kolumnaAlarmBaterii, e.RowIndex].Value != null && gvOdczyty[kolumnaAlarmBaterii, e.RowIndex].Value.ToString() == "1")
                        {
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Olive;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.Olive;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                        }
                        else
                        {
                            // The alarm value is neither "0" nor empty, yet no specific flag is
                            // "1", so the cell gets the generic red.
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.Red;
                            gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                        }
                    }
                }
                else
                {
                    // A null alarm value gives the neutral white style, the same as the
                    // empty-string case.
                    gvOdczyty[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                    gvOdczyty[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                    gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightGray;
                    gvOdczyty[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Builds a sort key for each row as the street text followed by the house number
        /// left-padded with zeros to six characters. The key goes into a hidden column appended for
        /// this sort only. The grid is sorted by that column, and then the column is removed, so
        /// rows keep the new order while the column layout returns to what it was. Example: street
        /// "Polna" with number "7" gives "Polna000007", and with "12" gives "Polna000012", so 7
        /// sorts before 12, whereas plain text order would put "12" first.
        /// </summary>
        private void sortujOdczytyPoNrDomu()
        {
            if (gvOdczyty.Rows.Count > 0)
            {
                // Columns.Count before Add is exactly the index the new column receives, so the
                // cells can be addressed by it without a name lookup.
                int indexDoSortowania = gvOdczyty.Columns.Count;
                DataGridViewColumn column = new DataGridViewColumn();
                DataGridViewCell cel1 = new DataGridViewTextBoxCell();
                column.CellTemplate = cel1;
                column.HeaderText = "template";
                column.Name = "template";
                column.Visible = false;
                column.Width = 0;
                gvOdczyty.Columns.Add(column);
                for (int i = 0; i < gvOdczyty.Rows.Count; i++)
                {
                    string t = "";
                    if (gvOdczyty[gvOdczyty.Columns["odczytyNr"].Index, i].Value != null)
                        t = gvOdczyty[gvOdczyty.Columns["odczytyNr"].Index, i].Value.ToString();
                    if (t.Length == 0)
                    {
                        // An empty number becomes "000000", which puts such rows first within
                        // their street. If the street is null as well, the ?. yields null and the
                        // key is just "000000".
                        gvOdczyty[indexDoSortowania, i].Value = gvOdczyty[gvOdczyty.Columns["odczytyUlica"].Index, i].Value?.ToString() + "000000";
                    }
                    else
                    {
                        int l = t.Length;
                        // The loop runs 6 - l times. A number of six characters or more gets no
                        // padding and is never truncated, so the key is longer than usual.
                        for (int j = 0; j < 6 - l; j++)
                            t = "0" + t;
                        if (gvOdczyty[gvOdczyty.Columns["odczytyUlica"].Index, i].Value != null)
                            gvOdczyty[indexDoSortowania, i].Value = gvOdczyty[gvOdczyty.Columns["odczytyUlica"].Index, i].Value?.ToString() + t;
                        else
                            gvOdczyty[indexDoSortowania, i].Value = t;
                    }
                }
                // The temporary column is removed right after sorting, so it never stays visible
                // in the grid's column set or in later column indexes.
                gvOdczyty.Sort(gvOdczyty.Columns[indexDoSortowania], ListSortDirection.Ascending);
                gvOdczyty.Columns.RemoveAt(indexDoSortowania);
            }
        }

        /// <summary>
        /// Same key scheme, but the source column is passed in and the street is always read from
        /// column 3. When the source is column 0, a non-empty value is used alone, padded, with no
        /// street prefix. An empty value gets the street prefix only when the source is column 4,
        /// and is otherwise just "000000". For any other source column, a non-empty value is
        /// prefixed with the street whenever column 3 holds a value.
        /// </summary>
        private void sortujOdczytyPoNrDomu(int KolumnaZrodlowa)
        {
            if (gvOdczyty.Rows.Count > 0)
            {
                int indexDoSortowania = gvOdczyty.Columns.Count;
                DataGridViewColumn column = new DataGridViewColumn();
                DataGridViewCell cel1 = new DataGridViewTextBoxCell();
                column.CellTemplate = cel1;
                column.HeaderText = "template";
                column.Name = "template";
                column.Visible = false;
                column.Width = 0;
                gvOdczyty.Columns.Add(column);
                for (int i = 0; i < gvOdczyty.Rows.Count; i++)
                {
                    string t = "";
                    if (gvOdczyty[KolumnaZrodlowa, i].Value != null)
                        t = gvOdczyty[KolumnaZrodlowa, i].Value.ToString();
                    if (t.Length == 0)
                    {
                        if (KolumnaZrodlowa == 4)
                            gvOdczyty[indexDoSortowania, i].Value = gvOdczyty[3, i].Value?.ToString() + "000000";
                        else
                            gvOdczyty[indexDoSortowania, i].Value = "000000";
                    }
                    else
                    {
                        int l = t.Length;
                        for (int j = 0; j < 6 - l; j++)
                            t = "0" + t;
                        if (gvOdczyty[3, i].Value != null && KolumnaZrodlowa != 0)
                            gvOdczyty[indexDoSortowania, i].Value = gvOdczyty[3, i].Value?.ToString() + t;
                        else
                            gvOdczyty[indexDoSortowania, i].Value = t;
                    }
                }
                // Any exception thrown by Sort is swallowed, so the temporary column at
                // indexDoSortowania is still removed below and the grid keeps its column layout.
                // In that case the row order does not change.
                try
                {
                    gvOdczyty.Sort(gvOdczyty.Columns[indexDoSortowania], ListSortDirection.Ascending);
                }
                catch { }
                gvOdczyty.Columns.RemoveAt(indexDoSortowania);
            }
        }

        /// <summary>
        /// List-grid version keyed on the named column indexes. Sorting by colZarzadzanieID uses
        /// the padded ID alone, so "45" becomes "000045" and sorts before "120". Sorting by
        /// colZarzadzanieNr prefixes the street from colZarzadzanieUlica, and an empty number gives
        /// street + "000000".
        /// </summary>
        private void sortujListePoNrDomu(int KolumnaZrodlowa)
        {
            if (gvLista.Rows.Count > 0)
            {
                int indexDoSortowania = gvLista.Columns.Count;
                DataGridViewColumn column = new DataGridViewColumn();
                DataGridViewCell cel1 = new DataGridViewTextBoxCell();
                column.CellTemplate = cel1;
                column.HeaderText = "template";
                column.Name = "template";
                column.Visible = false;
                column.Width = 0;
                gvLista.Columns.Add(column);
                for (int i = 0; i < gvLista.Rows.Count; i++)
                {
                    string t = "";
                    if (gvLista[KolumnaZrodlowa, i].Value != null)
                        t = gvLista[KolumnaZrodlowa, i].Value.ToString();
                    if (t.Length == 0)
                    {
                        if (KolumnaZrodlowa == colZarzadzanieNr)
                            gvLista[indexDoSortowania, i].Value = gvLista[colZarzadzanieUlica, i].Value?.ToString() + "000000";
                        else
                            gvLista[indexDoSortowania, i].Value = "000000";
                    }
                    else
                    {
                        int l = t.Length;
                        for (int j = 0; j < 6 - l; j++)
                            t = "0" + t;
                        if (gvLista[colZarzadzanieUlica, i].Value != null && KolumnaZrodlowa != colZarzadzanieID)
                            gvLista[indexDoSortowania, i].Value = gvLista[colZarzadzanieUlica, i].Value?.ToString() + t;
                        else
                            gvLista[indexDoSortowania, i].Value = t;
                    }
                }
                // Unlike the readings overload, this Sort call has no try/catch, so an exception
                // leaves the temporary column in gvLista.
                gvLista.Sort(gvLista.Columns[indexDoSortowania], ListSortDirection.Ascending);
                gvLista.Columns.RemoveAt(indexDoSortowania);
            }
        }

        /// <summary>
        /// Preview-grid version with fixed indexes: column 4 is the number and column 3 the street.
        /// These match the order used by btImportPodglad_Click when it adds rows (ID, Typ, NrRadia,
        /// Ulica, Nr, ...). Changing that order changes what this sort reads.
        /// </summary>
        private void sortujPodgladPoNrDomu()
        {
            if (gvPodglad.Rows.Count > 0)
            {
                int indexDoSortowania = gvPodglad.Columns.Count;
                DataGridViewColumn column = new DataGridViewColumn();
                DataGridViewCell cel1 = new DataGridViewTextBoxCell();
                column.CellTemplate = cel1;
                column.HeaderText = "template";
                column.Name = "template";
                column.Visible = false;
                column.Width = 0;
                gvPodglad.Columns.Add(column);
                for (int i = 0; i < gvPodglad.Rows.Count; i++)
                {
                    string t = "";
                    if (gvPodglad[4, i].Value != null)
                        t = gvPodglad[4, i].Value.ToString();
                    if (t.Length == 0)
                    {
                        gvPodglad[indexDoSortowania, i].Value = gvPodglad[3, i].Value?.ToString() + "000000";
                    }
                    else
                    {
                        int l = t.Length;
                        for (int j = 0; j < 6 - l; j++)
                            t = "0" + t;
                        if (gvPodglad[3, i].Value != null)
                            gvPodglad[indexDoSortowania, i].Value = gvPodglad[3, i].Value?.ToString() + t;
                        else
                            gvPodglad[indexDoSortowania, i].Value = t;
                    }
                }
                gvPodglad.Sort(gvPodglad.Columns[indexDoSortowania], ListSortDirection.Ascending);
                gvPodglad.Columns.RemoveAt(indexDoSortowania);
            }
        }

        #endregion

        #region Rejestr

        /// <summary>
        /// Writes the ActivationKey value under kluczRejestru: in LocalMachine when
        /// WindowsUserAdminRights is set, and otherwise in CurrentUser. The subkey is opened, not
        /// created, so it must already exist in the chosen hive.
        /// </summary>
        public void zapiszWRejestrzeKluczAktywacji(string wartosc)
        {
            if (WindowsUserAdminRights)
            {
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(kluczRejestru, true);
                regKey.SetValue("ActivationKey", wartosc);
                regKey.Close();
            }
            else
            {
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
                regKey.SetValue("ActivationKey", wartosc);
                regKey.Close();
            }
        }

        /// <summary>
        /// Persists the settings page to kluczRejestru under CurrentUser. Checkboxes are stored as
        /// "1"/"0", text boxes as their raw text, and numeric controls as the text of their Value.
        /// After the key is closed, the reading-column configuration is saved through
        /// ZapiszKonfiguracjeKolumnOdczytowych.
        /// </summary>
        private void ZapiszRejestr()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
            // The language radios are independent ifs. With one checked, exactly one code is
            // written. With none checked, the stored "language" value is left as it was.
            if (rbPolski.Checked) regKey.SetValue("language", "pl");
            if (rbAngielski.Checked) regKey.SetValue("language", "en");
            if (rbWloski.Checked) regKey.SetValue("language", "it");
            if (rbFrancuski.Checked) regKey.SetValue("language", "fr");
            if (rbHiszpanski.Checked) regKey.SetValue("language", "es");
            if (rbCzeski.Checked) regKey.SetValue("language", "cz");
            if (rbRuski.Checked) regKey.SetValue("language", "ru");
            if (rbWegierski.Checked) regKey.SetValue("language", "hu");
            if (chIgnorujPlombe.Checked) regKey.SetValue("ignoreopen", "1"); else regKey.SetValue("ignoreopen", "0");
            if (chIgnorujQmax.Checked) regKey.SetValue("ignoreqmax", "1"); else regKey.SetValue("ignoreqmax", "0");
            if (chProtectBuffer.Checked) regKey.SetValue("ProtectBuffer", "1"); else regKey.SetValue("ProtectBuffer", "0");
            if (chIgnorujWsteczny.Checked) regKey.SetValue("ignorebackward", "1"); else regKey.SetValue("ignorebackward", "0");
            regKey.SetValue("UpdateCheck", chSprawdzajUpdaty.Checked ? "1" : "0");
            regKey.SetValue("LogFolder", tbFolderLogow.Text);
            if (chLogowanieBufora.Checked) regKey.SetValue("Logging", "1"); else regKey.SetValue("Logging", "0");
            // The export code page follows the same pattern: "1250", "852" or "unicode" from
            // whichever radio is checked. Nothing is written if none is checked.
            if (rbWin.Checked) regKey.SetValue("LastCPExportSelected", "1250");
            if (rbDOS.Checked) regKey.SetValue("LastCPExportSelected", "852");
            if (rbUnicode.Checked) regKey.SetValue("LastCPExportSelected", "unicode");
            regKey.SetValue("recordsSavingSeparator", tbSeparator.Text);
            regKey.SetValue("importSeparator", tbImportSeparator.Text);
            if (chBmetersMode.Checked) regKey.SetValue("BMode", "1"); else regKey.SetValue("BMode", "0");
            if (chBlokadaNiezgodnychNumerow.Checked) regKey.SetValue("BlockIncorrectWaterNr", "1"); else regKey.SetValue("BlockIncorrectWaterNr", "0");
            regKey.SetValue("CSVautosave", chAutozapisOdczytow.Checked ? "1" : "0");
            regKey.SetValue("AESKeysFile", tbPlikKluczyAES.Text);
            regKey.SetValue("BufferSize", nudWielkoscBufora.Value.ToString());
            // Any state other than the 8-digit radio being checked is stored as "9".
            if (rbDlugoscNrWodom8.Checked)
                regKey.SetValue("MeterNrLength", "8");
            else
                regKey.SetValue("MeterNrLength", "9");
            regKey.SetValue("serverReadingsRange", nudZasiegOdczytowOnline.Value.ToString());
            regKey.SetValue("serverUsername", tbMailUserName.Text);
            regKey.SetValue("serverImapDomain", cbImapDomain.Text);
            // The password is stored as the output of StringUtil.Crypt, not as the text typed in
            // the box.
            regKey.SetValue("serverPassword", StringUtil.Crypt(tbMailPassword.Text));
            regKey.SetValue("serverOneBufferDaily", chHydrolinkOnline1BuforNaDobe.Checked ? "1" : "0");
            // Written only when the combo has text, so an empty selection never overwrites a
            // format that is already stored.
            if (cbPredefiniowanyZestawDanych.Text.Length > 0) regKey.SetValue("PredefinedDataFormat", cbPredefiniowanyZestawDanych.Text);
            regKey.Close();
            ZapiszKonfiguracjeKolumnOdczytowych();
        }
        #endregion

        #region Obsługa celki ustawień

        /// <summary>
        /// Saves to the registry first, then applies the reading columns in the current session,
        /// then shows a localized information box from ed().
        /// </summary>
        private void btZapiszUstawienia_Click_1(object sender, EventArgs e)
        {
            ZapiszRejestr();
            UstawKolumnyOdczytow();
            MessageBox.Show(ed("langZrestartujProgram"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            UstawKolumnyOdczytow();
        }

        #endregion

        #region Czyszczenie bufora

        /// <summary>
        /// The buffer is cleared only after the user answers Yes. Any other answer leaves both
        /// buffers untouched.
        /// </summary>
        private void btCzyscBufor_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ed("langCzyNapewnoWyczyscicBufor"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                czyscBufor();
            }
        }
        /// <summary>
        /// Empties both comm.listaOdczytow and comm.kamstrupBuffer without asking. Callers that
        /// need a confirmation must ask for it before calling.
        /// </summary>
        public void czyscBufor()
        {
            comm.listaOdczytow.Clear();
            comm.kamstrupBuffer.Clear();
        }
        #endregion

        #region CSV Import

        /// <summary>
        /// Resets the combo to "-" (no column mapped) and then adds one entry per header: a
        /// two-digit index, a space and the header name. Header "Street" at index 3 becomes "03
        /// Street". btImportPodglad_Click turns the first two characters back into the field index
        /// with Convert.ToByte, so the "D2" prefix is what ties a choice to a column.
        /// </summary>
        private void wypelnijCombo(string[] values, ComboBox combobox1)
        {
            combobox1.Items.Clear();
            combobox1.Text = "-";
            combobox1.Items.Add("-");
            if (values.Length > 0)
            {
                for (int i = 0; i < values.Length; i++)
                    combobox1.Items.Add((i.ToString("D2") + " " + values[i]));
            }
        }

        /// <summary>
        /// Lets the user pick a CSV file and reads only its first line to fill the eight mapping
        /// combos with the header names.
        /// </summary>
        private void btOtworzPlikDoImportu_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.DefaultExt = "csv";
            dial.Filter = "Import (*.csv)|*.csv|All files (*.*)|*.*";
            dial.AddExtension = true;
            dial.RestoreDirectory = true;
            dial.Title = ed("langListaDoWczytania");
            dial.InitialDirectory = "C:/";
            // Encoding rule, repeated in btImportPodglad_Click: Unicode if rbUnicode2 is checked,
            // else UTF-8. When comm.wybranyJezyk is 0, the default becomes Unicode and the Windows
            // or DOS radio switches it to code page 1250 or 852. When wybranyJezyk is 6, code page
            // 1251 is used regardless of the radios.
            Encoding enc = rbUnicode2.Checked ? Encoding.Unicode : Encoding.UTF8;
            if (comm.wybranyJezyk == 0)
            {
                enc = Encoding.Unicode;
                if (rbKodowanieImportWin.Checked) enc = Encoding.GetEncoding(1250);
                if (rbKodowanieImportDOS.Checked) enc = Encoding.GetEncoding(852);
            }
            else if (comm.wybranyJezyk == 6)
            {
                enc = Encoding.GetEncoding(1251);
            }
            if (dial.ShowDialog() == DialogResult.OK)
            {
                // A file reported busy by IsFileLocked is not read, and the path box is left
                // unchanged.
                if (!IsFileLocked(new FileInfo(dial.FileName)))
                {
                    tbPlikDoImportu.Text = dial.FileName;
                    try
                    {
                        byte[] bytesStB = System.IO.File.ReadAllBytes(dial.FileName);
                        string contentStr = enc.GetString(bytesStB);
                        if (bytesStB.Length > 0)
                        {
                            int endLine;
                            int endStr = contentStr.Length;
                            string line;
                            string[] values;
                            // Only the first line is read here, as the header row.
                            endLine = contentStr.IndexOfAny(new char[] { '\r', '\n' });
                            // A file with no line break is taken whole as the header.
                            if (endLine == -1) endLine = contentStr.Length;
                            line = contentStr.Substring(0, endLine);
                            if (contentStr.Length > 0)
                            {
                                // Quotes are stripped before splitting, and every character of the
                                // separator box is a separator by itself: ";," splits on both ';'
                                // and ','. A quoted field that contains the separator is therefore
                                // split too.
                                values = line.Replace("\"", "").Split(tbImportSeparator.Text.ToCharArray());
                                //Załaduj nagłówki pliku do kontrolek
                                wypelnijCombo(values, cbKolumnaNrWodomierza);
                                wypelnijCombo(values, cbKolumnaImie);
                                wypelnijCombo(values, cbKolumnaMiasto);
                                wypelnijCombo(values, cbKolumnaNazwisko);
                                wypelnijCombo(values, cbKolumnaNr);
                                wypelnijCombo(values, cbKolumnaRadioNr);
                                wypelnijCombo(values, cbKolumnaUlica);
                                wypelnijCombo(values, cbKolumnaID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
                else MessageBox.Show(ed("langFileISBusy"));
            }
            // Runs after the combos are refilled, and also when the dialog is cancelled or the
            // file is busy.
            odczytajKolumnyImportuZRejestr();
        }

        /// <summary>
        /// Re-reads the whole file chosen earlier and rebuilds gvPodglad from every line after the
        /// header. Only the fields mapped in the combos are taken, and an unmapped combo ("-")
        /// leaves its field empty.
        /// </summary>
        private void btImportPodglad_Click(object sender, EventArgs e)
        {
            string sep = tbImportSeparator.Text;
            if (tbPlikDoImportu.Text.Length > 0)
            {
                try
                {
                    gvPodglad.Rows.Clear();
                    Encoding enc = rbUnicode2.Checked ? Encoding.Unicode : Encoding.UTF8;
                    if (comm.wybranyJezyk == 0)
                    {
                        enc = Encoding.Unicode;
                        if (rbKodowanieImportWin.Checked) enc = Encoding.GetEncoding(1250);
                        if (rbKodowanieImportDOS.Checked) enc = Encoding.GetEncoding(852);
                    }
                    else if(comm.wybranyJezyk == 6)
                    {
                        enc = Encoding.GetEncoding(1251);
                    }
                    byte[] bytesStB = System.IO.File.ReadAllBytes(tbPlikDoImportu.Text);
                    string contentStr = enc.GetString(bytesStB);
                    string[] values;
                    int indexRow = 0;
                    while (contentStr.Length > 0)
                    {
                        bool mac = false;
                        // A line ends at the first CRLF. Only when the remaining text has no CRLF
                        // at all is a lone CR used, and the mac flag records this to skip one
                        // character instead of two. A file with only LF breaks has neither, so its
                        // whole remaining content becomes a single line.
                        int endLine = contentStr.IndexOf("\r" + "\n");
                        if (endLine == -1)
                        {
                            endLine = contentStr.IndexOf("\r");
                            if (endLine != -1) mac = true;
                        }
                        int endStr = contentStr.Length;
                        string line;
                        if (endLine == -1)
                        {
                            line = contentStr;
                            contentStr = "";
                        }
                        else
                        {
                            line = contentStr.Substring(0, endLine);
                            // After a CR-only break one character is skipped, and after CRLF two.
                            // This keeps contentStr starting at the next line.
                            if(mac)
                                contentStr = contentStr.Substring(endLine + 1, endStr - endLine - 1);
                            else
                                contentStr = contentStr.Substring(endLine + 2, endStr - endLine - 2);
                        }
                        indexRow++;
                        if (indexRow > 1)
                        {
                            if (line.Length > 0)
                            {
                                values = line.Replace("\"", "").Split(sep.ToCharArray());
                                string Typ = "";
                                if (cbKolumnaNrWodomierza.Text != "-")
                                {
                                    // The two-digit combo prefix is the field index, so "03
                                    // Street" reads values[3]. A row with fewer fields than a
                                    // mapped index throws. The catch below then ends the whole
                                    // preview, and the rows added before it stay in the grid.
                                    Typ = values[Convert.ToByte(cbKolumnaNrWodomierza.Text.Substring(0, 2))];
                                }
                                string NrRadia = "";
                                if (cbKolumnaRadioNr.Text != "-")
                                {
                                    NrRadia = values[Convert.ToByte(cbKolumnaRadioNr.Text.Substring(0, 2))];
                                    // Radio numbers shorter than eight characters are zero-padded
                                    // on the left: "1234" becomes "00001234". Longer values are
                                    // kept as they are.
                                    if(NrRadia.Length<8)NrRadia = NrRadia.PadLeft(8,'0');
                                }
                                string Ulica = "";
                                if (cbKolumnaUlica.Text != "-")
                                {
                                    Ulica = values[Convert.ToByte(cbKolumnaUlica.Text.Substring(0, 2))];
                                }
                                string Nr = "";
                                if (cbKolumnaNr.Text != "-")
                                {
                                    Nr = values[Convert.ToByte(cbKolumnaNr.Text.Substring(0, 2))];
                                }
                                string Nazwisko = "";
                                if (cbKolumnaNazwisko.Text != "-")
                                {
                                    Nazwisko = values[Convert.ToByte(cbKolumnaNazwisko.Text.Substring(0, 2))];
                                }
                                string Imie = "";
                                if (cbKolumnaImie.Text != "-")
                                {
                                    Imie = values[Convert.ToByte(cbKolumnaImie.Text.Substring(0, 2))];
                                }
                                string Miasto = "";
                                if (cbKolumnaMiasto.Text != "-")
                                {
                                    Miasto = values[Convert.ToByte(cbKolumnaMiasto.Text.Substring(0, 2))];
                                }
                                string ID = "";
                                if (cbKolumnaID.Text != "-")
                                {
                                    ID = values[Convert.ToByte(cbKolumnaID.Text.Substring(0, 2))];
                                }
                                // The order of these cells defines the preview columns: 0 ID, 1
                                // Typ, 2 NrRadia, 3 Ulica, 4 Nr, 5 Nazwisko, 6 Imie, 7 Miasto.
                                // sortujPodgladPoNrDomu and btPrzerzucDoListy_Click both depend on
                                // these positions.
                                gvPodglad.Rows.Add(ID, Typ, NrRadia, Ulica, Nr, Nazwisko, Imie, Miasto);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Appends every preview row to gvLista, copying cells 0 to 7 in the same order. Rows
        /// already in the list are kept, so importing twice adds the rows twice. The duplicate
        /// check runs at the end.
        /// </summary>
        private void btPrzerzucDoListy_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gvPodglad.Rows.Count; i++)
            {
                gvLista.Rows.Add(gvPodglad[0, i].Value, gvPodglad[1, i].Value, gvPodglad[2, i].Value, gvPodglad[3, i].Value, gvPodglad[4, i].Value, gvPodglad[5, i].Value, gvPodglad[6, i].Value, gvPodglad[7, i].Value);
            }
            // Switches to the third tab only if the list ended up with any rows at all.
            if (gvLista.Rows.Count > 0) tabProgram.SelectedTab = tabProgram.TabPages[2];
            SprawdzPowtarzalnoscRekordow(true);
        }

        #endregion

        #region Zarządzanie

        /// <summary>
        /// Replacing the typed character with '\0' means keystrokes enter no text, so the mapping
        /// can only be chosen from the list. The other KeyPress handlers below that set KeyChar to
        /// 0 work the same way.
        /// </summary>
        private void cbKolumnaNrWodomierza_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void cbKolumnaRadioNr_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void cbKolumnaTyp_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }
        #endregion
        #region DataGridView - Odczyty
        
        /// <summary>
        /// Sorting only runs when the clicked index equals colZarzadzanieNr. The assignment pause
        /// checkbox is forced on during the sort and then restored to its earlier state, so a pause
        /// the user had set stays on.
        /// </summary>
        private void gvOdczyty_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool wasZarzadzaniePaused = chPauzaPrzypisan.Checked;
            chPauzaPrzypisan.Checked = true;
            if (e.ColumnIndex == colZarzadzanieNr)
                sortujOdczytyPoNrDomu(e.ColumnIndex);
            chPauzaPrzypisan.Checked = wasZarzadzaniePaused;
        }

        #endregion
        #region DataGridView - Zarządzanie

        /// <summary>
        /// Nothing happens while blokadaSortowania is set. Otherwise the ID and number columns are
        /// sorted with the same temporary pause of assignments as in the readings grid.
        /// </summary>
        private void gvLista_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!blokadaSortowania)
            {
                bool wasZarzadzaniePaused = chPauzaPrzypisan.Checked;
                chPauzaPrzypisan.Checked = true;
                if (e.ColumnIndex == colZarzadzanieNr || (e.ColumnIndex == colZarzadzanieID))
                    sortujListePoNrDomu(e.ColumnIndex);
                chPauzaPrzypisan.Checked = wasZarzadzaniePaused;
            }
        }
        #endregion
        #region Konfiguracje
        //Zlicza ile jest tych rekordów w rejestrze
        private int liczKonfiguracjeWRejestrze()
        {
            // Counts consecutive values confsettings1, confsettings2, and so on, stopping at the
            // first one that is missing or equals "0". If values 1 and 2 exist and 3 is missing,
            // the result is 2, and a confsettings4 after that gap is not counted.
            int licznik = 0;
            int i = 1;
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
            while (!"0".Equals(regKey.GetValue("confsettings" + (i).ToString(), "0")))
            {
                licznik++;
                i++;
            }
            regKey.Close();
            return licznik;
        }
        #endregion
        private void cbZakresOd_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void cbListaKonfiguracji_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        /// <summary>
        /// Sets comm.typRadia to 1 on click. The Amber handler below sets 0 on CheckedChanged,
        /// which fires when that radio is checked and also when it is unchecked.
        /// </summary>
        private void rbRadiocraft_Click(object sender, EventArgs e)
        {
            comm.typRadia = 1;
        }

        private void rbAmber_CheckedChanged(object sender, EventArgs e)
        {
            comm.typRadia = 0;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is converted with Convert.ToInt16, so it must fit the range -32768
            // to 32767.
            comm.rozmiarBufora = Convert.ToInt16(nudWielkoscBufora.Value);
        }

        /// <summary>
        /// Moves every row of gvSpozaListy, using only its column 0 value, into the third cell of a
        /// new row. The target is gvLista when chWszystkieDoListy is checked, and odczytyTab
        /// otherwise. The source grid is then cleared.
        /// </summary>
        private void btPrzerzucWszystkie_Click(object sender, EventArgs e)
        {
            if (gvSpozaListy.Rows.Count > 0)
            {
                // przerzucanieWszystkichDoListy and the forced pause stay set while rows are
                // added, and both are reset before PrzypiszOdczytyZBufora runs once at the end.
                przerzucanieWszystkichDoListy = true;
                bool wasZarzadzaniePaused = chPauzaPrzypisan.Checked;
                chPauzaPrzypisan.Checked = true;
                if (gvSpozaListy.Rows.Count > 0)
                {
                    for (int i = 0; i < gvSpozaListy.Rows.Count; i++)
                    {
                        if (chWszystkieDoListy.Checked)
                            gvLista.Rows.Add("", "", gvSpozaListy[0, i].Value);
                        else
                            odczytyTab.Rows.Add("", "", gvSpozaListy[0, i].Value);
                    }
                    gvSpozaListy.Rows.Clear();
                }
                chPauzaPrzypisan.Checked = wasZarzadzaniePaused;
                przerzucanieWszystkichDoListy = false;
                PrzypiszOdczytyZBufora();
            }
        }

        /// <summary>
        /// Loads a RAW file in code page 1250, skips its first line, and appends one " |
        /// "-separated record per non-empty line to comm.listaOdczytow. Each record is cut from
        /// fixed character positions, and constant text is inserted between the pieces.
        /// </summary>
        private void btLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dial = new OpenFileDialog();
            dial.DefaultExt = "raw";
            dial.Filter = "RAW file (*.raw)|*.raw|All files (*.*)|*.*";
            dial.AddExtension = true;
            dial.RestoreDirectory = true;
            dial.Title = ed("langListaDoWczytania");
            dial.InitialDirectory = "C:/";
            Encoding enc = Encoding.GetEncoding(1250);
            if (dial.ShowDialog() == DialogResult.OK)
            {
                string plik = dial.FileName;
                // The dialog is disposed as soon as the path has been copied, before the file is
                // read.
                dial.Dispose();
                dial = null;
                try
                {
                    byte[] bytesStB = System.IO.File.ReadAllBytes(plik);
                    string contentStr = enc.GetString(bytesStB);
                    int indexWiersz = 0;
                    while (contentStr.Length > 0)
                    {
                        // Every line must end in CRLF. If no CRLF remains, IndexOf returns -1 and
                        // Substring throws. The catch then shows the error, and the records added
                        // so far stay in the list.
                        int endLine = contentStr.IndexOf("\r" + "\n");
                        int endStr = contentStr.Length;
                        string line = contentStr.Substring(0, endLine);
                        contentStr = contentStr.Substring(endLine + 2, endStr - endLine - 2);
                        indexWiersz++;
                        if (indexWiersz > 1)
                        {
                            if (line.Length > 0)
                            {
                                string linia = line.Replace("\"", "");
                                // Reads offsets up to character 74 (62 + 12), so any shorter
                                // non-empty line throws and ends the load in the same way.
                                comm.listaOdczytow.Add(linia.Substring(0, 8) + " | " + linia.Substring(60, 2) + " | " + linia.Substring(62, 12) + " | 0C13 " + linia.Substring(9, 8) + " | 2010-11-02 10:10:10 | " + linia.Substring(38, linia.Length - 38));
                            }
                        }
                    }
                }
                catch (Exception ex) { MessageBox.Show(ed("langOperacjaNieudana") + " " + ex.ToString()); }
            }
        }

        private void gvPodglad_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the Nr column (index 4 in the preview layout) triggers a sort.
            if (e.ColumnIndex == 4) sortujPodgladPoNrDomu();
        }

        private void cbTransmisionPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void btZwiekszNrLokalu_Click(object sender, EventArgs e)
        {
            button4_Click(sender, e);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            btZwiekszNrLokalu_Click(sender, e);
        }

        private void mtbNrWodomierza_Leave(object sender, EventArgs e)
        {
            // Only leading spaces are removed, which the mask can leave before a shorter number.
            // Trailing characters are kept.
            mtbNrWodomierza.Text = mtbNrWodomierza.Text.TrimStart(new char[] { ' ' });
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Delegates to the save-settings handler, so this button saves, applies the columns
            // and shows the same message.
            btZapiszUstawienia_Click_1(sender, e);
        }

        /// <summary>
        /// Writes a RAW log only when the buffer holds readings and the configured folder exists.
        /// Otherwise it does nothing and reports nothing.
        /// </summary>
        private void ZapiszLogOdczytow()
        {
            if (comm.listaOdczytow.Count > 0)
            {
                if (Directory.Exists(tbFolderLogow.Text))
                {
                    // The name is the folder text, then "Log ", then year-month-day with two-digit
                    // month and day, two spaces, and hour_minute_second. The folder text is used
                    // as a direct prefix, so it must end with a backslash, which
                    // btWybierzFolderLogow_Click ensures.
                    string nazwaPliku = tbFolderLogow.Text + "Log "
                                        + DateTime.Now.Year.ToString() + "-"
                                        + DateTime.Now.Month.ToString("D2") + "-"
                                        + DateTime.Now.Day.ToString("D2") + "  "
                                        + DateTime.Now.Hour.ToString("D2") + "_"
                                        + DateTime.Now.Minute.ToString("D2") + "_"
                                        + DateTime.Now.Second.ToString("D2");
                    ZapiszBuforRAW(nazwaPliku + ".raw");
                }
            }
        }

        private void btZapiszLog_Click(object sender, EventArgs e)
        {
            ZapiszLogOdczytow();
        }

        /// <summary>
        /// The dialog's result is not checked. After a cancel, SelectedPath keeps the preset value,
        /// and that value is stored again if the folder exists.
        /// </summary>
        private void btWybierzFolderLogow_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;
            FolderBrowserDialogEx.SetRootFolder(folderBrowserDialog1, FolderBrowserDialogEx.CsIdl.Desktop);
            folderBrowserDialog1.SelectedPath = tbFolderLogow.Text;
            folderBrowserDialog1.ShowDialog();
            if (Directory.Exists(folderBrowserDialog1.SelectedPath))
            {
                // A trailing backslash is added when missing, so ZapiszLogOdczytow can append the
                // file name directly.
                if (folderBrowserDialog1.SelectedPath.ToString().Substring(folderBrowserDialog1.SelectedPath.ToString().Length - 1, 1) == "\\")
                    tbFolderLogow.Text = folderBrowserDialog1.SelectedPath;
                else
                    tbFolderLogow.Text = folderBrowserDialog1.SelectedPath + "\\";
            }
        }

        private void btWyloguj_Click(object sender, EventArgs e)
        {
            // The login form is shown modally with this form passed in. It is disposed before
            // ustawProgramDlaUzytkownika updates the program for the user who is now logged in.
            Logowanie log = new Logowanie(this);
            log.ShowDialog();
            log.Dispose();
            ustawProgramDlaUzytkownika();
        }
    }
}
