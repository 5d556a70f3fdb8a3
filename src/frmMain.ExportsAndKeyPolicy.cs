/*
 * Exports and transmits collected meter readings and manages the AES key policy on the main form.
 * Readings held as hex strings in comm.listaOdczytow are matched against rows of odczytyTab and
 * written as text lines, sent as byte packets through Buffer2Portal, or rendered as paged QR codes
 * into a PDF. Encrypted packets are decoded by trying a list of keys in order until the decrypted
 * part starts with 0x2F 0x2F. The key-type combo box sets comm.keyPolicy, which
 * GenerateAesKeyForPolicy maps to a concrete key, and a lock button keeps that combo disabled
 * except right after the user confirms.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Management;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.Common;
using System.Net.NetworkInformation;


using PCComm.Common;
using PCComm.Helpers;
using PCComm.Models;
using PCComm.QrGenerator;
using PCComm.TX4Configuration;
using PCComm.TX4Configuration.Model;

namespace PCComm {
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes one ^SCDATA line for each table row whose radio number matches the first 8
		/// characters of a stored reading, using only the first match per row. Returns the number
		/// of lines written, 0 when nothing matched (no file is written then), or -1 if any step
		/// throws. The comm.wysylkaBuforaNaSerwer flag stays raised for the whole scan and is
		/// cleared on both the normal and the exception path.
		/// </summary>
		private int ZapiszOdczytyC2(string sciezkaPliku)
		{
			try
			{
				comm.wysylkaBuforaNaSerwer = true;
				int wyslane = 0;
				var txt = new StringBuilder("");
				// online text format
				for(int i = 0; i < odczytyTab.Rows.Count; i++)
				{
					// and for every remaining row
					for(var j = 0; j < comm.listaOdczytow.Count; j++)
					{
						// get the data record

						var str = comm.listaOdczytow[j].ToString();
						// The table cell is trimmed but the stored reading is not, so its first 8
						// characters must match exactly.
						if(str.Substring(0, 8) == odczytyTab.Rows[i][odczytyRadio.Index].ToString().Trim())
						{
							wyslane++;
							// edit the byte data copied from W&M CM
							//^SCDATA: "WMBUS",1493136982,53988,-99,1,"161E3813453674113D8CACBE06A38F7FC2EF540C778120EA89FDD41ECE945665F379C95913C8E20D6473FABC229D960189BC757DFF2F4D2B17FA5D06BB29CE3012A3BC598CC07E9A3020CE5E91F19907C0AA51C720E73131B3"
							txt.Append("^SCDATA: \"WMBUS\",1493136982,53988,-99,");
							// Characters from index 69 onward are the hex packet. Its first byte
							// is written as a decimal field and the rest of the hex becomes the
							// quoted payload, so a tail "5A0102" yields 90,"0102". The fields
							// before it are the same fixed text on every line.
							var hex = str.Substring(69, str.Length - 69);
							var data = Converters.HexToByte(hex);
							var suffix = data[0]; // signal strength
							// append remaining string
							txt.Append(suffix + ",\"" + hex.Substring(2, hex.Length - 2) + "\"\r\n");
							break;
						}
					}
				}
				comm.wysylkaBuforaNaSerwer = false;
				if(txt.Length > 0)
				{
					// Overwrites any existing file, using code page 1250.
					var str1 = new StreamWriter(sciezkaPliku, false, System.Text.Encoding.GetEncoding(1250));
					str1.Write(txt);
					str1.Close();
					return wyslane;
				}
				return wyslane;
			}
			catch
			{
				comm.wysylkaBuforaNaSerwer = false;
			}
			return -1;
		}

		/// <summary>
		/// Converts every stored reading to raw bytes (the hex after position 69), appends the
		/// readings held in comm.kamstrupBuffer, and sends the whole list in one call, showing the
		/// returned status. comm.blokadaStosu is true only while the reading list is enumerated and
		/// is released in finally, so a failed conversion still unlocks it.
		/// </summary>
		private void btPortalSend_Click(object sender, EventArgs e)
		{
			// buffer all of processed data together
			// note that data buffer is copy
			comm.blokadaStosu = true;
			var buffer = new List<byte[]>();
			try
			{
				foreach (string reading in comm.listaOdczytow)
				{
					buffer.Add(Converters.HexToByte(reading.Substring(69, reading.Length - 69)));
				}
			}
			finally
			{
				comm.blokadaStosu = false;
			}

			buffer.AddRange(comm.kamstrupBuffer.GetAll().Select(x => x.Reading));

			// The record count in the subject covers both sources combined.
			MessageBox.Show("status transmisji: " + Buffer2Portal.SendEmailWithReadings("readings@walkby-portal.example", buffer, "WALKBY – Hydrocal – " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss, ") + buffer.Count + " records", "readings"));
		}

		/// <summary>
		/// The month dialog is shown modally before the export reads
		/// wybranaDataOdczytuDoZapisuPliku, selectedMonth and wybranaKolumna. The output is a
		/// tab-separated file with a header row and one line per table row, written as UTF-16 and
		/// overwriting any existing file.
		/// </summary>
		private void ZapiszWeles3(string sciezkaPliku)
		{
			var fwm = new FWybierzMiesiac(this, true, true);
			fwm.ShowDialog();

			var txt = new StringBuilder("");
			txt.Append("MIE\tNR\tTYP\tWAR\tDATA\n");
			foreach(DataRow drow in this.odczytyTab.Rows)
			{
				var date = this.wybranaDataOdczytuDoZapisuPliku.Year.ToString("D4") + "-" + this.wybranaDataOdczytuDoZapisuPliku.Month.ToString("D2") + "-" + this.wybranaDataOdczytuDoZapisuPliku.Day.ToString("D2");
				// Year 2000 is treated as no chosen date. The date then falls back to today, or to
				// the row's own timestamp when that has at least 10 characters, taken by position
				// from characters 0-3, 5-6 and 8-9.
				if(this.wybranaDataOdczytuDoZapisuPliku.Year == 2000)
				{
					var nowdate = DateTime.Now;
					date = nowdate.Year.ToString("D4") + "-" + nowdate.Month.ToString("D2") + "-" + nowdate.Day.ToString("D2");

					if(drow[this.odczytyDataCzas.Index].ToString().Trim().Length >= 10)
					{
						var dataodczytu = drow[this.odczytyDataCzas.Index].ToString().Trim();
						date = dataodczytu.Substring(0, 4) + "-" + dataodczytu.Substring(5, 2) + "-" + dataodczytu.Substring(8, 2);
					}
				}
				txt.Append(drow[this.odczytyID.Index].ToString().Trim() + "\t");
				// wybranaKolumna 0 writes the radio number; any other value writes the heat meter
				// number.
				if(wybranaKolumna == 0)
				{
					txt.Append(drow[this.odczytyRadio.Index].ToString().Trim() + "\t");
				}
				else
				{
					txt.Append(drow[this.odczytyCieplomierz.Index].ToString().Trim() + "\t");
				}
				txt.Append("CO\t");
				// selectedMonth 0 takes the current heat column, and 1 to 13 take the matching
				// history column. An empty cell is written as 0, and values are formatted N6,
				// which uses the current culture's separators. Any other selectedMonth leaves the
				// value empty but still writes the tab and the date.
				if(this.selectedMonth == 0) txt.Append((Convert.ToDouble((drow[this.odczytyCieplo.Index].ToString().Length > 0) ? drow[this.odczytyCieplo.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 1) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria1.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria1.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 2) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria2.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria2.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 3) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria3.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria3.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 4) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria4.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria4.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 5) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria5.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria5.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 6) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria6.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria6.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 7) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria7.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria7.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 8) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria8.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria8.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 9) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria9.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria9.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 10) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria10.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria10.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 11) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria11.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria11.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 12) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria12.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria12.Index] : 0)).ToString("N6"));
				else if(this.selectedMonth == 13) txt.Append((Convert.ToDouble((drow[this.odczytyCieploHistoria13.Index].ToString().Length > 0) ? drow[this.odczytyCieploHistoria13.Index] : 0)).ToString("N6"));
				txt.Append("\t");
				txt.Append(date+"\n");
			}
			StreamWriter sw = new StreamWriter(sciezkaPliku,false,Encoding.Unicode);
			sw.Write(txt);
			sw.Close();
		}

		/// <summary>
		/// Tries each key in order on a fresh copy of the packet. The bytes from
		/// encoded_data_start_index to the end are decrypted, with the access number at acc_index
		/// and header bytes 4-7, 8 and 9 passed along. The first key whose output starts with 0x2F
		/// 0x2F wins, and the whole packet with its decrypted tail is returned. An empty array
		/// means no key matched or the list was empty. A reported error also returns an empty array
		/// at once, without trying later keys.
		/// </summary>
		private byte[] Decode(byte[] pakiet, int encoded_data_start_index, long acc_index, List<byte[]> keys, Decryption.Manufacturer man = Decryption.Manufacturer.Bmeters)
		{
			foreach(var key in keys)
			{
				// Copying the packet for each key leaves the caller's packet and the next attempt
				// untouched by a wrong key.
				var data = new byte[pakiet.Length]; // copy
				for (int i = 0; i < pakiet.Length; i++)
				{
					data[i] = pakiet[i];
				}
				// OMS specific 
				var result = Decryption.DecodeAES128(Converters.subArray(data, encoded_data_start_index, data.Length-encoded_data_start_index),data[acc_index],new byte[] { data[4], data[5], data[6], data[7]}, data[8], data[9], key, man);
				if (result.ErrorMsg != null && result.ErrorMsg.Length > 0) {
					rtbDisplay.AppendText(result.ErrorMsg + "\n\n");
					return new byte[] { };
				}
				// replace decoded segment
				Array.Copy(result.Decoded, 0, data, encoded_data_start_index, data.Length-encoded_data_start_index);
				// Diagnostic output appears only when one of the two display flags is set.
				if(kontrolaDeszyfrowaniaOMS || pokazDeszyfrowanieLandis) rtbDisplay.AppendText(string.Format("decoded data, key: {0}, data: {1}\n",Converters.ByteToHex(key),Converters.ByteToHex(data)));
				// check
				if(data[encoded_data_start_index] == 0x2F && data[encoded_data_start_index+1] == 0x2F) return data;
			}
			return new byte[] {};
		}

		/// <summary>
		/// Ciphertext starts at byte 15 and the access number is byte 11, and the three keys are
		/// tried in the order added. On success the ref parameter is replaced by the decoded copy
		/// and true is returned; on failure pakiet is left as passed in.
		/// </summary>
		private bool LandisDecode(ref byte[] pakiet)
		{
			var data2Decode = pakiet;
			int encoded_data_start_index = 15;
			long acc_index = 11;
			// set encrypt keys
			var keys = new List<byte[]>();
			keys.Add(Converters.HexToByte(PCComm.Helpers.StaticValues.LANDIS_T330_KEY));
			// zero key
			keys.Add(new byte[16]);
			keys.Add(Converters.HexToByte(PCComm.Helpers.StaticValues.LANDIS_T230_KEY));

			var data = this.Decode(data2Decode, encoded_data_start_index, acc_index, keys, Decryption.Manufacturer.Landis);
			if(data.Length == 0) {
				return false;
			}
			// replace data end
			pakiet = data;
			return true;
		}

		/// <summary>
		/// Setting KeyChar to '\0' discards typed characters, so the value changes only by picking
		/// from the list.
		/// </summary>
		private void cbImapDomain_KeyPress(object sender, KeyPressEventArgs e) {
			e.KeyChar = '\0';
		}

		private void nudZasiegOdczytowOnline_ValueChanged(object sender, EventArgs e) {
			// Uses the singular only when the value is exactly 1.
			labReadingsRangeDays.Text = (nudZasiegOdczytowOnline.Value == 1 ? "dzień" : "dni");
		}

		/// <summary>
		/// Any existing instance is disposed and replaced, so DodawanieForm holds only the newest
		/// form.
		/// </summary>
		private void btPrgDodawanie_Click(object sender, EventArgs e)
		{
			if(DodawanieForm == null)
			{
				DodawanieForm = new AddRadioNumberForm(this);
			}
			else
			{
				DodawanieForm.Dispose();
				DodawanieForm = new AddRadioNumberForm(this);
			}
			DodawanieForm.Show();
		}

		/// <summary>
		/// ImageIndex doubles as the lock state, with 1 meaning unlocked. Clicking while unlocked
		/// locks the combo again. Clicking while locked asks for confirmation and, on Yes, enables
		/// the combo and opens its drop-down.
		/// </summary>
		private void btUnlockKeyType_Click(object sender, EventArgs e) {
			if(btUnlockKeyType.ImageIndex == 1) {
				btUnlockKeyType.ImageIndex = 0;
				cbKeyType.Enabled = false;
			} else {
				DialogResult result = MessageBox.Show("czy chcesz odbblokować wybór typu klucza?","Uwaga",MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
				if(result == DialogResult.Yes) {
					btUnlockKeyType.ImageIndex = 1;
					cbKeyType.Enabled = true;
					cbKeyType.DroppedDown = true;
				}
			}
		}

		/// <summary>
		/// Every selection change applies the policy and relocks the combo, so each unlock allows a
		/// single change.
		/// </summary>
		private void cbKeyType_SelectedIndexChanged(object sender, EventArgs e) {
			RefreshKeyPolicy();
			btUnlockKeyType.ImageIndex = 0;
			cbKeyType.Enabled = false;
		}

		private void cbKeyType_KeyPress(object sender, KeyPressEventArgs e) {
			e.KeyChar = '\0';
		}

		/// <summary>
		/// Index 1 maps to Individual and 2 to Additional. Anything else, including -1 for no
		/// selection, keeps Global.
		/// </summary>
		private void RefreshKeyPolicy() {
			comm.keyPolicy = KeyPolicy.Global;
			if(cbKeyType.SelectedIndex == 1) {
				comm.keyPolicy = KeyPolicy.Individual;
			} else if(cbKeyType.SelectedIndex == 2) {
				comm.keyPolicy = KeyPolicy.Additional;
			}
		}

		/// <summary>
		/// The third entry is offered only when all is true, and the selection resets to the first
		/// entry either way.
		/// </summary>
		public void SetKeyTypesAvailable(bool all) {
			cbKeyType.Items.Clear();
			cbKeyType.Items.Add("Global. klucz");
			cbKeyType.Items.Add("Indyw. klucz");
			if(all) {
				cbKeyType.Items.Add("Tajny klucz");
			}
			cbKeyType.SelectedIndex = 0;
		}

		/// <summary>
		/// Individual keys come from the first four serial bytes read little-endian: bytes 01 02 03
		/// 04 give 0x04030201 = 67305985. The serial needs at least 4 bytes for that case.
		/// </summary>
		private byte[] GenerateAesKeyForPolicy(KeyPolicy policy, byte[] serial) {
			switch(policy) {
				case KeyPolicy.Individual:
					return comm.GenerateAESKey((uint)(serial[0]+serial[1]*256L+serial[2]*65536L+serial[3]*16777216L));
				case KeyPolicy.Global:
					return comm.AES_Key;
				case KeyPolicy.Additional:
					return comm.BmetersCryptoHansaB;
				default:
					return comm.AES_Key;
			}
		}

		/// <summary>
		/// Copies the serial into both number fields and adds the entry before checking the key. If
		/// the key equals comm.BmetersCryptoHansaB, it returns false without storing it. Otherwise
		/// any stored key for that serial is replaced and the key file is saved, returning true.
		/// </summary>
		private bool M4Configured(M4Configuration configuration) {
			mtbNumerRadia.Text = configuration.Serial;
			mtbNrWodomierza.Text = configuration.Serial;
			AddThoTheList();

			if(configuration.Key.SequenceEqual(comm.BmetersCryptoHansaB))
				return false;

			// Only the first entry with this serial is removed before the new one is added.
			var keyItem = comm.ListaKluczy.FirstOrDefault(x => x.MeterNo == configuration.Serial);
			if(keyItem != null)
			{
				comm.ListaKluczy.Remove(keyItem);
			}

			comm.ListaKluczy.Add(new CommunicationManager.CieplomierzKlucz(configuration.Serial, configuration.Key));
			comm.ZapiszPlikKluczy();

			return true;
		}

		/// <summary>
		/// Collects column 2 of each selected grid row, with null becoming an empty string, then
		/// asks for a label and a PDF path. Up to 20 values are joined by ';' into one QR code per
		/// page. For example, 45 rows give 3 pages holding 20, 20 and 5 values, captioned 1/3 to
		/// 3/3.
		/// </summary>
		private void btQR_Click(object sender, EventArgs e) {
			int itemsPerPage = 20;
			var list = new List<string>();

			foreach (DataGridViewRow row in gvOdczyty.Rows)
			{
				if (!row.Selected) continue;
				list.Add(row.Cells[2].Value?.ToString() ?? "");
			}

			if(list.Count == 0) {
				MessageBox.Show("Zaznacz jakieś rekordy");
				return;
			}

			var saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "PDF|*.pdf";
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.OverwritePrompt = true;

			var defaultFileName = this.plikAktualnejListy;
			var baseFileName = "";

			try
			{
				// If the current list path cannot be parsed, the label and file name keep their
				// defaults.
				baseFileName = Path.GetFileNameWithoutExtension(defaultFileName);
				defaultFileName = baseFileName;
			}
			catch (Exception)
			{
				// ignored
			}
			// A typed label changes only the page caption; the suggested file name keeps the list
			// name plus a timestamp.
			var customBase = Prompt.ShowDialog(baseFileName, "Nazwa na etykiecie");
			if(customBase.Length > 0) baseFileName = customBase;
			defaultFileName += " " + DateTime.Now.ToString("yyyy-MM-dd HH_mm") + ".pdf";

			saveFileDialog.FileName = defaultFileName;

			if( saveFileDialog.ShowDialog() != DialogResult.OK) return;

			var combinedData = new PdfGenerator();

			var pageCount = (int) Math.Ceiling(list.Count / (double)itemsPerPage);
			var itemNumber = 1;
			for (var page = 0; page < pageCount; page++)
			{
				var values = list
					.Skip(page * itemsPerPage)
					.Take(itemsPerPage);
				var itemCount = values.Count();
				var combined = string.Join(";", values);
				var qrDataBitmap = QrGenerator.QrGenerator.RenderQRCode(combined);

				combinedData.AddPage(qrDataBitmap, string.Format("{0}/{1}", itemNumber++, pageCount), string.Format("{0} ILOŚĆ: {1}", baseFileName, itemCount));
			}
			combinedData.SaveToFile(saveFileDialog.FileName);
		}

		/// <summary>
		/// Marks the OS obsolete and warns when its name contains any listed entry, including
		/// "Unknown", which OS_Name returns when detection fails.
		/// </summary>
		private void ShowMessageForOldSystems() {
			string osname = frmMain.OS_Name();
			var unsupportedSystems = new List<string>(){"Windows XP","Windows 2003","Windows Vista","Windows 2008", "Unknown"};
			if(unsupportedSystems.Any(x => osname.Contains(x))){
				obsoleteOS = true;
				MessageBox.Show(ed("langDeprecatedOS"));
			}
		}

		/// <summary>
		/// Asks WMI for the OS caption and returns the first result. If WMI throws or returns
		/// nothing, it falls back to the registry ProductName, and returns "Unknown" when that also
		/// fails or is absent.
		/// </summary>
		private static string OS_Name()
		{
			try
			{
				using (var searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Caption FROM Win32_OperatingSystem"))
				{
					using (var results = searcher.Get())
					{
						foreach (ManagementObject item in results)
						{
							using (item)
							{
								// The using block disposes the management object even though the
								// method returns from inside it.
								return item["Caption"]?.ToString() ?? "Unknown";
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// ignored, try fallback
			}

			try
			{
				return Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName", "Unknown")?.ToString() ?? "Unknown";
			}
			catch
			{
				return "Unknown";
			}
		}

		/// <summary>
		/// Sends a message with no attachments.
		/// </summary>
		private void SendTestMail() {
			Mailer.sendMailWithFiles("tester@mail.example", new string[0], "test", "test");
		}

		private void btKamstrupKeysClear_Click(object sender, System.EventArgs e)
		{
			// ask first
			if(MessageBox.Show(ed("langKamstrupKeysClearPrompt"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// list clear
				comm.kamstrupKeys.Clear();
				// Runs only after the user answers Yes, so the displayed counter matches the
				// emptied list.
				RefreshKamstrupKeysCounter();
			}
		}

		/// <summary>
		/// Components are disposed only on an explicit dispose, not from a finalizer, and the base
		/// form is always disposed afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
