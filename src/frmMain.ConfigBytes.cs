using System;
using System.Windows.Forms;

namespace PCComm
{
    public partial class frmMain : Form
    {
        // Configuration bytes of the WMBUS tab, read by aktualizacja_danych_programowania(_TXE).
        // Bits 2 to 5 of every conf0 mean the same in all module types:
        // bit2 erase alarms, bit3 interval update, bit4 time update, bit5 encryption.
        // The schedule is shared too: conf1 days (bit0 Monday .. bit6 Sunday, bit7 hours range on),
        // conf2 interval in seconds ([0] low, [1] high), conf3 hour from, conf5 hour to,
        // conf4 months ([0] bit0 January .. [1] bit3 December, [1] bit7 months on).

        #region TXH / Hydrocal / HydroSplit

        private byte conf0()
        {
            byte wynik = 0;
            if (chInternalDateAndTime.Checked) wynik |= 0x01;
            if (chCoolingEnergyOnMemoryDay.Checked) wynik |= 0x02;
            if (chKasujAlarmy.Checked) wynik |= 0x04;
            if (chAktualizacjaInterwalu.Checked) wynik |= 0x08;
            if (chAktualizacjaDataCzas.Checked) wynik |= 0x10;
            if (chSzyfrowanie.Checked) wynik |= 0x20;
            if (chBatteryState.Checked) wynik |= 0x40;
            if (chHeatingEnergyOnMemoryDay.Checked) wynik |= 0x80;
            return wynik;
        }

        private byte conf1()
        {
            byte wynik = 0;
            if (chMonday.Checked) wynik |= 0x01;
            if (chTuesday.Checked) wynik |= 0x02;
            if (chWednesday.Checked) wynik |= 0x04;
            if (chThursday.Checked) wynik |= 0x08;
            if (chFriday.Checked) wynik |= 0x10;
            if (chSaturday.Checked) wynik |= 0x20;
            if (chSunday.Checked) wynik |= 0x40;
            if (chSelectedHours.Checked) wynik |= 0x80;
            return wynik;
        }

        private byte[] conf2()
        {
            int interwal = (int)nudInterwal.Value;
            return new byte[] { (byte)(interwal & 0xFF), (byte)(interwal >> 8) };
        }

        private byte conf3()
        {
            return Convert.ToByte(cbHourFrom.Text);
        }

        private byte[] conf4()
        {
            byte[] wynik = new byte[2];
            CheckBox[] miesiace = { chStyczen, chLuty, chMarzec, chKwiecien, chMaj, chCzerwiec,
                                    chLipiec, chSierpien, chWrzesien, chPazdziernik, chListopad, chGrudzien };
            for (int i = 0; i < miesiace.Length; i++)
                if (miesiace[i].Checked) wynik[i / 8] |= (byte)(1 << (i % 8));
            if (chSelectedMonths.Checked) wynik[1] |= 0x80;
            return wynik;
        }

        private byte conf5()
        {
            return Convert.ToByte(cbHourTo.Text);
        }

        /// <summary>
        /// The six-byte transmission password hash (grHasloSzyfrowaniaTransmisji, haslo2hash), or the loaded list's:
        /// the one Deszyfruj reads the modules with (hasloDoUzywania).
        /// </summary>
        private byte[] conf6()
        {
            byte[] wynik = new byte[6];
            Array.Copy(comm.hasloDoUzywania(), wynik, 6);
            return wynik;
        }

        /// <summary>
        /// bit0 heat history, bit1 cool history, bit2 GJ (clear: kWh), bits 4-7 the HydroSplit
        /// version: its index in cbHydroSplitVersion (0 for HydroCal).
        /// </summary>
        private byte conf7()
        {
            byte wynik = 0;
            if (chHeatingHistory.Checked) wynik |= 0x01;
            if (chCoolHistory.Checked) wynik |= 0x02;
            if (rbGJ.Checked) wynik |= 0x04;
            int wersja = 0;
            if (rbHydroSplit1.Checked) wersja = 2;
            else if (rbHydroSplit10.Checked) wersja = 5;
            else if (rbHydroSplit100.Checked) wersja = 8;
            else if (rbHydroSplitCustom.Checked) wersja = indeksWybranejWersjiHydroSplita();
            wynik |= (byte)((wersja & 0x0F) << 4);
            return wynik;
        }

        #endregion

        #region Hydrosonis (Qualcosonic)

        private byte conf0_Qualcosonic()
        {
            byte wynik = 0;
            if (chQS_conf0_bit0_instant_data.Checked) wynik |= 0x01;
            if (chQS_conf0_bit1_information_about_cooling.Checked) wynik |= 0x02;
            if (chQS_conf0_bit2_erase_alarms.Checked) wynik |= 0x04;
            if (chAktualizacjaInterwalu.Checked) wynik |= 0x08;
            if (chQS_conf0_bit4_update_date_and_hour.Checked) wynik |= 0x10;
            if (chSzyfrowanie.Checked) wynik |= 0x20;
            if (chQS_conf0_bit6_information_about_temepratures.Checked) wynik |= 0x40;
            if (chQS_conf0_bit7_energy_on_set_day_for_heating.Checked) wynik |= 0x80;
            return wynik;
        }

