/*
 * Controls which columns of the readings grid gvOdczyty are shown and which are chosen for CSV
 * export, loads the translation dictionary from a text file, and detaches and reattaches the
 * grid's data source. Three list boxes hold entries of the form "NN header", where NN is the
 * two-digit column index: lbExportAll is the pool of every column, and lbCSVcolumns and
 * lbVisibleColumns hold the chosen subsets. A mouse-down sets the shared fields lb_source and
 * lb_item, a drag-leave captures the dragged entry, and a drop consumes it. Each change to the
 * lists ends in UstawKolumnyOdczytow, which reapplies column visibility and read-only state to the
 * grid. Both selections are stored under kluczRejestru in HKEY_CURRENT_USER as semicolon-separated
 * index codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Media;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.XPath;
using BMeters.Crypto;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Npgsql;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PCComm;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using QRCoder;
using S22.Imap;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using MailMessage = System.Net.Mail.MailMessage;
using SmtpClient = System.Net.Mail.SmtpClient;
using Timer = System.Timers.Timer;

namespace PCComm
{
    public partial class frmMain : Form
    {
        #region Custom Sorting and dragging

        //Arrange the functions explaining the overall drag and drop operation
        private void ArrangeItemsMoving()
        {
			//Setting AllowDrop property to true for all tree listBoxes
			lbExportAll.AllowDrop = true;
            lbCSVcolumns.AllowDrop = true;
            lbVisibleColumns.AllowDrop = true;
            panelUsuwanieKolumny.AllowDrop = true;
            
            //Defining DragDrop events and functions
            panelUsuwanieKolumny.DragDrop += panelUsuwanieKolumny_DragDrop;
            panelUsuwanieKolumny.DragOver += Drawing_DragOver;

            labColumnsErasing.AllowDrop = true;
            labColumnsErasing.DragDrop += panelUsuwanieKolumny_DragDrop;
            labColumnsErasing.DragOver += Drawing_DragOver;

            // Each of the three lists gets the same four handlers, and each handler passes its own
            // list to the shared Dragging_ helpers as the target or source.
            lbExportAll.DragLeave += Drawing_DragLeave;
            lbExportAll.DragDrop += lbExportAll_DragDrop;
            lbExportAll.DragOver += Drawing_DragOver;
            lbExportAll.MouseDown += lbExportAll_MouseDown;

            lbVisibleColumns.DragLeave += Drawing_DragLeave;
            lbVisibleColumns.DragDrop += lbVisibleColumns_DragDrop;
            lbVisibleColumns.DragOver += Drawing_DragOver;
            lbVisibleColumns.MouseDown += lbVisibleColumns_MouseDown;

            lbCSVcolumns.DragLeave += Drawing_DragLeave;
            lbCSVcolumns.DragDrop += lbVisibleAndExport_DragDrop;
            lbCSVcolumns.DragOver += Drawing_DragOver;
            lbCSVcolumns.MouseDown += lbVisibleAndExport_MouseDown;
        }

        /// <summary>
        /// Removes the captured entry from the list the drag started in, then reapplies grid
        /// visibility. A drag that starts in lbExportAll is ignored, so the pool keeps every
        /// column.
        /// </summary>
        private void panelUsuwanieKolumny_DragDrop(object sender, DragEventArgs e)
        {
            if (lb_source != lbExportAll) 
            {
                lb_source.Items.Remove(lb_item);
                UstawKolumnyOdczytow();
            }
        }

        private void lbVisibleAndExport_DragDrop(object sender, DragEventArgs e)
        {
            Dragging_DragDrop(sender, e, lbCSVcolumns);
        }

        private void lbVisibleAndExport_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging_MouseDown(sender, e, lbCSVcolumns);
        }

        private void lbExportAll_DragDrop(object sender, DragEventArgs e)
        {
            Dragging_DragDrop(sender, e, lbExportAll);
        }

        private void lbExportAll_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging_MouseDown(sender, e, lbExportAll);
        }

        private void lbVisibleColumns_DragDrop(object sender, DragEventArgs e)
        {
            Dragging_DragDrop(sender, e, lbVisibleColumns);
        }

        private void lbVisibleColumns_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging_MouseDown(sender, e, lbVisibleColumns);
        }

        //When Item is being dragged, change cursor to Move symbol
        private void Drawing_DragOver(object sender, DragEventArgs e)
        {
            // Every wired control accepts the drop so that its DragDrop event fires. The dropped
            // data is never read, because the handlers work from lb_item.
            e.Effect = DragDropEffects.All;
        }

        //When item is leaving ListBox
        //Record last item that is being dragged.
        //SelectedItem property keeps updating
        //itself unless DoDragDrop starts execution
        private void Drawing_DragLeave(object sender, EventArgs e)
        {
            // The null check keeps the first captured entry when a drag crosses several lists,
            // because SelectedItem could change on the way.
            if (lb_item == null)
                lb_item = (sender as ListBox).SelectedItem;
        }

        private void Dragging_DragDrop(object sender, DragEventArgs e, ListBox lb)
        {
            // If the drag never left its source list, lb_item is still null, so dropping back onto
            // the same list does nothing.
            if (lb_item != null)
            {
                AddToTheProperPosition(lb, lb_item);

                // Insertion runs before removal. Dropping on lbExportAll inserts nothing, because
                // an entry with that number is already there, so the net effect is removing the
                // entry from its source. Dropping on either other list copies the entry and leaves
                // the source as it was.
                RemoveElementFromListOtherThan(lb);

                // Cleared so the next drag-leave captures a new entry instead of reusing this one.
                lb_item = null;
            }
        }

        //Both below listed functions explain the main operation
        //which covers Drag & Drop actions.
        private void Dragging_MouseDown(object sender, MouseEventArgs e, ListBox lb)
        {
            //reset previous saved element (entry) which is being moved
            lb_item = null;

            //set current ListBox as source
            lb_source = lb;

            if (lb.Items.Count == 0)
            {
                //If list does not contain items
                //Exit from function
                return;
            }

            //If list contains items:
            //get the item by pointing cursor to it
            int index = lb.IndexFromPoint(e.X, e.Y);
            // IndexFromPoint returns -1 when the click lands below the last entry, so no drag
            // starts.
            if (index == -1)
                return; //exit from function

            string selected = lb.Items[index].ToString();

            //Start Drag & Drop operation
            DragDropEffects dde1 = DoDragDrop(selected, DragDropEffects.All);
        }

        private void RemoveElementFromListOtherThan(ListBox lb)
        {
            //remove element from the source list when it is dropped on lbExportAll
            if (lb == lbExportAll && lb_source != lbExportAll)
            {
                lb_source.Items.Remove(lb_item);
                UstawKolumnyOdczytow();
            }
        }

        //make an element on the list refer to the number at the beginning
        private void AddToTheProperPosition(ListBox list, object item)
        {
            // The first two characters of each entry must parse as a number. Insertion stops
            // before the first entry with a larger number. For example, with "00","03","07" and
            // item "05", the position goes 0→1→2, 7>5 breaks the loop, and the item is inserted at
            // index 2.
            int newItem = Convert.ToInt16(item.ToString().Substring(0, 2));
            int insertPosition = 0;
            for (int option = 0; option < list.Items.Count; option++)
            {
                int checkedOption = Convert.ToInt16(list.Items[option].ToString().Substring(0, 2));
                // An entry that is already present is left alone, and the grid is not refreshed.
                if (checkedOption == newItem)
                    return;
                if (checkedOption > newItem)
                    break;
                insertPosition++;
            }

            list.Items.Insert(insertPosition, item);
            UstawKolumnyOdczytow();
        }

        private void  btResetColumns_Click(object sender, EventArgs e)
        {
            // Resets both selections to every grid column in index order, writes them to the
            // registry, and then applies them to the grid.
            UstawKolumnyWgCiagu(AllCollumns(), lbCSVcolumns);
            UstawKolumnyWgCiagu(AllCollumns(), lbVisibleColumns);
            ZapiszKonfiguracjeKolumnOdczytowych();
            UstawKolumnyOdczytow();
        }

        private int elementNr(string numer)
        {
            // Linear search of the pool by the two-character prefix. It returns the index of the
            // first match, or -1 when no entry has that code.
            int elementNr = -1;
            for (int elem = 0; elem < lbExportAll.Items.Count; elem++)
                if (lbExportAll.Items[elem].ToString().Substring(0, 2) == numer)
                {
                    elementNr = elem;
                    break;
                }
            return elementNr;
        }

        private void UstawKolumnyWgCiagu(string ciag, ListBox lb)
        {
            lb.Items.Clear();
            // Codes with no pool entry, such as the single empty element from splitting an empty
            // string, are skipped. The matching pool entries are added in the order the string
            // lists them.
            string[] szyk = ciag.Split(';');

            foreach (string zn in szyk)
            {
                int nr = elementNr(zn);
                if (nr > -1) lb.Items.Add(lbExportAll.Items[nr]);
            }
        }

        private string AllCollumns()
        {
            List<string> PoleSzyku = new List<string> { };
            for (int c = 0; c < gvOdczyty.ColumnCount; c++)
            {
                // D2 pads each index to two digits to match the list prefixes. For a grid with 12
                // columns the result is "00;01;…;11".
                PoleSzyku.Add(gvOdczyty.Columns[c].Index.ToString("D2"));
            }
            return (string.Join(";", PoleSzyku));
        }

        private void PrepareColumnsConfig()
        {
            RegistryKey rk;
	        string sColumnsForCSV = "";
	        string sColumnsVisible = "";

	        //create pool of columns
	        for (int c = 0; c < gvOdczyty.Columns.Count; c++)
	        {
                //get names
		        lbExportAll.Items.Add(c.ToString("D2") + " " + gvOdczyty.Columns[c].HeaderText);
	        }

	        //from registry
	        rk = Registry.CurrentUser.OpenSubKey(kluczRejestru);
	        // The pool is filled before reading because the codes are resolved against
	        // lbExportAll. When a value is absent from the registry, the default is every column.
	        sColumnsForCSV = rk.GetValue("ColumnsForCSV", AllCollumns()).ToString();
	        sColumnsVisible = rk.GetValue("ColumnsVisible", AllCollumns()).ToString();
	        rk.Close();

            //fill two collections (passive but selected columns)
	        UstawKolumnyWgCiagu(sColumnsForCSV, lbCSVcolumns);
	        UstawKolumnyWgCiagu(sColumnsVisible, lbVisibleColumns);

            //make columns visible or invisible according to settings
	        UstawKolumnyOdczytow();
        }

        private void ZapiszKonfiguracjeKolumnOdczytowych()
        {
            // Writes the two-digit prefixes of each list in its current order, so any reordering
            // done in lbCSVcolumns is what gets saved.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
            List<string> PoleSzyku = new List<string> { };
            for (int c = 0; c < lbCSVcolumns.Items.Count; c++)
            {
                PoleSzyku.Add(lbCSVcolumns.Items[c].ToString().Substring(0, 2));
            }
            rk.SetValue("ColumnsForCSV", string.Join(";", PoleSzyku));
            
            PoleSzyku.Clear();
            for (int c = 0; c < lbVisibleColumns.Items.Count; c++)
            {
                PoleSzyku.Add(lbVisibleColumns.Items[c].ToString().Substring(0, 2));
            }
            rk.SetValue("ColumnsVisible", string.Join(";", PoleSzyku));
            rk.Close();
        }

        private bool jestWybranaDoWyswietlaniaIZapisu(int kolumna)
	    {
            // Scans every CSV entry and returns true if any prefix parses to the given column
            // index.
            bool wybrana = false;
            for (int c = 0; c < lbCSVcolumns.Items.Count; c++)
                if (kolumna == Convert.ToByte(lbCSVcolumns.Items[c].ToString().Substring(0, 2))) wybrana = true;
            return wybrana;
        }

	    private bool jestWybranaDoWyswietlania(int kolumna)
	    {
            // Same scan as above, but over lbVisibleColumns. Its result decides whether the grid
            // shows the column.
            bool wybrana = false;
	        for (int c= 0; c< lbVisibleColumns.Items.Count; c++)
		        if (kolumna == Convert.ToByte(lbVisibleColumns.Items[c].ToString().Substring(0,2))) wybrana = true;
	        return wybrana;
	    }

        private void UstawKolumnyOdczytow()
	    {
            int c;
            int liczbaKolumn;
            bool czyZablokowany;
            liczbaKolumn = gvOdczyty.ColumnCount;
            for ( c = 0; c < liczbaKolumn; c++ )
            {
                // The last two grid columns are hidden whatever the lists contain. Every other
                // column is shown only if it is listed in lbVisibleColumns.
                gvOdczyty.Columns[c].Visible = c < liczbaKolumn - 2 ? jestWybranaDoWyswietlania(c) : false;
            }
            czyZablokowany = btUnlockReadings.ImageIndex != 0;
            for (int  i = 0; i < gvOdczyty.Columns.Count; i++  )
		    {
			    // When btUnlockReadings shows any image other than index 0, every column is
			    // editable. Otherwise only the manual column and the description column are
			    // editable.
			    if (!(!czyZablokowany && i != odczytyManual.Index) || i == odczytyDescription.Index) gvOdczyty.Columns[i].ReadOnly = false;
			    else                                                                                 gvOdczyty.Columns[i].ReadOnly = true;
		    }
	    }

        private void btDoGory_Click(object sender, EventArgs e)
	    {
		    int nrElem = lbCSVcolumns.SelectedIndex;
		    int nrDoPrzesuniecia = lbCSVcolumns.SelectedIndex - 1;

		    // The selected entry is inserted one place higher, and the original, now pushed down
		    // by one, is removed. For example, selection 3 inserts at 2, removes index 4 and
		    // selects 2. The first entry gives -1 and does not move.
		    if (nrElem >= 0 && nrDoPrzesuniecia >= 0 && nrDoPrzesuniecia < lbCSVcolumns.Items.Count)
		    {
			    lbCSVcolumns.Items.Insert(nrDoPrzesuniecia, lbCSVcolumns.Items[nrElem]);
			    lbCSVcolumns.Items.RemoveAt(nrElem + 1);
			    lbCSVcolumns.SelectedIndex = nrDoPrzesuniecia;
		    }
	    }

        private void btWDol_Click(object sender, EventArgs e)
	    {
		    int nrElem = lbCSVcolumns.SelectedIndex;
		    int nrDoPrzesuniecia = lbCSVcolumns.SelectedIndex + 2;

		    // A copy is inserted two places lower, and the original, still at its own index, is
		    // removed, so the entry ends up one place lower. For example, in a list of 5,
		    // selection 3 inserts at 5 (appended), removes 3 and selects 4. Selection 4 fails the
		    // check and does not move.
		    if (nrElem >= 0 && nrDoPrzesuniecia >= 0 && nrDoPrzesuniecia - 1 < lbCSVcolumns.Items.Count)
		    {
			    lbCSVcolumns.Items.Insert(nrDoPrzesuniecia, lbCSVcolumns.Items[nrElem]);
			    lbCSVcolumns.Items.RemoveAt(nrElem);
			    lbCSVcolumns.SelectedIndex = nrDoPrzesuniecia - 1;
		    }
	    }

        #endregion

        #region dictionary

        //wrapper function used to get the correct translation in the current language
        public string ed(string indeks)
	    {
            // Looks up the entry for the key and returns the text at the position of the current
            // language, so each dictionary value must hold one string per language in a fixed
            // order.
            return comm.d[indeks][(int) comm.wybranyJezyk];
	    }

        // Texts of the dictionary on the window and the grid headers. Runs before PrzygotujDataSet:
        // the table columns take the gvOdczyty headers as names and the code finds them through ed().
        private void PrzetlumaczKontrolki()
        {
            Text = ed("langNazwaGlownejFormatki");
            // The first eight columns of both grids are the list's columns, in the same order.
            string[] kluczeListy = { "langgvListaID", "langgvListaWodomierzNR", "langgvListaRadioNR", "langgvListaUliNrBud",
                "langgvListaNr", "langgvListaNazwisko", "langgvListaImie", "langgvListaMiasto" };
            for (int k = 0; k < kluczeListy.Length; k++)
            {
                gvLista.Columns[k].HeaderText = ed(kluczeListy[k]);
                gvOdczyty.Columns[k].HeaderText = ed(kluczeListy[k]);
            }
            // Any column whose "lang"+Name key exists in the dictionary gets that text, which can
            // override the eight headers set above.
            foreach (DataGridViewColumn kol in gvOdczyty.Columns)
                if (comm.d.ContainsKey("lang" + kol.Name)) kol.HeaderText = ed("lang" + kol.Name);
            odczytyDescription.HeaderText = ed("langOdczytyColUwagi");
            odczytyAlarmTimer.HeaderText = ed("langodczytyAlarmZegara");
            odczytyImpuls1Historia1.HeaderText = ed("OdczytyImpuls1Historia1");
            odczytyImpuls2Historia1.HeaderText = ed("OdczytyImpuls2Historia1");
            // Status texts used by comm during programming are translated once here, alongside the
            // headers.
            comm.configurationRequestReceived = ed("langProgramowanieOdebranoZadanie");
            comm.ACKfrom = ed("langProgramowaniePotwierdzenieOd");
            comm.configurationSuccess = ed("langProgramowanieKonfiguracjaUdana");
        }

        //initial dictionary with words and sentences
	    private void WczytajTlumaczenieZPliku()
	    {
            System.Collections.ArrayList wierszeTlumaczenia = new System.Collections.ArrayList();
            System.Collections.ArrayList bledneLinie = new System.Collections.ArrayList();

            int nrLinii = 0;

            bool wKatalogu = false;
            bool wAplikacji = false;

            // Both paths are relative to the working directory. The Resources copy is used when
            // both files exist.
            if (File.Exists(@"Resources\dictionary.dict")) wKatalogu = true;
            if (File.Exists(@"dictionary.dict")) wAplikacji = true;

            string sciezka = @"";
            if (wKatalogu) sciezka = @"Resources\dictionary.dict";
            else if (wAplikacji) sciezka = "dictionary.dict";

            //read from file
            if (wKatalogu|| wAplikacji)
            { 
                try
                {
                    using (StreamReader sr = new StreamReader(sciezka))
                    {
                        string line;
                        string linia = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            nrLinii++;
                            // Lines of one character or less, and lines starting with '*', are
                            // skipped. Other lines are concatenated until a ';' appears, so one
                            // entry may span several lines.
                            if (line.Length > 1 && line[0].CompareTo('*') != 0) linia += line;
                            if (linia.IndexOf(";") != -1)
                            {
                                // Everything from the first ';' onward is cut off, including any
                                // text after it on the same line.
                                linia = linia.Remove(linia.IndexOf(";"), linia.Length - linia.IndexOf(";"));
                                wierszeTlumaczenia.Add(linia);
                                linia = "";
                            }
                        }
                    }

                    //Chars double quote end up to translation (for one, two or more languages)
                    //count indicates number of double quotes for one element in a group
                    //count must be two times more than number of languages (2 quotes to open and close, for every language, e.g. "day" "dzień")
                    for (int i = 0; i < wierszeTlumaczenia.Count; i++)
                    {
                        string txt = "";
                        txt = wierszeTlumaczenia[i].ToString();
                        // The key is the text before the first '=' with all spaces removed. The
                        // value part keeps the '=' and everything after it.
                        string key = txt.Substring(0, txt.IndexOf("=")).Replace(" ", "");

                        txt = txt.Remove(0, txt.IndexOf("="));

                        int count = 0;
                        for(int c = 0;c < txt.Length;c++)
                        {
                            if (txt[c].CompareTo('"') == 0) count++;
                        }

                        // A valid entry has exactly two quotes per language. Entries with a
                        // different count are reported, but still loaded with count/2 values, so
                        // an odd count drops the last unpaired quote.
                        if (count != liczbaJezykow * 2) bledneLinie.Add(key + " at line " + nrLinii);
                        count = count / 2;

                        string[] val;

                        val = new string[0];
                        val = new string[count];

                        for (int v = 0;v < count;v++)
                        {
                            // Each pass removes text up to and including an opening quote, takes
                            // the text up to the closing quote, and turns literal \n into a
                            // newline. For example, = "day" "dzień" yields {"day","dzień"}.
                            txt = txt.Remove(0, txt.IndexOf("\"") + 1);
                            string s = txt.Substring(0, txt.IndexOf("\"")).Replace("\\n", Environment.NewLine);
                            txt = txt.Remove(0, txt.IndexOf("\"") + 1);

                            val[v] = s;
                        }

                        // An exception here or above, such as a line with no '=', is shown in a
                        // message box, and the remaining entries are not loaded.
                        comm.d.Add(key, val);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
            else
            {
                MessageBox.Show("dictionary.dict missing, program terminated"); //it's a permanent sentence

                // Only sets the flag; the message text itself does not end the program here.
                brakPlikuTlumaczenia = true;
            }

            if (bledneLinie.Count > 0)
            {
                // Listed after loading finishes, so all faulty entries appear in one message.
                StringBuilder sb = new StringBuilder("Check count of comma separators at elements:\n");
                for (int lin = 0; lin < bledneLinie.Count; lin++)
                {
                    sb.Append(bledneLinie[lin].ToString() + "\n");
                }

                //It's a permanent sentence 
                MessageBox.Show(sb.ToString(), "File dictionary.dict is corrupted!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Overriding Designer Events
        private string szerokosciKolumn()
        {
            StringBuilder szer = new StringBuilder("");
            for (int c = 0; c < gvOdczyty.ColumnCount; c++)
            {
                // Every width is followed by ';', so widths 60 and 120 give "60;120;".
                szer.Append(gvOdczyty.Columns[c].Width.ToString() + ";");
            }
            return szer.ToString();
        }

        private void OdlaczDane()
        {
            // Widths are saved before the data source is cleared so that PodlaczDane can restore
            // them. The two methods are meant to be called as a pair around changes to odczytyTab.
            BiezaceSzerokosciKolumn = szerokosciKolumn();
            gvOdczyty.DataSource = null;
        }

        private void PodlaczDane()
        {
            // After binding to the table's default view, the two internal columns colUkryty and
            // colZaznaczony are hidden, then the saved widths and the list-based visibility and
            // read-only rules are applied again.
            gvOdczyty.DataSource = odczytyTab.DefaultView;
            gvOdczyty.Columns[colUkryty].Visible = false;
            gvOdczyty.Columns[colZaznaczony].Visible = false;
            ustawSzerokoscKolumn(BiezaceSzerokosciKolumn);
            UstawKolumnyOdczytow();
        }

        #endregion

    }

}
