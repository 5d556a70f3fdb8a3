/*
 * Sets layout, default checked states and event handlers for the form's configuration controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Npgsql;

namespace PCComm
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only assigns properties, so every control must already be constructed beforehand.
        /// </summary>
        private void InitializeComponentPart4() {
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.Checked = true;
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.Location = new System.Drawing.Point(9, 262);
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.Name = "chQS_conf0_bit7_energy_on_set_day_for_heating";
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.Size = new System.Drawing.Size(231, 20);
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.TabIndex = 13;
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.Text = "heating energy on memory day";
            this.chQS_conf0_bit7_energy_on_set_day_for_heating.UseVisualStyleBackColor = true;

            this.chQS_conf0_bit2_erase_alarms.AutoSize = true;
            this.chQS_conf0_bit2_erase_alarms.Checked = true;
            this.chQS_conf0_bit2_erase_alarms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf0_bit2_erase_alarms.Location = new System.Drawing.Point(9, 380);
            this.chQS_conf0_bit2_erase_alarms.Name = "chQS_conf0_bit2_erase_alarms";
            this.chQS_conf0_bit2_erase_alarms.Size = new System.Drawing.Size(109, 20);
            this.chQS_conf0_bit2_erase_alarms.TabIndex = 9;
            this.chQS_conf0_bit2_erase_alarms.Text = "erase alarms";
            this.chQS_conf0_bit2_erase_alarms.UseVisualStyleBackColor = true;
            this.chQS_conf0_bit4_update_date_and_hour.AutoSize = true;
            this.chQS_conf0_bit4_update_date_and_hour.Checked = true;
            this.chQS_conf0_bit4_update_date_and_hour.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf0_bit4_update_date_and_hour.Location = new System.Drawing.Point(9, 357);
            this.chQS_conf0_bit4_update_date_and_hour.Name = "chQS_conf0_bit4_update_date_and_hour";
            this.chQS_conf0_bit4_update_date_and_hour.Size = new System.Drawing.Size(172, 20);
            this.chQS_conf0_bit4_update_date_and_hour.TabIndex = 8;
            this.chQS_conf0_bit4_update_date_and_hour.Text = "update time in module";
            this.chQS_conf0_bit4_update_date_and_hour.UseVisualStyleBackColor = true;
            this.chQS_conf1_bit4_additional_inputs_information.AutoSize = true;
            this.chQS_conf1_bit4_additional_inputs_information.Checked = true;
            this.chQS_conf1_bit4_additional_inputs_information.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf1_bit4_additional_inputs_information.Location = new System.Drawing.Point(9, 237);
            this.chQS_conf1_bit4_additional_inputs_information.Name = "chQS_conf1_bit4_additional_inputs_information";
            this.chQS_conf1_bit4_additional_inputs_information.Size = new System.Drawing.Size(220, 20);
            this.chQS_conf1_bit4_additional_inputs_information.TabIndex = 7;
            this.chQS_conf1_bit4_additional_inputs_information.Text = "additional pulse counters info";
            this.chQS_conf1_bit4_additional_inputs_information.UseVisualStyleBackColor = true;
            this.chQS_conf0_bit0_instant_data.AutoSize = true;
            this.chQS_conf0_bit0_instant_data.Checked = true;
            this.chQS_conf0_bit0_instant_data.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf0_bit0_instant_data.Location = new System.Drawing.Point(9, 287);
            this.chQS_conf0_bit0_instant_data.Name = "chQS_conf0_bit0_instant_data";
            this.chQS_conf0_bit0_instant_data.Size = new System.Drawing.Size(107, 20);
            this.chQS_conf0_bit0_instant_data.TabIndex = 6;
            this.chQS_conf0_bit0_instant_data.Text = "instant data";
            this.chQS_conf0_bit0_instant_data.UseVisualStyleBackColor = true;
            this.chQS_conf0_bit6_information_about_temepratures.AutoSize = true;
            this.chQS_conf0_bit6_information_about_temepratures.Checked = true;
            this.chQS_conf0_bit6_information_about_temepratures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chQS_conf0_bit6_information_about_temepratures.Location = new System.Drawing.Point(9, 187);
            this.chQS_conf0_bit6_information_about_temepratures.Name = "chQS_conf0_bit6_information_about_temepratures";
            this.chQS_conf0_bit6_information_about_temepratures.Size = new System.Drawing.Size(235, 20);
            this.chQS_conf0_bit6_information_about_temepratures.TabIndex = 5;
            this.chQS_conf0_bit6_information_about_temepratures.Text = "information about temperatures";
            this.chQS_conf0_bit6_information_about_temepratures.UseVisualStyleBackColor = true;
            this.rbQSHistoric4.AutoSize = true;
            this.rbQSHistoric4.Checked = true;
            this.rbQSHistoric4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbQSHistoric4.Location = new System.Drawing.Point(9, 130);
            this.rbQSHistoric4.Name = "rbQSHistoric4";
            this.rbQSHistoric4.Size = new System.Drawing.Size(272, 36);
            this.rbQSHistoric4.TabIndex = 4;
            this.rbQSHistoric4.TabStop = true;
            this.rbQSHistoric4.Text = "6 months of heating and cooling +\r\n6 months of pulse input 1 and 2";
            this.rbQSHistoric4.UseVisualStyleBackColor = true;
            this.rbQSHistoric3.AutoSize = true;
            this.rbQSHistoric3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbQSHistoric3.Location = new System.Drawing.Point(9, 91);
            this.rbQSHistoric3.Name = "rbQSHistoric3";
            this.rbQSHistoric3.Size = new System.Drawing.Size(236, 36);
            this.rbQSHistoric3.TabIndex = 3;
            this.rbQSHistoric3.Text = "6 months of heating +\r\n6 months of pulse input 1 and 2";
            this.rbQSHistoric3.UseVisualStyleBackColor = true;
            this.rbQSHistoric2.AutoSize = true;
            this.rbQSHistoric2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbQSHistoric2.Location = new System.Drawing.Point(9, 69);
            this.rbQSHistoric2.Name = "rbQSHistoric2";
            this.rbQSHistoric2.Size = new System.Drawing.Size(266, 20);
            this.rbQSHistoric2.TabIndex = 2;
            this.rbQSHistoric2.Text = "12 months of heating and cooling";
            this.rbQSHistoric2.UseVisualStyleBackColor = true;
            this.rbQSHistoric1.AutoSize = true;
            this.rbQSHistoric1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbQSHistoric1.Location = new System.Drawing.Point(9, 45);
            this.rbQSHistoric1.Name = "rbQSHistoric1";
            this.rbQSHistoric1.Size = new System.Drawing.Size(166, 20);
            this.rbQSHistoric1.TabIndex = 1;
            this.rbQSHistoric1.Text = "12 months of heating";
            this.rbQSHistoric1.UseVisualStyleBackColor = true;
            this.rbQSHistoricOFF.AutoSize = true;
            this.rbQSHistoricOFF.Location = new System.Drawing.Point(9, 19);
            this.rbQSHistoricOFF.Name = "rbQSHistoricOFF";
            this.rbQSHistoricOFF.Size = new System.Drawing.Size(94, 20);
            this.rbQSHistoricOFF.TabIndex = 0;
            this.rbQSHistoricOFF.Text = "History off";
            this.rbQSHistoricOFF.UseVisualStyleBackColor = true;


            this.grExtendedConfig_M3.Controls.Add(this.chM3AdditionalPulseCounters);
            this.grExtendedConfig_M3.Controls.Add(this.chM3TemperaturesInfo);
            this.grExtendedConfig_M3.Controls.Add(this.chM3CoolingInfo);
            this.grExtendedConfig_M3.Controls.Add(this.rbM3History4);
            this.grExtendedConfig_M3.Controls.Add(this.rbM3History3);
            this.grExtendedConfig_M3.Controls.Add(this.rbM3History2);
            this.grExtendedConfig_M3.Controls.Add(this.rbM3History1);
            this.grExtendedConfig_M3.Controls.Add(this.rbM3HistoryNone);
            this.grExtendedConfig_M3.Location = new System.Drawing.Point(341, 240);
            this.grExtendedConfig_M3.Name = "grExtendedConfig_M3";
            this.grExtendedConfig_M3.Size = new System.Drawing.Size(314, 241);
            this.grExtendedConfig_M3.TabIndex = 52;
            this.grExtendedConfig_M3.TabStop = false;
            this.grExtendedConfig_M3.Text = "Transmission configuration";
            this.grExtendedConfig_M3.Visible = false;
            // 
            // chM3AdditionalPulseCounters
            // 
            this.chM3AdditionalPulseCounters.AutoSize = true;
            this.chM3AdditionalPulseCounters.Checked = true;
            this.chM3AdditionalPulseCounters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chM3AdditionalPulseCounters.Location = new System.Drawing.Point(9, 215);
            this.chM3AdditionalPulseCounters.Name = "chM3AdditionalPulseCounters";
            this.chM3AdditionalPulseCounters.Size = new System.Drawing.Size(220, 20);
            this.chM3AdditionalPulseCounters.TabIndex = 7;
            this.chM3AdditionalPulseCounters.Text = "additional pulse counters info";
            this.chM3AdditionalPulseCounters.UseVisualStyleBackColor = true;
            // 
            // chM3TemperaturesInfo
            // 
            this.chM3TemperaturesInfo.AutoSize = true;
            this.chM3TemperaturesInfo.Checked = true;
            this.chM3TemperaturesInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chM3TemperaturesInfo.Location = new System.Drawing.Point(9, 192);
            this.chM3TemperaturesInfo.Name = "chM3TemperaturesInfo";
            this.chM3TemperaturesInfo.Size = new System.Drawing.Size(165, 20);
            this.chM3TemperaturesInfo.TabIndex = 6;
            this.chM3TemperaturesInfo.Text = "instant temperatures";
            this.chM3TemperaturesInfo.UseVisualStyleBackColor = true;
            // 
            // chM3CoolingInfo
            // 
            this.chM3CoolingInfo.AutoSize = true;
            this.chM3CoolingInfo.Checked = true;
            this.chM3CoolingInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chM3CoolingInfo.Location = new System.Drawing.Point(9, 167);
            this.chM3CoolingInfo.Name = "chM3CoolingInfo";
            this.chM3CoolingInfo.Size = new System.Drawing.Size(212, 20);
            this.chM3CoolingInfo.TabIndex = 5;
            this.chM3CoolingInfo.Text = "additional info about cooling";
            this.chM3CoolingInfo.UseVisualStyleBackColor = true;
            // 
            // rbM3History4
            // 
            this.rbM3History4.AutoSize = true;
            this.rbM3History4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbM3History4.Location = new System.Drawing.Point(9, 125);
            this.rbM3History4.Name = "rbM3History4";
            this.rbM3History4.Size = new System.Drawing.Size(272, 36);
            this.rbM3History4.TabIndex = 4;
            this.rbM3History4.Text = "6 months of heating and cooling +\r\n6 months of pulse input 1 and 2";
            this.rbM3History4.UseVisualStyleBackColor = true;
            // 
            // rbM3History3
            // 
            this.rbM3History3.AutoSize = true;
            this.rbM3History3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbM3History3.Location = new System.Drawing.Point(9, 86);
            this.rbM3History3.Name = "rbM3History3";
            this.rbM3History3.Size = new System.Drawing.Size(236, 36);
            this.rbM3History3.TabIndex = 3;
            this.rbM3History3.Text = "6 months of heating +\r\n6 months of pulse input 1 and 2";
            this.rbM3History3.UseVisualStyleBackColor = true;
            // 
            // rbM3History2
            // 
            this.rbM3History2.AutoSize = true;
            this.rbM3History2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbM3History2.Location = new System.Drawing.Point(9, 64);
            this.rbM3History2.Name = "rbM3History2";
            this.rbM3History2.Size = new System.Drawing.Size(266, 20);
            this.rbM3History2.TabIndex = 2;
            this.rbM3History2.Text = "12 months of heating and cooling";
            this.rbM3History2.UseVisualStyleBackColor = true;
            // 
            // rbM3History1
            // 
            this.rbM3History1.AutoSize = true;
            this.rbM3History1.Checked = true;
            this.rbM3History1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbM3History1.Location = new System.Drawing.Point(9, 40);
            this.rbM3History1.Name = "rbM3History1";
            this.rbM3History1.Size = new System.Drawing.Size(166, 20);
            this.rbM3History1.TabIndex = 1;
            this.rbM3History1.TabStop = true;
            this.rbM3History1.Text = "12 months of heating";
            this.rbM3History1.UseVisualStyleBackColor = true;
            // 
            // rbM3HistoryNone
            // 
            this.rbM3HistoryNone.AutoSize = true;
            this.rbM3HistoryNone.Location = new System.Drawing.Point(9, 14);
            this.rbM3HistoryNone.Name = "rbM3HistoryNone";
            this.rbM3HistoryNone.Size = new System.Drawing.Size(94, 20);
            this.rbM3HistoryNone.TabIndex = 0;
            this.rbM3HistoryNone.Text = "History off";
            this.rbM3HistoryNone.UseVisualStyleBackColor = true;
            // 
            // grOkreslonyZakresGodzin
            // 
            this.grOkreslonyZakresGodzin.Controls.Add(this.labZakresDo);
            this.grOkreslonyZakresGodzin.Controls.Add(this.labZakresOd);
            this.grOkreslonyZakresGodzin.Controls.Add(this.cbHourTo);
            this.grOkreslonyZakresGodzin.Controls.Add(this.cbHourFrom);
            this.grOkreslonyZakresGodzin.Controls.Add(this.chSelectedHours);
            this.grOkreslonyZakresGodzin.Location = new System.Drawing.Point(5, 175);
            this.grOkreslonyZakresGodzin.Name = "grOkreslonyZakresGodzin";
            this.grOkreslonyZakresGodzin.Size = new System.Drawing.Size(326, 61);
            this.grOkreslonyZakresGodzin.TabIndex = 2;
            this.grOkreslonyZakresGodzin.TabStop = false;
            this.grOkreslonyZakresGodzin.Text = "Transmision time range";
            // 
            // labZakresDo
            // 
            this.labZakresDo.AutoSize = true;
            this.labZakresDo.Location = new System.Drawing.Point(161, 37);
            this.labZakresDo.Name = "labZakresDo";
            this.labZakresDo.Size = new System.Drawing.Size(21, 16);
            this.labZakresDo.TabIndex = 4;
            this.labZakresDo.Text = "to";
            // 
            // labZakresOd
            // 
            this.labZakresOd.AutoSize = true;
            this.labZakresOd.Location = new System.Drawing.Point(16, 37);
            this.labZakresOd.Name = "labZakresOd";
            this.labZakresOd.Size = new System.Drawing.Size(36, 16);
            this.labZakresOd.TabIndex = 3;
            this.labZakresOd.Text = "from";
            // 
            // cbHourTo
            // 
            this.cbHourTo.FormattingEnabled = true;
            this.cbHourTo.Items.AddRange(new object[] {
            "14",
            "16",
            "18",
            "20",
            "22",
            "24"});
            this.cbHourTo.Location = new System.Drawing.Point(207, 34);
            this.cbHourTo.Name = "cbHourTo";
            this.cbHourTo.Size = new System.Drawing.Size(81, 24);
            this.cbHourTo.TabIndex = 2;
            this.cbHourTo.Text = "18";
            this.cbHourTo.SelectedValueChanged += new System.EventHandler(this.cbZakresDo_SelectedValueChanged);
            this.cbHourTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbZakresOd_KeyPress);
            // 
            // cbHourFrom
            // 
            this.cbHourFrom.FormattingEnabled = true;
            this.cbHourFrom.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10",
            "12"});
            this.cbHourFrom.Location = new System.Drawing.Point(52, 34);
            this.cbHourFrom.Name = "cbHourFrom";
            this.cbHourFrom.Size = new System.Drawing.Size(81, 24);
            this.cbHourFrom.TabIndex = 1;
            this.cbHourFrom.Text = "8";
            this.cbHourFrom.SelectedValueChanged += new System.EventHandler(this.cbZakresOd_SelectedValueChanged);
            this.cbHourFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbZakresOd_KeyPress);
            // 
            // chSelectedHours
            // 
            this.chSelectedHours.AutoSize = true;
            this.chSelectedHours.Checked = true;
            this.chSelectedHours.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chSelectedHours.Location = new System.Drawing.Point(9, 15);
            this.chSelectedHours.Name = "chSelectedHours";
            this.chSelectedHours.Size = new System.Drawing.Size(190, 20);
            this.chSelectedHours.TabIndex = 0;
            this.chSelectedHours.Text = "Transmit only from range";
            this.chSelectedHours.UseVisualStyleBackColor = true;
            this.chSelectedHours.CheckedChanged += new System.EventHandler(this.chWybraneMiesiace_CheckedChanged);
            // 
            // panelTXE
            // 
            this.panelTXE.Controls.Add(this.chKasujHistorie);
            this.panelTXE.Controls.Add(this.numericDzienZapisuHistorii);
            this.panelTXE.Controls.Add(this.labDzienZapisuHistorii);
            this.panelTXE.Controls.Add(this.grDodatkoweDane);
            this.panelTXE.Controls.Add(this.chAktualizacjaWskazania);
            this.panelTXE.Controls.Add(this.labchAktualizacjaWskazania);
            this.panelTXE.Controls.Add(this.labJednostki);
            this.panelTXE.Controls.Add(this.labLitry);
            this.panelTXE.Controls.Add(this.nudWskazanie);
            this.panelTXE.Controls.Add(this.grJednostkaPomiaru);
            this.panelTXE.Location = new System.Drawing.Point(340, 174);
            this.panelTXE.Name = "panelTXE";
            this.panelTXE.Size = new System.Drawing.Size(315, 228);
            this.panelTXE.TabIndex = 49;
            this.panelTXE.Visible = false;
            // 
            // chKasujHistorie
            // 
            this.chKasujHistorie.AutoSize = true;
            this.chKasujHistorie.Checked = true;
            this.chKasujHistorie.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chKasujHistorie.Location = new System.Drawing.Point(8, 206);
            this.chKasujHistorie.Name = "chKasujHistorie";
            this.chKasujHistorie.Size = new System.Drawing.Size(175, 20);
            this.chKasujHistorie.TabIndex = 58;
            this.chKasujHistorie.TabStop = false;
            this.chKasujHistorie.Text = "Kasuj historię wskazań";
            this.chKasujHistorie.UseVisualStyleBackColor = true;
            // 
            // numericDzienZapisuHistorii
            // 
            this.numericDzienZapisuHistorii.Location = new System.Drawing.Point(161, 182);
            this.numericDzienZapisuHistorii.Maximum = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.numericDzienZapisuHistorii.Name = "numericDzienZapisuHistorii";
            this.numericDzienZapisuHistorii.Size = new System.Drawing.Size(63, 23);
            this.numericDzienZapisuHistorii.TabIndex = 57;
            this.numericDzienZapisuHistorii.TabStop = false;
            // 
            // labDzienZapisuHistorii
            // 
            this.labDzienZapisuHistorii.AutoSize = true;
            this.labDzienZapisuHistorii.Location = new System.Drawing.Point(4, 184);
            this.labDzienZapisuHistorii.Name = "labDzienZapisuHistorii";
            this.labDzienZapisuHistorii.Size = new System.Drawing.Size(142, 16);
            this.labDzienZapisuHistorii.TabIndex = 56;
            this.labDzienZapisuHistorii.Text = "Dzień zapisu historii:";
            // 
            // grDodatkoweDane
            // 
            this.grDodatkoweDane.Controls.Add(this.chHistoriaWskazan);
            this.grDodatkoweDane.Controls.Add(this.chStanBaterii);
            this.grDodatkoweDane.Location = new System.Drawing.Point(2, 115);
            this.grDodatkoweDane.Name = "grDodatkoweDane";
            this.grDodatkoweDane.Size = new System.Drawing.Size(312, 61);
            this.grDodatkoweDane.TabIndex = 54;
            this.grDodatkoweDane.TabStop = false;
            this.grDodatkoweDane.Text = "Wysyłanie dodatkowych danych";
            // 
            // chHistoriaWskazan
            // 
            this.chHistoriaWskazan.AutoSize = true;
            this.chHistoriaWskazan.Checked = true;
            this.chHistoriaWskazan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chHistoriaWskazan.Location = new System.Drawing.Point(6, 20);
            this.chHistoriaWskazan.Name = "chHistoriaWskazan";
            this.chHistoriaWskazan.Size = new System.Drawing.Size(138, 20);
            this.chHistoriaWskazan.TabIndex = 7;
            this.chHistoriaWskazan.TabStop = false;
            this.chHistoriaWskazan.Text = "Historia Wskazań";
            this.chHistoriaWskazan.UseVisualStyleBackColor = true;
            // 
            // chStanBaterii
            // 
            this.chStanBaterii.AutoSize = true;
            this.chStanBaterii.Checked = true;
            this.chStanBaterii.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chStanBaterii.Location = new System.Drawing.Point(6, 39);
            this.chStanBaterii.Name = "chStanBaterii";
            this.chStanBaterii.Size = new System.Drawing.Size(101, 20);
            this.chStanBaterii.TabIndex = 3;
            this.chStanBaterii.TabStop = false;
            this.chStanBaterii.Text = "stan baterii";
            this.chStanBaterii.UseVisualStyleBackColor = true;
            // 
            // chAktualizacjaWskazania
            // 
            this.chAktualizacjaWskazania.AutoSize = true;
            this.chAktualizacjaWskazania.Checked = true;
            this.chAktualizacjaWskazania.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAktualizacjaWskazania.Location = new System.Drawing.Point(5, 69);
            this.chAktualizacjaWskazania.Name = "chAktualizacjaWskazania";
            this.chAktualizacjaWskazania.Size = new System.Drawing.Size(15, 14);
            this.chAktualizacjaWskazania.TabIndex = 53;
            this.chAktualizacjaWskazania.TabStop = false;
            this.chAktualizacjaWskazania.UseVisualStyleBackColor = true;
            // 
            // labchAktualizacjaWskazania
            // 
            this.labchAktualizacjaWskazania.AutoSize = true;
            this.labchAktualizacjaWskazania.Location = new System.Drawing.Point(23, 66);
            this.labchAktualizacjaWskazania.Name = "labchAktualizacjaWskazania";
            this.labchAktualizacjaWskazania.Size = new System.Drawing.Size(157, 16);
            this.labchAktualizacjaWskazania.TabIndex = 52;
            this.labchAktualizacjaWskazania.Text = "aktualizacja wskazania";
            // 
            // labJednostki
            // 
            this.labJednostki.AutoSize = true;
            this.labJednostki.Location = new System.Drawing.Point(68, 91);
            this.labJednostki.Name = "labJednostki";
            this.labJednostki.Size = new System.Drawing.Size(35, 16);
            this.labJednostki.TabIndex = 51;
            this.labJednostki.Text = "10 x";
            this.labJednostki.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labJednostki.Visible = false;
            // 
            // labLitry
            // 
            this.labLitry.AutoSize = true;
            this.labLitry.Location = new System.Drawing.Point(249, 92);
            this.labLitry.Name = "labLitry";
            this.labLitry.Size = new System.Drawing.Size(35, 16);
            this.labLitry.TabIndex = 50;
            this.labLitry.Text = "kWh";
            // 
            // nudWskazanie
            // 
            this.nudWskazanie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nudWskazanie.Location = new System.Drawing.Point(123, 90);
            this.nudWskazanie.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.nudWskazanie.Name = "nudWskazanie";
            this.nudWskazanie.Size = new System.Drawing.Size(120, 23);
            this.nudWskazanie.TabIndex = 49;
            // 
            // grJednostkaPomiaru
            // 
            this.grJednostkaPomiaru.Controls.Add(this.rb1000litrow);
            this.grJednostkaPomiaru.Controls.Add(this.rb100litrow);
            this.grJednostkaPomiaru.Controls.Add(this.rb10litrow);
            this.grJednostkaPomiaru.Controls.Add(this.rb1litr);
            this.grJednostkaPomiaru.Location = new System.Drawing.Point(1, 1);
            this.grJednostkaPomiaru.Name = "grJednostkaPomiaru";
            this.grJednostkaPomiaru.Size = new System.Drawing.Size(313, 61);
            this.grJednostkaPomiaru.TabIndex = 48;
            this.grJednostkaPomiaru.TabStop = false;
            this.grJednostkaPomiaru.Text = "Jednostka pomiaru";
            // 
            // rb1000litrow
            // 
            this.rb1000litrow.AutoSize = true;
            this.rb1000litrow.Location = new System.Drawing.Point(160, 39);
            this.rb1000litrow.Name = "rb1000litrow";
            this.rb1000litrow.Size = new System.Drawing.Size(91, 20);
            this.rb1000litrow.TabIndex = 3;
            this.rb1000litrow.Text = "1000kWh/";
            this.rb1000litrow.UseVisualStyleBackColor = true;
            this.rb1000litrow.CheckedChanged += new System.EventHandler(this.rb100litrow_CheckedChanged);
            // 
            // rb100litrow
            // 
            this.rb100litrow.AutoSize = true;
            this.rb100litrow.Location = new System.Drawing.Point(25, 39);
            this.rb100litrow.Name = "rb100litrow";
            this.rb100litrow.Size = new System.Drawing.Size(83, 20);
            this.rb100litrow.TabIndex = 2;
            this.rb100litrow.Text = "100kWh/";
            this.rb100litrow.UseVisualStyleBackColor = true;
            this.rb100litrow.CheckedChanged += new System.EventHandler(this.rb100litrow_CheckedChanged);
            // 
            // rb10litrow
            // 
            this.rb10litrow.AutoSize = true;
            this.rb10litrow.Location = new System.Drawing.Point(129, 17);
            this.rb10litrow.Name = "rb10litrow";
            this.rb10litrow.Size = new System.Drawing.Size(75, 20);
            this.rb10litrow.TabIndex = 1;
            this.rb10litrow.Text = "10kWh/";
            this.rb10litrow.UseVisualStyleBackColor = true;
            this.rb10litrow.CheckedChanged += new System.EventHandler(this.rb100litrow_CheckedChanged);
            // 
            // rb1litr
            // 
            this.rb1litr.AutoSize = true;
            this.rb1litr.Checked = true;
            this.rb1litr.Location = new System.Drawing.Point(5, 17);
            this.rb1litr.Name = "rb1litr";
            this.rb1litr.Size = new System.Drawing.Size(67, 20);
            this.rb1litr.TabIndex = 0;
            this.rb1litr.TabStop = true;
            this.rb1litr.Text = "1kWh/";
            this.rb1litr.UseVisualStyleBackColor = true;
            this.rb1litr.CheckedChanged += new System.EventHandler(this.rb100litrow_CheckedChanged);
            // 
            // nudInterwal
            // 
            this.nudInterwal.Location = new System.Drawing.Point(181, 330);
            this.nudInterwal.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInterwal.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudInterwal.Name = "nudInterwal";
            this.nudInterwal.Size = new System.Drawing.Size(83, 23);
            this.nudInterwal.TabIndex = 6;
            this.nudInterwal.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudInterwal.ValueChanged += new System.EventHandler(this.nudInterwal_ValueChanged);
            // 
            // grDniTransmisji
            // 
            this.grDniTransmisji.Controls.Add(this.panel27);
            this.grDniTransmisji.Controls.Add(this.panel26);
            this.grDniTransmisji.Controls.Add(this.panel20);
            this.grDniTransmisji.Controls.Add(this.panel25);
            this.grDniTransmisji.Controls.Add(this.panel22);
            this.grDniTransmisji.Controls.Add(this.panel24);
            this.grDniTransmisji.Controls.Add(this.panel23);
            this.grDniTransmisji.Location = new System.Drawing.Point(5, 238);
            this.grDniTransmisji.Name = "grDniTransmisji";
            this.grDniTransmisji.Size = new System.Drawing.Size(325, 68);
            this.grDniTransmisji.TabIndex = 51;
            this.grDniTransmisji.TabStop = false;
            this.grDniTransmisji.Text = "transmission days";
            // 
            // panel27
            // 
            this.panel27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel27.Controls.Add(this.labNiedziela);
            this.panel27.Controls.Add(this.chSunday);
            this.panel27.Location = new System.Drawing.Point(258, 22);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(34, 43);
            this.panel27.TabIndex = 49;
            // 
            // labNiedziela
            // 
            this.labNiedziela.AutoSize = true;
            this.labNiedziela.Location = new System.Drawing.Point(0, 1);
            this.labNiedziela.Name = "labNiedziela";
            this.labNiedziela.Size = new System.Drawing.Size(30, 16);
            this.labNiedziela.TabIndex = 1;
            this.labNiedziela.Text = "sun";
            // 
            // chSunday
            // 
            this.chSunday.AutoSize = true;
            this.chSunday.Location = new System.Drawing.Point(9, 22);
            this.chSunday.Name = "chSunday";
            this.chSunday.Size = new System.Drawing.Size(15, 14);
            this.chSunday.TabIndex = 0;
            this.chSunday.UseVisualStyleBackColor = true;
            this.chSunday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel26
            // 
            this.panel26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel26.Controls.Add(this.LabSobota);
            this.panel26.Controls.Add(this.chSaturday);
            this.panel26.Location = new System.Drawing.Point(218, 22);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(34, 43);
            this.panel26.TabIndex = 48;
            // 
            // LabSobota
            // 
            this.LabSobota.AutoSize = true;
            this.LabSobota.Location = new System.Drawing.Point(0, 1);
            this.LabSobota.Name = "LabSobota";
            this.LabSobota.Size = new System.Drawing.Size(28, 16);
            this.LabSobota.TabIndex = 1;
            this.LabSobota.Text = "sat";
            // 
            // chSaturday
            // 
            this.chSaturday.AutoSize = true;
            this.chSaturday.Location = new System.Drawing.Point(9, 22);
            this.chSaturday.Name = "chSaturday";
            this.chSaturday.Size = new System.Drawing.Size(15, 14);
            this.chSaturday.TabIndex = 0;
            this.chSaturday.UseVisualStyleBackColor = true;
            this.chSaturday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel20
            // 
            this.panel20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel20.Controls.Add(this.labPoniedzialek);
            this.panel20.Controls.Add(this.chMonday);
            this.panel20.Location = new System.Drawing.Point(18, 22);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(34, 43);
            this.panel20.TabIndex = 44;
            // 
            // labPoniedzialek
            // 
            this.labPoniedzialek.AutoSize = true;
            this.labPoniedzialek.Location = new System.Drawing.Point(0, 1);
            this.labPoniedzialek.Name = "labPoniedzialek";
            this.labPoniedzialek.Size = new System.Drawing.Size(34, 16);
            this.labPoniedzialek.TabIndex = 1;
            this.labPoniedzialek.Text = "mon";
            // 
            // chMonday
            // 
            this.chMonday.AutoSize = true;
            this.chMonday.Checked = true;
            this.chMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chMonday.Location = new System.Drawing.Point(9, 22);
            this.chMonday.Name = "chMonday";
            this.chMonday.Size = new System.Drawing.Size(15, 14);
            this.chMonday.TabIndex = 0;
            this.chMonday.UseVisualStyleBackColor = true;
            this.chMonday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel25
            // 
            this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel25.Controls.Add(this.labPiatek);
            this.panel25.Controls.Add(this.chFriday);
            this.panel25.Location = new System.Drawing.Point(178, 22);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(34, 43);
            this.panel25.TabIndex = 45;
            // 
            // labPiatek
            // 
            this.labPiatek.AutoSize = true;
            this.labPiatek.Location = new System.Drawing.Point(0, 1);
            this.labPiatek.Name = "labPiatek";
            this.labPiatek.Size = new System.Drawing.Size(20, 16);
            this.labPiatek.TabIndex = 1;
            this.labPiatek.Text = "fri";
            // 
            // chFriday
            // 
            this.chFriday.AutoSize = true;
            this.chFriday.Checked = true;
            this.chFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chFriday.Location = new System.Drawing.Point(9, 22);
            this.chFriday.Name = "chFriday";
            this.chFriday.Size = new System.Drawing.Size(15, 14);
            this.chFriday.TabIndex = 0;
            this.chFriday.UseVisualStyleBackColor = true;
            this.chFriday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel22
            // 
            this.panel22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel22.Controls.Add(this.labWtorek);
            this.panel22.Controls.Add(this.chTuesday);
            this.panel22.Location = new System.Drawing.Point(57, 22);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(34, 43);
            this.panel22.TabIndex = 46;
            // 
            // labWtorek
            // 
            this.labWtorek.AutoSize = true;
            this.labWtorek.Location = new System.Drawing.Point(0, 1);
            this.labWtorek.Name = "labWtorek";
            this.labWtorek.Size = new System.Drawing.Size(29, 16);
            this.labWtorek.TabIndex = 1;
            this.labWtorek.Text = "tue";
            // 
            // chTuesday
            // 
            this.chTuesday.AutoSize = true;
            this.chTuesday.Checked = true;
            this.chTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chTuesday.Location = new System.Drawing.Point(9, 22);
            this.chTuesday.Name = "chTuesday";
            this.chTuesday.Size = new System.Drawing.Size(15, 14);
            this.chTuesday.TabIndex = 0;
            this.chTuesday.UseVisualStyleBackColor = true;
            this.chTuesday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel24
            // 
            this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel24.Controls.Add(this.labCzwartek);
            this.panel24.Controls.Add(this.chThursday);
            this.panel24.Location = new System.Drawing.Point(138, 22);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(34, 43);
            this.panel24.TabIndex = 47;
            // 
            // labCzwartek
            // 
            this.labCzwartek.AutoSize = true;
            this.labCzwartek.Location = new System.Drawing.Point(0, 1);
            this.labCzwartek.Name = "labCzwartek";
            this.labCzwartek.Size = new System.Drawing.Size(29, 16);
            this.labCzwartek.TabIndex = 1;
            this.labCzwartek.Text = "thu";
            // 
            // chThursday
            // 
            this.chThursday.AutoSize = true;
            this.chThursday.Checked = true;
            this.chThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chThursday.Location = new System.Drawing.Point(9, 22);
            this.chThursday.Name = "chThursday";
            this.chThursday.Size = new System.Drawing.Size(15, 14);
            this.chThursday.TabIndex = 0;
            this.chThursday.UseVisualStyleBackColor = true;
            this.chThursday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // panel23
            // 
            this.panel23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel23.Controls.Add(this.labSroda);
            this.panel23.Controls.Add(this.chWednesday);
            this.panel23.Location = new System.Drawing.Point(97, 22);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(35, 43);
            this.panel23.TabIndex = 45;
            // 
            // labSroda
            // 
            this.labSroda.AutoSize = true;
            this.labSroda.Location = new System.Drawing.Point(-1, 1);
            this.labSroda.Name = "labSroda";
            this.labSroda.Size = new System.Drawing.Size(34, 16);
            this.labSroda.TabIndex = 1;
            this.labSroda.Text = "wed";
            // 
            // chWednesday
            // 
            this.chWednesday.AutoSize = true;
            this.chWednesday.Checked = true;
            this.chWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chWednesday.Location = new System.Drawing.Point(9, 22);
            this.chWednesday.Name = "chWednesday";
            this.chWednesday.Size = new System.Drawing.Size(15, 14);
            this.chWednesday.TabIndex = 0;
            this.chWednesday.UseVisualStyleBackColor = true;
            this.chWednesday.CheckedChanged += new System.EventHandler(this.chPoniedzialek_CheckedChanged);
            // 
            // grDaneDodatkowe
            // 
            this.grDaneDodatkowe.Controls.Add(this.chHeatingEnergyOnMemoryDay);
            this.grDaneDodatkowe.Controls.Add(this.chCoolingEnergyOnMemoryDay);
            this.grDaneDodatkowe.Controls.Add(this.chCoolHistory);
            this.grDaneDodatkowe.Controls.Add(this.chInternalDateAndTime);
            this.grDaneDodatkowe.Controls.Add(this.chHeatingHistory);
            this.grDaneDodatkowe.Controls.Add(this.chBatteryState);
            this.grDaneDodatkowe.Location = new System.Drawing.Point(344, 228);
            this.grDaneDodatkowe.Name = "grDaneDodatkowe";
            this.grDaneDodatkowe.Size = new System.Drawing.Size(312, 174);
            this.grDaneDodatkowe.TabIndex = 5;
            this.grDaneDodatkowe.TabStop = false;
            this.grDaneDodatkowe.Text = "additional data sending";
            // 
            // chHeatingEnergyOnMemoryDay
            // 
            this.chHeatingEnergyOnMemoryDay.AutoSize = true;
            this.chHeatingEnergyOnMemoryDay.Location = new System.Drawing.Point(15, 146);
            this.chHeatingEnergyOnMemoryDay.Name = "chHeatingEnergyOnMemoryDay";
            this.chHeatingEnergyOnMemoryDay.Size = new System.Drawing.Size(231, 20);
            this.chHeatingEnergyOnMemoryDay.TabIndex = 12;
            this.chHeatingEnergyOnMemoryDay.Text = "heating energy on memory day";
            this.chHeatingEnergyOnMemoryDay.UseVisualStyleBackColor = true;
            this.chHeatingEnergyOnMemoryDay.CheckedChanged += new System.EventHandler(this.chWybraneMiesiace_CheckedChanged);
            // 
            // chCoolingEnergyOnMemoryDay
            // 
            this.chCoolingEnergyOnMemoryDay.AutoSize = true;
            this.chCoolingEnergyOnMemoryDay.Location = new System.Drawing.Point(15, 123);
            this.chCoolingEnergyOnMemoryDay.Name = "chCoolingEnergyOnMemoryDay";
            this.chCoolingEnergyOnMemoryDay.Size = new System.Drawing.Size(228, 20);
            this.chCoolingEnergyOnMemoryDay.TabIndex = 11;
            this.chCoolingEnergyOnMemoryDay.Text = "cooling energy on memory day";
            this.chCoolingEnergyOnMemoryDay.UseVisualStyleBackColor = true;
            this.chCoolingEnergyOnMemoryDay.CheckedChanged += new System.EventHandler(this.chWybraneMiesiace_CheckedChanged);
            // 
            // chCoolHistory
            // 
            this.chCoolHistory.AutoSize = true;
            this.chCoolHistory.Location = new System.Drawing.Point(15, 55);
            this.chCoolHistory.Name = "chCoolHistory";
            this.chCoolHistory.Size = new System.Drawing.Size(103, 20);
            this.chCoolHistory.TabIndex = 10;
            this.chCoolHistory.Text = "cool history";
            this.chCoolHistory.UseVisualStyleBackColor = true;
            this.chCoolHistory.CheckedChanged += new System.EventHandler(this.chHistoriaZimna_CheckedChanged);
            // 
            // chInternalDateAndTime
            // 
            this.chInternalDateAndTime.AutoSize = true;
            this.chInternalDateAndTime.Checked = true;
            this.chInternalDateAndTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chInternalDateAndTime.Location = new System.Drawing.Point(15, 77);
            this.chInternalDateAndTime.Name = "chInternalDateAndTime";
            this.chInternalDateAndTime.Size = new System.Drawing.Size(172, 20);
            this.chInternalDateAndTime.TabIndex = 9;
            this.chInternalDateAndTime.Text = "internal date and time";
            this.chInternalDateAndTime.UseVisualStyleBackColor = true;
            this.chInternalDateAndTime.CheckedChanged += new System.EventHandler(this.chWewnetrznaData_CheckedChanged);
            // 
            // chHeatingHistory
            // 
            this.chHeatingHistory.AutoSize = true;
            this.chHeatingHistory.Location = new System.Drawing.Point(15, 33);
            this.chHeatingHistory.Name = "chHeatingHistory";
            this.chHeatingHistory.Size = new System.Drawing.Size(106, 20);
            this.chHeatingHistory.TabIndex = 7;
            this.chHeatingHistory.Text = "heat history";
            this.chHeatingHistory.UseVisualStyleBackColor = true;
            this.chHeatingHistory.CheckedChanged += new System.EventHandler(this.chHistoriaWskazan_CheckedChanged);
            // 
            // chBatteryState
            // 
            this.chBatteryState.AutoSize = true;
            this.chBatteryState.Checked = true;
            this.chBatteryState.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBatteryState.Location = new System.Drawing.Point(15, 101);
            this.chBatteryState.Name = "chBatteryState";
            this.chBatteryState.Size = new System.Drawing.Size(115, 20);
            this.chBatteryState.TabIndex = 3;
            this.chBatteryState.Text = "battery state";
            this.chBatteryState.UseVisualStyleBackColor = true;
            this.chBatteryState.CheckedChanged += new System.EventHandler(this.chWybraneMiesiace_CheckedChanged);
            // 
            // labSekund
            // 
            this.labSekund.AutoSize = true;
            this.labSekund.Location = new System.Drawing.Point(270, 332);
            this.labSekund.Name = "labSekund";
            this.labSekund.Size = new System.Drawing.Size(61, 16);
            this.labSekund.TabIndex = 8;
            this.labSekund.Text = "seconds";
            // 
            // chAktualizacjaDataCzas
            // 
            this.chAktualizacjaDataCzas.AutoSize = true;
            this.chAktualizacjaDataCzas.Checked = true;
            this.chAktualizacjaDataCzas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAktualizacjaDataCzas.Location = new System.Drawing.Point(349, 441);
            this.chAktualizacjaDataCzas.Name = "chAktualizacjaDataCzas";
            this.chAktualizacjaDataCzas.Size = new System.Drawing.Size(172, 20);
            this.chAktualizacjaDataCzas.TabIndex = 0;
            this.chAktualizacjaDataCzas.Text = "update time in module";
            this.chAktualizacjaDataCzas.UseVisualStyleBackColor = true;
            // 
            // chAktualizacjaInterwalu
            // 
            this.chAktualizacjaInterwalu.AutoSize = true;
            this.chAktualizacjaInterwalu.Checked = true;
            this.chAktualizacjaInterwalu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAktualizacjaInterwalu.Location = new System.Drawing.Point(14, 309);
            this.chAktualizacjaInterwalu.Name = "chAktualizacjaInterwalu";
            this.chAktualizacjaInterwalu.Size = new System.Drawing.Size(212, 20);
            this.chAktualizacjaInterwalu.TabIndex = 39;
            this.chAktualizacjaInterwalu.Text = "transmission interval update";
            this.chAktualizacjaInterwalu.UseVisualStyleBackColor = true;
            // 
            // pan_TXH
            // 
            this.pan_TXH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_TXH.Controls.Add(this.rbHydroCal);
            this.pan_TXH.Controls.Add(this.cbHydroSplitVersion);
            this.pan_TXH.Controls.Add(this.rbHydroSplitCustom);
            this.pan_TXH.Controls.Add(this.rbHydroSplit100);
            this.pan_TXH.Controls.Add(this.rbHydroSplit10);
            this.pan_TXH.Controls.Add(this.rbHydroSplit1);
            this.pan_TXH.Controls.Add(this.grMeterType);
            this.pan_TXH.Location = new System.Drawing.Point(6, 67);
            this.pan_TXH.Name = "pan_TXH";
            this.pan_TXH.Size = new System.Drawing.Size(634, 105);
            this.pan_TXH.TabIndex = 42;
            // 
            // rbHydroCal
            // 
            this.rbHydroCal.AutoSize = true;
            this.rbHydroCal.Checked = true;
            this.rbHydroCal.Location = new System.Drawing.Point(3, 4);
            this.rbHydroCal.Name = "rbHydroCal";
            this.rbHydroCal.Size = new System.Drawing.Size(83, 20);
            this.rbHydroCal.TabIndex = 46;
            this.rbHydroCal.TabStop = true;
            this.rbHydroCal.Text = "HydroCal";
            this.rbHydroCal.UseVisualStyleBackColor = true;
            this.rbHydroCal.CheckedChanged += new System.EventHandler(this.rbHydroSplit10_CheckedChanged);
            // 
            // cbHydroSplitVersion
            // 
            this.cbHydroSplitVersion.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbHydroSplitVersion.FormattingEnabled = true;
            this.cbHydroSplitVersion.Items.AddRange(new object[] {
            "3n 0.10 xxxx.xxx MWh\\GJ   0.1 l\\",
            "3n 0.25 xxxx.xxx MWh\\GJ   0.25 l\\",
            "3n 1.00 xxxx.xxx MWh\\GJ   1.0 l\\",
            "3n 2.5  xxxx.xxx MWh\\GJ   2.5 l\\",
            "3n 10   xxxx.xxx MWh\\GJ   10 l\\",
            "2n 10   xxxxx.xx MWh\\GJ   10 l\\",
            "2n 25   xxxxx.xx MWh\\GJ   25 l\\",
            "2n 100  xxxxx.xx MWh\\GJ   100 l\\",
            "1n 100  xxxxxx.x MWh\\GJ   100 l\\",
            "1n 250  xxxxxx.x MWh\\GJ   250 l\\"});
            this.cbHydroSplitVersion.Location = new System.Drawing.Point(226, 77);
            this.cbHydroSplitVersion.Name = "cbHydroSplitVersion";
            this.cbHydroSplitVersion.Size = new System.Drawing.Size(398, 25);
            this.cbHydroSplitVersion.TabIndex = 45;
            this.cbHydroSplitVersion.Text = "3n 1.00 xxxx.xxx MWh\\GJ    1.0 l\\";
            this.cbHydroSplitVersion.Enter += new System.EventHandler(this.comboBox1_Enter);
            this.cbHydroSplitVersion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbHydroSplitVersion_KeyPress);
            // 
            // rbHydroSplitCustom
            // 
            this.rbHydroSplitCustom.AutoSize = true;
            this.rbHydroSplitCustom.Location = new System.Drawing.Point(209, 54);
            this.rbHydroSplitCustom.Name = "rbHydroSplitCustom";
            this.rbHydroSplitCustom.Size = new System.Drawing.Size(210, 20);
            this.rbHydroSplitCustom.TabIndex = 44;
            this.rbHydroSplitCustom.Text = "HydroSplit - Other settings:";
            this.rbHydroSplitCustom.UseVisualStyleBackColor = true;
            this.rbHydroSplitCustom.CheckedChanged += new System.EventHandler(this.rbHydroSplit10_CheckedChanged);
            // 
            // rbHydroSplit100
            // 
            this.rbHydroSplit100.AutoSize = true;
            this.rbHydroSplit100.Location = new System.Drawing.Point(209, 35);
            this.rbHydroSplit100.Name = "rbHydroSplit100";
            this.rbHydroSplit100.Size = new System.Drawing.Size(134, 20);
            this.rbHydroSplit100.TabIndex = 43;
            this.rbHydroSplit100.Text = "HydroSplit 100L/";
            this.rbHydroSplit100.UseVisualStyleBackColor = true;
            this.rbHydroSplit100.CheckedChanged += new System.EventHandler(this.rbHydroSplit10_CheckedChanged);
            // 
            // rbHydroSplit10
            // 
            this.rbHydroSplit10.AutoSize = true;
            this.rbHydroSplit10.Location = new System.Drawing.Point(209, 17);
            this.rbHydroSplit10.Name = "rbHydroSplit10";
            this.rbHydroSplit10.Size = new System.Drawing.Size(126, 20);
            this.rbHydroSplit10.TabIndex = 42;
            this.rbHydroSplit10.Text = "HydroSplit 10L/";
            this.rbHydroSplit10.UseVisualStyleBackColor = true;
            this.rbHydroSplit10.CheckedChanged += new System.EventHandler(this.rbHydroSplit10_CheckedChanged);
            // 
            // rbHydroSplit1
            // 
            this.rbHydroSplit1.AutoSize = true;
            this.rbHydroSplit1.Location = new System.Drawing.Point(209, -1);
            this.rbHydroSplit1.Name = "rbHydroSplit1";
            this.rbHydroSplit1.Size = new System.Drawing.Size(118, 20);
            this.rbHydroSplit1.TabIndex = 1;
            this.rbHydroSplit1.Text = "HydroSplit 1L/";
            this.rbHydroSplit1.UseVisualStyleBackColor = true;
            this.rbHydroSplit1.CheckedChanged += new System.EventHandler(this.rbHydroSplit10_CheckedChanged);
            // 
            // grMeterType
            // 
            this.grMeterType.Controls.Add(this.rbGJ);
            this.grMeterType.Controls.Add(this.rbKWh);
            this.grMeterType.Location = new System.Drawing.Point(2, 53);
            this.grMeterType.Name = "grMeterType";
            this.grMeterType.Size = new System.Drawing.Size(201, 46);
            this.grMeterType.TabIndex = 41;
            this.grMeterType.TabStop = false;
            this.grMeterType.Text = "Meter type";
            // 
            // rbGJ
            // 
            this.rbGJ.AutoSize = true;
            this.rbGJ.Location = new System.Drawing.Point(127, 18);
            this.rbGJ.Name = "rbGJ";
            this.rbGJ.Size = new System.Drawing.Size(40, 20);
            this.rbGJ.TabIndex = 1;
            this.rbGJ.Text = "GJ";
            this.rbGJ.UseVisualStyleBackColor = true;
            // 
            // rbKWh
            // 
            this.rbKWh.AutoSize = true;
            this.rbKWh.Checked = true;
            this.rbKWh.Location = new System.Drawing.Point(44, 18);
            this.rbKWh.Name = "rbKWh";
            this.rbKWh.Size = new System.Drawing.Size(54, 20);
            this.rbKWh.TabIndex = 0;
            this.rbKWh.TabStop = true;
            this.rbKWh.Text = "KWh";
            this.rbKWh.UseVisualStyleBackColor = true;
            // 
            // mtbDataGodzina
            // 
            this.mtbDataGodzina.Location = new System.Drawing.Point(348, 415);
            this.mtbDataGodzina.Name = "mtbDataGodzina";
            this.mtbDataGodzina.ReadOnly = true;
            this.mtbDataGodzina.Size = new System.Drawing.Size(180, 23);
            this.mtbDataGodzina.TabIndex = 1;
            this.mtbDataGodzina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btShowHydroSplitSettings
            // 
            this.btShowHydroSplitSettings.Location = new System.Drawing.Point(345, 183);
            this.btShowHydroSplitSettings.Name = "btShowHydroSplitSettings";
            this.btShowHydroSplitSettings.Size = new System.Drawing.Size(296, 36);
            this.btShowHydroSplitSettings.TabIndex = 43;
            this.btShowHydroSplitSettings.Text = "Show HydroSplit Settings";
            this.btShowHydroSplitSettings.UseVisualStyleBackColor = true;
            this.btShowHydroSplitSettings.Click += new System.EventHandler(this.btShowHydroSplitSettings_Click);
            // 
            // chKasujAlarmy
            // 
            this.chKasujAlarmy.AutoSize = true;
            this.chKasujAlarmy.Checked = true;
            this.chKasujAlarmy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chKasujAlarmy.Location = new System.Drawing.Point(349, 461);
            this.chKasujAlarmy.Name = "chKasujAlarmy";
            this.chKasujAlarmy.Size = new System.Drawing.Size(109, 20);
            this.chKasujAlarmy.TabIndex = 0;
            this.chKasujAlarmy.Text = "erase alarms";
            this.chKasujAlarmy.UseVisualStyleBackColor = true;
            // 
            // tabNfc
            // 
            this.tabNfc.BackColor = System.Drawing.Color.Gainsboro;
            this.tabNfc.Controls.Add(this.tcNfcTypes);
            this.tabNfc.Location = new System.Drawing.Point(4, 25);
            this.tabNfc.Name = "tabNfc";
            this.tabNfc.Padding = new System.Windows.Forms.Padding(3);
            this.tabNfc.Size = new System.Drawing.Size(646, 504);
            this.tabNfc.TabIndex = 1;
            this.tabNfc.Text = "NFC";
            // 
            // tcNfcTypes
            // 
            this.tcNfcTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcNfcTypes.Controls.Add(this.tabHydrocalM4);
            this.tcNfcTypes.Location = new System.Drawing.Point(-3, 0);
            this.tcNfcTypes.Name = "tcNfcTypes";
            this.tcNfcTypes.SelectedIndex = 0;
            this.tcNfcTypes.Size = new System.Drawing.Size(653, 504);
            this.tcNfcTypes.TabIndex = 0;
            // 
            // tabHydrocalM4
            // 
            this.tabHydrocalM4.BackColor = System.Drawing.Color.Gainsboro;
            this.tabHydrocalM4.Controls.Add(this.hydrocalM4Control1);
            this.tabHydrocalM4.Location = new System.Drawing.Point(4, 25);
            this.tabHydrocalM4.Name = "tabHydrocalM4";
            this.tabHydrocalM4.Padding = new System.Windows.Forms.Padding(3);
            this.tabHydrocalM4.Size = new System.Drawing.Size(645, 475);
            this.tabHydrocalM4.TabIndex = 0;
            this.tabHydrocalM4.Text = "Hydrocal M4";
            // 
            // hydrocalM4Control1
            // 
            this.hydrocalM4Control1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.hydrocalM4Control1.Location = new System.Drawing.Point(3, 4);
            this.hydrocalM4Control1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.hydrocalM4Control1.Name = "hydrocalM4Control1";
            this.hydrocalM4Control1.Size = new System.Drawing.Size(636, 466);
            this.hydrocalM4Control1.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.btREQ_Hydrosonis);
            this.panel8.Controls.Add(this.btREQ_M3);
            this.panel8.Controls.Add(this.btREQ_TXE);
            this.panel8.Controls.Add(this.btREQ_TXH);
            this.panel8.Location = new System.Drawing.Point(655, 399);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(198, 158);
            this.panel8.TabIndex = 54;
            this.panel8.Visible = false;
            // 
            // btREQ_Hydrosonis
            // 
            this.btREQ_Hydrosonis.Location = new System.Drawing.Point(9, 118);
            this.btREQ_Hydrosonis.Name = "btREQ_Hydrosonis";
            this.btREQ_Hydrosonis.Size = new System.Drawing.Size(179, 30);
            this.btREQ_Hydrosonis.TabIndex = 3;
            this.btREQ_Hydrosonis.Text = "REQ Hydrosonis";
            this.btREQ_Hydrosonis.UseVisualStyleBackColor = true;
            this.btREQ_Hydrosonis.Click += new System.EventHandler(this.btREQ_Hydrosonis_Click);
            // 
            // btREQ_M3
            // 
            this.btREQ_M3.Location = new System.Drawing.Point(9, 79);
            this.btREQ_M3.Name = "btREQ_M3";
            this.btREQ_M3.Size = new System.Drawing.Size(179, 30);
            this.btREQ_M3.TabIndex = 2;
            this.btREQ_M3.Text = "REQ M3";
            this.btREQ_M3.UseVisualStyleBackColor = true;
            this.btREQ_M3.Click += new System.EventHandler(this.btREQ_M3_Click);
            // 
            // btREQ_TXE
            // 
            this.btREQ_TXE.Location = new System.Drawing.Point(9, 43);
            this.btREQ_TXE.Name = "btREQ_TXE";
            this.btREQ_TXE.Size = new System.Drawing.Size(179, 30);
            this.btREQ_TXE.TabIndex = 1;
            this.btREQ_TXE.Text = "REQ TXE";
            this.btREQ_TXE.UseVisualStyleBackColor = true;
            this.btREQ_TXE.Click += new System.EventHandler(this.btREQ_TXE_Click);
            // 
            // btREQ_TXH
            // 
            this.btREQ_TXH.Location = new System.Drawing.Point(9, 7);
            this.btREQ_TXH.Name = "btREQ_TXH";
            this.btREQ_TXH.Size = new System.Drawing.Size(179, 30);
            this.btREQ_TXH.TabIndex = 0;
            this.btREQ_TXH.Text = "REQ TXH";
            this.btREQ_TXH.UseVisualStyleBackColor = true;
            this.btREQ_TXH.Click += new System.EventHandler(this.btREQ_TXH_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Red;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.nudStartDelay2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.nudDelay2);
            this.groupBox1.Controls.Add(this.nudTrials2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudStartDelay);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudDelay);
            this.groupBox1.Controls.Add(this.nudTrials);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(986, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 283);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "config timings";
            this.groupBox1.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "2nd start delay";
            // 
            // nudStartDelay2
            // 
            this.nudStartDelay2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudStartDelay2.Location = new System.Drawing.Point(95, 174);
            this.nudStartDelay2.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudStartDelay2.Name = "nudStartDelay2";
            this.nudStartDelay2.Size = new System.Drawing.Size(82, 23);
            this.nudStartDelay2.TabIndex = 10;
            this.nudStartDelay2.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudStartDelay2.ValueChanged += new System.EventHandler(this.nudStartDelay2_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 235);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "delay between trials [ms]";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 196);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(155, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "2nd config send trials:";
            // 
            // nudDelay2
            // 
            this.nudDelay2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudDelay2.Location = new System.Drawing.Point(95, 252);
            this.nudDelay2.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudDelay2.Name = "nudDelay2";
            this.nudDelay2.Size = new System.Drawing.Size(82, 23);
            this.nudDelay2.TabIndex = 7;
            this.nudDelay2.ValueChanged += new System.EventHandler(this.nudDelay2_ValueChanged);
            // 
            // nudTrials2
            // 
            this.nudTrials2.Location = new System.Drawing.Point(95, 212);
            this.nudTrials2.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTrials2.Name = "nudTrials2";
            this.nudTrials2.Size = new System.Drawing.Size(82, 23);
            this.nudTrials2.TabIndex = 6;
            this.nudTrials2.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudTrials2.ValueChanged += new System.EventHandler(this.nudTrials2_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "1st start delay [ms]";
            // 
            // nudStartDelay
            // 
            this.nudStartDelay.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudStartDelay.Location = new System.Drawing.Point(95, 36);
            this.nudStartDelay.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudStartDelay.Name = "nudStartDelay";
            this.nudStartDelay.Size = new System.Drawing.Size(82, 23);
            this.nudStartDelay.TabIndex = 4;
            this.nudStartDelay.ValueChanged += new System.EventHandler(this.nudStartDelay_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "delay between trials [ms]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "1st config send trials:";
            // 
            // nudDelay
            // 
            this.nudDelay.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudDelay.Location = new System.Drawing.Point(95, 115);
            this.nudDelay.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudDelay.Name = "nudDelay";
            this.nudDelay.Size = new System.Drawing.Size(82, 23);
            this.nudDelay.TabIndex = 1;
            this.nudDelay.ValueChanged += new System.EventHandler(this.nudDelay_ValueChanged);
            // 
            // nudTrials
            // 
            this.nudTrials.Location = new System.Drawing.Point(95, 75);
            this.nudTrials.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTrials.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTrials.Name = "nudTrials";
            this.nudTrials.Size = new System.Drawing.Size(82, 23);
            this.nudTrials.TabIndex = 0;
            this.nudTrials.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudTrials.ValueChanged += new System.EventHandler(this.nudTrials_ValueChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(770, 399);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(219, 25);
            this.button4.TabIndex = 46;
            this.button4.Text = "DEV:wrzuć ACK na stos";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click_3);
            // 
            // btResetSettings
            // 
            this.btResetSettings.Location = new System.Drawing.Point(770, 427);
            this.btResetSettings.Name = "btResetSettings";
            this.btResetSettings.Size = new System.Drawing.Size(220, 31);
            this.btResetSettings.TabIndex = 45;
            this.btResetSettings.Text = "Reset settings";
            this.btResetSettings.UseVisualStyleBackColor = true;
            this.btResetSettings.Click += new System.EventHandler(this.btResetSettings_Click);
            // 
            // btZapiszKonfiguracjeJakoDomyslna
            // 
            this.btZapiszKonfiguracjeJakoDomyslna.Location = new System.Drawing.Point(770, 461);
            this.btZapiszKonfiguracjeJakoDomyslna.Name = "btZapiszKonfiguracjeJakoDomyslna";
            this.btZapiszKonfiguracjeJakoDomyslna.Size = new System.Drawing.Size(219, 31);
            this.btZapiszKonfiguracjeJakoDomyslna.TabIndex = 44;
            this.btZapiszKonfiguracjeJakoDomyslna.Text = "Save as default";
            this.btZapiszKonfiguracjeJakoDomyslna.UseVisualStyleBackColor = true;
            this.btZapiszKonfiguracjeJakoDomyslna.Click += new System.EventHandler(this.btZapiszKonfiguracjeJakoDomyslna_Click);
            // 
            // tbStatusProgramowania
            // 
            this.tbStatusProgramowania.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbStatusProgramowania.Location = new System.Drawing.Point(652, 88);
            this.tbStatusProgramowania.Name = "tbStatusProgramowania";
            this.tbStatusProgramowania.ReadOnly = true;
            this.tbStatusProgramowania.Size = new System.Drawing.Size(337, 23);
            this.tbStatusProgramowania.TabIndex = 40;
            // 
            // tbIDMiejsca
            // 
            this.tbIDMiejsca.Location = new System.Drawing.Point(849, 120);
            this.tbIDMiejsca.Name = "tbIDMiejsca";
            this.tbIDMiejsca.Size = new System.Drawing.Size(101, 23);
            this.tbIDMiejsca.TabIndex = 38;
            this.tbIDMiejsca.Text = "IDMiejsca";
            this.tbIDMiejsca.Visible = false;
            // 
            // grPrognozaBaterii
            // 
            this.grPrognozaBaterii.Controls.Add(this.pbBattery);
            this.grPrognozaBaterii.Controls.Add(this.pbPrognozaBaterii);
            this.grPrognozaBaterii.Controls.Add(this.labPrognoza);
            this.grPrognozaBaterii.Location = new System.Drawing.Point(663, 302);
            this.grPrognozaBaterii.Name = "grPrognozaBaterii";
            this.grPrognozaBaterii.Size = new System.Drawing.Size(313, 75);
            this.grPrognozaBaterii.TabIndex = 14;
            this.grPrognozaBaterii.TabStop = false;
            this.grPrognozaBaterii.Text = "Prognoza żywotności baterii";
            // 
            // pbBattery
            // 
            this.pbBattery.Image = global::PCComm.Properties.Resources.bateria_;
            this.pbBattery.Location = new System.Drawing.Point(202, 11);
            this.pbBattery.Name = "pbBattery";
            this.pbBattery.Size = new System.Drawing.Size(103, 47);
            this.pbBattery.TabIndex = 2;
            this.pbBattery.TabStop = false;
            this.pbBattery.Visible = false;
            // 
            // pbPrognozaBaterii
            // 
            this.pbPrognozaBaterii.Location = new System.Drawing.Point(8, 58);
            this.pbPrognozaBaterii.Maximum = 150;
            this.pbPrognozaBaterii.Name = "pbPrognozaBaterii";
            this.pbPrognozaBaterii.Size = new System.Drawing.Size(296, 14);
            this.pbPrognozaBaterii.Step = 1;
            this.pbPrognozaBaterii.TabIndex = 1;
            this.pbPrognozaBaterii.Value = 10;
            // 
            // labPrognoza
            // 
            this.labPrognoza.AutoSize = true;
            this.labPrognoza.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labPrognoza.Location = new System.Drawing.Point(17, 20);
        }
    }
}