        /// <summary>
        /// bits 0-2 history (0 off, 1 to 4 as the radio buttons), bit4 additional inputs.
        /// </summary>
        private byte conf1_Qualcosonic()
        {
            byte wynik = 0;
            if (rbQSHistoric1.Checked) wynik = 1;
            else if (rbQSHistoric2.Checked) wynik = 2;
            else if (rbQSHistoric3.Checked) wynik = 3;
            else if (rbQSHistoric4.Checked) wynik = 4;
            if (chQS_conf1_bit4_additional_inputs_information.Checked) wynik |= 0x10;
            return wynik;
        }

        private byte[] conf2_Qualcosonic() { return conf2(); }
        private byte conf3_Qualcosonic() { return conf3(); }
        private byte[] conf4_Qualcosonic() { return conf4(); }
        private byte conf5_Qualcosonic() { return conf5(); }
        // Transmission days, as conf1 of the TXH.
        private byte conf7_Qualcosonic() { return conf1(); }

        #endregion

        #region Hydrosplit M3 / Hydrocal M3

        /// <summary>
        /// The Hydrosonis layout; the M3 has no instant data (bit0) nor memory day energy (bit7)
        /// choice, so these stay clear.
        /// </summary>
        private byte conf0_M3()
        {
            byte wynik = 0;
            if (chM3CoolingInfo.Checked) wynik |= 0x02;
            if (chKasujAlarmy.Checked) wynik |= 0x04;
            if (chAktualizacjaInterwalu.Checked) wynik |= 0x08;
            if (chAktualizacjaDataCzas.Checked) wynik |= 0x10;
            if (chSzyfrowanie.Checked) wynik |= 0x20;
            if (chM3TemperaturesInfo.Checked) wynik |= 0x40;
            return wynik;
        }

        private byte conf1_M3()
        {
            byte wynik = 0;
            if (rbM3History1.Checked) wynik = 1;
            else if (rbM3History2.Checked) wynik = 2;
            else if (rbM3History3.Checked) wynik = 3;
            else if (rbM3History4.Checked) wynik = 4;
            if (chM3AdditionalPulseCounters.Checked) wynik |= 0x10;
            return wynik;
        }

        private byte[] conf2_M3() { return conf2(); }
        private byte conf3_M3() { return conf3(); }
        private byte[] conf4_M3() { return conf4(); }
        private byte conf5_M3() { return conf5(); }
        private byte conf7_M3() { return conf1(); }

        #endregion

        #region TXE 1.1 / TXE 1.1 OMS

        private byte TXE_conf0_Gen5()
        {
            byte wynik = 0;
            if (chStanBaterii.Checked) wynik |= 0x01;
            if (chHistoriaWskazan.Checked) wynik |= 0x02;
            if (chKasujAlarmy.Checked) wynik |= 0x04;
            if (chAktualizacjaInterwalu.Checked) wynik |= 0x08;
            if (chAktualizacjaDataCzas.Checked) wynik |= 0x10;
            if (chSzyfrowanie.Checked) wynik |= 0x20;
            if (chAktualizacjaWskazania.Checked) wynik |= 0x40;
            if (chKasujHistorie.Checked) wynik |= 0x80;
            return wynik;
        }

        private byte TXE_conf1_Gen5() { return conf1(); }
        private byte[] TXE_conf2_Gen5() { return conf2(); }
        private byte TXE_conf3() { return conf3(); }
        private byte[] TXE_conf4() { return conf4(); }
        private byte TXE_conf5_Gen5() { return conf5(); }
        private byte[] TXE_conf6() { return conf6(); }

        // Day of the month the history is stored on (0 to 28).
        private byte TXE_conf7()
        {
            return (byte)numericDzienZapisuHistorii.Value;
        }

        /// <summary>
        /// bits 0-1 the multiplier (0: 1, 1: 10, 2: 100, 3: 1000); for TXE 1.1 OMS bits 4-7 the unit
        /// of cbUnitsOfMeasure in aktualizujJednostki's order (0 litres, 1 BTU, 2 Joule, 3 kJ,
        /// 4 kCal, 5 kWh, 6 US gallon).
        /// </summary>
        private byte TXE_conf8()
        {
            byte wynik = 0;
            if (rbTXE1_1OMS.Checked)
            {
                if (rbTXEOMS_10l.Checked) wynik = 1;
                else if (rbTXEOMS_100l.Checked) wynik = 2;
                else if (rbTXEOMS_1000l.Checked) wynik = 3;
                string[] jednostki = { ed("langProgramowanielabLitry"), "BTU", "Joule", "kJ", "kCal", "kWh", "US gallon" };
                int jednostka = Array.IndexOf(jednostki, cbUnitsOfMeasure.Text);
                if (jednostka > 0) wynik |= (byte)(jednostka << 4);
            }
            else
            {
                if (rb10litrow.Checked) wynik = 1;
                else if (rb100litrow.Checked) wynik = 2;
                else if (rb1000litrow.Checked) wynik = 3;
            }
            return wynik;
        }

        #endregion
    }
}
