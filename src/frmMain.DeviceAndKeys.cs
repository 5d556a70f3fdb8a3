/*
 * Keeps the main form's controls and the shared comm object in step with the chosen device type,
 * the AES key entry and the key files. RefreshControlsForDeviceChanged and the unit helpers
 * (aktualizujDopuszczalneOpcje, then aktualizujJednostki) show or hide panels and set the
 * comm.wybrano* flags that describe the selected device. Other handlers manage the AES key text
 * box, load, create and save .keys files, and open or close the IR port. They also run fixed test
 * frames through comm.ObslugaPrzerwania and unpack packed date and time bytes into DateTime
 * values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PCComm
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Each branch sets all five comm.wybrano* flags, so exactly one is true afterwards. If no
		/// device radio is checked, the flags and panels keep their old state, but grIRattract is
		/// still hidden and labPrognoza is still recalculated.
		/// </summary>
		private void RefreshControlsForDeviceChanged()
		{
			// Hidden first so that only the HydrosplitM3 branch can show it again.
			grIRattract.Visible = false;
			if (rbTXE1_1.Checked || rbTXE1_1OMS.Checked)
			{
                grPrognozaBaterii.Visible = true;
				btShowHydroSplitSettings.Visible = false;
				pan_TXH.Visible = false;
				grExtended_Hydrosonis.Visible = false;
				grDaneDodatkowe.Visible = true;
				grExtendedConfig_M3.Visible = false;
				comm.wybranoHydrosplitM3 = false;
				comm.wybranoQualcosonic = false;
				comm.wybranoTXH = false;

				panelTXE.Visible = true;
				rbKWh.Checked = true;
				rbGJ.Visible = false;
				rbHydroCal.Visible = false;

				rbHydroSplit1.Visible = false;
				rbHydroSplit10.Visible = false;
				rbHydroSplit100.Visible = false;
				rbHydroSplitCustom.Visible = false;
				cbHydroSplitVersion.Visible = false;
				// Both TXE variants share the panel and kWh choice above; only the unit display
				// and the TXE/TXEOMS flag pair differ.
				if(rbTXE1_1OMS.Checked)
                {
					grJednostkaPomiaru.Visible = false;
					labJednostki.Visible = false;

					panTXEOMSJednostki.Visible = true;
					comm.wybranoTXEOMS = true;
					comm.wybranoTXE = false;
					// Sets labLitry from the OMS unit combo box, where plain TXE sets a fixed
					// "kWh" below.
					aktualizujJednostki();

				}
				else
                {
					labLitry.Text = "kWh";
					grJednostkaPomiaru.Visible = true;
					labJednostki.Visible = true;

					panTXEOMSJednostki.Visible = false;
					comm.wybranoTXEOMS = false;
					comm.wybranoTXE = true;

				}
			}
			else if (rbTXH.Checked)
			{
                grPrognozaBaterii.Visible = true;
				panTXEOMSJednostki.Visible = false;
				btShowHydroSplitSettings.Visible = true;
				pan_TXH.Visible = true;
				grExtended_Hydrosonis.Visible = false;
				grDaneDodatkowe.Visible = true;
				grExtendedConfig_M3.Visible = false;
				comm.wybranoHydrosplitM3 = false;
				comm.wybranoQualcosonic = false;
				comm.wybranoTXE = false;
				comm.wybranoTXH = true;
				comm.wybranoTXEOMS = false;
				panelTXE.Visible = false;
				rbGJ.Visible = true;
				rbHydroCal.Visible = true;
				rbHydroSplit1.Visible = true;
				rbHydroSplit10.Visible = true;
				rbHydroSplit100.Visible = true;
				rbHydroSplitCustom.Visible = true;
				cbHydroSplitVersion.Visible = true;
			}
			else if (rbHydrosplitM3.Checked)
			{
				grIRattract.Visible = true;
                grPrognozaBaterii.Visible = false;
				panTXEOMSJednostki.Visible = false;
				btShowHydroSplitSettings.Visible = false;
				pan_TXH.Visible = false;
				grExtended_Hydrosonis.Visible = false;
				grDaneDodatkowe.Visible = false;
				grExtendedConfig_M3.Visible = true;
				comm.wybranoHydrosplitM3 = true;
				comm.wybranoQualcosonic = false;
				comm.wybranoTXE = false;
				comm.wybranoTXH = false;
				comm.wybranoTXEOMS = false;
				panelTXE.Visible = false;
				rbGJ.Visible = true;
				rbHydroCal.Visible = false;
				rbHydroSplit1.Visible = false;
				rbHydroSplit10.Visible = false;
				rbHydroSplit100.Visible = false;
				rbHydroSplitCustom.Visible = false;
				cbHydroSplitVersion.Visible = false;

				// In factory mode, picking this device also forces encryption on and selects key
				// type index 2.
				if (comm.trybFabryki)
				{
					chSzyfrowanie.Checked = true;
					cbKeyType.SelectedIndex = 2;
				}
			}
			else if (rbHydrosonis.Checked)
			{
                grPrognozaBaterii.Visible = false;
				panTXEOMSJednostki.Visible = false;
				btShowHydroSplitSettings.Visible = false;
				pan_TXH.Visible = false;
				grExtended_Hydrosonis.Visible = true;
				grDaneDodatkowe.Visible = false;
				grExtendedConfig_M3.Visible = false;
				comm.wybranoQualcosonic = true;
				comm.wybranoHydrosplitM3 = false;
				comm.wybranoTXE = false;
				comm.wybranoTXH = false;
				comm.wybranoTXEOMS = false;
				panelTXE.Visible = false;
				rbGJ.Visible = true;
				rbHydroCal.Visible = true;
				rbHydroCal.Checked = true;
				rbHydroSplit1.Visible = false;
				rbHydroSplit10.Visible = false;
				rbHydroSplit100.Visible = false;
				rbHydroSplitCustom.Visible = false;
				cbHydroSplitVersion.Visible = false;
			}

			// Runs last on every call, whichever branch was taken.
			labPrognoza.Text = liczZywotnosc();

		}

		private void rbHydroSplit10_CheckedChanged(object sender, EventArgs e)
		{
			// Rebuilds the whole device-dependent layout rather than adjusting only the HydroSplit
			// controls.
			RefreshControlsForDeviceChanged();
		}

		/// <summary>
		/// Runs once per start: restores the neutral grey on przyciskDoZgaszenia and stops itself.
		/// </summary>
		private void timerZgasPrzycisk_Tick(object sender, EventArgs e)
		{
			przyciskDoZgaszenia.BackColor = Color.FromArgb(224,224,224);
			timerZgasPrzycisk.Enabled = false;
		}

		/// <summary>
		/// Removes every character that is not a hex digit, in either case. Because each removal
		/// reassigns Text, the handler can be re-entered before this loop ends.
		/// </summary>
		private void tbKeyAES_TextChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < tbKeyAES.Text.Length; ) 
			{
				if ((tbKeyAES.Text.ToUpper()[i] >= 'A' && tbKeyAES.Text.ToUpper()[i] <= 'F') ||
                    (tbKeyAES.Text.ToUpper()[i] >= '0' && tbKeyAES.Text.ToUpper()[i] <= '9')) i++;
			    else tbKeyAES.Text = tbKeyAES.Text.Remove(i, 1);
			}


            // 32 hex digits make a full 16-byte key. A shorter entry is shown in red, but it is
            // still used.
            if (tbKeyAES.Text.Length < 32)
            {
                tbKeyAES.BackColor = Color.Red;
                tbKeyAES.ForeColor = Color.White;
            }
            else
            {
                tbKeyAES.BackColor = Color.White;
                tbKeyAES.ForeColor = Color.Black;
            }

            // Puts the caret at the end, because reassigning Text moves it.
            tbKeyAES.Select(tbKeyAES.Text.Length, 0);
            // Short keys are padded with leading zeros, so "1A" becomes 30 zeros followed by "1A",
            // a key whose last byte is 0x1A and the other 15 bytes are zero.
            comm.AES_Key = Converters.HexToByte(tbKeyAES.Text.PadLeft(32, '0'));
		}

		private void btWybierzPlikKluczyAES_Click(object sender, EventArgs e)
		{
			// OverwritePrompt is off because the dialog is used to pick an existing key file as
			// well as to name a new one.
			var fileDialog = new SaveFileDialog 
			{
				DefaultExt = ".keys",
				Filter = "keys (*.keys)|*.keys|All files (*.*)|*.*",
				AddExtension = true,
				RestoreDirectory = true,
				Title = ed("langWybierzPlikDoAES"),
				InitialDirectory = @"C:/",
				OverwritePrompt = false,
			};
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				comm.PlikKluczyAES = fileDialog.FileName;
				// An existing file is loaded through comm.WczytajPlikKluczy. A new name creates an
				// empty file, so the path exists from then on.
				if (File.Exists(comm.PlikKluczyAES)) { comm.WczytajPlikKluczy(); } else { TextWriter twr = new StreamWriter(fileDialog.FileName); twr.Write(""); twr.Close(); }
				tbPlikKluczyAES.Text = comm.PlikKluczyAES;
			}
		}

		/// <summary>
		/// Left-pads the text to 32 digits when focus leaves. The new Text raises
		/// tbKeyAES_TextChanged again, which turns the colours back to white and recomputes
		/// comm.AES_Key.
		/// </summary>
		private void tbKeyAES_Leave(object sender, EventArgs e)
		{
			String rk = tbKeyAES.Text.PadLeft(32, '0');
			tbKeyAES.Text = rk;
		}

		/// <summary>
		/// Each tick toggles panWyborHardware between white and grey. After 20 ticks (10 on/off
		/// cycles) it restores grey, stops the timer and resets etap to 0, so the next start blinks
		/// again from the beginning.
		/// </summary>
		private void timerWybranoZlaWersje_Tick(object sender, EventArgs e)
		{
			if(etap<(10*2))
            {
                if (panWyborHardware.BackColor != Color.White)
                {
                    panWyborHardware.BackColor = Color.White;
                }
                else
                {
                    panWyborHardware.BackColor = Color.FromArgb(224,224,224);
                }
                etap++;
            }
            else
            {
                panWyborHardware.BackColor = Color.FromArgb(224,224,224);
                timerWybranoZlaWersje.Enabled = false;
                etap = 0;
            }
		}

        /// <summary>
        /// Fields come from the low bits of each byte. The year is split: the top 3 bits of b4 are
        /// its low bits and the top nibble of b5 is multiplied by 8. For example, b4 = 0b0110_0101
        /// and b5 = 0b0010_0011 give day 5, month 3 and year 3 + 2*8 + 2000 = 2019.
        /// </summary>
        public DateTime DataCzas13757(Byte b1, Byte b2, Byte b3, Byte b4, Byte b5, Byte b6)
        {
            byte s1 = (byte)(b1 & 0b0011_1111);
            byte mi = (byte)(b2 & 0b0011_1111);
            byte godz = (byte)(b3 & 0b0001_1111);
            byte dzien = (byte)(b4 & 0b0001_1111);
            byte mies = (byte)(b5 & 0b0000_1111);
            UInt16 rok = (UInt16)((((b4 & 0b1110_0000) >> 5) + ((b5 & 0b1111_0000) >> 4) * 8) + 2000);
            // Out-of-range fields are reset to a default rather than rejected, so the DateTime
            // constructor never throws. The year can reach 2127 from the bits, but anything above
            // 2099 falls back to 2000.
            if (s1 > 59) s1 = 0;
            if (mi > 59) mi = 0;
            if (godz > 23) godz = 0;
            if (dzien < 1) dzien = 1;
            if (dzien > 31) dzien = 1;
            if (mies < 1) mies = 1;
            if (mies > 12) mies = 1;
            if (rok < 2000) rok = 2000;
            if (rok > 2099) rok = 2000;
            // Catches days that fit 1..31 but not the month, such as 30 February, which becomes
            // the 1st.
            if (dzien > DateTime.DaysInMonth(rok, mies)) dzien = 1;
            return new DateTime(rok, mies, dzien, godz, mi, s1);
        }

        /// <summary>
        /// Same idea as DataCzas13757, but without a seconds byte. The masked b1 is passed as the
        /// minute and seconds are always 0. b2 bits 5-6 add whole centuries to 1900. For example,
        /// b2 = 0b0010_1010, b3 = 0b0110_0101 and b4 = 0b0010_0011 give 10:xx on 5 March, year 3 +
        /// 16 + 1900 + 100 = 2019.
        /// </summary>
        public DateTime DataCzas_13757_TypeF(Byte b1, Byte b2, Byte b3, Byte b4)
        {
            byte s1 = (byte)(b1 & 0b0011_1111);
            byte godz = (byte)(b2 & 0b0001_1111);
            byte dzien = (byte)(b3 & 0b0001_1111);
            byte mies = (byte)(b4 & 0b0000_1111);
            UInt16 rok = (UInt16)((((b3 & 0b1110_0000) >> 5) + ((b4 & 0b1111_0000) >> 1) + 1900) + ((b2 & 0b0110_0000) >> 5) * 100);
            if (s1 > 59) s1 = 0;
            if (godz > 23) godz = 0;
            if (dzien < 1) dzien = 1;
            if (dzien > 31) dzien = 1;
            if (mies < 1) mies = 1;
            if (mies > 12) mies = 1;
            // Years are clamped into 2000..2200 instead of being reset, unlike DataCzas13757.
            if (rok < 2000) rok = 2000;
            if (rok > 2200) rok = 2200;
            if (dzien > DateTime.DaysInMonth(rok, mies)) dzien = 1;
            return new DateTime(rok, mies, dzien, godz, s1, 0);
        }

        private void btPrzerwijImportZBuforaLapacza_Click(object sender, EventArgs e)
        {
			// Stops nothing itself; it only sets comm.przerwijImportBuforow to true.
			comm.przerwijImportBuforow=true;
        }

        private void btSaveOMSList_Click(object sender, EventArgs e)
        {
            // Saving needs the current list to have a file name already, because its folder and
            // name seed the dialog.
            if (this.plikAktualnejListy.Length > 0)
            {
                var plikPierwotny = new FileInfo(this.plikAktualnejListy);

                var fileDialog = new SaveFileDialog
                {
                    DefaultExt = ".keys",
                    Filter = "Keys (*.keys)|*.keys|All files (*.*)|*.*",
                    AddExtension = true,
                    RestoreDirectory = true,
                    Title = ed("langGdzieZapisacListe"),
                    InitialDirectory = plikPierwotny.DirectoryName,
                    FileName = plikPierwotny.Name + ".keys",
                    OverwritePrompt = true
                };

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    var lista = new List<string>();
                    // Collects column 2 of each row and keeps only values exactly 8 characters
                    // long. Empty cells become "" and are dropped.
                    for (int i = 0; i < gvLista.RowCount; i++)
                    {
                        var wartosc = "";
                        if (gvLista[2, i].Value != null)
                            wartosc = gvLista[2, i].Value.ToString();

                        if (wartosc.Length == 8) lista.Add(wartosc);
                    }
                    // Nothing is written if no row qualifies, even after the user confirmed a file
                    // name.
                    if (lista.Count > 0)
                    {
                        comm.ZapiszPlikKluczy(fileDialog.FileName, lista);
                    }
                }

                fileDialog.Dispose();
                fileDialog = null;
            }
            else
                MessageBox.Show(ed("langYouMustSaveTheCurrentList"), ed("langUwaga"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copies one "Name: HeaderText" line per gvOdczyty column to the clipboard.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            var sb = new System.Text.StringBuilder("");
            for (var i = 0; i < gvOdczyty.Columns.Count; i++)
            {
                sb.AppendLine(gvOdczyty.Columns[i].Name + ": " + gvOdczyty.Columns[i].HeaderText);
            }
            Clipboard.SetText(sb.ToString());
        }

        private void btREQ_TXH_Click(object sender, EventArgs e)
        {
            // Each btREQ_* handler loads a fixed frame into comm.bufor and then calls
            // comm.ObslugaPrzerwania. The buffer must be set before the call.
            comm.bufor = Converters.HexToByte("0D46B40901010101040478010A00");
            comm.ObslugaPrzerwania();
        }

        private void btREQ_TXE_Click(object sender, EventArgs e)
        {
            comm.bufor = Converters.HexToByte("0C46B40901010101090778010A");
            comm.ObslugaPrzerwania();
        }

        private void btREQ_M3_Click(object sender, EventArgs e)
        {
            comm.bufor = Converters.HexToByte("0C46B409010101010B0D780100");
            comm.ObslugaPrzerwania();
        }

        private void btREQ_Hydrosonis_Click(object sender, EventArgs e)
        {
            comm.bufor = Converters.HexToByte("0D46B40901010101110D78010A00");
            comm.ObslugaPrzerwania();
        }

		private void btDodajKluczeZPliku_Click(object sender, EventArgs e)
        {
        	// Unlike the key file picker above, the chosen file is passed to
        	// comm.doczytajPlikKluczy and the AES file path is left alone. Cancel does nothing.
        	var fileDialog = new OpenFileDialog
			{
				DefaultExt = ".keys",
				Filter = "keys (*.keys)|*.keys|All files (*.*)|*.*",
				AddExtension = true,
				RestoreDirectory = true,
				Title = ed("langWybierzPlikDoAES"),
				InitialDirectory = @"C:/"
			};
                
            if (fileDialog.ShowDialog() == DialogResult.OK)
			{
                comm.doczytajPlikKluczy(fileDialog.FileName);
			}
		}

        /// <summary>
        /// Replacing every typed character with '\0' makes the combo box accept changes only from
        /// its list.
        /// </summary>
        private void cbUnitsOfMeasure_KeyPress(object sender, KeyPressEventArgs e)
        {
	        e.KeyChar = '\0';
        }

		private void cbUnitsOfMeasure_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.aktualizujJednostki();
		}

		private void cbUnitsOfMeasure_Click(object sender, EventArgs e)
		{
			this.cbUnitsOfMeasure.DroppedDown = true;
		}

		/// <summary>
		/// Returns false only when the file can be opened for reading with FileShare.None. The
		/// stream is closed in finally in both outcomes. Exceptions other than IOException are not
		/// caught and reach the caller.
		/// </summary>
		protected virtual bool IsFileLocked(FileInfo file)
		{
			FileStream stream = null;

			try
			{
				stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
			}
			catch (IOException)
			{
				//the file is unavailable because it is:
				//still being written to
				//or being processed by another thread
				//or does not exist (has already been processed)
				return true;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
			return false;
		}

		private void cmdOpenIR_Click(object sender, EventArgs e)
        {
	        // The port name and display window must be set before OpenPortIR is called.
	        comm.PortNameIR = cboPortIR.Text;
	        comm.DisplayWindow = rtbDisplay;

	        var prefiks = "a";

	        if (comm.OpenPortIR())
	        {
		        // After a successful open, the port name is stored under kluczRejestru as
		        // LastOpenedPortIR with the "a" prefix in front.
		        RegistryKey key = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
		        key.SetValue("LastOpenedPortIR", prefiks + cboPortIR.Text, RegistryValueKind.String);
		        key.Close();

		        rtbDisplay.AppendText("Port opened at " + DateTime.Now + "\n");
		        rtbDisplay.ScrollToCaret();
		        // Only Close stays enabled while the port is open; cmdCloseIR_Click reverses this.
		        cmdOpenIR.Enabled = false;
		        btPortRefreshIR.Enabled = false;
		        cmdCloseIR.Enabled = true;
	        }
        }

        private void btPortRefreshIR_Click(object sender, EventArgs e)
        {
	        // The list is reloaded only when comm.PortIsClosed() is true. In every case the first
	        // entry is then preselected and the list dropped down, or the text is cleared when no
	        // ports are listed.
	        if (comm.PortIsClosed()) LoadValuesIR();
	        if (cboPortIR.Items.Count > 0)
	        {
		        cboPortIR.Text = cboPortIR.Items[0].ToString();
		        cboPortIR.DroppedDown = true;
	        }
	        else
		        cboPortIR.Text = "";
        }

        private void btKonfigurujRadio_Click(object sender, EventArgs e)
        {
	        if (comm.PortIRIsClosed())
	        {
		        MessageBox.Show(ed("langPortIRIsClosed"));
	        }
	        else
		        comm.WriteDataIR(Converters.HexToByte("0204AC0040C84A03"), 8);
        }

		private void cmdCloseIR_Click(object sender, EventArgs e)
        {
			if (comm.ClosePortIR())
            {
				cmdOpenIR.Enabled = true;
				cmdCloseIR.Enabled = false;
				btPortRefreshIR.Enabled = true;
				rtbDisplay.AppendText("Port closed at " + DateTime.Now + "\n");
                rtbDisplay.ScrollToCaret();
			}
		}

		/// <summary>
		/// Rebuilds the unit choices for the checked OMS medium, sets a default, then refreshes the
		/// scale options and label. If no listed medium is checked, the list is left as it was.
		/// </summary>
		private void aktualizujDopuszczalneOpcje()
        {
            if (rb_TXE_OMS_medium_Water2.Checked || rb_TXE_OMS_medium_Gas2.Checked)
            {
                cbUnitsOfMeasure.Items.Clear();
                cbUnitsOfMeasure.Text = ed("langProgramowanielabLitry");
                cbUnitsOfMeasure.Items.Add(ed("langProgramowanielabLitry"));
                cbUnitsOfMeasure.Items.Add("US gallon");
            }
            else if (rb_TXE_OMS_medium_electric2.Checked)
            {
                cbUnitsOfMeasure.Items.Clear();
                cbUnitsOfMeasure.Items.Add("kWh");
                cbUnitsOfMeasure.Text = "kWh";
            }
            else if (rb_TXE_OMS_medium_Heat2.Checked)
            {
                cbUnitsOfMeasure.Items.Clear();
                cbUnitsOfMeasure.Items.Add("Joule");
                cbUnitsOfMeasure.Items.Add("kJ");
                cbUnitsOfMeasure.Items.Add("kWh");
                cbUnitsOfMeasure.Items.Add("kCal");
                cbUnitsOfMeasure.Items.Add("BTU");
                cbUnitsOfMeasure.Text = "kWh";
            }
            aktualizujJednostki();
        }

        private void aktualizujJednostki()
        {
	        // Water in litres keeps all four scale radios visible and the current choice. Gas in
	        // litres allows only the 1000 l scale. Every other unit falls back to the single
	        // litres scale, checked.
	        if (rb_TXE_OMS_medium_Water2.Checked && cbUnitsOfMeasure.Text.CompareTo(ed("langProgramowanielabLitry")) == 0)
	        {
		        rbTXEOMS_Litry.Visible = true;
		        rbTXEOMS_10l.Visible = true;
		        rbTXEOMS_100l.Visible = true;
		        rbTXEOMS_1000l.Visible = true;
	        }
	        else
	        {
		        if (rb_TXE_OMS_medium_Gas2.Checked && cbUnitsOfMeasure.Text.CompareTo(ed("langProgramowanielabLitry")) == 0)
		        {
			        rbTXEOMS_Litry.Visible = false;
			        rbTXEOMS_1000l.Checked = true;
			        rbTXEOMS_10l.Visible = false;
			        rbTXEOMS_100l.Visible = false;
			        rbTXEOMS_1000l.Visible = true;
		        }
		        else
		        {
			        rbTXEOMS_Litry.Visible = true;
			        rbTXEOMS_Litry.Checked = true;
			        rbTXEOMS_10l.Visible = false;
			        rbTXEOMS_100l.Visible = false;
			        rbTXEOMS_1000l.Visible = false;
		        }
	        }

	        if(!rbTXE1_1OMS.Checked)
			{
				labLitry.Text = ed("langProgramowanielabLitry");				
			}
			else
			{
				// Maps the combo box text to a short label such as "US gal" or "J". Text matching
				// none of them leaves labLitry unchanged.
				if (cbUnitsOfMeasure.Text.CompareTo(ed("langProgramowanielabLitry")) == 0) labLitry.Text = ed("langProgramowanielabLitry");
				else if (cbUnitsOfMeasure.Text.CompareTo("BTU") == 0) labLitry.Text = @"BTU";
				else if (cbUnitsOfMeasure.Text.CompareTo("Joule") == 0) labLitry.Text = @"J";
				else if (cbUnitsOfMeasure.Text.CompareTo("kJ") == 0) labLitry.Text = @"kJ";
				else if (cbUnitsOfMeasure.Text.CompareTo("kCal") == 0) labLitry.Text = @"kCal";
				else if (cbUnitsOfMeasure.Text.CompareTo("kWh") == 0) labLitry.Text = @"kWh";
				else if (cbUnitsOfMeasure.Text.CompareTo("US gallon") == 0) labLitry.Text = @"US gal";
			}
		}

        private void rb_TXE_OMS_medium_Heat2_CheckedChanged(object sender, EventArgs e)
        {
			aktualizujDopuszczalneOpcje();
        }

        /// <summary>
        /// Returns the timestamp worked out by przypiszPojedynczyOdczyt for this element and radio
        /// number, called with 0 and true.
        /// </summary>
        public DateTime CzasPakietu(string element, string radioNo)
        {
            return przypiszPojedynczyOdczyt(element, 0, radioNo, true);
        }
    }
}
