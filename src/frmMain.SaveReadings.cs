/*
 * Moves buffered radio packets into the readings table, or into a separate grid when no list entry
 * matches, and writes readings, unmatched packets, the raw buffer and the meter list to files.
 * PrzypiszOdczytyZBufora copies comm.listaOdczytow while the lock flag blokadaStosu is raised. It
 * then keys each packet by its first eight characters, plus "T" when character 88 is '7', and
 * compares that key with the radio-number column of odczytyTab. ZapiszOdczyty builds a default
 * file name, remembers the chosen format in the registry and calls one writer per filter index;
 * when a protocol panel exists it also validates the readings and records the save. The meter list
 * file holds the list name, a header line, one semicolon-separated line per meter and then deleted
 * lines prefixed with '#'. Deleting meters rewrites that file and reloads the grid from it.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Npgsql;
using BMeters.Crypto;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PCComm.Common;
using PCComm.Models;
using PCComm.ProtocolsDatabase;
using System.Linq;
using S22.Imap;


namespace PCComm
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		private void PrzypiszOdczytyZBufora()
		{
            // Does nothing while buffers are being fetched from the server. Otherwise another
            // assignment pass runs first, and then every buffered packet is matched against the
            // current list.
            if (!trwaPobieranieBuforowZSerwera)
            {
			PrzypiszOdczytyZBuforaKamstrup();
			panelProgresPrzypisania.Visible = true;
			progressBarPrzypisania.Step = 1;
			progressBarPrzypisania.Value = 0;
			// The progress bar takes one step per packet counted in the buffer at this moment.
			progressBarPrzypisania.Maximum = comm.listaOdczytow.Count;

			// The lock flag and its checkbox are raised only while the buffer is copied. The loop
			// below works on the copy, so the shared list is released straight after the copy.
			comm.blokadaStosu = true;
			chBlokada.Checked = true;
			
				listaOdczytowDoWrzucenia = new ArrayList(comm.listaOdczytow);
				comm.blokadaStosu = false;
			chBlokada.Checked = false;
			string biezacyRekord="OK";
			

			int iListOdczytowDoWrzuceniaCount = listaOdczytowDoWrzucenia.Count;
			int kolumnaID = 0;
			for (int k=0; k<iListOdczytowDoWrzuceniaCount; k++)
			{
				progressBarPrzypisania.PerformStep();
				try
				{					
					// Packets are read at fixed positions: 0–7 hold the radio number and character
					// 88 is a flag. The text from 47 (19 characters) and from 69 to the end goes
					// to the unmatched grid. A packet too short for these Substring calls throws
					// and is handled by the catch below.
					string paczka = listaOdczytowDoWrzucenia[k].ToString();
					bool ucieczkaOn = false;

					// A '7' at position 88 appends "T" to the key, so "12345678" becomes
					// "12345678T" and matches only list entries stored with that suffix.
					if (paczka.Substring(88,1).CompareTo("7") == 0) ucieczkaOn = true;

						bool przypisanyDoListy = false;
						// The scan does not stop at the first hit, so every list row with the same
						// radio number receives the reading.
						for (int ixm=0; ixm<odczytyTab.Rows.Count; ixm++)
						{
							string nrRadioAvon = paczka.Substring(0,8) + (ucieczkaOn? "T" : "");
							biezacyRekord = nrRadioAvon;
							// Rows whose radio number has fewer than eight characters are never
							// matched.
							if (
								(odczytyTab.Rows[ixm][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString().Length>=8)
								&&
								(nrRadioAvon == odczytyTab.Rows[ixm][odczytyTab.Columns[ed("langgvListaRadioNR")].Ordinal].ToString())
							)
							{
								przypiszPojedynczyOdczyt(paczka, ixm, nrRadioAvon, false);
								przypisanyDoListy = true; // gdy odczyt nie byl przypisany do listy aktywnttekej, moze ale nie musi jeszcze byc na liscie innych
							}
						}

					// A packet goes to the unmatched grid only when no row matched, recording of
					// unlisted readings is switched on and przerzucanieWszystkichDoListy is false.
					if( (przypisanyDoListy==false) && (chRejestrujSpozaListy.Checked==true) && (przerzucanieWszystkichDoListy==false)) //rejestrujemy tylko wtedy gdy nie odczyt nie znajduje sie na liscie w innej zakladce
					{
						bool jestJuzTaki = false;
						// Column 0 of the unmatched grid holds the key, so only the first packet
						// for each key is kept and later ones are ignored.
						for (int xm=0; xm<gvSpozaListy.Rows.Count; xm++)
						{
							string xx = paczka.Substring(0,8) + (ucieczkaOn? "T" : "");
							string yy = gvSpozaListy[0,xm].Value.ToString();
							if ( xx.CompareTo(yy) == 0 ) 
							{
								jestJuzTaki = true; // ten odczyt znajduje sie juz w tabeli spoza listy, rejestrujemy go tylko wtedy gdy DontRepeat == false
								break;
							}
						}
						if (!jestJuzTaki)
						{
							// Row layout: key, a zero counter, the 19 characters from position 47,
							// and the rest of the packet from position 69.
							gvSpozaListy.Rows.Add(new object[]{paczka.Substring(0,8) + (ucieczkaOn? "T" : ""), 0, paczka.Substring(47,19), paczka.Substring(69,paczka.Length-69) });
						}
					}
				}
				catch (Exception ee)
				{
					// The exception is swallowed so the loop goes on with the next packet. It is
					// logged only when obslugaBledow is set: the log file is created once with a
					// header line, then each error is appended with its time, message and the
					// content of pakietBledny.
					if (obslugaBledow)
					{
					StreamWriter raportBledow;
					if (!File.Exists(plikBledow)) 
					{
						raportBledow = new StreamWriter(plikBledow, false, Encoding.UTF8); //false - nadpisz stary plik jesli  istnieje
                        raportBledow.Write("Hydrocal errors log, file creation: " + DateTime.Now.ToString() + " \r\n\r\n");
						raportBledow.Close();
					}
					raportBledow = new StreamWriter(plikBledow, true, Encoding.UTF8);
					raportBledow.Write(System.DateTime.Now.ToString() + " " + ee.Message + "\r\n" + "data: " + pakietBledny + "\r\n");
					raportBledow.Close();
					}
				}
			}
			// After the loop the progress panel hides, the first-load flag clears, the lock is
			// released again and the counters are refreshed.
			panelProgresPrzypisania.Visible = false;
			pierwszeWczytanie = false;
				comm.blokadaStosu = false;
			chBlokada.Checked = false;
			policzOdczytyIBufor();
			
			// Animates the window title. The arrow gets dupik+1 leading spaces and dupik moves
			// between 0 and 20, turning at each end. For example, dupik=3 going right gives four
			// spaces before ">" and then dupik becomes 4; at 20 the arrow turns to "<".
			string sss="";
			if(kierunekdupika == 1) sss = ">";
			else sss = "<";
			for (int v=0; v<=dupik; v++) sss=" "+sss;
			if(kierunekdupika == 1) dupik++;
			else dupik--;
			if(dupik==20) kierunekdupika = 0;
			if(dupik==0) kierunekdupika = 1;
			
			this.Text = ed("langNazwaGlownejFormatki") + "   " + sss;
			// Shrinking and restoring the first column's width leaves it the same but makes the
			// grid lay out and repaint its columns.
			gvOdczyty.Columns[0].Width = gvOdczyty.Columns[0].Width-1;
			gvOdczyty.Columns[0].Width = gvOdczyty.Columns[0].Width+1;
			
            }
		}

		
		private void btWczytaj_Click(object sender, System.EventArgs e)
		{
			// Assignment is paused while odczytyTab is rebuilt, and the previous pause state is
			// restored at the end.
			bool v = chPauzaPrzypisan.Checked;
			chPauzaPrzypisan.Checked = true;


			OdlaczDane(); //gvOdczyty przechodzi w tryb operowania na danych a nie DataTable.Rows

			// Matching starts again from scratch, so the unmatched grid and the readings table are
			// emptied first.
			btCzyscSpozaListy_Click(sender, e); //czyszczenie listy odczytow spoza listy

			odczytyTab.Rows.Clear();

			chFiltrujUlice.Checked = false;

			for (int i=0; i<gvLista.Rows.Count; i++)
			{
				// Copies each meter-list row into the readings table as eight values, in the
				// column order odczytyTab expects.
				odczytyTab.Rows.Add(new object[] { gvLista[colZarzadzanieID,i].Value, 
												   gvLista[colZarzadzanieNrWodomierza,i].Value, 
												   gvLista[colZarzadzanieRadioNR,i].Value, 
	
												   gvLista[colZarzadzanieUlica,i].Value,
												   gvLista[colZarzadzanieNr,i].Value,
												   gvLista[colZarzadzanieNazwisko,i].Value,
												   gvLista[colZarzadzanieImie,i].Value,
										           gvLista[colZarzadzanieMiasto,i].Value});
			}
			
			PodlaczDane(); //gvOdczyty przechodzi w tryb operowania na DataTable.Rows a nie na danych
			chPauzaPrzypisan.Checked = v;
			// The street list is rebuilt for the new rows, and the buffer is assigned again so
			// stored readings show up at once.
			budujSpisUlic();
			PrzypiszOdczytyZBufora();
			
		}

		private void btSortuj_Click(object sender, System.EventArgs e)
		{
			gvOdczyty.Sort(gvOdczyty.Columns[gvOdczyty.Columns["odczytyCieplo"].Index], ListSortDirection.Ascending);
		}
		
				
		private void chWrzucajWszystkie_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chWrzucajWszystkie.Checked == true)
			{
				comm.wrzucajWszystko = true;
			}
			else
			{
				comm.wrzucajWszystko = false;
			}
		}

		
		private void cboPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Controls and timers change only when the port reports it closed; otherwise the form
			// is left as it was.
			if (comm.ClosePort())
			{
				cmdOpen.Enabled = true;
				cmdClose.Enabled = false;
				btPortRefresh.Enabled = true;
		
				picAntena.Visible = false;
			
				timerSprawdzaniePortu.Enabled = false;
			
			
				rtbDisplay.AppendText("Port closed at " + DateTime.Now + "\n");
				rtbDisplay.ScrollToCaret();
			}
		}

		
		private void btCzyscListeOdczytow_Click(object sender, System.EventArgs e)
		{
			try
			{
				comm.listaOdczytow.Clear();
			}
			catch
			{
				labLicznikOdczytow.Text = "nie udało się wyczyścić";
			}
		}
		

		/// <summary>
		/// Forces a string to exactly szerokoscDocelowa characters: longer text is cut, shorter
		/// text is padded. lewaStrona=true pads on the right, so the text is left-aligned. Example:
		/// ("AB", false, 5) gives "   AB", and ("ABCDEFG", x, 5) gives "ABCDE".
		/// </summary>
		private string rownajString( string wyraz, bool lewaStrona, byte szerokoscDocelowa)
		{
			string wynik = "";
			int dlugoscWyrazu = wyraz.Length;

			if (dlugoscWyrazu > szerokoscDocelowa) wynik = wyraz.Substring( 0, szerokoscDocelowa);
			else
				if (dlugoscWyrazu<szerokoscDocelowa) 
					if (!lewaStrona) 
						wynik = wyraz.PadLeft(szerokoscDocelowa, ' ');
					else
						wynik = wyraz.PadRight(szerokoscDocelowa, ' '); 
				else wynik = wyraz;

			return wynik;
		}


		/// <summary>
		/// Writes a separator-delimited export using the columns listed in lbCSVcolumns. Each
		/// item's first two characters are the column index in odczytyTab, so an item starting "03"
		/// exports column 3. Header names are quoted; values are not.
		/// </summary>
		private void ZapiszWlasnyFormatOdczytow(string sciezkaPliku)
		{
		
			string separator = tbSeparator.Text;


			// Collects the indexes of rows whose selection flag is true, for the filter in the row
			// loop.
			ArrayList zaznaczoneIDrekordow = new ArrayList();
			for (int i=0; i<odczytyTab.Rows.Count; i++)
				if ((bool)odczytyTab.Rows[i][colZaznaczony] == true) zaznaczoneIDrekordow.Add(i);
			int liczbaZaznaczonych = zaznaczoneIDrekordow.Count;
			int[] zaznaczone = new int[liczbaZaznaczonych];
			for (int i=0; i<liczbaZaznaczonych; i++) zaznaczone[i] = (int)zaznaczoneIDrekordow[i];

			StringBuilder eksport = new StringBuilder("");

			//tworzymy linijke z nazwami kolumn
			for (int i=0; i<lbCSVcolumns.Items.Count; i++)
			{
				eksport.Append("\""+odczytyTab.Columns[Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0,2))].ColumnName+"\"" + separator);
			}
			// Removes the last character appended after the final header.
			eksport.Remove(eksport.Length-1,1);
			eksport.Append(Environment.NewLine);
			
			
			
			
			int pozycja = 0;
			foreach(DataRow row in odczytyTab.Rows)
			{
				// With chZaznaczone off, every row is exported. With it on, pozycja counts every
				// row, because the short-circuit evaluates it only then, and only rows whose index
				// was collected above are written.
				if ((chZaznaczone.Checked == false) || jestWZbiorze(zaznaczone,pozycja++))
				{
					for (int i=0; i<lbCSVcolumns.Items.Count; i++)
					{
						// Empty cells hold DBNull, whose text is empty, so they give empty fields
						// between separators.
						if (row[Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0,2))] != null)
							eksport.Append(row[Convert.ToByte(lbCSVcolumns.Items[i].ToString().Substring(0,2))].ToString());
						eksport.Append(separator);
					}
				eksport.Remove(eksport.Length-1,1);
				eksport.Append(Environment.NewLine);
				}
			}

			// Trims the last character of the final line break.
			eksport.Remove(eksport.Length-1,1);
			

			StreamWriter streamWriter;
			// Chooses the file encoding: code page 1251 for language 6; for language 0, code page
			// 852 or 1250 depending on the radio buttons, otherwise UTF-16. All other languages
			// use UTF-16.
			if (comm.wybranyJezyk == 6) //rosja
			{
				streamWriter = new StreamWriter(sciezkaPliku, false, Encoding.GetEncoding(1251));
			}
			else
			if (comm.wybranyJezyk == 0) //Polska
			{
			if (rbDOS.Checked)
				streamWriter = new StreamWriter(sciezkaPliku, false, Encoding.GetEncoding(852));
			else
				if (rbWin.Checked)
				streamWriter = new StreamWriter(sciezkaPliku, false, Encoding.GetEncoding(1250));
				else streamWriter = new StreamWriter(sciezkaPliku, false, Encoding.Unicode);
			}
			else //pozostale jezyki
				streamWriter = new StreamWriter(sciezkaPliku, false, Encoding.Unicode);
					
			streamWriter.Write(eksport);
			streamWriter.Close();


			// After writing, every selection flag is cleared. PlikOdczytow keeps the path so
			// ZapiszOdczyty can derive the next default name.
			for (int i=0; i<odczytyTab.Rows.Count; i++)
			{
				odczytyTab.Rows[i][colZaznaczony] = false;
			}

		
			PlikOdczytow = sciezkaPliku;
		}


		private void ZapiszOdczyty()
		{
			long? wybranyProtokolID;
			//inicjalizacja dodatkowych kolumn wybranych do eksportu:
			if (lbCSVcolumns.Items.Count == 0)
			for (int i=0; i<lbExportAll.Items.Count; i++)
			{
				lbCSVcolumns.Items.Add(lbExportAll.Items[i]);
			}

			wybranyProtokolID = null;
			// With a protocol panel present, a protocol must be selected; otherwise saving stops
			// before any state is changed.
			if (ProtocolsControl != null) 
			{
				wybranyProtokolID = ProtocolsControl.selectedID();
				if (!wybranyProtokolID.HasValue) 
					{MessageBox.Show("nie wybrano protokołu, zapis niemożliwy","UWAGA",MessageBoxButtons.OK,MessageBoxIcon.Stop); return;}
			
			}
			
			
			// These flags block closing and pause assignment during the save. The finally block
			// restores them whatever the dialog or the writers do.
			blokadaWyjsciaTrwaZapisOdczytow = true;
			bool temp = chPauzaPrzypisan.Checked;
			chPauzaPrzypisan.Checked = true;
			chPauzaPrzypisan.Enabled = false;
			try
			{

			SaveFileDialog save = new SaveFileDialog();
			// Any failure while deriving the name, such as a list path without a backslash, is
			// swallowed and the dialog keeps its empty default name.
			try
			{
				string nrKolektoraDoDomyslnejNazwy = "";
				if (plikAktualnejListy.Length > 0) 
				{
					// Strips ".15t", then uses the reversed string to take everything after the
					// last backslash. For example "C:\lists\12345678.15t" gives "12345678".
					nrKolektoraDoDomyslnejNazwy = RevString(plikAktualnejListy.Replace(".15t",""));
					nrKolektoraDoDomyslnejNazwy = RevString(nrKolektoraDoDomyslnejNazwy.Substring(0, nrKolektoraDoDomyslnejNazwy.IndexOf("\\")));
				}
				else
				if (PlikOdczytow.Length > 0) 
				{
					if (PlikOdczytow.IndexOf("-") > -1) nrKolektoraDoDomyslnejNazwy = PlikOdczytow.Substring(0, PlikOdczytow.IndexOf("-"));
					else nrKolektoraDoDomyslnejNazwy = PlikOdczytow;
				}

				// A name with at least eight digits is used as it is. Otherwise it becomes "name -
				// " followed by year_month_day hour_minute, with two-digit parts.
				int kolektorCyfry = 0;
				for (int i=0; i<nrKolektoraDoDomyslnejNazwy.Length; i++)
				{
					if ((nrKolektoraDoDomyslnejNazwy[i] >= '0') && (nrKolektoraDoDomyslnejNazwy[i] <= '9')) kolektorCyfry ++;
				}
				if (kolektorCyfry < 8)
					save.FileName = (nrKolektoraDoDomyslnejNazwy.Length>0?nrKolektoraDoDomyslnejNazwy + " - " : " ") + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString("D2") + "_" + DateTime.Now.Day.ToString("D2") + " " + DateTime.Now.Hour.ToString("D2") + "_" + DateTime.Now.Minute.ToString("D2");
				else //gdy w nazwie pliku jest 8 cyfr to nazwa pliku jest nrKolektora i nie ma dat itp
					save.FileName = nrKolektoraDoDomyslnejNazwy;
			}
			catch
			{			
			}
			// FilterIndex is 1-based and matches the four writer branches below.
			save.Filter = "HydroCal csv|*.csv|HydrolinkOnline zasoby|*.xlsx|Office XML|*.xml|Weles 3 csv|*.csv";

			RegistryKey registry = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
			// The last format used is stored under this value; "1" is the default when the value
			// is missing.
			short filterIndex = Convert.ToInt16(registry.GetValue("defaultReadingsFormat", "1").ToString());
			save.FilterIndex = filterIndex;
			save.AddExtension = true;
			save.RestoreDirectory = true;
			save.Title = ed("langGdzieZapisacOdczyty");
			save.InitialDirectory = "C:/";
			if(save.ShowDialog() == DialogResult.OK)
			{
				// Turns the grid selection into the selection flags, so the writers export only
				// the selected rows.
				if(chZaznaczone.Checked)
				{
					for(int i = 0; i<gvOdczyty.RowCount ; i++)
					{
						if(gvOdczyty.Rows[i].Selected)
						gvOdczyty[colZaznaczony, i].Value = true;
						else
						gvOdczyty[colZaznaczony, i].Value = false;
						
					}
				}
				if (save.FilterIndex == 1) 
					ZapiszWlasnyFormatOdczytow(save.FileName);
				else
				if (save.FilterIndex == 2) 
					Zapisz_Hydrolink_XLSX(save.FileName);
				else
				if (save.FilterIndex == 3) 
					ZapiszOdczytyXML(save.FileName);
				else
					if (save.FilterIndex == 4) 
						ZapiszWeles3(save.FileName);
						
				registry.Close(); registry = Registry.CurrentUser.OpenSubKey(kluczRejestru, true); // Mono: FWybierzMiesiac closing its handle of this key ends this one
				registry.SetValue("defaultReadingsFormat", save.FilterIndex.ToString());
				registry.Close();


					// Without a protocol panel nothing is validated and no mail is offered. With
					// one, the readings are checked; on success the user is asked about mail, and
					// on failure the errors are shown. The file is already on disk in both cases.
					bool fileSaveOK = true; //jest na dysku, nie błędy walidacji
					bool sendMailAction = true;
				ValidationFlags validFlags = new ValidationFlags();
					if (ProtocolsControl != null) 
					{
						validFlags = ValidateReadings(ProtocolsControl.M4());
					}

					if (ProtocolsControl == null || validFlags.OK()) 
					{
						fileSaveOK = true;
						if (ProtocolsControl != null) sendMailAction = (MessageBox.Show("Czy wysłać wiadomości z listami do zdefiniowanych odbiorców?","UWAGA!",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
						else sendMailAction = false;
					}
					else
					{
						MessageBox.Show("Wykryto błedy walidacji:\n\n" + validFlags.ToString(),"UWAGA!",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						fileSaveOK = false;
					}

				// Only a successful save under a selected protocol updates its record, with the
				// record count, list file, output file, time and mail choice, after the end-info
				// dialog closes.
				if (wybranyProtokolID != null && fileSaveOK)
				{
				//zaktualizujemy ilosc odczytow zapisanych, nazwe wysłanego pliku w bazie
					{
						ProtocolsDatabase.FEditEndInfo f = new ProtocolsDatabase.FEditEndInfo(ProtocolsControl.gvProtokoly);
						f.ShowDialog();
						ProtocolsControl.UpdateCurrentRecordInfo(validFlags.liczbaRekordow, plikAktualnejListy.Trim(), save.FileName, DateTime.Now, sendMailAction);
					}

					
				}

			}
			save.Dispose();
			save = null;

			}
			finally
			{
			chPauzaPrzypisan.Enabled = true;
			chPauzaPrzypisan.Checked = temp;

			blokadaWyjsciaTrwaZapisOdczytow = false;
			}
		}

		private void btZapiszWlasnyFormatOdczytow_Click(object sender, System.EventArgs e)
		{
			// Saving goes ahead when the grid has rows, or when the developer box holds exactly
			// this code.
			if (tbOdblokowanieDev.Text.CompareTo("7788")==0 || gvOdczyty.Rows.Count > 0) ZapiszOdczyty();
		}

		private void btCzyscSpozaListy_Click(object sender, System.EventArgs e)
		{
			gvSpozaListy.Rows.Clear();
		}


		private void btZapiszSpozaListy_Click(object sender, System.EventArgs e)
		{
		// Writes the unmatched grid: header texts joined by three spaces, then each row's cells
		// joined by ';', with empty cells left blank.
		if(gvSpozaListy.Rows.Count > 0)
		{
			SaveFileDialog save = new SaveFileDialog();
			save.DefaultExt = "csv";
			save.Filter = ed("langOutlistedRadings") + " (*.csv)|*.csv|All files (*.*)|*.*";
			save.AddExtension = true;
			save.RestoreDirectory = true;
			save.Title = ed("langPlaceToSaveOutlisted");
			save.InitialDirectory = "C:/";

			if(save.ShowDialog() == DialogResult.OK)
			{
				string eksport = "";
				foreach (DataGridViewColumn col in gvSpozaListy.Columns)
				{
					eksport = eksport + col.HeaderText + "   ";
				}
				eksport = eksport.Substring(0,eksport.Length-3) + Environment.NewLine;
				foreach (DataGridViewRow row in gvSpozaListy.Rows)
					{
						foreach (DataGridViewCell cell in row.Cells)
						{
							if (cell.Value != null)
							{
								eksport = eksport + cell.Value.ToString();
								if (cell.ColumnIndex < gvSpozaListy.ColumnCount-1) eksport = eksport + ";";
							}
							else
							{
								if (cell.ColumnIndex < gvSpozaListy.ColumnCount-1) eksport = eksport + ";";
							}
						}
						eksport = eksport + Environment.NewLine;
					}

				eksport = eksport.Substring(0,eksport.Length-1) + Environment.NewLine;

				TextWriter streamWriter = new StreamWriter(save.FileName);
	
				streamWriter.Write(eksport);
				streamWriter.Close();
			}
			save.Dispose();
			save = null;
		}
		}

		/// <summary>
		/// Rebuilds the whole text from an empty builder until one pass completes without an
		/// exception. Any error during a pass causes a fresh attempt, so the loop ends only after a
		/// clean pass. The first line is "RAW".
		/// </summary>
		private void ZapiszBuforRAW(string SciezkaPliku)
		{
			StringBuilder eksport = new StringBuilder("");

			bool retry = false;
			while (!retry)
			{
				try
				{
					eksport.Length = 0;
					eksport.Append(@"RAW " + Environment.NewLine);
					for (int i=0; i<comm.listaOdczytow.Count; i++)
					{						
						eksport.Append(comm.listaOdczytow[i].ToString());						
						eksport.Append(Environment.NewLine);
					}
					retry = true;
				}
				catch
				{
				}
			}

			TextWriter streamWriter = new StreamWriter(SciezkaPliku);
			streamWriter.Write(eksport);
			streamWriter.Close();
		}
		private void vtZapiszBufor_Click(object sender, EventArgs e)
		{
			SaveFileDialog save = new SaveFileDialog();
			save.DefaultExt = "csv";
			save.Filter = "Odczyty (*.raw)|*.raw|All files (*.*)|*.*";
			save.AddExtension = true;
			save.RestoreDirectory = true;
			save.Title = "Gdzie zapisać odczyty?";
			save.InitialDirectory = "C:/";
			if(save.ShowDialog() == DialogResult.OK)
			{				
				ZapiszBuforRAW(save.FileName);
			}
			save.Dispose();
			save = null;
		}

		/// <summary>
		/// Runs on every text change. Checks using Contains fire on each keystroke while the code
		/// is present in the text; CompareTo checks fire only when the whole text equals the code.
		/// </summary>
		private void tbOdblokowanieDev_TextChanged(object sender, EventArgs e)
		{

			if (tbOdblokowanieDev.Text.Contains("sendtestmail"))
			{
				SendTestMail();
			}

            if (tbOdblokowanieDev.Text.Contains("7312")) //super admin hydrocalm4
            {
                hydrocalM4Control1.SetSuperAdminMode(true);
				SetKeyTypesAvailable(true);
				adminHydrolinkOnline = true;
				MessageBox.Show("detailed imap readings report enabled");

            }

			if (tbOdblokowanieDev.Text.Contains("watch"))
			{
				string userInput = Prompt.ShowDialog("Podaj numer/y wmbus (rozdzielone przecinkami)", "Namierzanie bufora z wiadomością");
				// Adds each non-empty, trimmed, comma-separated number to NumberListForSearch and
				// reports how many were added.
				string[] parsedInput = userInput.Split(',');
				int iLicznikNumerow = 0;

				foreach (string numer in parsedInput)
				{
					string trimmedNumer = numer.Trim();
					// Dodajemy numer tylko, jeśli nie jest pusty po przycięciu
					if (trimmedNumer.Any())
					{
						NumberListForSearch.Add(trimmedNumer);
						iLicznikNumerow++;
					}
				}


				MessageBox.Show(String.Format("Dodano numerów: {0}", iLicznikNumerow));

			}

			if (tbOdblokowanieDev.Text.IndexOf("debug") > -1)
			{
                // The debug window opens only while wyswietlono_okno_debug is false; this handler
                // never sets that flag.
                if (!wyswietlono_okno_debug) {
					DEBUG_window f = new DEBUG_window(comm, this);
					f.Show();
				}
			}
			if (tbOdblokowanieDev.Text.Contains("7788") || tbOdblokowanieDev.Text.Contains("4444"))
			{
				btPortalSend.Visible = true;
			}


			if (tbOdblokowanieDev.Text.CompareTo("7788moc") == 0) panelMoc.Visible = true;
			if (tbOdblokowanieDev.Text.CompareTo("czas")  == 0) 
			{
				nudInterwal.Minimum = 1;
				labWersjaProgramu.Text = labWersjaProgramu.Text + ".";
			}
			if (tbOdblokowanieDev.Text.CompareTo("77885234") == 0) panZakryj.Visible = false;
			
			if (tbOdblokowanieDev.Text.CompareTo("dekoder") == 0)
			{
				wyswietlajZdekodowane = true;
				MessageBox.Show("view unencrypted data = on");
			}
						
			// The three import codes close the port the same way as cmdClose_Click. They show the
			// abort button and run DoEvents so the form repaints before the import call blocks,
			// and they reset the abort flag; they differ only in the call made at the end.
			if (tbOdblokowanieDev.Text.CompareTo("wczytajbufory")==0)
			{
				//przerwa w komunikacji z kolektorami na czas importowania buforow
				if (comm.ClosePort()) 
				{
					cmdOpen.Enabled = true;
					cmdClose.Enabled = false;
					btPortRefresh.Enabled = true;
		
					picAntena.Visible = false;
			
					timerSprawdzaniePortu.Enabled = false;
			
			
					rtbDisplay.AppendText("Port closed at " + DateTime.Now + "\n");
					rtbDisplay.ScrollToCaret();
				}

				btPrzerwijImportZBuforaLapacza.Visible = true;
				Application.DoEvents();

				comm.przerwijImportBuforow = false;
				comm.WczytajBufory_z_txt_lapaczaPakietow(false);
			}

			if (tbOdblokowanieDev.Text.CompareTo("inject") == 0)
			{
				//przerwa w komunikacji z kolektorami na czas importowania buforow
				if (comm.ClosePort()) 
				{
					cmdOpen.Enabled = true;
					cmdClose.Enabled = false;
					btPortRefresh.Enabled = true;
		
					picAntena.Visible = false;
			
					timerSprawdzaniePortu.Enabled = false;
			
			
					rtbDisplay.AppendText("Port closed at " + DateTime.Now + "\n");
					rtbDisplay.ScrollToCaret();
				}

				btPrzerwijImportZBuforaLapacza.Visible = true;
				Application.DoEvents();

				comm.przerwijImportBuforow = false;
				comm.InjectReadings();
			}
			
			// Turns on factory mode and the extra controls. It creates the protocol panel if none
			// exists yet and switches to the readings tab.
			if (tbOdblokowanieDev.Text.Contains("prgBM@1"))
			{
				comm.trybFabryki = true;
				btQR.Visible = true;
				
                hydrocalM4Control1.SetSuperAdminMode(true);
				SetKeyTypesAvailable(true);
				RefreshControlsForDeviceChanged();

				btPrgDodawanie.Visible = true;

				if (ProtocolsControl == null) {
					ProtocolsControl = new ProtocolsList();
					this.Controls.Add(ProtocolsControl);
					ProtocolsControl.BringToFront();
					tabProgram.SelectTab(tabOdczyt);
				}
			}
			if (tbOdblokowanieDev.Text.Contains("6623"))
			{
			DekodujStatusDlaHydrocalM4 = true;
			MessageBox.Show("M4 status decoding enabled");
			}
			

			if (tbOdblokowanieDev.Text.CompareTo("wczytajpowoli")==0)
			{
				//przerwa w komunikacji z kolektorami na czas importowania buforow
				if (comm.ClosePort()) 
				{
					cmdOpen.Enabled = true;
					cmdClose.Enabled = false;
					btPortRefresh.Enabled = true;
		
					picAntena.Visible = false;
			
					timerSprawdzaniePortu.Enabled = false;
			
			
					rtbDisplay.AppendText("Port closed at " + DateTime.Now + "\n");
					rtbDisplay.ScrollToCaret();
				}

				btPrzerwijImportZBuforaLapacza.Visible = true;
				Application.DoEvents();

				comm.przerwijImportBuforow = false;
				comm.WczytajBufory_z_txt_lapaczaPakietow(true);
			}
			
		}

		/// <summary>
		/// Linear membership test over the whole array; an empty array gives false.
		/// </summary>
		private bool jestWZbiorze(int[] lista, int rekord)
		{
			bool wynik = false;
			for (int i=0; i<lista.Length; i++)
			{
				if (lista[i] == rekord) wynik = true;
			}
			return wynik;
		}
		private void btUsunWodomierz_Click(object sender, EventArgs e)
		{
			if (gvLista.Rows.Count>0)
			{
				// In this mode the current row is removed from the grid only, after confirmation,
				// and no file is written.
				if (chBmetersMode.Checked)
				{
					if (MessageBox.Show(ed("langCzyNapewnoUsunac"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					gvLista.Rows.Remove(gvLista.CurrentRow);
				}
				else
				if (plikAktualnejListy.Length>0)
				if (chNiePytaj.Checked || MessageBox.Show(ed("langCzyNapewnoUsunac"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{

					// zapis do zmiennej rekordow, ktore maja byc skasowane, naduzywamy zmiennej skasowaneRekordy i plikiAktualnejListy
					int ileZaznaczonychDoUsuniecia = gvLista.SelectedRows.Count;
					int[] indeksyZaznaczonychDoUsuniecia = new int[ileZaznaczonychDoUsuniecia];

					// Tracks the smallest selected index to place the cursor after the reload.
					// Selecting rows 5 and 2 gives 2.
					int nrPierwszegoUsunietego = 999999999;
					for (int i=0; i<ileZaznaczonychDoUsuniecia; i++)
					{
						indeksyZaznaczonychDoUsuniecia[i] = gvLista.SelectedRows[i].Index;
						if (gvLista.SelectedRows[i].Index < nrPierwszegoUsunietego) nrPierwszegoUsunietego = gvLista.SelectedRows[i].Index;
					}

					// Rewrites the list file in the same layout as Zapisz, but prefixes column 0
					// of each selected row with '#'. Earlier deletions are appended after the
					// rows, so none are lost.
					StringBuilder eksport = new StringBuilder("");
					if (chHasloZapisujZLista.Checked)
					{
						eksport.Append(edNazwaListy.Text + "|" + comm.hasloDoUzywania().ByteToHexWithoutSpace() + Environment.NewLine);
					}
					else eksport.Append(edNazwaListy.Text + Environment.NewLine);
					foreach (DataGridViewColumn col in gvLista.Columns)
					{
						eksport.Append(col.HeaderText + "   ");
					}
					eksport.Remove(eksport.Length-3,3);
					eksport.Append(Environment.NewLine);
					foreach (DataGridViewRow row in gvLista.Rows)
					{
						foreach (DataGridViewCell cell in row.Cells)
						{
							if (jestWZbiorze(indeksyZaznaczonychDoUsuniecia,cell.RowIndex) && cell.ColumnIndex == 0) eksport.Append("#");
							if (cell.Value != null)
							{
								eksport.Append(cell.Value.ToString());
								if (cell.ColumnIndex < gvLista.ColumnCount-1) eksport.Append(";");
							}
							else
							{
								if (cell.ColumnIndex < gvLista.ColumnCount-1) eksport.Append(";");
							}
						}
						eksport.Append(Environment.NewLine);
					}
					eksport.Append(skasowaneRekordy + Environment.NewLine);

					TextWriter streamWriter = new StreamWriter(plikAktualnejListy);
					streamWriter.Write(eksport);
					streamWriter.Close();
					bylaZmiana = false;

					skasowaneRekordy = "";
					// Reloads the grid from the rewritten file: '#' lines go back into
					// skasowaneRekordy and the others become rows.
					gvLista.Rows.Clear();
					string filename = plikAktualnejListy;
					try
					{
					using (StreamReader sr = new StreamReader(filename))
					{
						String line;
						string [] linia;
						// Skips the list-name line and the column-header line.
						String naglowek = sr.ReadLine();
						String naglowek2 = sr.ReadLine();
						while ((line = sr.ReadLine()) != null)
						{
							if (line == null) break; // co za bzdura: while bez znaczenia skoro jest do nawiasu jest sprawdzenie if, no chyba ze to wyjscie w przypadku pustej linijki na koncu pliku
							if (line == "") continue; //drop this iterration of while and start another
							linia = line.Split(";".ToCharArray());
							if (linia[0].Length>0 && linia[0].Substring(0,1) == "#") 
							{
								skasowaneRekordy = skasowaneRekordy + line + Environment.NewLine;
							}
							else
							{
								// Each kept line needs at least eight fields; a shorter one
								// throws, the message below is shown, and the grid keeps the rows
								// loaded so far.
								gvLista.Rows.Add(new object[] { linia[0], linia[1], linia[2], linia[3], linia[4], linia[5], linia[6], linia[7]});
							}
							
						}
					}
					}
					catch (Exception exception)
					{
						MessageBox.Show(ed("langOperacjaNieudana"),exception.ToString());
					}

					if (gvLista.Rows.Count != 0)
					{
						// If the first deleted row was the last one, the cursor moves up one. With
						// 10 rows and index 9 deleted, 9 rows remain and the cursor goes to index
						// 8.
						if (nrPierwszegoUsunietego>gvLista.Rows.Count-1) nrPierwszegoUsunietego--;
						gvLista.CurrentCell = gvLista[colZarzadzanieNrWodomierza, nrPierwszegoUsunietego];
						
					}
					SprawdzPowtarzalnoscRekordow(false);

				}
				else
				{
				}
				else
				{
					// Deleting is refused until the list has been saved to a file.
					MessageBox.Show(ed("langNieWolnoUsuwacBezZapisu"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		public void btZapisz_Click(object sender, EventArgs e)
		{
			Zapisz();
		}

		private void Zapisz()
		{
			// Writes the list name, with the password as hex when that option is checked, then the
			// headers, each row with cells joined by ';' and empty cells blank, and finally the
			// deleted '#' lines.
			if (plikAktualnejListy.Length>0 )
			{
				StringBuilder eksport = new StringBuilder("");
				if (chHasloZapisujZLista.Checked)
				{
					eksport.Append(edNazwaListy.Text + "|" + comm.hasloDoUzywania().ByteToHexWithoutSpace() + Environment.NewLine);
				}
				else
				{
					eksport.Append(edNazwaListy.Text + Environment.NewLine);
				}
				foreach (DataGridViewColumn col in gvLista.Columns)
				{
					eksport.Append(col.HeaderText + "   ");
				}
				eksport.Remove(eksport.Length-3,3);  // aby nie wyrzucal \r\n
				//we wszystkich przypadkach blokujemy potem dopisania nowych wodomierzy, a ta linia zostanie wyrzucona i nie
				//zostanie wczytana przy nastepnym wczytywaniu
				if (blokadaSortowania) eksport.Append(" SortOFF");
				eksport.Append(Environment.NewLine);
				foreach (DataGridViewRow row in gvLista.Rows)
				{
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Value != null)
						{
							eksport.Append(cell.Value.ToString());
							if (cell.ColumnIndex < gvLista.ColumnCount-1) eksport.Append(";");
						}
						else
						{
							if (cell.ColumnIndex < gvLista.ColumnCount-1) eksport.Append(";");
						}
					}
					eksport.Append(Environment.NewLine);
				}
				eksport.Append(skasowaneRekordy + Environment.NewLine);

				TextWriter streamWriter = new StreamWriter(plikAktualnejListy);
				streamWriter.Write(eksport);
				streamWriter.Close();
				// Clears the change flag and shows the saved label until the timer's next tick
				// hides it.
				bylaZmiana = false;
				labZapisano.Visible = true;
				timerZapisKomunikat.Enabled = true;
			}
			else
			{
				// A list that was never saved has no path yet, so the user is told and sent
				// through ZapiszListe instead.
				MessageBox.Show(ed("langListaNieBylaJeszczeZapisana"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ZapiszListe();
			}
			
		}

		private void timerZapisKomunikat_Tick(object sender, EventArgs e)
		{
			labZapisano.Visible = false;
			timerZapisKomunikat.Enabled = false;
		}

		private void btOdzyskSkasowanych_Click(object sender, EventArgs e)
		{
			// Opens the recovery form only when deleted records exist, then checks the list for
			// duplicates.
			if (skasowaneRekordy.Length>0)
			{
				formOdzyskajDane f = new formOdzyskajDane(this);
				f.ShowDialog();
				f.Dispose();
				SprawdzPowtarzalnoscRekordow(true);
			}
			else
			{
				MessageBox.Show(ed("langNieMaUsunietych"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		
	}
}
