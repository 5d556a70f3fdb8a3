/*
 * Shows heat-meter protocol records in two grids. Unlocked records go on the first tab and locked
 * ones on the second. The constructor loads lookup dictionaries from the database. Load fills the
 * main grid, and the selected row's document number is copied into tbCurrentProtocol. Both
 * selectedID and Jednostki return null unless that text box is non-empty. UpdateCurrentRecordInfo
 * can email the chosen files to every recipient, then stores the result for the selected record
 * and reloads. The second tab can return a locked record to the main list, or export its grid as
 * semicolon-separated text through XLS.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using PCComm.ProtocolsDatabase.Database;
using PCComm.ProtocolsDatabase.Database.Model;
using System.IO.Ports;
using PCComm.Helpers;

namespace PCComm.ProtocolsDatabase
{
    public class ProtocolsList : System.Windows.Forms.UserControl
    {
        private TabControl tabControl1;
        private TabPage tabContext;
        public DataGridView gvProtokoly;
        private Button btNew;
        private Button btEdit;
        private TabPage tabReviews;
        private Button btPrzywroc;
        private Button btZapiszXLS;
        private Button btWyswietlWszystkie;
        public DataGridView gvZestawienia;
        private TextBox tbCurrentProtocol;
        private Button btResize;
        /// <summary>
        /// One-shot highlight timer. UpdateCurrentRecordInfo starts it, and its first tick stops
        /// it, so the green background lasts about one 1000 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timerDisableColor;
        private IContainer components = null;

        /// <summary>
        /// One static wait window shared by every instance. UpdateCurrentRecordInfo shows it while
        /// it works.
        /// </summary>
        private static FWait form = new FWait();
        private static bool DEVMODE = false;
        /// <summary>
        /// Caps the row count of both grid queries, and is also passed to GetDataSet.
        /// </summary>
        private static int dataLimit = 1000;
        /// <summary>
        /// These static dictionaries are replaced by BuildDictionaries, so constructing another
        /// ProtocolsList reloads them for all instances.
        /// </summary>
        public static Dictionary<long, string> DICT_HEATMETERTYPE = new Dictionary<long, string>();
        public static Dictionary<long, string> DICT_HYDROCALM3_QP = new Dictionary<long, string>();
        public static Dictionary<long, string> DICT_HYDROSPLITM3_QP = new Dictionary<long, string>();
        public static Dictionary<long, string> DICT_HYDROSONIS_UP_QP = new Dictionary<long, string>();
        /// <summary>
        /// Each value is used as a destination address when UpdateCurrentRecordInfo sends mail.
        /// </summary>
        public static Dictionary<long, string> DB_RECIPIENTS = new Dictionary<long, string>();

        public ProtocolsList()
        {
            InitializeComponent();
            BuildDictionaries();
        }

        private static void BuildDictionaries()
        {
            // Outside dev mode, the recipients are read from the database. In dev mode, one fixed
            // test address is added under key 0 instead.
            if (!DEVMODE)
                DB_RECIPIENTS = Database.DataManager.GetKeyValuePairs("DB_RECIPIENTS");
            else
                DB_RECIPIENTS.Add(0, "tester@devmail.example");
            DICT_HEATMETERTYPE = Database.DataManager.GetKeyValuePairs("DICT_HEATMETERTYPE");
            DICT_HYDROCALM3_QP = Database.DataManager.GetKeyValuePairs("DICT_HYDROCALM3_QP");
            DICT_HYDROSPLITM3_QP = Database.DataManager.GetKeyValuePairs("DICT_HYDROSPLITM3_QP");
            DICT_HYDROSONIS_UP_QP = Database.DataManager.GetKeyValuePairs("DICT_HYDROSONIS_UP_QP");
        }

        /// <summary>
        /// Reads the id from column 0 of the current row, which must hold a boxed long for the cast
        /// to work. The text box check means a row counts as selected only after
        /// refreshEditButtonAvailability or btEdit_Click has filled it in.
        /// </summary>
        public long? selectedID()
        {
            if (tbCurrentProtocol.Text.Length > 0 && gvProtokoly.RowCount > 0 && gvProtokoly.CurrentRow != null)
                return (long)gvProtokoly[0, gvProtokoly.CurrentRow.Index].Value;

            return null;
        }

        /// <summary>
        /// Uses the same guard as selectedID, then returns the current row's Jednostki cell as
        /// text.
        /// </summary>
        public string Jednostki()
        {
            if (tbCurrentProtocol.Text.Length > 0 && gvProtokoly.RowCount > 0 && gvProtokoly.CurrentRow != null)
                return gvProtokoly[gvProtokoly.Columns["Jednostki"].Index, gvProtokoly.CurrentRow.Index].Value.ToString();
            else
                return null;
        }

        /// <summary>
        /// Fixed device kind that UpdateCurrentRecordInfo puts at the start of the mail subject.
        /// </summary>
        public string RodzajUrzadzenia()
        {
            return "ciepłomierze";
        }

        /// <summary>
        /// Unlike selectedID, this has no guard, so a current row must exist. It is a substring
        /// test: a version such as "Hydrocal M4 xyz" returns true.
        /// </summary>
        public bool M4()
        {
            return gvProtokoly["WersjaUrzadzenia", gvProtokoly.CurrentRow.Index].Value.ToString().Contains("Hydrocal M4");
        }

        /// <summary>
        /// Setting DataSource raises DataSourceChanged, which may fill tbCurrentProtocol. The clear
        /// on the last line then empties it, so after every reload the selection must be set again
        /// by a click or by btEdit_Click.
        /// </summary>
        private void RefreshMainGrid()
        {
            string sq = "SELECT * FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"lock\" != true ORDER BY \"id\" DESC LIMIT " + dataLimit.ToString() + ";";
            gvProtokoly.DataSource = Database.DataManager.GetDataSet("DB_HEATMETER_PROTOCOL", dataLimit, sq).Tables["DB_HEATMETER_PROTOCOL"];
            gvProtokoly.AutoResizeColumns();

            tbCurrentProtocol.Text = "";
        }

        /// <summary>
        /// ShowDialog blocks until the editor closes. The grid is reloaded whatever the editor did.
        /// </summary>
        private void btNew_Click(object sender, EventArgs e)
        {
            FEditProtocol fep = new FEditProtocol(this, FormMode.New, null);

            fep.ShowDialog();
            fep.Dispose();
            RefreshMainGrid();
        }

        /// <summary>
        /// Keeps the Edit button, the current cell and tbCurrentProtocol in step. With no current
        /// row, the text is cleared and the selection dropped. Otherwise the trimmed NrDokumentu is
        /// shown.
        /// </summary>
        private void refreshEditButtonAvailability()
        {
            btEdit.Enabled = gvProtokoly.RowCount > 0 && gvProtokoly.CurrentRow != null;

            if (!btEdit.Enabled)
            {
                tbCurrentProtocol.Text = "";
                gvProtokoly.CurrentCell = null;
            } else
                tbCurrentProtocol.Text = gvProtokoly["NrDokumentu", gvProtokoly.CurrentRow.Index].Value.ToString().Trim();

        }

        /// <summary>
        /// All of these grid events, plus Load, go through the same availability check, so the
        /// button state follows every change of rows or data source.
        /// </summary>
        private void gvProtokoly_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) { refreshEditButtonAvailability(); }
        private void gvProtokoly_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) { refreshEditButtonAvailability(); }
        private void gvProtokoly_Click(object sender, EventArgs e) { refreshEditButtonAvailability(); }
        private void gvProtokoly_DataSourceChanged(object sender, EventArgs e) { refreshEditButtonAvailability(); }
        private void ProtocolsList_Load(object sender, EventArgs e) { RefreshMainGrid(); }

        /// <summary>
        /// Passes column 0 of the current row to the editor as the record id.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            if (gvProtokoly.RowCount > 0 && gvProtokoly.CurrentRow != null)
            {
                FEditProtocol fep = new FEditProtocol(this, FormMode.Edit, (long)gvProtokoly.CurrentRow.Cells[0].Value);

                fep.ShowDialog();
                fep.Dispose();

                // The row index is taken before the reload, because RefreshMainGrid clears the
                // text box. For example, with row 3 current and 5 rows after the reload, 5 >= 4,
                // so row 3 is reselected and its number shown again. With only 3 rows, the text
                // stays empty.
                int rowIndex = 0;
                if (gvProtokoly.CurrentRow != null)
                    rowIndex = gvProtokoly.CurrentRow.Index;
                RefreshMainGrid();
                if (gvProtokoly.RowCount >= rowIndex + 1)
                {
                    gvProtokoly.CurrentCell = gvProtokoly[0, rowIndex];
                    tbCurrentProtocol.Text = gvProtokoly["NrDokumentu", gvProtokoly.CurrentRow.Index].Value.ToString().Trim();
                }
            }
        }

        private void btResize_Click(object sender, EventArgs e)
        {
            Resize();
        }

        /// <summary>
        /// Toggles between the full 855x454 view at the top-left and a 21 px strip at left 500 that
        /// holds only the text box and this button.
        /// </summary>
        private void Resize()
        {
            // The designer text is "\\/", so the first click takes the else branch and collapses
            // the control.
            if (btResize.Text == "/\\")
            {
                btResize.Text = "\\/";
                Left = 0;
                Top = 0;
                Width = 855;
                Height = 454;
            }
            else
            {
                btResize.Text = "/\\";
                Left = 500;
                Top = 0;
                Width = tbCurrentProtocol.Width + btResize.Width;
                Height = 21;
            }
        }

        /// <summary>
        /// Does nothing when no protocol is selected. Exceptions are reported in a message box, and
        /// the wait form is hidden in every case.
        /// </summary>
        public void UpdateCurrentRecordInfo(long ilosc, string nazwaPlikuListy, string nazwaPlikuOdczytowego,
            DateTime czasZapisuPlikow, bool wyslijEmaile)
        {
            form.Show();
            try
            {
                if (selectedID().HasValue)
                {
                    // This default date is stored as the sent-date unless every mail succeeded. It
                    // is replaced with the current time only when the error list is empty.
                    DateTime dtData1 = new DateTime(2000, 1, 1);
                    
                    int rowIndex = gvProtokoly.CurrentRow.Index;

                    // Subject parts are trimmed and joined with " - ". In the note, Uwagi "ok"
                    // with ilosc 40 and IloscZDokumentu 50 gives "ok\n  Zrobiono 40/50".
                    string temat = "Odbiór " + RodzajUrzadzenia().Trim() +
                        " " + gvProtokoly["WersjaUrzadzenia", rowIndex].Value.ToString().Trim() +
                        " - " + gvProtokoly["NrDokumentu", rowIndex].Value.ToString().Trim() +
                        " - " + gvProtokoly["Zamawiajacy", rowIndex].Value.ToString().Trim();

                    string notatka = gvProtokoly["Uwagi", rowIndex].Value.ToString().Trim() +
                        "\n  " + String.Format("Zrobiono {0}/{1}",
                        ilosc.ToString(),
                        gvProtokoly["IloscZDokumentu", rowIndex].Value.ToString().Trim());

                    List<string> lBledy = new List<string>();

                    if (wyslijEmaile)
                    {
                        // Each recipient is sent both files in its own call. A failure is recorded
                        // and the loop continues, so one bad address does not stop the others.
                        foreach (KeyValuePair<long, string> dest in DB_RECIPIENTS)
                        {
                            SendMailResponse smr = Mailer.sendMailWithFiles(dest.Value,
                                new string[] { nazwaPlikuListy, nazwaPlikuOdczytowego }, temat, notatka);
                            if (smr.result != MailingStatusCodes.STATUS_SENT)
                            {
                                lBledy.Add(smr.message);
                            }
                        }

                        if (lBledy.Count == 0)
                        {
                            dtData1 = DateTime.Now;
                        }
                        else
                        {
                            // Even after a failed send, the method goes on and still updates the
                            // database, using the default date.
                            System.Windows.Forms.MessageBox.Show("Wysyłka mailów nie powiodła się, błędy: " + String.Join("\n", lBledy.ToArray()));
                        }
                    }

                    string nazwaPlikuListyTylkoName;
                    // FileInfo throws on a null, empty or malformed path. In that case the list
                    // file name falls back to a fixed text and the update continues.
                    try
                    {
                        nazwaPlikuListyTylkoName = new System.IO.FileInfo(nazwaPlikuListy).Name;
                    }
                    catch
                    {
                        nazwaPlikuListyTylkoName = "brak pliku listy";
                    }

                    // Unlike the list file, the read-out file gets no fallback name, so an
                    // unusable path throws here and the catch below reports the error and skips
                    // the database update.
                    string nazwaPlikuOdczytuTylkoName = new System.IO.FileInfo(nazwaPlikuOdczytowego).Name;

                    // Only the bare file names are stored, not the paths. selectedID is read again
                    // here, after the reload of nothing yet, so it still refers to the row checked
                    // above.
                    DataManager.UpdateInfoAboutProtocol((long)selectedID(), ilosc, nazwaPlikuListyTylkoName,
                       nazwaPlikuOdczytuTylkoName, czasZapisuPlikow, dtData1);
                    //Update GridView
                    RefreshMainGrid();

                    // Green marks success. timerDisableColor resets it to white one tick later.
                    tbCurrentProtocol.BackColor = Color.Green;
                    timerDisableColor.Start();

                    // When mail was not requested, the error list is empty, so this branch reports
                    // the update as done without mail.
                    if (lBledy.Count == 0)
                        System.Windows.Forms.MessageBox.Show("Zaktualizowano informację w bazie protokołów" + (wyslijEmaile ? " i wysłano emaile" : " ale nie wysłano maili"));
                    else
                        System.Windows.Forms.MessageBox.Show("Zaktualizowano informację w bazie protokołów ale nie wysłano maili");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Aktualizacja informacji w bazie protokołów nie powiodła się: " + ex.Message);
            }
            form.Hide();
        }

        private void timerDisableColor_Tick(object sender, EventArgs e)
        {
            timerDisableColor.Stop();
            tbCurrentProtocol.BackColor = Color.White;
        }

        /// <summary>
        /// Loads locked records, newest first. Unlike RefreshMainGrid, it leaves tbCurrentProtocol
        /// alone.
        /// </summary>
        private void RefreshZestawienieGrid()
        {
            string sq = "SELECT * FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"lock\" = true ORDER BY \"id\" DESC LIMIT " + dataLimit.ToString() + ";";
            gvZestawienia.DataSource = Database.DataManager.GetDataSet("DB_HEATMETER_PROTOCOL", dataLimit, sq).Tables["DB_HEATMETER_PROTOCOL"];
            gvZestawienia.AutoResizeColumns();
        }

        private void btWyswietlWszystkie_Click(object sender, EventArgs e)
        {
            RefreshZestawienieGrid();
        }

        private void btZapiszXLS_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.DefaultExt = ".xls";
            sf.Filter = "XLS (*.xls)|*.xls|All files (*.*)|*.*";
            sf.AddExtension = true;
            sf.RestoreDirectory = true;
            sf.Title = "lokacja dla pliku";

            if (sf.ShowDialog() == DialogResult.OK)
            {
                // Builds the header as names joined by semicolons. The trailing separator is then
                // removed, so the grid needs at least one column.
                StringBuilder sb = new StringBuilder("");

                foreach (DataGridViewColumn dc in this.gvZestawienia.Columns)
                {
                    { sb.Append(dc.HeaderText + ";"); }
                }

                sb.Remove(sb.Length - 1, 1);
                sb.Append(Environment.NewLine);

                // Every row becomes one line, with a separator after each cell except the last
                // column. A null cell leaves an empty field: cells 1, null, 3 give "1;;3".
                foreach (DataGridViewRow dr in this.gvZestawienia.Rows)
                {
                    foreach (DataGridViewCell cell in dr.Cells)
                    {
                        if (cell.Value != null)
                        {
                            { sb.Append(cell.Value.ToString()); if (cell.ColumnIndex < this.gvZestawienia.ColumnCount - 1) sb.Append(";"); }
                        }
                        else
                        {
                            { if (cell.ColumnIndex < this.gvZestawienia.ColumnCount - 1) sb.Append(";"); }
                        }
                    }
                    sb.Append(Environment.NewLine);
                }

                // Passes the text, its separator, the sheet name and the chosen path to the XLS
                // helper, which writes the file.
                XLS.CreateAndSaveSheet(sb.ToString(), ";", "Protokoły", sf.FileName);
            }
        }

        private void btPrzywroc_Click(object sender, EventArgs e)
        {
            if (gvZestawienia.RowCount > 0 && gvZestawienia.CurrentRow != null)
            {
                // The id is read as text and converted to UInt32. After unlocking, both grids are
                // reloaded so the record moves back to the main list.
                DataManager.UnlockRecord(Convert.ToUInt32(gvZestawienia[0, gvZestawienia.CurrentRow.Index].Value.ToString().Trim()));
                RefreshZestawienieGrid();
                RefreshMainGrid();
            }
        }

        private void tabReviews_Enter(object sender, EventArgs e)
        {
            // The grid loads only on the first entry to the tab. Later entries keep the old rows
            // until Wyświetl wszystkie is clicked.
            if (gvZestawienia.DataSource == null)
            {
                RefreshZestawienieGrid();
            }
        }

        private void gvZestawienia_Click(object sender, System.EventArgs e)
        {
            // The button stays enabled from now on. btPrzywroc_Click makes its own current-row
            // check.
            btPrzywroc.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tbCurrentProtocol and btResize are added to the control itself ahead of the tab control,
        /// so they sit on top and stay visible in the collapsed 21 px strip. btEdit and btPrzywroc
        /// start disabled until a grid event or click enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControl1 = new TabControl();
            this.tabContext = new TabPage();
            this.gvProtokoly = new DataGridView();
            this.btNew = new Button();
            this.btEdit = new Button();
            this.tabReviews = new TabPage();
            this.btPrzywroc = new Button();
            this.btZapiszXLS = new Button();
            this.btWyswietlWszystkie = new Button();
            this.gvZestawienia = new DataGridView();
            this.tbCurrentProtocol = new TextBox();
            this.btResize = new Button();
            this.timerDisableColor = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabContext.SuspendLayout();
            ((ISupportInitialize)this.gvProtokoly).BeginInit();
            this.tabReviews.SuspendLayout();
            ((ISupportInitialize)this.gvZestawienia).BeginInit();
            this.SuspendLayout();
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabContext);
            this.tabControl1.Controls.Add(this.tabReviews);
            this.tabControl1.Location = new Point(1, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(855, 456);
            this.tabControl1.TabIndex = 9;
            //
            // tabContext
            //
            this.tabContext.Controls.Add(this.gvProtokoly);
            this.tabContext.Controls.Add(this.btNew);
            this.tabContext.Controls.Add(this.btEdit);
            this.tabContext.Location = new Point(4, 22);
            this.tabContext.Name = "tabContext";
            this.tabContext.Padding = new Padding(3);
            this.tabContext.Size = new Size(847, 430);
            this.tabContext.TabIndex = 0;
            this.tabContext.Text = "Kontekst pracy";
            this.tabContext.UseVisualStyleBackColor = true;
            //
            // gvProtokoly
            //
            this.gvProtokoly.AllowUserToAddRows = false;
            this.gvProtokoly.AllowUserToDeleteRows = false;
            this.gvProtokoly.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gvProtokoly.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvProtokoly.Location = new Point(0, 0);
            this.gvProtokoly.Name = "gvProtokoly";
            this.gvProtokoly.ReadOnly = true;
            this.gvProtokoly.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvProtokoly.Size = new Size(844, 400);
            this.gvProtokoly.TabIndex = 3;
            this.gvProtokoly.DataSourceChanged += new EventHandler(this.gvProtokoly_DataSourceChanged);
            this.gvProtokoly.RowsAdded += new DataGridViewRowsAddedEventHandler(this.gvProtokoly_RowsAdded);
            this.gvProtokoly.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.gvProtokoly_RowsRemoved);
            this.gvProtokoly.Click += new EventHandler(this.gvProtokoly_Click);
            //
            // btNew
            //
            this.btNew.Location = new Point(-1, 403);
            this.btNew.Name = "btNew";
            this.btNew.Size = new Size(155, 26);
            this.btNew.TabIndex = 4;
            this.btNew.Text = "Nowy protokół";
            this.btNew.UseVisualStyleBackColor = true;
            this.btNew.Click += new EventHandler(this.btNew_Click);
            //
            // btEdit
            //
            this.btEdit.Enabled = false;
            this.btEdit.Location = new Point(155, 403);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new Size(155, 26);
            this.btEdit.TabIndex = 5;
            this.btEdit.Text = "Edycja";
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new EventHandler(this.btEdit_Click);
            //
            // tabReviews
            //
            this.tabReviews.Controls.Add(this.btPrzywroc);
            this.tabReviews.Controls.Add(this.btZapiszXLS);
            this.tabReviews.Controls.Add(this.btWyswietlWszystkie);
            this.tabReviews.Controls.Add(this.gvZestawienia);
            this.tabReviews.Location = new Point(4, 22);
            this.tabReviews.Name = "tabReviews";
            this.tabReviews.Padding = new Padding(3);
            this.tabReviews.Size = new Size(847, 430);
            this.tabReviews.TabIndex = 1;
            this.tabReviews.Text = "Zestawienia";
            this.tabReviews.UseVisualStyleBackColor = true;
            this.tabReviews.Enter += new EventHandler(this.tabReviews_Enter);
            //
            // btPrzywroc
            //
            this.btPrzywroc.Enabled = false;
            this.btPrzywroc.Location = new Point(430, 4);
            this.btPrzywroc.Name = "btPrzywroc";
            this.btPrzywroc.Size = new Size(155, 22);
            this.btPrzywroc.TabIndex = 8;
            this.btPrzywroc.Text = "Przywróć do edycji";
            this.btPrzywroc.UseVisualStyleBackColor = true;
            this.btPrzywroc.Click += new EventHandler(this.btPrzywroc_Click);
            //
            // btZapiszXLS
            //
            this.btZapiszXLS.Location = new Point(687, 4);
            this.btZapiszXLS.Name = "btZapiszXLS";
            this.btZapiszXLS.Size = new Size(155, 22);
            this.btZapiszXLS.TabIndex = 7;
            this.btZapiszXLS.Text = "Zapisz do XLS";
            this.btZapiszXLS.UseVisualStyleBackColor = true;
            this.btZapiszXLS.Click += new EventHandler(this.btZapiszXLS_Click);
            //
            // btWyswietlWszystkie
            //
            this.btWyswietlWszystkie.Location = new Point(4, 4);
            this.btWyswietlWszystkie.Name = "btWyswietlWszystkie";
            this.btWyswietlWszystkie.Size = new Size(155, 22);
            this.btWyswietlWszystkie.TabIndex = 6;
            this.btWyswietlWszystkie.Text = "Wyświetl wszystkie";
            this.btWyswietlWszystkie.UseVisualStyleBackColor = true;
            this.btWyswietlWszystkie.Click += new EventHandler(this.btWyswietlWszystkie_Click);
            //
            // gvZestawienia
            //
            this.gvZestawienia.AllowUserToAddRows = false;
            this.gvZestawienia.AllowUserToDeleteRows = false;
            this.gvZestawienia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gvZestawienia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvZestawienia.Location = new Point(4, 29);
            this.gvZestawienia.Name = "gvZestawienia";
            this.gvZestawienia.ReadOnly = true;
            this.gvZestawienia.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvZestawienia.Size = new Size(840, 396);
            this.gvZestawienia.TabIndex = 4;
            this.gvZestawienia.Click += new EventHandler(this.gvZestawienia_Click);
            //
            // tbCurrentProtocol
            //
            this.tbCurrentProtocol.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbCurrentProtocol.Location = new Point(642, 2);
            this.tbCurrentProtocol.Name = "tbCurrentProtocol";
            this.tbCurrentProtocol.ReadOnly = true;
            this.tbCurrentProtocol.Size = new Size(182, 20);
            this.tbCurrentProtocol.TabIndex = 11;
            this.tbCurrentProtocol.WordWrap = false;
            //
            // btResize
            //
            this.btResize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btResize.Location = new Point(822, 1);
            this.btResize.Name = "btResize";
            this.btResize.RightToLeft = RightToLeft.Yes;
            this.btResize.Size = new Size(28, 23);
            this.btResize.TabIndex = 10;
            this.btResize.Text = "\\/";
            this.btResize.UseVisualStyleBackColor = true;
            this.btResize.Click += new EventHandler(this.btResize_Click);
            //
            // timerDisableColor
            //
            this.timerDisableColor.Interval = 1000;
            this.timerDisableColor.Tick += new EventHandler(this.timerDisableColor_Tick);
            //
            // ProtocolsList
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(852, 454);
            this.Controls.Add(this.tbCurrentProtocol);
            this.Controls.Add(this.btResize);
            this.Controls.Add(this.tabControl1);
            this.Name = "ProtocolsList";
            this.Text = "ProtocolsList";
            this.Load += new EventHandler(this.ProtocolsList_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabContext.ResumeLayout(false);
            ((ISupportInitialize)this.gvProtokoly).EndInit();
            this.tabReviews.ResumeLayout(false);
            ((ISupportInitialize)this.gvZestawienia).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
