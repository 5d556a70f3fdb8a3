/*
 * Part of the main form that prepares the form at startup, handles port and list buttons, and
 * copies buffered Kamstrup radio readings into the readings table. SetupPorts restores the port
 * choices that cmdOpen_Click stores under the registry key kluczRejestru after a successful open.
 * PrzygotujDataSet builds odczytyTab from the headers of gvOdczyty, so it must run before any
 * reading is assigned, because later code finds table columns by the same localized header names
 * returned by ed(...). ZapiszListe writes the .15t list format that btOtworzListe_Click reads back
 * into gvLista. The list password travels between the two through comm.hasloZListy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using PCComm;
using PCComm.Models;

namespace PCComm
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region narzedzia

		/// <summary>
		/// Restores the radio type, the main port and the IR port saved by cmdOpen_Click, falling
		/// back to "COM1" and RFM-RX2 when nothing is stored.
		/// </summary>
		private void SetupPorts()
		{
			var moreInfo = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);

			string tempNazwaPortu = moreInfo.GetValue("LastOpenedPortN", "COM1").ToString();
			string tempTypPortu = moreInfo.GetValue("LastOpenedPortNType", "RFM-RX2").ToString();
			// Any stored type other than "RFM-RX3" (case-insensitive) selects RFM-RX2.
			radioTypeControl1.SelectType(
				tempTypPortu.Equals("RFM-RX3", StringComparison.InvariantCultureIgnoreCase)
					? PCComm.Models.RadioTypeEnum.rfmRx3
					: PCComm.Models.RadioTypeEnum.rfmRx2);

			string tempOpisPortuIR = moreInfo.GetValue("LastOpenedPortIR", "").ToString();
			// The stored IR description is read without its first character, so "xCOM3" becomes
			// "COM3". An empty or one-character value is kept as it is.
			if (tempOpisPortuIR.Length > 1)
			{
				tempOpisPortuIR = tempOpisPortuIR.Substring(1, tempOpisPortuIR.Length - 1);
			}

			moreInfo.Close();
			bool czyZnalazlemPort = false;

			// A saved name is applied only if it still appears among the combo items. Otherwise
			// the current selection, for example from SetDefaults, stays.
			for (int i = 0; i < cboPort.Items.Count; i++)
				if (cboPort.Items[i].ToString().CompareTo(tempNazwaPortu) == 0) czyZnalazlemPort = true;

			if (czyZnalazlemPort) cboPort.Text = tempNazwaPortu;

			czyZnalazlemPort = false;
			for (int i = 0; i < cboPortIR.Items.Count; i++)
				if (cboPortIR.Items[i].ToString().CompareTo(tempOpisPortuIR) == 0) czyZnalazlemPort = true;

			if (czyZnalazlemPort) cboPortIR.Text = tempOpisPortuIR;

		}

		/// <summary>
		/// Sets the non-public DoubleBuffered property of gvOdczyty through reflection, which
		/// reduces flicker while the grid is refreshed often.
		/// </summary>
		private void EnableDoubleBuffering()
		{
			typeof(DataGridView).InvokeMember("DoubleBuffered",
				BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, gvOdczyty, new object[] { true });
		}

		/// <summary>
		/// Wires the print events and forces landscape A4 on both the document and the print dialog
		/// defaults.
		/// </summary>
		private void SetupPrintouts()
		{
			// Each call attaches the three handlers again, so this belongs in one-time setup.
			printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument1_PrintPage);
			printDocument1.BeginPrint += new PrintEventHandler(printDocument1_BeginPrint);
			printDocument1.EndPrint += new PrintEventHandler(printDocument1_EndPrint);
			// PaperSize takes hundredths of an inch, so 826 x 1169 is A4 in portrait dimensions.
			// Landscape then rotates it.
			printDocument1.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", 826, 1169);
			printDocument1.DefaultPageSettings.Landscape = true;
			printDialog1.UseEXDialog = false;
			printDialog1.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("PaperA4", 826, 1169);
			printDialog1.PrinterSettings.DefaultPageSettings.Landscape = true;
			printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			printPreviewDialog1.ClientSize = new System.Drawing.Size(600, 600);
			printPreviewDialog1.Document = printDocument1;
			printPreviewDialog1.Enabled = true;
			printPreviewDialog1.Name = "printPreviewDialog1";
			printPreviewDialog1.Visible = false;
			printPreviewDialog1.ShowIcon = false;
		}

		/// <summary>
		/// Enables or disables whole tabs and editing controls from the permission flags, then
		/// shows the logged-in user name.
		/// </summary>
		private void ustawProgramDlaUzytkownika()
		{
			if (!uprawnieniaEdycjaList)
			{
				panelEdycja.Enabled = false;
				MenuStrip.Enabled = false;
				btZapisz.Enabled = false;
				btZapiszListe.Enabled = false;
				btNowaLista.Enabled = false;
			}
			else
			{
				panelEdycja.Enabled = true;
				MenuStrip.Enabled = true;
				btZapisz.Enabled = true;
				btZapiszListe.Enabled = true;
				btNowaLista.Enabled = true;
			}
			if (!uprawnieniaImportDanych) tabImport.Enabled = false;
			else tabImport.Enabled = true;
			if (!uprawnieniaKonfiguracja)
			{
				tabKonfiguracja.Enabled = false;
				grHasloSzyfrowaniaTransmisji.Enabled = false;
			}
			else
			{
				tabKonfiguracja.Enabled = true;
				grHasloSzyfrowaniaTransmisji.Enabled = true;
			}
			if (!uprawnieniaProgramowanie)
			{
				tabProgramowanieModulow.Enabled = false;
			}
			else
			{
				tabProgramowanieModulow.Enabled = true;
			}
			labZalogowanyUzytkownik.Text = zalogowanyUzytkownik;
		}

		/// <summary>
		/// Builds odczytyTab from the columns of gvOdczyty and rebinds the grid to the table view,
		/// so it must run while the designer columns still exist.
		/// </summary>
		private void PrzygotujDataSet()
		{
			for (int i = 0; i < gvOdczyty.ColumnCount; i++)
			{
				// Each table column takes the grid header text as its name and holds strings.
				// Lookups such as Columns[ed("langodczytyCieplo")] depend on these names.
				odczytyTab.Columns.Add(gvOdczyty.Columns[i].HeaderText, typeof(string));
			}

			odczytyTab.Columns.Add("invisible", typeof(bool));
			odczytyTab.Columns["invisible"].DefaultValue = false;
			// The ordinal of the flag column is stored in colUkryty for row access by index
			// elsewhere. colZaznaczony is handled the same way below.
			colUkryty = odczytyTab.Columns.Count - 1;

			odczytyTab.Columns.Add("selected", typeof(bool));
			odczytyTab.Columns["selected"].DefaultValue = false;
			colZaznaczony = odczytyTab.Columns.Count - 1;

			odczytyTab.Columns.Add("moduleType", typeof(string));
			// Hidden mapping keeps the module type in the table without the bound grid generating
			// a column for it.
			odczytyTab.Columns["moduleType"].ColumnMapping = MappingType.Hidden;

			// Rows whose invisible flag is true drop out of the view. Because the flag defaults to
			// false, new rows are visible.
			odczytyTab.DefaultView.RowFilter = "invisible = 0";

			// The designer columns are removed so that binding to the view does not show them
			// twice.
			gvOdczyty.Columns.Clear();
			gvOdczyty.DataSource = odczytyTab.DefaultView;

			OdlaczDane();
			PodlaczDane();
			UstawKolumnyOdczytow();
		}

		#endregion

		#region kodyDoPrzyciskow
		/// <summary>
		/// Passes the selected port and radio type to comm and opens the port.
		/// </summary>
		private void cmdOpen_Click(object sender, System.EventArgs e)
		{
			// Both timestamps are reset to now so the port-check timer starts counting from the
			// moment of opening.
			comm.OstatniaWrzuta = DateTime.Now;
			comm.ostatnioOdebranyPojedynczyPakiet = DateTime.Now;
			comm.PortName = cboPort.Text;
			comm.DisplayWindow = rtbDisplay;
			if (comm.OpenPort(radioTypeControl1.SelectedType() == Models.RadioTypeEnum.rfmRx3 ? Models.RadioTypeEnum.rfmRx3 : Models.RadioTypeEnum.rfmRx2))
			{
				// The port and type are written to the registry only when OpenPort succeeds, so
				// SetupPorts restores only a port that actually opened.
				var key = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
				key.SetValue("LastOpenedPortN", cboPort.Text);
				key.SetValue("LastOpenedPortNType", radioTypeControl1.SelectedType() == Models.RadioTypeEnum.rfmRx2 ? "RFM-RX2" : "RFM-RX3");
				key.Close();
				rtbDisplay.AppendText("Port opened at " + DateTime.Now.ToString() + "\n");
				rtbDisplay.ScrollToCaret();

				timerSprawdzaniePortu.Enabled = true;
			}
			// The buttons switch to the opened state even when OpenPort returned false.
			cmdOpen.Enabled = false;
			btPortRefresh.Enabled = false;
			cmdClose.Enabled = true;
			picAntena.Visible = true;
		}

		/// <summary>
		/// Selects the first entry of each port combo when the combo has any.
		/// </summary>
		private void SetDefaults()
		{
			if (cboPort.Items.Count > 0) cboPort.SelectedIndex = 0;
			if (cboPortIR.Items.Count > 0) cboPortIR.SelectedIndex = 0;
		}

		private void LoadValues()
		{
			comm.SetPortNameValues((ComboBox)cboPort);
		}

		private void LoadValuesIR()
		{
			comm.SetPortNameValues((ComboBox)cboPortIR);
		}

		private void SetControlState()
		{
			cmdClose.Enabled = false;
		}

		private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// Pushes "1" onto daneDoPrzekazania before opening formDodajWodomierz, which receives this
		/// form.
		/// </summary>
		private void btDodajWodomierz_Click(object sender, EventArgs e)
		{
			daneDoPrzekazania.Add("1");
			formDodajWodomierz okno = new formDodajWodomierz(this);
			okno.ShowDialog();
			okno.Dispose();
		}

		/// <summary>
		/// Does nothing on an empty list. Otherwise it pushes "3", shows the dialog, and then runs
		/// SprawdzPowtarzalnoscRekordow(false) over the edited list.
		/// </summary>
		private void btEdytuj_Click(object sender, EventArgs e)
		{
			if (gvLista.Rows.Count > 0)
			{
				daneDoPrzekazania.Add("3");
				formDodajWodomierz okno = new formDodajWodomierz(this);
				okno.ShowDialog();
				okno.Dispose();
				SprawdzPowtarzalnoscRekordow(false);
			}
		}

		private void btZapiszListe_Click(object sender, EventArgs e)
		{
			ZapiszListe();
		}

		/// <summary>
		/// Writes the list to a new .15t file. Line one holds the list name, optionally followed by
		/// "|" and the password in hex. Line two holds the column headers, and line three is either
		/// " SortOFF" or empty. Then comes one semicolon-separated line per row, followed by the
		/// deleted records or a blank line.
		/// </summary>
		private void ZapiszListe()
		{
			SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
			SaveFileDialog1.DefaultExt = "15t";
			SaveFileDialog1.Filter = "Lista (*.15t)|*.15t|All files (*.*)|*.*";
			SaveFileDialog1.AddExtension = true;
			SaveFileDialog1.RestoreDirectory = true;
			SaveFileDialog1.Title = ed("langGdzieZapisacListe");
			SaveFileDialog1.InitialDirectory = @"C:/";
			// The overwrite prompt is off because an existing file is refused outright below with
			// an error message.
			SaveFileDialog1.OverwritePrompt = false;
			if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
				if (!File.Exists(SaveFileDialog1.FileName))
				{
					StringBuilder lista = new StringBuilder("");
					if (chHasloZapisujZLista.Checked)
					{
						// The password comes from comm.hasloDoUzywania as hex without spaces.
						// btOtworzListe_Click reads 12 characters after the "|", which is 6 bytes.
						lista.Append(edNazwaListy.Text + "|" + Converters.ByteToHexWithoutSpace(comm.hasloDoUzywania()) + Environment.NewLine);
					}
					else lista.Append(edNazwaListy.Text + Environment.NewLine);

					foreach (DataGridViewColumn kol in gvLista.Columns)
					{
						lista.Append(kol.HeaderText + "   ");
					}
					// Drops the three-space separator appended after the last header.
					lista.Remove(lista.Length - 3, 3);
					lista.Append(Environment.NewLine);
					if (blokadaSortowania) lista.Append(" SortOFF");
					lista.Append(Environment.NewLine);

					foreach (DataGridViewRow wiersz in gvLista.Rows)
					{
						foreach (DataGridViewCell kom in wiersz.Cells)
						{
							// A null cell writes nothing but still gets its separator, so every
							// row keeps ColumnCount-1 semicolons. With 8 columns that gives 7
							// semicolons.
							if (kom.Value != null)
							{
								lista.Append(kom.Value.ToString());
								if (kom.ColumnIndex < (gvLista.ColumnCount - 1)) lista.Append(";");
							}
							else
							{
								if (kom.ColumnIndex < (gvLista.ColumnCount - 1)) lista.Append(";");
							}
						}
						lista.Append(Environment.NewLine);
					}
					if (chZapiszUsuniete.Checked)
					{
						// Deleted records already carry their own line breaks, because the loader
						// appends each one with Environment.NewLine.
						lista.Append(skasowaneRekordy + Environment.NewLine);
					}
					else
					{
						lista.Append(Environment.NewLine);
					}
					TextWriter tw = new StreamWriter(SaveFileDialog1.FileName);
					tw.Write(lista);
					tw.Close();

					// After saving, the file becomes the current list. The change flag is cleared
					// and the "saved" label is shown until timerZapisKomunikat fires.
					plikAktualnejListy = SaveFileDialog1.FileName;
					FileInfo fi = new FileInfo(plikAktualnejListy);
					tbPlik.Text = fi.Name;
					PlikOdczytow = "";
					bylaZmiana = false;
					labZapisano.Visible = true;
					timerZapisKomunikat.Enabled = true;
					btWczytaj.Enabled = true;
				}
				else
				{
					MessageBox.Show(ed("langNieMoznaZapisacNaIstniejacyPlik"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			SaveFileDialog1.Dispose();
			SaveFileDialog1 = null;

		}

		/// <summary>
		/// Compares the first 6 bytes of the user password and the list password. Both arrays must
		/// hold at least 6 bytes.
		/// </summary>
		private bool haslaTakieSame()
		{
			bool wynik = true;
			for (int i = 0; i < 6; i++)
				if (comm.hasloUzytkownika[i] != comm.hasloZListy[i]) wynik = false;
			return wynik;
		}

		/// <summary>
		/// Loads a .15t file into gvLista. When dodanieDoObecnej is set, it appends to the existing
		/// rows. The list name, password and current file are then taken from the file only if the
		/// list was empty.
		/// </summary>
		private void btOtworzListe_Click(object sender, EventArgs e)
		{
			bool ok = false;
			// When rows exist, the user chooses: Yes runs the save handler first, No discards the
			// changes, and Cancel aborts the load.
			if (gvLista.Rows.Count > 0)
			{
				DialogResult wynik = MessageBox.Show(ed("langZapisacZmianyPrzedOtwarciem"), ed("langUwaga"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (wynik == DialogResult.Cancel)
				{
					ok = false;
				}
				else if (wynik == DialogResult.Yes)
				{
					btZapisz_Click(sender, e);
					ok = true;
				}
				else ok = true;
			}
			else ok = true;
			if (ok)
			{
				// Deleted records from an earlier list are dropped unless the new rows are being
				// appended.
				if (!dodanieDoObecnej) skasowaneRekordy = "";
				OpenFileDialog ex = new OpenFileDialog();
				ex.DefaultExt = "15t";
				ex.Filter = "Lista (*.15t)|*.15t|All files (*.*)|*.*";
				ex.AddExtension = true;
				ex.RestoreDirectory = true;
				ex.Title = ed("langListaDoWczytania");
				ex.InitialDirectory = @"C:/";
				if (ex.ShowDialog() == DialogResult.OK)
				{
					if (!dodanieDoObecnej) gvLista.Rows.Clear();

					string plik = ex.FileName;
					if (!dodanieDoObecnej || gvLista.Rows.Count == 0) plikAktualnejListy = plik;
					FileInfo fi = new FileInfo(plik);

					if (!dodanieDoObecnej || gvLista.Rows.Count == 0) tbPlik.Text = fi.Name;
					ex.Dispose();
					ex = null;

					try
					{
						using (StreamReader tr = new StreamReader(plik))
						{
							string lin = tr.ReadLine();
							// An empty file returns early, so SprawdzPowtarzalnoscRekordow is
							// skipped in that case.
							if (lin == null)
							{
								MessageBox.Show("Empty file error!");
								return;
							}
							int pos = lin.IndexOf('|');

							if (pos >= 0)
							{ //Jeżeli lista ma hasło, odczytaj je

								// The 12 hex characters after "|" become the 6-byte list password.
								// A mismatch with the user password is shown in red in
								// rtbStatusProgramowania and in a message box.
								if (!dodanieDoObecnej || gvLista.Rows.Count == 0) comm.hasloZListy = Converters.HexToByte(lin.Substring(pos + 1, 12));
								if (!dodanieDoObecnej || gvLista.Rows.Count == 0) edNazwaListy.Text = lin.Substring(0, pos);

								if (!haslaTakieSame())
								{
									labHasloZListyObecne.Visible = true;

									rtbStatusProgramowania.SelectionFont = new Font(rtbStatusProgramowania.SelectionFont, FontStyle.Underline);
									rtbStatusProgramowania.SelectionAlignment = HorizontalAlignment.Left;
									rtbStatusProgramowania.SelectionColor = Color.Red;
									rtbStatusProgramowania.AppendText(ed("langKomunikatObecnaLista"));
									MessageBox.Show(ed("langKomunikatObecnaLista"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								else
								{
									rtbStatusProgramowania.Clear();
									labHasloZListyObecne.Visible = false;
								}

							}
							else
							{
								if (!dodanieDoObecnej || gvLista.Rows.Count == 0) edNazwaListy.Text = lin;
								labHasloZListyObecne.Visible = false;
								// A list without a password gets a 6-byte array, so the comparison
								// in haslaTakieSame stays within bounds.
								comm.hasloZListy = new byte[6];
								rtbStatusProgramowania.Clear();
							}

							// Sorting is enabled again for every load. It is switched off only if
							// the file contains the SortOFF marker.
							blokadaSortowania = false;
							foreach (DataGridViewColumn kol in gvLista.Columns)
							{
								kol.SortMode = DataGridViewColumnSortMode.Automatic;
							}

							#region bodyZListy
							bool sortOff = false;
							string linia;
							while ((linia = tr.ReadLine()) != null)
							{

								// The marker may appear on any line, but it is handled only the
								// first time it is found.
								if (!sortOff && linia.Contains("SortOFF"))
								{
									sortOff = true;
									blokadaSortowania = true;
									foreach (DataGridViewColumn kol in gvLista.Columns)
									{
										kol.SortMode = DataGridViewColumnSortMode.NotSortable;
									}
								}

								// Lines with fewer than five semicolons are ignored. This skips
								// the header-name line, the SortOFF line and blank lines.
								if (linia.Count(x => x == ';') < 5)
								{
								}
								else
								{
									// Quotes are stripped before splitting. A first field starting
									// with "#" marks a deleted record, which is kept as the raw
									// line.
									string tmp = linia.Replace("\"", "");
									string[] rozrzut = tmp.Split(";".ToCharArray());
									if (rozrzut[0].Length > 0 && (rozrzut[0].Substring(0, 1) == "#"))
									{
										skasowaneRekordy = skasowaneRekordy + linia + Environment.NewLine;
									}
									else
									{
										// Eight fields map one to one onto the row. Otherwise the
										// fields at indices 0-2 and 4-8 are used and index 3 is
										// skipped, so "a;b;c;d;e;f;g;h;i" gives a,b,c,e,f,g,h,i.
										if (rozrzut.Length == 8) gvLista.Rows.Add(rozrzut[0], rozrzut[1], rozrzut[2], rozrzut[3], rozrzut[4], rozrzut[5], rozrzut[6], rozrzut[7]);
										else gvLista.Rows.Add(rozrzut[0], rozrzut[1], rozrzut[2], rozrzut[4], rozrzut[5], rozrzut[6], rozrzut[7], rozrzut[8]);
									}
								}
							}
							#endregion
						}
						bylaZmiana = false;
					}
					catch (Exception ev)
					{
						// Any read or parse failure shows a message with the exception text as the
						// caption. Rows added before the failure stay in the grid.
						MessageBox.Show(ed("langOperacjaNieudana"), ev.ToString());
					}
				}
				// This also runs when the file dialog was cancelled.
				SprawdzPowtarzalnoscRekordow(true);
				btWczytaj.Enabled = true;
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			textBox1.Text = comm.Deszyfruj(textBox1.Text);
		}
		#endregion

		/// <summary>
		/// Copies count bytes starting at index. If the source is too short, the result is all 0xFF
		/// instead. For example, a 5-byte array with index 3 and count 4 gives FF FF FF FF.
		/// </summary>
		public byte[] subArray(byte[] tablica, byte index, byte count)
		{
			byte[] wynik = new byte[count];

			if (tablica.Length < index + count)
			{
				for (int i = 0; i < count; i++) wynik[i] = 0xff;
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					wynik[i] = tablica[index + i];
				}
			}
			return wynik;
		}

		#region programowanie

		/// <summary>
		/// Reads three bytes as a little-endian number in hundredths. For example, 10 27 00 is
		/// 10000, which gives "100". All three bytes at 0xFF mean no value, and the method returns
		/// null.
		/// </summary>
		private string historiaNaString(byte[] historia)
		{
			if ((historia[2] == 0xff) && (historia[1] == 0xff) && (historia[0] == 0xff))
			{
				return null;
			}
			else return ((historia[0] + historia[1] * 256 + historia[2] * 256 * 256) / (double)100).ToString();
		}

		/// <summary>
		/// Left-pads a one-character value to two characters, so "7" becomes "07" and "" becomes
		/// "0".
		/// </summary>
		private string dodajZero(string wartosc)
		{
			if (wartosc.Length < 2) wartosc = "0" + wartosc;
			return wartosc;
		}

		#endregion
		#region buforOdczytow

		/// <summary>
		/// Shifts the 20-slot narastanieBufora left by one, drops the oldest value and puts the new
		/// value in slot 19.
		/// </summary>
		private void DodajDoBufora(int wartosc)
		{
			for (int i = 0; i < (20 - 1); i++)
				narastanieBufora[i] = narastanieBufora[i + 1];
			narastanieBufora[19] = wartosc;
		}

		/// <summary>
		/// True only when all 20 slots hold the same value, so it needs 20 equal additions in a row
		/// after any change.
		/// </summary>
		private bool WszystkieTakieSame()
		{
			int wartosc = narastanieBufora[0];
			bool wynik = true;
			for (int i = 1; i < 20; i++)
				if (narastanieBufora[i] != wartosc) { wynik = false; break; }
			return wynik;
		}
		#endregion

        /// <summary>
        /// Decodes the same little-endian 3-byte value, scaled by typ: 3 keeps it, 4 multiplies by
        /// 10, 5 by 100, and any other type by 1000. All 0xFF gives "0" here rather than null.
        /// </summary>
        private string historiaNaString(byte[] historia, int typ)
		{
			if ((historia[2] == 0xff) && (historia[1] == 0xff) && (historia[0] == 0xff))
			{
				return "0";
			}
			else
			{
				double wysw = 0;
				if (typ == 3)
				{
					wysw = (historia[0] + historia[1] * 256 + historia[2] * 256 * 256);
				}
				else if (typ == 4)
				{
					wysw = (historia[0] + historia[1] * 256 + historia[2] * 256 * 256) * 10d;
				}
				else if (typ == 5)
				{
					wysw = (historia[0] + historia[1] * 256 + historia[2] * 256 * 256) * 100d;
				}
				else
				{
					wysw = (historia[0] + historia[1] * 256 + historia[2] * 256 * 256) * 1000d;
				}
				return wysw.ToString();
			}
		}

		/// <summary>
		/// Rotates the array left in place by iloscMiejsc positions and returns the same array.
		/// With one position, {"a","b","c"} becomes {"b","c","a"}.
		/// </summary>
		private string[] rolujTabliceWLewo(string[] tablica, uint iloscMiejsc)
		{
			// The left shift is performed by overwriting

			string pierwszyElement;

			int lenght = tablica.Length;
			for (int i = 0; i < iloscMiejsc; i++)
			{
				pierwszyElement = tablica[0];
				for (int j = 0; j < lenght - 1; j++)
				{
					tablica[j] = tablica[j + 1];
				}
				tablica[lenght - 1] = pierwszyElement;
			}
			return tablica;
		}

		#region kamstrup

		/// <summary>
		/// Takes a snapshot of the Kamstrup buffer and writes each reading into every odczytyTab
		/// row whose radio number matches. Unmatched readings can be recorded in gvSpozaListy. It
		/// then updates the counters and the title-bar marker.
		/// </summary>
		private void PrzypiszOdczytyZBuforaKamstrup()
		{

			panelProgresPrzypisania.Visible = true;
			progressBarPrzypisania.Step = 1;
			progressBarPrzypisania.Value = 0;
			progressBarPrzypisania.Maximum = comm.listaOdczytow.Count;

			// comm.blokadaStosu is raised only while GetAll copies the buffer, so the loop below
			// works on the copy while new readings can arrive.
			comm.blokadaStosu = true;
			chBlokada.Checked = true;
			List<KamstrupReading> kopia = comm.kamstrupBuffer.GetAll().ToList();
			comm.blokadaStosu = false;
			chBlokada.Checked = false;

			int stosSize = kopia.Count;

			for (int j = 0; j < stosSize; j++)
			{
				progressBarPrzypisania.PerformStep();
				try
				{
					KamstrupReading reading = kopia[j];

					bool liczOdczyt = false;

					for (int i = 0; i < odczytyTab.Rows.Count; i++)
					{
						string nrRadia = reading.RadioNo;
						string nrRadiaNaLiscie = "";
						// Only list values of at least 8 characters are compared. Shorter ones
						// become "", so they never match a radio number.
						if (odczytyTab.Rows[i][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString().Length >= 8)
							nrRadiaNaLiscie = odczytyTab.Rows[i][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString();


						if (nrRadia == nrRadiaNaLiscie)
						{
							// The reading is decoded with the key that comm.kamstrupKeys holds for
							// the radio number. A missing key ends in the catch below for this
							// reading only.
							KamstrupHeatmeterReading parsedReading = new KamstrupHeatmeterReading(reading.Reading, comm.kamstrupKeys.Get(reading.RadioNo).Key, reading.ReceivedDate);
							PrzypiszPojedynczyOdczytKamstrup(parsedReading, i);
							liczOdczyt = true;
						}
					}

					// A reading is recorded outside the list only if no row matched, the option is
					// checked and przerzucanieWszystkichDoListy is off. A radio number already in
					// column 0 of gvSpozaListy is not added again.
					if (!liczOdczyt && chRejestrujSpozaListy.Checked && !przerzucanieWszystkichDoListy)
					{
						bool zarej = false;
						
						for (int x = 0; x < gvSpozaListy.Rows.Count; x++)
						{
							string nrRadio = reading.RadioNo;
							string nrKomp = gvSpozaListy[0, x].Value.ToString();

							if (nrRadio.CompareTo(nrKomp) == 0) { zarej = true; break; }
						}

						if (!zarej)
						{
							gvSpozaListy.Rows.Add(reading.RadioNo, 0, reading.ReceivedDate.ToString("yyyy.MM.dd HH:mm:ss"), reading.ReadingHex);
						}
					}
				}
				catch (Exception ew)
				{
					// When obslugaBledow is set, the error is appended to plikBledow with
					// pakietBledny. A header line is written first if the file does not exist yet.
					if (obslugaBledow)
					{
						StreamWriter plik;
						if (!File.Exists(plikBledow))
						{
							plik = new StreamWriter(plikBledow, false, Encoding.UTF8);
							plik.Write("Hydrocal errors log, file creation: " + DateTime.Now.ToString() + " \r\n\r\n");
							plik.Close();
						}
						plik = new StreamWriter(plikBledow, true, Encoding.UTF8);
						plik.Write(DateTime.Now.ToString() + " " + ew.Message + "\r\ndata: " + pakietBledny + "\r\n");
						plik.Close();
					}
				}
			}

			panelProgresPrzypisania.Visible = false;
			pierwszeWczytanie = false;

			#region blokada w menu odczyty
			comm.blokadaStosu = false;
			chBlokada.Checked = false;
			#endregion

			policzOdczytyIBufor();

			// Builds the title marker from dupik+1 spaces and ">" or "<". For example, dupik 3
			// moving forward gives four spaces and ">", and dupik then becomes 4.
			string akwarelka = "";
			if (kierunekdupika == 1) akwarelka = ">"; else akwarelka = "<";
			for (int i = 0; i <= dupik; i++) akwarelka = " " + akwarelka;

			if (kierunekdupika == 1) dupik = (byte)(dupik + 1); else dupik = (byte)(dupik - 1);
			// The direction flips at 20 and at 0, so the marker swings between those positions on
			// successive calls.
			if (dupik == 20) kierunekdupika = 0;
			if (dupik == 0) kierunekdupika = 1;
			this.Text = ed("langNazwaGlownejFormatki") + "   " + akwarelka;
			//zmuszam do przerysowania całości bo dniekiedy coś niedrukuje
			gvOdczyty.Columns[0].Width = gvOdczyty.Columns[0].Width - 1;
			gvOdczyty.Columns[0].Width = gvOdczyty.Columns[0].Width + 1;
		}

		/// <summary>
		/// Writes the decoded values into row x. Each field is written only when the reading
		/// carries it, so absent values leave the previous contents of that row unchanged.
		/// </summary>
		private void PrzypiszPojedynczyOdczytKamstrup(KamstrupHeatmeterReading reading, int x)
		{
			// The row is tagged "Kamstrup" in the hidden moduleType column added by
			// PrzygotujDataSet.
			odczytyTab.Rows[x][odczytyTab.Columns["moduleType"].Ordinal] = "Kamstrup";
			odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyDataCzas")].Ordinal] = reading.ReceiveDate.ToString("yyyy.MM.dd HH:mm:ss");

			if (reading.EnergyE1Units != null)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyJednostkiCiepla")].Ordinal] = reading.EnergyE1Units.ToString();

			if (reading.EnergyE1.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieplo")].Ordinal] = reading.EnergyE1.ToString();

			if (reading.EnergyE1MonthLog.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyCieploHistoria1")].Ordinal] = reading.EnergyE1MonthLog.ToString();

			if (reading.VolumeV1.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyObjetosc")].Ordinal] = reading.VolumeV1.ToString() + " " + reading.VolumeUnits;

			// These columns are addressed through the Index of the designer grid columns instead
			// of by header name.
			if (reading.VolumeV1MonthLog1.HasValue)
				odczytyTab.Rows[x][odczytyCieploHistoriaObjetosc1.Index] = reading.VolumeV1MonthLog1.ToString() + " " + reading.VolumeUnits;

			if (reading.VolumeV1MonthLog2.HasValue)
				odczytyTab.Rows[x][odczytyCieploHistoriaObjetosc2.Index] = reading.VolumeV1MonthLog2.ToString() + " " + reading.VolumeUnits;
			if (reading.VolumeV1MonthLog3.HasValue)
				odczytyTab.Rows[x][odczytyCieploHistoriaObjetosc3.Index] = reading.VolumeV1MonthLog3.ToString() + " " + reading.VolumeUnits;

			if (reading.FlowTemperature.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAktTempZasilania")].Ordinal] = reading.FlowTemperature.ToString();

			if (reading.ReturnTemperature.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyTempPowrotu")].Ordinal] = reading.ReturnTemperature.ToString();

			if (reading.PowerActual.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTPOWER")].Ordinal] = reading.PowerActual.ToString() + "W";

			// The instantaneous flow is stored multiplied by 1000, so 0.25 from the reading is
			// shown as 250.
			if (reading.FlowV1.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langcolOdczytyINSTANTFLOWRATE")].Ordinal] = (reading.FlowV1 * 1000).ToString();

			if (reading.CoolingEnergyE3.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyChlodzenie")].Ordinal] = reading.CoolingEnergyE3.ToString();

			if (reading.CoolingEnergyE3MonthLog.HasValue)
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyZimnoHistoria1")].Ordinal] = reading.CoolingEnergyE3MonthLog.ToString();

			// The raw info bits go into the remarks column, and each alarm column is set to "1"
			// when its condition holds. Alarm columns are never reset to "0" here.
			if (reading.InfoBits.AnyAlarm())
			{
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langOdczytyColUwagi")].Ordinal] = "status: " + reading.InfoBits;
				int liczbaAlarmow = 0;
				// Any of the five temperature-sensor conditions counts as a single alarm, so the
				// counter reaches at most 4. For example, T1 out of range plus low battery gives
				// 2.
				if (reading.InfoBits.T1aboveMeasuringRangeOrDisconnected
					|| reading.InfoBits.T1belowMeasuringRangeOrDisconnected
					|| reading.InfoBits.T2aboveMeasuringRangeOrDisconnected
					|| reading.InfoBits.T2belowMeasuringRangeOrDisconnected
					|| reading.InfoBits.WrongT1T2delta) { odczytyTab.Rows[x][odczytyAlarmCzujnika.Index] = "1"; liczbaAlarmow++; }

				if (reading.InfoBits.V1increasedFlowForMoreThan1Hour) { odczytyTab.Rows[x][odczytyAlarmQmax.Index] = "1"; liczbaAlarmow++; }

				if (reading.InfoBits.LowBatteryLevel || reading.InfoBits.SupplyVoltageDisconnected) { odczytyTab.Rows[x][odczytyAlarmBaterii.Index] = "1"; liczbaAlarmow++; }
				if (reading.InfoBits.V1wrongFlowDirection) { odczytyTab.Rows[x][odczytyAlarmWsteczny.Index] = "1"; liczbaAlarmow++; }
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = liczbaAlarmow.ToString();
			}
			else
			{
				odczytyTab.Rows[x][odczytyTab.Columns[ed("langodczytyAlarmy")].Ordinal] = "0";
			}
		}
		#endregion
	}
}
