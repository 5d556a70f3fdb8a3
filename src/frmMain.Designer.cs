namespace PCComm
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tabProgram;
        private System.Windows.Forms.TabPage tabStart;
        private System.Windows.Forms.Button btPortalSend;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label labHasloZListyObecne;
        private System.Windows.Forms.GroupBox grHasloSzyfrowaniaTransmisji;
        private System.Windows.Forms.CheckBox chHasloUstalone;
        private System.Windows.Forms.Panel panelUstawHaslo;
        private System.Windows.Forms.Button btUsunHaslo;
        private System.Windows.Forms.Button btHasloUstawNowe;
        private System.Windows.Forms.Label labHasloWeryfikacja;
        private System.Windows.Forms.Label labHasloNowe;
        private System.Windows.Forms.Label labHasloObecne;
        private System.Windows.Forms.MaskedTextBox mtbHasloWeryfikacja;
        private System.Windows.Forms.MaskedTextBox mtbHasloNowe;
        private System.Windows.Forms.MaskedTextBox mtbHasloObecne;
        private System.Windows.Forms.Button btUstawHaslo;
        private System.Windows.Forms.GroupBox grZalogowanyUzytkownik;
        private System.Windows.Forms.Button btWyloguj;
        private System.Windows.Forms.Label labZalogowanyUzytkownik;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btPortRefreshIR;
        private System.Windows.Forms.ComboBox cboPortIR;
        private System.Windows.Forms.Button cmdOpenIR;
        private System.Windows.Forms.Button cmdCloseIR;
        private System.Windows.Forms.GroupBox grPortRF;
        private System.Windows.Forms.Label label12;
        private PCComm.RadioTypeControl radioTypeControl1;
        private System.Windows.Forms.Button btPortRefresh;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button btWczytajPredefiniowane;
        private System.Windows.Forms.Button btImportujListeDoOdczytow;
        private System.Windows.Forms.Button btWczytajListeDoOdczytow;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbRadioAktywnosc;
        private System.Windows.Forms.RichTextBox rtbDisplay;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button btBufferSave;
        private System.Windows.Forms.Button btCzyscBufor;
        private System.Windows.Forms.Button btBufferLoad;
        private System.Windows.Forms.Label labLicznikOdczytow;
        private System.Windows.Forms.PictureBox picAntena;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabOdczyt;
        private System.Windows.Forms.Panel panelOdczyt;
        private System.Windows.Forms.Button btQR;
        private System.Windows.Forms.Button btAutoWidth;
        private System.Windows.Forms.Button btPrzywrocKonfiguracjeSzerokosciKolumn;
        private System.Windows.Forms.Button btZapiszKonfiguracjeSzerokosciKolumn;
        private System.Windows.Forms.Panel panSpozaListy;
        private System.Windows.Forms.CheckBox chPauzaPrzypisan;
        private System.Windows.Forms.Button btUnlockReadings;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView gvSpozaListy;
        private System.Windows.Forms.DataGridViewTextBoxColumn _nrRadia;
        private System.Windows.Forms.DataGridViewTextBoxColumn _litry;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dataczas;
        private System.Windows.Forms.DataGridViewTextBoxColumn raw;
        private System.Windows.Forms.CheckBox chRejestrujSpozaListy;
        private System.Windows.Forms.Button btNieskojarzonyDoListy;
        private System.Windows.Forms.Button btZapiszSpozaListy;
        private System.Windows.Forms.Button btPrzerzucWszystkie;
        private System.Windows.Forms.Button btCzyscSpozaListy;
        private System.Windows.Forms.Panel panelOdczytyOnline;
        private System.Windows.Forms.Button btPrzerwij;
        private System.Windows.Forms.Button btPobierzMaile;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.TextBox tbHaslo;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label labHaslo;
        private System.Windows.Forms.Label labLogin;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.Panel panelOdczytyPrawy;
        private System.Windows.Forms.Button btSzukaj;
        private System.Windows.Forms.Panel panelLegenda;
        private System.Windows.Forms.Label labAlBateria;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labAlPlomba;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label labAlSensor;
        private System.Windows.Forms.Label labAlOdczytOK;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelFiltr;
        private System.Windows.Forms.ComboBox cbSpisUlic;
        private System.Windows.Forms.CheckBox chFiltrujUlice;
        private System.Windows.Forms.CheckBox chZaznaczone;
        private System.Windows.Forms.CheckBox chUkrywajOdczytane;
        private System.Windows.Forms.Button btZapiszOdczyty;
        private System.Windows.Forms.Panel panelProgresPrzypisania;
        private System.Windows.Forms.ProgressBar progressBarPrzypisania;
        private System.Windows.Forms.Button btPrzelaczSpozaListy;
        private System.Windows.Forms.Panel panelWydruk;
        private System.Windows.Forms.Button btRozwin;
        public System.Windows.Forms.DataGridView gvOdczyty;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieplomierz;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyRadio;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyUlica;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyNazwisko;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImie;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyMiasto;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyManual;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmBaterii;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmPlomby;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmCzujnika;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmWsteczny;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmQmax;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAlarmTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyStatusM4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOdczytyINSTANTFLOWRATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOdczytyINSTANTPOWER;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPulse1Volume;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPulse2Volume;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploNaKoniecOkresu;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoNaKoniecOkresu;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyDataBledu;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyNapiecieBaterii;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyDataWyczerpaniaBaterii;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyAktualnyCzasCieplomierza;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria7;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria8;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria9;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria10;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria11;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoria12;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria7;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria8;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria9;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria10;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria11;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoria12;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia1;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls1Historia6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia1;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyImpuls2Historia6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc7;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc8;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc9;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc10;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc11;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyCieploHistoriaObjetosc12;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc4;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc5;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc6;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc7;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc8;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc9;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc10;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc11;
        private System.Windows.Forms.DataGridViewTextBoxColumn odczytyZimnoHistoriaObjetosc12;
        private System.Windows.Forms.Button btWczytaj;
        private System.Windows.Forms.TextBox tbLicznikOdczytow;
        private System.Windows.Forms.TabPage tabListy;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btSaveOMSkeys;
        private System.Windows.Forms.Panel panelEdycja;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btSzukajNaLiscie;
        private System.Windows.Forms.Button btOdzyskSkasowanych;
        private System.Windows.Forms.Button btUsunWodomierz;
        private System.Windows.Forms.Button btEdytuj;
        private System.Windows.Forms.Button btDodajWodomierz;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btPrzypiszOdczytyZPliku;
        private System.Windows.Forms.Button btOtworzDoDodania;
        private System.Windows.Forms.Button btNowaLista;
        private System.Windows.Forms.Label labZapisano;
        private System.Windows.Forms.TextBox tbPlik;
        private System.Windows.Forms.Label labNazwaListy;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.TextBox edNazwaListy;
        private System.Windows.Forms.Button btOtworzListe;
        private System.Windows.Forms.Button btZapiszListe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CieplomierzNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn radio;
        private System.Windows.Forms.DataGridViewTextBoxColumn ulica;
        private System.Windows.Forms.DataGridViewTextBoxColumn nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwisko;
        private System.Windows.Forms.DataGridViewTextBoxColumn imie;
        private System.Windows.Forms.DataGridViewTextBoxColumn miasto;
        private System.Windows.Forms.ContextMenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem dodajWodomierzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edytujWodomierzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuńWodomierzToolStripMenuItem;
        private System.Windows.Forms.TabPage tabProgramowanieModulow;
        private System.Windows.Forms.TabControl tcType;
        private System.Windows.Forms.TabPage tabWmbus;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btUnlockKeyType;
        private System.Windows.Forms.Label labWatermeterType;
        private System.Windows.Forms.ComboBox cbKeyType;
        private System.Windows.Forms.TextBox tbProgramowanie;
        private System.Windows.Forms.Button btProgramowanie;
        private System.Windows.Forms.GroupBox grIRattract;
        private System.Windows.Forms.Button btKonfigurujRadio;
        private System.Windows.Forms.Panel panWyborHardware;
        private System.Windows.Forms.RadioButton rbTXE1_1OMS;
        private System.Windows.Forms.RadioButton rbHydrosonis;
        private System.Windows.Forms.RadioButton rbHydrosplitM3;
        private System.Windows.Forms.RadioButton rbTXE1_1;
        private System.Windows.Forms.RadioButton rbTXH;
        private System.Windows.Forms.Panel panTXEOMSJednostki;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton rb_TXE_OMS_medium_electric2;
        private System.Windows.Forms.RadioButton rb_TXE_OMS_medium_Heat2;
        private System.Windows.Forms.RadioButton rb_TXE_OMS_medium_Gas2;
        private System.Windows.Forms.RadioButton rb_TXE_OMS_medium_Water2;
        private System.Windows.Forms.Label labMultiplier;
        private System.Windows.Forms.RadioButton rbTXEOMS_1000l;
        private System.Windows.Forms.RadioButton rbTXEOMS_100l;
        private System.Windows.Forms.RadioButton rbTXEOMS_10l;
        private System.Windows.Forms.RadioButton rbTXEOMS_Litry;
        private System.Windows.Forms.ComboBox cbUnitsOfMeasure;
        private System.Windows.Forms.Label labUnitsOfMeasure;
        private System.Windows.Forms.GroupBox grMiesiace;
        private System.Windows.Forms.CheckBox chGrudzien;
        private System.Windows.Forms.CheckBox chListopad;
        private System.Windows.Forms.CheckBox chPazdziernik;
        private System.Windows.Forms.CheckBox chWrzesien;
        private System.Windows.Forms.CheckBox chSierpien;
        private System.Windows.Forms.CheckBox chLipiec;
        private System.Windows.Forms.CheckBox chCzerwiec;
        private System.Windows.Forms.CheckBox chMaj;
        private System.Windows.Forms.CheckBox chKwiecien;
        private System.Windows.Forms.CheckBox chMarzec;
        private System.Windows.Forms.CheckBox chLuty;
        private System.Windows.Forms.CheckBox chStyczen;
        private System.Windows.Forms.CheckBox chSelectedMonths;
        private System.Windows.Forms.CheckBox chSzyfrowanie;
        private System.Windows.Forms.GroupBox grExtended_Hydrosonis;
        private System.Windows.Forms.CheckBox chQS_conf0_bit1_information_about_cooling;
        private System.Windows.Forms.CheckBox chQS_conf0_bit7_energy_on_set_day_for_heating;
        private System.Windows.Forms.CheckBox chQS_conf0_bit2_erase_alarms;
        private System.Windows.Forms.CheckBox chQS_conf0_bit4_update_date_and_hour;
        private System.Windows.Forms.CheckBox chQS_conf1_bit4_additional_inputs_information;
        private System.Windows.Forms.CheckBox chQS_conf0_bit0_instant_data;
        private System.Windows.Forms.CheckBox chQS_conf0_bit6_information_about_temepratures;
        private System.Windows.Forms.RadioButton rbQSHistoric4;
        private System.Windows.Forms.RadioButton rbQSHistoric3;
        private System.Windows.Forms.RadioButton rbQSHistoric2;
        private System.Windows.Forms.RadioButton rbQSHistoric1;
        private System.Windows.Forms.RadioButton rbQSHistoricOFF;
        private System.Windows.Forms.GroupBox grExtendedConfig_M3;
        private System.Windows.Forms.CheckBox chM3AdditionalPulseCounters;
        private System.Windows.Forms.CheckBox chM3TemperaturesInfo;
        private System.Windows.Forms.CheckBox chM3CoolingInfo;
        private System.Windows.Forms.RadioButton rbM3History4;
        private System.Windows.Forms.RadioButton rbM3History3;
        private System.Windows.Forms.RadioButton rbM3History2;
        private System.Windows.Forms.RadioButton rbM3History1;
        private System.Windows.Forms.RadioButton rbM3HistoryNone;
        private System.Windows.Forms.GroupBox grOkreslonyZakresGodzin;
        private System.Windows.Forms.Label labZakresDo;
        private System.Windows.Forms.Label labZakresOd;
        private System.Windows.Forms.ComboBox cbHourTo;
        private System.Windows.Forms.ComboBox cbHourFrom;
        private System.Windows.Forms.CheckBox chSelectedHours;
        private System.Windows.Forms.Panel panelTXE;
        private System.Windows.Forms.CheckBox chKasujHistorie;
        private System.Windows.Forms.NumericUpDown numericDzienZapisuHistorii;
        private System.Windows.Forms.Label labDzienZapisuHistorii;
        private System.Windows.Forms.GroupBox grDodatkoweDane;
        private System.Windows.Forms.CheckBox chHistoriaWskazan;
        private System.Windows.Forms.CheckBox chStanBaterii;
        private System.Windows.Forms.CheckBox chAktualizacjaWskazania;
        private System.Windows.Forms.Label labchAktualizacjaWskazania;
        private System.Windows.Forms.Label labJednostki;
        private System.Windows.Forms.Label labLitry;
        private System.Windows.Forms.NumericUpDown nudWskazanie;
        private System.Windows.Forms.GroupBox grJednostkaPomiaru;
        private System.Windows.Forms.RadioButton rb1000litrow;
        private System.Windows.Forms.RadioButton rb100litrow;
        private System.Windows.Forms.RadioButton rb10litrow;
        private System.Windows.Forms.RadioButton rb1litr;
        private System.Windows.Forms.NumericUpDown nudInterwal;
        private System.Windows.Forms.GroupBox grDniTransmisji;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Label labNiedziela;
        private System.Windows.Forms.CheckBox chSunday;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Label LabSobota;
        private System.Windows.Forms.CheckBox chSaturday;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Label labPoniedzialek;
        private System.Windows.Forms.CheckBox chMonday;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Label labPiatek;
        private System.Windows.Forms.CheckBox chFriday;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label labWtorek;
        private System.Windows.Forms.CheckBox chTuesday;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Label labCzwartek;
        private System.Windows.Forms.CheckBox chThursday;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Label labSroda;
        private System.Windows.Forms.CheckBox chWednesday;
        private System.Windows.Forms.GroupBox grDaneDodatkowe;
        private System.Windows.Forms.CheckBox chHeatingEnergyOnMemoryDay;
        private System.Windows.Forms.CheckBox chCoolingEnergyOnMemoryDay;
        private System.Windows.Forms.CheckBox chCoolHistory;
        private System.Windows.Forms.CheckBox chInternalDateAndTime;
        private System.Windows.Forms.CheckBox chHeatingHistory;
        private System.Windows.Forms.CheckBox chBatteryState;
        private System.Windows.Forms.Label labSekund;
        private System.Windows.Forms.CheckBox chAktualizacjaDataCzas;
        private System.Windows.Forms.CheckBox chAktualizacjaInterwalu;
        private System.Windows.Forms.Panel pan_TXH;
        private System.Windows.Forms.RadioButton rbHydroCal;
        private System.Windows.Forms.ComboBox cbHydroSplitVersion;
        private System.Windows.Forms.RadioButton rbHydroSplitCustom;
        private System.Windows.Forms.RadioButton rbHydroSplit100;
        private System.Windows.Forms.RadioButton rbHydroSplit10;
        private System.Windows.Forms.RadioButton rbHydroSplit1;
        private System.Windows.Forms.GroupBox grMeterType;
        private System.Windows.Forms.RadioButton rbGJ;
        private System.Windows.Forms.RadioButton rbKWh;
        private System.Windows.Forms.MaskedTextBox mtbDataGodzina;
        private System.Windows.Forms.Button btShowHydroSplitSettings;
        private System.Windows.Forms.CheckBox chKasujAlarmy;
        private System.Windows.Forms.TabPage tabNfc;
        private System.Windows.Forms.TabControl tcNfcTypes;
        private System.Windows.Forms.TabPage tabHydrocalM4;
        private HydrocalM4.HydrocalM4Control hydrocalM4Control1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btREQ_Hydrosonis;
        private System.Windows.Forms.Button btREQ_M3;
        private System.Windows.Forms.Button btREQ_TXE;
        private System.Windows.Forms.Button btREQ_TXH;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudStartDelay2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudDelay2;
        private System.Windows.Forms.NumericUpDown nudTrials2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudStartDelay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudDelay;
        private System.Windows.Forms.NumericUpDown nudTrials;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btResetSettings;
        private System.Windows.Forms.Button btZapiszKonfiguracjeJakoDomyslna;
        private System.Windows.Forms.TextBox tbStatusProgramowania;
        private System.Windows.Forms.TextBox tbIDMiejsca;
        private System.Windows.Forms.GroupBox grPrognozaBaterii;
        private System.Windows.Forms.PictureBox pbBattery;
        private System.Windows.Forms.ProgressBar pbPrognozaBaterii;
        private System.Windows.Forms.Label labPrognoza;
        private System.Windows.Forms.CheckBox chFactoryMode;
        private System.Windows.Forms.RichTextBox rtbStatusProgramowania;
        private System.Windows.Forms.GroupBox grNumerSeryjny;
        private System.Windows.Forms.TextBox tbIDTrasy;
        private System.Windows.Forms.Button btIDdown;
        private System.Windows.Forms.Button btIDup;
        private System.Windows.Forms.TextBox mtbID;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MaskedTextBox mtbNrWodomierza;
        private System.Windows.Forms.Label labProgramowanieNrWodomierza;
        private System.Windows.Forms.MaskedTextBox mtbNumerRadia;
        private System.Windows.Forms.Button btDopiszDoListy;
        private System.Windows.Forms.CheckBox chDodawanieBezOkna;
        private System.Windows.Forms.TabPage tabKonfiguracja;
        private System.Windows.Forms.TabControl tabKonfig;
        private System.Windows.Forms.TabPage tabKonfigPodstawowe;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button btKamstrupKeysClear;
        private System.Windows.Forms.Label labLiczbaKluczyKamstrup;
        private System.Windows.Forms.Button btImportujKluczeKamstrup;
        private System.Windows.Forms.GroupBox grKontoPocztoweSerwera;
        private System.Windows.Forms.Label labReadingsRangeDays;
        private System.Windows.Forms.NumericUpDown nudZasiegOdczytowOnline;
        private System.Windows.Forms.Label labZasiegOdczytow;
        private System.Windows.Forms.ComboBox cbImapDomain;
        private System.Windows.Forms.CheckBox chHydrolinkOnline1BuforNaDobe;
        private System.Windows.Forms.TextBox tbMailPassword;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbMailUserName;
        private System.Windows.Forms.Label labNazwaKonta;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton rbWegierski;
        private System.Windows.Forms.RadioButton rbRuski;
        private System.Windows.Forms.RadioButton rbCzeski;
        private System.Windows.Forms.RadioButton rbHiszpanski;
        private System.Windows.Forms.RadioButton rbFrancuski;
        private System.Windows.Forms.RadioButton rbWloski;
        private System.Windows.Forms.RadioButton rbAngielski;
        private System.Windows.Forms.RadioButton rbPolski;
        private System.Windows.Forms.Label labJezyk;
        private System.Windows.Forms.Button btAESoptionsUnlocker;
        private System.Windows.Forms.GroupBox grPredefiniowaneImporty;
        private System.Windows.Forms.ComboBox cbPredefiniowanyZestawDanych;
        private System.Windows.Forms.CheckBox chSprawdzajUpdaty;
        private System.Windows.Forms.GroupBox grDlugoscNrWodomierza;
        private System.Windows.Forms.CheckBox chBlokadaNiezgodnychNumerow;
        private System.Windows.Forms.RadioButton rbDlugoscNrWodom9;
        private System.Windows.Forms.RadioButton rbDlugoscNrWodom8;
        private System.Windows.Forms.GroupBox grLogi;
        private System.Windows.Forms.Button btZapiszLog;
        private System.Windows.Forms.CheckBox chLogowanieBufora;
        private System.Windows.Forms.Label labFolderZapisu;
        private System.Windows.Forms.Button btWybierzFolderLogow;
        private System.Windows.Forms.TextBox tbFolderLogow;
        private System.Windows.Forms.GroupBox grKluczAES;
        private System.Windows.Forms.Label chIndywidualneKluczeAES;
        private System.Windows.Forms.Label chGlobalnyKluczAES;
        private System.Windows.Forms.Button btDodajKluczeZPliku;
        private System.Windows.Forms.Button btWybierzPlikKluczyAES;
        private System.Windows.Forms.TextBox tbPlikKluczyAES;
        private System.Windows.Forms.TextBox tbKeyAES;
        private System.Windows.Forms.GroupBox grWielkoscBufora;
        private System.Windows.Forms.CheckBox chProtectBuffer;
        private System.Windows.Forms.NumericUpDown nudWielkoscBufora;
        private System.Windows.Forms.CheckBox chHasloZapisujZLista;
        private System.Windows.Forms.TabPage tabKonfigRozszerzone;
        private System.Windows.Forms.GroupBox grParametryProgramu;
        private System.Windows.Forms.CheckBox chAutozapisOdczytow;
        private System.Windows.Forms.Panel pnKodowanie;
        private System.Windows.Forms.Label labSeparator;
        private System.Windows.Forms.TextBox tbSeparator;
        private System.Windows.Forms.Label labKodowanie;
        private System.Windows.Forms.RadioButton rbUnicode;
        private System.Windows.Forms.RadioButton rbDOS;
        private System.Windows.Forms.RadioButton rbWin;
        private System.Windows.Forms.Button btResetColumns;
        private System.Windows.Forms.Panel panelUsuwanieKolumny;
        private System.Windows.Forms.Label labColumnsErasing;
        private System.Windows.Forms.ListBox lbCSVcolumns;
        private System.Windows.Forms.Label labWyswietlaneIZapisywane;
        private System.Windows.Forms.Button btWDol;
        private System.Windows.Forms.Label labExportWszystkie;
        private System.Windows.Forms.ListBox lbExportAll;
        private System.Windows.Forms.Button btDoGory;
        private System.Windows.Forms.ListBox lbVisibleColumns;
        private System.Windows.Forms.Label labExportWybrane;
        private System.Windows.Forms.Button btZapiszUstawienia;
        private System.Windows.Forms.TabPage tabImport;
        private System.Windows.Forms.Button btWczytajKolumnyDoImportu;
        private System.Windows.Forms.Button btZapiszKolumnyDoImportu;
        private System.Windows.Forms.GroupBox grImportParametry;
        private System.Windows.Forms.Panel panEncodingOTHERLANG;
        private System.Windows.Forms.RadioButton rbUnicode2;
        private System.Windows.Forms.RadioButton rbUTF8;
        private System.Windows.Forms.Panel panKodowanieImport;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rbKodowanieImportUnicode;
        private System.Windows.Forms.RadioButton rbKodowanieImportDOS;
        private System.Windows.Forms.RadioButton rbKodowanieImportWin;
        private System.Windows.Forms.TextBox tbImportSeparator;
        private System.Windows.Forms.Label labImportSeparator;
        private System.Windows.Forms.GroupBox grImportPodglad;
        private System.Windows.Forms.DataGridView gvPodglad;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImportID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.GroupBox grImportKolumny;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbKolumnaID;
        private System.Windows.Forms.ComboBox cbKolumnaMiasto;
        private System.Windows.Forms.ComboBox cbKolumnaImie;
        private System.Windows.Forms.ComboBox cbKolumnaNazwisko;
        private System.Windows.Forms.ComboBox cbKolumnaNr;
        private System.Windows.Forms.ComboBox cbKolumnaUlica;
        private System.Windows.Forms.ComboBox cbKolumnaRadioNr;
        private System.Windows.Forms.ComboBox cbKolumnaNrWodomierza;
        private System.Windows.Forms.Label labKolumnaMiasto;
        private System.Windows.Forms.Label labKolumnaImie;
        private System.Windows.Forms.Label labKolumnaNazwisko;
        private System.Windows.Forms.Label labKolumnaNr;
        private System.Windows.Forms.Label labKolumnaUlica;
        private System.Windows.Forms.Label labKolumnaRadioNr;
        private System.Windows.Forms.Label labKolumnaNrWodomierza;
        private System.Windows.Forms.GroupBox grImportPlik;
        private System.Windows.Forms.Button btPrzerzucDoListy;
        private System.Windows.Forms.Button btImportPodglad;
        private System.Windows.Forms.Button btOtworzPlikDoImportu;
        private System.Windows.Forms.TextBox tbPlikDoImportu;
        private System.Windows.Forms.TabPage tabOProgramie;
        private System.Windows.Forms.Button btPrzerwijImportZBuforaLapacza;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.TextBox tbActivationInfo;
        private System.Windows.Forms.Panel panZakryj;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labWersjaProgramu;
        private System.Windows.Forms.Label labOProgramie;
        private System.Windows.Forms.Panel panelMoc;
        private System.Windows.Forms.ComboBox cbTransmisionPower;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labNrSeryjnyHDD;
        private System.Windows.Forms.CheckBox chBmetersMode;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.CheckBox chIgnorujQmax;
        private System.Windows.Forms.CheckBox chIgnorujWsteczny;
        private System.Windows.Forms.CheckBox chZapiszUsuniete;
        private System.Windows.Forms.GroupBox grStatystykiOdczytu;
        private System.Windows.Forms.GroupBox grWykresOdczytow;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartWykres;
        private System.Windows.Forms.TextBox tbMaksymalneWskazanie;
        private System.Windows.Forms.TextBox tbSrednieWskazanie;
        private System.Windows.Forms.Label labMaksymalneWskazanie;
        private System.Windows.Forms.Label labSrednieWskazanie;
        private System.Windows.Forms.TextBox tbSumaWskazan;
        private System.Windows.Forms.Button btObliczStatystyki;
        private System.Windows.Forms.Label labSumaLitrow;
        private System.Windows.Forms.CheckBox chNiePytaj;
        private System.Windows.Forms.CheckBox chIgnorujPlombe;
        private System.Windows.Forms.TextBox tbOdblokowanieDev;
        private System.Windows.Forms.TextBox tbErrorPrzepisania;
        private System.Windows.Forms.CheckBox chBlokada;
        private System.Windows.Forms.TextBox tbLicznik;
        private System.Windows.Forms.Button vtZapiszBufor;
        private System.Windows.Forms.CheckBox chWrzucajWszystkie;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labCzasPrzepisywania;
        private System.Windows.Forms.Label labCzasAktualizacjiListy;
        private System.Windows.Forms.Button btCzyscListeOdczytow;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chWszystkieDoListy;
        private System.Windows.Forms.Timer timerZapisKomunikat;
        private System.Windows.Forms.Timer czasAktualny;
        private System.Windows.Forms.Timer timerZrzutBufora;
        private System.Windows.Forms.Timer timerStatusProgramowania;
        private System.Windows.Forms.Timer timerWylaczKolorPrzyciskuZapisu;
        private System.Windows.Forms.Timer timerAutozapisOdczyty;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerSprawdzaniePortu;
        private System.Windows.Forms.Timer timerAktualizacjaDanych;
        private System.Windows.Forms.Timer timerWyswietlanieKomunikatow;
        private System.Windows.Forms.Timer timerWylaczKolorACKNACK;
        private System.Windows.Forms.Label labNrWiersza;
        private System.Windows.Forms.Timer timerZgasPrzycisk;
        private System.Windows.Forms.Timer timerWybranoZlaWersje;
        private System.Windows.Forms.Timer timerBiezaceOdczyty;
        private System.Windows.Forms.Button btTrybOdczytu_OnLine;
        private System.Windows.Forms.Button btTrybOdczytu_WalkBy;
        private System.Windows.Forms.Timer timerWstrzyknijOdczyt;
        private System.Windows.Forms.Button btPrgDodawanie;

        private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            // 
            // grImportKolumny
            // 
            this.grImportKolumny.TabIndex = 1;
            this.grImportKolumny.TabStop = false;
            this.grImportKolumny.Text = "Kolumny w pliku";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "ID";
            // 
            // cbKolumnaID
            // 
            this.cbKolumnaID.FormattingEnabled = true;
            this.cbKolumnaID.Location = new System.Drawing.Point(135, 18);
            this.cbKolumnaID.Name = "cbKolumnaID";
            this.cbKolumnaID.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaID.TabIndex = 1;
            // 
            // cbKolumnaMiasto
            // 
            this.cbKolumnaMiasto.FormattingEnabled = true;
            this.cbKolumnaMiasto.Location = new System.Drawing.Point(135, 193);
            this.cbKolumnaMiasto.Name = "cbKolumnaMiasto";
            this.cbKolumnaMiasto.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaMiasto.TabIndex = 8;
            // 
            // cbKolumnaImie
            // 
            this.cbKolumnaImie.FormattingEnabled = true;
            this.cbKolumnaImie.Location = new System.Drawing.Point(135, 168);
            this.cbKolumnaImie.Name = "cbKolumnaImie";
            this.cbKolumnaImie.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaImie.TabIndex = 7;
            // 
            // cbKolumnaNazwisko
            // 
            this.cbKolumnaNazwisko.FormattingEnabled = true;
            this.cbKolumnaNazwisko.Location = new System.Drawing.Point(135, 143);
            this.cbKolumnaNazwisko.Name = "cbKolumnaNazwisko";
            this.cbKolumnaNazwisko.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaNazwisko.TabIndex = 6;
            // 
            // cbKolumnaNr
            // 
            this.cbKolumnaNr.FormattingEnabled = true;
            this.cbKolumnaNr.Location = new System.Drawing.Point(135, 118);
            this.cbKolumnaNr.Name = "cbKolumnaNr";
            this.cbKolumnaNr.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaNr.TabIndex = 5;
            // 
            // cbKolumnaUlica
            // 
            this.cbKolumnaUlica.FormattingEnabled = true;
            this.cbKolumnaUlica.Location = new System.Drawing.Point(135, 93);
            this.cbKolumnaUlica.Name = "cbKolumnaUlica";
            this.cbKolumnaUlica.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaUlica.TabIndex = 4;
            // 
            // cbKolumnaRadioNr
            // 
            this.cbKolumnaRadioNr.FormattingEnabled = true;
            this.cbKolumnaRadioNr.Location = new System.Drawing.Point(135, 68);
            this.cbKolumnaRadioNr.Name = "cbKolumnaRadioNr";
            this.cbKolumnaRadioNr.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaRadioNr.TabIndex = 3;
            this.cbKolumnaRadioNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbKolumnaRadioNr_KeyPress);
            // 
            // cbKolumnaNrWodomierza
            // 
            this.cbKolumnaNrWodomierza.FormattingEnabled = true;
            this.cbKolumnaNrWodomierza.Location = new System.Drawing.Point(135, 43);
            this.cbKolumnaNrWodomierza.Name = "cbKolumnaNrWodomierza";
            this.cbKolumnaNrWodomierza.Size = new System.Drawing.Size(165, 24);
            this.cbKolumnaNrWodomierza.TabIndex = 2;
            this.cbKolumnaNrWodomierza.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbKolumnaNrWodomierza_KeyPress);
            // 
            // labKolumnaMiasto
            // 
            this.labKolumnaMiasto.AutoSize = true;
            this.labKolumnaMiasto.Location = new System.Drawing.Point(10, 196);
            this.labKolumnaMiasto.Name = "labKolumnaMiasto";
            this.labKolumnaMiasto.Size = new System.Drawing.Size(53, 16);
            this.labKolumnaMiasto.TabIndex = 15;
            this.labKolumnaMiasto.Text = "Miasto";
            // 
            // labKolumnaImie
            // 
            this.labKolumnaImie.AutoSize = true;
            this.labKolumnaImie.Location = new System.Drawing.Point(10, 171);
            this.labKolumnaImie.Name = "labKolumnaImie";
            this.labKolumnaImie.Size = new System.Drawing.Size(36, 16);
            this.labKolumnaImie.TabIndex = 14;
            this.labKolumnaImie.Text = "Imię";
            // 
            // labKolumnaNazwisko
            // 
            this.labKolumnaNazwisko.AutoSize = true;
            this.labKolumnaNazwisko.Location = new System.Drawing.Point(10, 146);
            this.labKolumnaNazwisko.Name = "labKolumnaNazwisko";
            this.labKolumnaNazwisko.Size = new System.Drawing.Size(73, 16);
            this.labKolumnaNazwisko.TabIndex = 13;
            this.labKolumnaNazwisko.Text = "Nazwisko";
            // 
            // labKolumnaNr
            // 
            this.labKolumnaNr.AutoSize = true;
            this.labKolumnaNr.Location = new System.Drawing.Point(10, 121);
            this.labKolumnaNr.Name = "labKolumnaNr";
            this.labKolumnaNr.Size = new System.Drawing.Size(106, 16);
            this.labKolumnaNr.TabIndex = 12;
            this.labKolumnaNr.Text = "Nr mieszkania";
            // 
            // labKolumnaUlica
            // 
            this.labKolumnaUlica.AutoSize = true;
            this.labKolumnaUlica.Location = new System.Drawing.Point(10, 96);
            this.labKolumnaUlica.Name = "labKolumnaUlica";
            this.labKolumnaUlica.Size = new System.Drawing.Size(104, 16);
            this.labKolumnaUlica.TabIndex = 11;
            this.labKolumnaUlica.Text = "Ulica i nr bud.";
            // 
            // labKolumnaRadioNr
            // 
            this.labKolumnaRadioNr.AutoSize = true;
            this.labKolumnaRadioNr.Location = new System.Drawing.Point(10, 71);
            this.labKolumnaRadioNr.Name = "labKolumnaRadioNr";
            this.labKolumnaRadioNr.Size = new System.Drawing.Size(66, 16);
            this.labKolumnaRadioNr.TabIndex = 10;
            this.labKolumnaRadioNr.Text = "Nr radia";
            // 
            // labKolumnaNrWodomierza
            // 
            this.labKolumnaNrWodomierza.AutoSize = true;
            this.labKolumnaNrWodomierza.Location = new System.Drawing.Point(10, 46);
            this.labKolumnaNrWodomierza.Name = "labKolumnaNrWodomierza";
            this.labKolumnaNrWodomierza.Size = new System.Drawing.Size(120, 16);
            this.labKolumnaNrWodomierza.TabIndex = 9;
            this.labKolumnaNrWodomierza.Text = "Nr ciepłomierza";
            // 
            // grImportPlik
            // 
            this.grImportPlik.Controls.Add(this.btPrzerzucDoListy);
            this.grImportPlik.Controls.Add(this.btImportPodglad);
            this.grImportPlik.Controls.Add(this.btOtworzPlikDoImportu);
            this.grImportPlik.Controls.Add(this.tbPlikDoImportu);
            this.grImportPlik.Location = new System.Drawing.Point(7, 3);
            this.grImportPlik.Name = "grImportPlik";
            this.grImportPlik.Size = new System.Drawing.Size(628, 95);
            this.grImportPlik.TabIndex = 0;
            this.grImportPlik.TabStop = false;
            this.grImportPlik.Text = "Plik do importu";
            // 
            // btPrzerzucDoListy
            // 
            this.btPrzerzucDoListy.Location = new System.Drawing.Point(380, 58);
            this.btPrzerzucDoListy.Name = "btPrzerzucDoListy";
            this.btPrzerzucDoListy.Size = new System.Drawing.Size(240, 27);
            this.btPrzerzucDoListy.TabIndex = 3;
            this.btPrzerzucDoListy.Text = "Przerzuć do listy";
            this.btPrzerzucDoListy.UseVisualStyleBackColor = true;
            this.btPrzerzucDoListy.Click += new System.EventHandler(this.btPrzerzucDoListy_Click);
            // 
            // btImportPodglad
            // 
            this.btImportPodglad.Location = new System.Drawing.Point(8, 58);
            this.btImportPodglad.Name = "btImportPodglad";
            this.btImportPodglad.Size = new System.Drawing.Size(240, 27);
            this.btImportPodglad.TabIndex = 2;
            this.btImportPodglad.Text = "Podgląd";
            this.btImportPodglad.UseVisualStyleBackColor = true;
            this.btImportPodglad.Click += new System.EventHandler(this.btImportPodglad_Click);
            // 
            // btOtworzPlikDoImportu
            // 
            this.btOtworzPlikDoImportu.Location = new System.Drawing.Point(502, 23);
            this.btOtworzPlikDoImportu.Name = "btOtworzPlikDoImportu";
            this.btOtworzPlikDoImportu.Size = new System.Drawing.Size(118, 25);
            this.btOtworzPlikDoImportu.TabIndex = 1;
            this.btOtworzPlikDoImportu.Text = "Otwórz plik";
            this.btOtworzPlikDoImportu.UseVisualStyleBackColor = true;
            this.btOtworzPlikDoImportu.Click += new System.EventHandler(this.btOtworzPlikDoImportu_Click);
            // 
            // tbPlikDoImportu
            // 
            this.tbPlikDoImportu.Location = new System.Drawing.Point(8, 24);
            this.tbPlikDoImportu.Name = "tbPlikDoImportu";
            this.tbPlikDoImportu.Size = new System.Drawing.Size(488, 23);
            this.tbPlikDoImportu.TabIndex = 0;
            // 
            // tabOProgramie
            // 
            this.tabOProgramie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabOProgramie.Controls.Add(this.btPrzerwijImportZBuforaLapacza);
            this.tabOProgramie.Controls.Add(this.panel17);
            this.tabOProgramie.Controls.Add(this.panZakryj);
            this.tabOProgramie.Controls.Add(this.labWersjaProgramu);
            this.tabOProgramie.Controls.Add(this.labOProgramie);
            this.tabOProgramie.Controls.Add(this.panelMoc);
            this.tabOProgramie.Controls.Add(this.panel2);
            this.tabOProgramie.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabOProgramie.Location = new System.Drawing.Point(4, 22);
            this.tabOProgramie.Name = "tabOProgramie";
            this.tabOProgramie.Padding = new System.Windows.Forms.Padding(3);
            this.tabOProgramie.Size = new System.Drawing.Size(975, 529);
            this.tabOProgramie.TabIndex = 7;
            this.tabOProgramie.Text = "O programie";
            // 
            // btPrzerwijImportZBuforaLapacza
            // 
            this.btPrzerwijImportZBuforaLapacza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btPrzerwijImportZBuforaLapacza.Location = new System.Drawing.Point(560, 140);
            this.btPrzerwijImportZBuforaLapacza.Name = "btPrzerwijImportZBuforaLapacza";
            this.btPrzerwijImportZBuforaLapacza.Size = new System.Drawing.Size(300, 30);
            this.btPrzerwijImportZBuforaLapacza.TabIndex = 6;
            this.btPrzerwijImportZBuforaLapacza.Text = "Przerwij import buforów";
            this.btPrzerwijImportZBuforaLapacza.UseVisualStyleBackColor = false;
            this.btPrzerwijImportZBuforaLapacza.Visible = false;
            this.btPrzerwijImportZBuforaLapacza.Click += new System.EventHandler(this.btPrzerwijImportZBuforaLapacza_Click);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.tbActivationInfo);
            this.panel17.Location = new System.Drawing.Point(20, 85);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(500, 105);
            this.panel17.TabIndex = 2;
            // 
            // tbActivationInfo
            // 
            this.tbActivationInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbActivationInfo.Location = new System.Drawing.Point(0, 0);
            this.tbActivationInfo.Multiline = true;
            this.tbActivationInfo.Name = "tbActivationInfo";
            this.tbActivationInfo.ReadOnly = true;
            this.tbActivationInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbActivationInfo.Size = new System.Drawing.Size(500, 105);
            this.tbActivationInfo.TabIndex = 0;
            // 
            // panZakryj
            // 
            this.panZakryj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panZakryj.Controls.Add(this.label10);
            this.panZakryj.Location = new System.Drawing.Point(3, 200);
            this.panZakryj.Name = "panZakryj";
            this.panZakryj.Size = new System.Drawing.Size(969, 290);
            this.panZakryj.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label10.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(17, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(146, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "www.vendor.example";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // labWersjaProgramu
            // 
            this.labWersjaProgramu.AutoSize = true;
            this.labWersjaProgramu.Location = new System.Drawing.Point(20, 55);
            this.labWersjaProgramu.Name = "labWersjaProgramu";
            this.labWersjaProgramu.Size = new System.Drawing.Size(85, 16);
            this.labWersjaProgramu.TabIndex = 1;
            this.labWersjaProgramu.Text = "Wersja 1.0";
            // 
            // labOProgramie
            // 
            this.labOProgramie.AutoSize = true;
            this.labOProgramie.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labOProgramie.Location = new System.Drawing.Point(18, 20);
            this.labOProgramie.Name = "labOProgramie";
            this.labOProgramie.Size = new System.Drawing.Size(520, 18);
            this.labOProgramie.TabIndex = 0;
            this.labOProgramie.Text = "Odczyt i programowanie radiowych modułów wM-Bus";
            // 
            // panelMoc
            // 
            this.panelMoc.Controls.Add(this.cbTransmisionPower);
            this.panelMoc.Controls.Add(this.label13);
            this.panelMoc.Location = new System.Drawing.Point(560, 85);
            this.panelMoc.Name = "panelMoc";
            this.panelMoc.Size = new System.Drawing.Size(300, 40);
            this.panelMoc.TabIndex = 5;
            this.panelMoc.Visible = false;
            // 
            // cbTransmisionPower
            // 
            this.cbTransmisionPower.FormattingEnabled = true;
            this.cbTransmisionPower.Location = new System.Drawing.Point(150, 8);
            this.cbTransmisionPower.Name = "cbTransmisionPower";
            this.cbTransmisionPower.Size = new System.Drawing.Size(140, 24);
            this.cbTransmisionPower.TabIndex = 1;
            this.cbTransmisionPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbTransmisionPower_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "Moc nadawania";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labNrSeryjnyHDD);
            this.panel2.Controls.Add(this.chBmetersMode);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.chIgnorujQmax);
            this.panel2.Controls.Add(this.chIgnorujWsteczny);
            this.panel2.Controls.Add(this.chZapiszUsuniete);
            this.panel2.Controls.Add(this.grStatystykiOdczytu);
            this.panel2.Controls.Add(this.chNiePytaj);
            this.panel2.Controls.Add(this.chIgnorujPlombe);
            this.panel2.Controls.Add(this.tbOdblokowanieDev);
            this.panel2.Controls.Add(this.tbErrorPrzepisania);
            this.panel2.Controls.Add(this.chBlokada);
            this.panel2.Controls.Add(this.tbLicznik);
            this.panel2.Controls.Add(this.vtZapiszBufor);
            this.panel2.Controls.Add(this.chWrzucajWszystkie);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.chWszystkieDoListy);
            this.panel2.Location = new System.Drawing.Point(3, 200);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(969, 326);
            this.panel2.TabIndex = 4;
            // 
            // labNrSeryjnyHDD
            // 
            this.labNrSeryjnyHDD.AutoSize = true;
            this.labNrSeryjnyHDD.Location = new System.Drawing.Point(10, 10);
            this.labNrSeryjnyHDD.Name = "labNrSeryjnyHDD";
            this.labNrSeryjnyHDD.Size = new System.Drawing.Size(128, 16);
            this.labNrSeryjnyHDD.TabIndex = 0;
            this.labNrSeryjnyHDD.Text = "Nr seryjny dysku:";
            // 
            // chBmetersMode
            // 
            this.chBmetersMode.AutoSize = true;
            this.chBmetersMode.Location = new System.Drawing.Point(10, 35);
            this.chBmetersMode.Name = "chBmetersMode";
            this.chBmetersMode.Size = new System.Drawing.Size(121, 20);
            this.chBmetersMode.TabIndex = 1;
            this.chBmetersMode.Text = "Tryb Bmeters";
            this.chBmetersMode.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(10, 258);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(260, 27);
            this.button5.TabIndex = 10;
            this.button5.Text = "Zapisz ustawienia";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // chIgnorujQmax
            // 
            this.chIgnorujQmax.AutoSize = true;
            this.chIgnorujQmax.Location = new System.Drawing.Point(10, 60);
            this.chIgnorujQmax.Name = "chIgnorujQmax";
            this.chIgnorujQmax.Size = new System.Drawing.Size(163, 20);
            this.chIgnorujQmax.TabIndex = 2;
            this.chIgnorujQmax.Text = "Ignoruj alarm Qmax";
            this.chIgnorujQmax.UseVisualStyleBackColor = true;
            // 
            // chIgnorujWsteczny
            // 
            this.chIgnorujWsteczny.AutoSize = true;
            this.chIgnorujWsteczny.Location = new System.Drawing.Point(10, 85);
            this.chIgnorujWsteczny.Name = "chIgnorujWsteczny";
            this.chIgnorujWsteczny.Size = new System.Drawing.Size(212, 20);
            this.chIgnorujWsteczny.TabIndex = 3;
            this.chIgnorujWsteczny.Text = "Ignoruj przepływ wsteczny";
            this.chIgnorujWsteczny.UseVisualStyleBackColor = true;
            // 
            // chZapiszUsuniete
            // 
            this.chZapiszUsuniete.AutoSize = true;
            this.chZapiszUsuniete.Location = new System.Drawing.Point(10, 135);
            this.chZapiszUsuniete.Name = "chZapiszUsuniete";
            this.chZapiszUsuniete.Size = new System.Drawing.Size(248, 20);
            this.chZapiszUsuniete.TabIndex = 5;
            this.chZapiszUsuniete.Text = "Zapisuj usunięte rekordy w liście";
            this.chZapiszUsuniete.UseVisualStyleBackColor = true;
            // 
            // grStatystykiOdczytu
            // 
            this.grStatystykiOdczytu.Controls.Add(this.grWykresOdczytow);
            this.grStatystykiOdczytu.Controls.Add(this.tbMaksymalneWskazanie);
            this.grStatystykiOdczytu.Controls.Add(this.tbSrednieWskazanie);
            this.grStatystykiOdczytu.Controls.Add(this.labMaksymalneWskazanie);
            this.grStatystykiOdczytu.Controls.Add(this.labSrednieWskazanie);
            this.grStatystykiOdczytu.Controls.Add(this.tbSumaWskazan);
            this.grStatystykiOdczytu.Controls.Add(this.btObliczStatystyki);
            this.grStatystykiOdczytu.Controls.Add(this.labSumaLitrow);
            this.grStatystykiOdczytu.Location = new System.Drawing.Point(290, 5);
            this.grStatystykiOdczytu.Name = "grStatystykiOdczytu";
            this.grStatystykiOdczytu.Size = new System.Drawing.Size(430, 280);
            this.grStatystykiOdczytu.TabIndex = 11;
            this.grStatystykiOdczytu.TabStop = false;
            this.grStatystykiOdczytu.Text = "Statystyki odczytu";
            // 
            // grWykresOdczytow
            // 
            this.grWykresOdczytow.Controls.Add(this.chartWykres);
            this.grWykresOdczytow.Location = new System.Drawing.Point(6, 108);
            this.grWykresOdczytow.Name = "grWykresOdczytow";
            this.grWykresOdczytow.Size = new System.Drawing.Size(418, 166);
            this.grWykresOdczytow.TabIndex = 7;
            this.grWykresOdczytow.TabStop = false;
            this.grWykresOdczytow.Text = "Wykres odczytów";
            // 
            // chartWykres
            // 
            chartArea1.Name = "ChartArea1";
            this.chartWykres.ChartAreas.Add(chartArea1);
            this.chartWykres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartWykres.Location = new System.Drawing.Point(3, 19);
            this.chartWykres.Name = "chartWykres";
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.chartWykres.Series.Add(series1);
            this.chartWykres.Size = new System.Drawing.Size(412, 144);
            this.chartWykres.TabIndex = 0;
            this.chartWykres.Text = "chartWykres";
            // 
            // tbMaksymalneWskazanie
            // 
            this.tbMaksymalneWskazanie.Location = new System.Drawing.Point(180, 78);
            this.tbMaksymalneWskazanie.Name = "tbMaksymalneWskazanie";
            this.tbMaksymalneWskazanie.ReadOnly = true;
            this.tbMaksymalneWskazanie.Size = new System.Drawing.Size(120, 23);
            this.tbMaksymalneWskazanie.TabIndex = 5;
            // 
            // tbSrednieWskazanie
            // 
            this.tbSrednieWskazanie.Location = new System.Drawing.Point(180, 50);
            this.tbSrednieWskazanie.Name = "tbSrednieWskazanie";
            this.tbSrednieWskazanie.ReadOnly = true;
            this.tbSrednieWskazanie.Size = new System.Drawing.Size(120, 23);
            this.tbSrednieWskazanie.TabIndex = 3;
            // 
            // labMaksymalneWskazanie
            // 
            this.labMaksymalneWskazanie.AutoSize = true;
            this.labMaksymalneWskazanie.Location = new System.Drawing.Point(10, 81);
            this.labMaksymalneWskazanie.Name = "labMaksymalneWskazanie";
            this.labMaksymalneWskazanie.Size = new System.Drawing.Size(164, 16);
            this.labMaksymalneWskazanie.TabIndex = 4;
            this.labMaksymalneWskazanie.Text = "Maksymalne wskazanie";
            // 
            // labSrednieWskazanie
            // 
            this.labSrednieWskazanie.AutoSize = true;
            this.labSrednieWskazanie.Location = new System.Drawing.Point(10, 53);
            this.labSrednieWskazanie.Name = "labSrednieWskazanie";
            this.labSrednieWskazanie.Size = new System.Drawing.Size(132, 16);
            this.labSrednieWskazanie.TabIndex = 2;
            this.labSrednieWskazanie.Text = "Średnie wskazanie";
            // 
            // tbSumaWskazan
            // 
            this.tbSumaWskazan.Location = new System.Drawing.Point(180, 22);
            this.tbSumaWskazan.Name = "tbSumaWskazan";
            this.tbSumaWskazan.ReadOnly = true;
            this.tbSumaWskazan.Size = new System.Drawing.Size(120, 23);
            this.tbSumaWskazan.TabIndex = 1;
            // 
            // btObliczStatystyki
            // 
            this.btObliczStatystyki.Location = new System.Drawing.Point(310, 21);
            this.btObliczStatystyki.Name = "btObliczStatystyki";
            this.btObliczStatystyki.Size = new System.Drawing.Size(110, 81);
            this.btObliczStatystyki.TabIndex = 6;
            this.btObliczStatystyki.Text = "Oblicz";
            this.btObliczStatystyki.UseVisualStyleBackColor = true;
            this.btObliczStatystyki.Click += new System.EventHandler(this.btObliczStatystyki_Click);
            // 
            // labSumaLitrow
            // 
            this.labSumaLitrow.AutoSize = true;
            this.labSumaLitrow.Location = new System.Drawing.Point(10, 25);
            this.labSumaLitrow.Name = "labSumaLitrow";
            this.labSumaLitrow.Size = new System.Drawing.Size(108, 16);
            this.labSumaLitrow.TabIndex = 0;
            this.labSumaLitrow.Text = "Suma wskazań";
            // 
            // chNiePytaj
            // 
            this.chNiePytaj.AutoSize = true;
            this.chNiePytaj.Location = new System.Drawing.Point(10, 160);
            this.chNiePytaj.Name = "chNiePytaj";
            this.chNiePytaj.Size = new System.Drawing.Size(209, 20);
            this.chNiePytaj.TabIndex = 6;
            this.chNiePytaj.Text = "Nie pytaj przy usuwaniu";
            this.chNiePytaj.UseVisualStyleBackColor = true;
            // 
            // chIgnorujPlombe
            // 
            this.chIgnorujPlombe.AutoSize = true;
            this.chIgnorujPlombe.Location = new System.Drawing.Point(10, 110);
            this.chIgnorujPlombe.Name = "chIgnorujPlombe";
            this.chIgnorujPlombe.Size = new System.Drawing.Size(175, 20);
            this.chIgnorujPlombe.TabIndex = 4;
            this.chIgnorujPlombe.Text = "Ignoruj alarm plomby";
            this.chIgnorujPlombe.UseVisualStyleBackColor = true;
            // 
            // tbOdblokowanieDev
            // 
            this.tbOdblokowanieDev.Location = new System.Drawing.Point(840, 296);
            this.tbOdblokowanieDev.Name = "tbOdblokowanieDev";
            this.tbOdblokowanieDev.Size = new System.Drawing.Size(120, 23);
            this.tbOdblokowanieDev.TabIndex = 18;
            this.tbOdblokowanieDev.TextChanged += new System.EventHandler(this.tbOdblokowanieDev_TextChanged);
            // 
            // tbErrorPrzepisania
            // 
            this.tbErrorPrzepisania.Location = new System.Drawing.Point(730, 228);
            this.tbErrorPrzepisania.Name = "tbErrorPrzepisania";
            this.tbErrorPrzepisania.ReadOnly = true;
            this.tbErrorPrzepisania.Size = new System.Drawing.Size(230, 23);
            this.tbErrorPrzepisania.TabIndex = 14;
            // 
            // chBlokada
            // 
            this.chBlokada.AutoSize = true;
            this.chBlokada.Location = new System.Drawing.Point(10, 235);
            this.chBlokada.Name = "chBlokada";
            this.chBlokada.Size = new System.Drawing.Size(80, 20);
            this.chBlokada.TabIndex = 9;
            this.chBlokada.Text = "Blokada";
            this.chBlokada.UseVisualStyleBackColor = true;
            // 
            // tbLicznik
            // 
            this.tbLicznik.Location = new System.Drawing.Point(730, 257);
            this.tbLicznik.Name = "tbLicznik";
            this.tbLicznik.ReadOnly = true;
            this.tbLicznik.Size = new System.Drawing.Size(80, 23);
            this.tbLicznik.TabIndex = 15;
            // 
            // vtZapiszBufor
            // 
            this.vtZapiszBufor.Location = new System.Drawing.Point(815, 255);
            this.vtZapiszBufor.Name = "vtZapiszBufor";
            this.vtZapiszBufor.Size = new System.Drawing.Size(145, 27);
            this.vtZapiszBufor.TabIndex = 16;
            this.vtZapiszBufor.Text = "Zapisz bufor";
            this.vtZapiszBufor.UseVisualStyleBackColor = true;
            this.vtZapiszBufor.Click += new System.EventHandler(this.vtZapiszBufor_Click);
            // 
            // chWrzucajWszystkie
            // 
            this.chWrzucajWszystkie.AutoSize = true;
            this.chWrzucajWszystkie.Location = new System.Drawing.Point(10, 185);
            this.chWrzucajWszystkie.Name = "chWrzucajWszystkie";
            this.chWrzucajWszystkie.Size = new System.Drawing.Size(215, 20);
            this.chWrzucajWszystkie.TabIndex = 7;
            this.chWrzucajWszystkie.Text = "Wrzucaj wszystkie odczyty";
            this.chWrzucajWszystkie.UseVisualStyleBackColor = true;
            this.chWrzucajWszystkie.CheckedChanged += new System.EventHandler(this.chWrzucajWszystkie_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labCzasPrzepisywania);
            this.groupBox4.Controls.Add(this.labCzasAktualizacjiListy);
            this.groupBox4.Controls.Add(this.btCzyscListeOdczytow);
            this.groupBox4.Location = new System.Drawing.Point(730, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(230, 110);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Lista odczytów";
            // 
            // labCzasPrzepisywania
            // 
            this.labCzasPrzepisywania.AutoSize = true;
            this.labCzasPrzepisywania.Location = new System.Drawing.Point(8, 22);
            this.labCzasPrzepisywania.Name = "labCzasPrzepisywania";
            this.labCzasPrzepisywania.Size = new System.Drawing.Size(143, 16);
            this.labCzasPrzepisywania.TabIndex = 0;
            this.labCzasPrzepisywania.Text = "Czas przepisywania";
            // 
            // labCzasAktualizacjiListy
            // 
            this.labCzasAktualizacjiListy.AutoSize = true;
            this.labCzasAktualizacjiListy.Location = new System.Drawing.Point(8, 45);
            this.labCzasAktualizacjiListy.Name = "labCzasAktualizacjiListy";
            this.labCzasAktualizacjiListy.Size = new System.Drawing.Size(165, 16);
            this.labCzasAktualizacjiListy.TabIndex = 1;
            this.labCzasAktualizacjiListy.Text = "Czas aktualizacji listy";
            // 
            // btCzyscListeOdczytow
            // 
            this.btCzyscListeOdczytow.Location = new System.Drawing.Point(8, 72);
            this.btCzyscListeOdczytow.Name = "btCzyscListeOdczytow";
            this.btCzyscListeOdczytow.Size = new System.Drawing.Size(214, 27);
            this.btCzyscListeOdczytow.TabIndex = 2;
            this.btCzyscListeOdczytow.Text = "Czyść listę odczytów";
            this.btCzyscListeOdczytow.UseVisualStyleBackColor = true;
            this.btCzyscListeOdczytow.Click += new System.EventHandler(this.btCzyscListeOdczytow_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(730, 120);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(230, 100);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Deszyfrowanie";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 58);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(214, 27);
            this.button1.TabIndex = 2;
            this.button1.Text = "Deszyfruj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(62, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(160, 23);
            this.textBox1.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Tekst";
            // 
            // chWszystkieDoListy
            // 
            this.chWszystkieDoListy.AutoSize = true;
            this.chWszystkieDoListy.Location = new System.Drawing.Point(10, 210);
            this.chWszystkieDoListy.Name = "chWszystkieDoListy";
            this.chWszystkieDoListy.Size = new System.Drawing.Size(155, 20);
            this.chWszystkieDoListy.TabIndex = 8;
            this.chWszystkieDoListy.Text = "Wszystkie do listy";
            this.chWszystkieDoListy.UseVisualStyleBackColor = true;
            // 
            // timerZapisKomunikat
            // 
            this.timerZapisKomunikat.Interval = 3000;
            this.timerZapisKomunikat.Tick += new System.EventHandler(this.timerZapisKomunikat_Tick);
            // 
            // czasAktualny
            // 
            this.czasAktualny.Enabled = true;
            this.czasAktualny.Interval = 1000;
            this.czasAktualny.Tick += new System.EventHandler(this.czasAktualny_Tick);
            // 
            // timerZrzutBufora
            // 
            this.timerZrzutBufora.Enabled = true;
            this.timerZrzutBufora.Interval = 60000;
            this.timerZrzutBufora.Tick += new System.EventHandler(this.timerZrzutBufora_Tick);
            // 
            // timerStatusProgramowania
            // 
            this.timerStatusProgramowania.Enabled = true;
            this.timerStatusProgramowania.Interval = 200;
            this.timerStatusProgramowania.Tick += new System.EventHandler(this.timerStatusProgramowania_Tick);
            // 
            // timerWylaczKolorPrzyciskuZapisu
            // 
            this.timerWylaczKolorPrzyciskuZapisu.Interval = 1000;
            this.timerWylaczKolorPrzyciskuZapisu.Tick += new System.EventHandler(this.timerWylaczKolorPrzyciskuZapisu_Tick);
            // 
            // timerAutozapisOdczyty
            // 
            this.timerAutozapisOdczyty.Interval = 60000;
            // 
            // timerSprawdzaniePortu
            // 
            this.timerSprawdzaniePortu.Interval = 5000;
            this.timerSprawdzaniePortu.Tick += new System.EventHandler(this.timerSprawdzaniePortu_Tick);
            // 
            // timerAktualizacjaDanych
            // 
            this.timerAktualizacjaDanych.Enabled = true;
            this.timerAktualizacjaDanych.Interval = 1000;
            this.timerAktualizacjaDanych.Tick += new System.EventHandler(this.timerAktualizacjaDanych_Tick);
            // 
            // timerWyswietlanieKomunikatow
            // 
            this.timerWyswietlanieKomunikatow.Enabled = true;
            this.timerWyswietlanieKomunikatow.Interval = 100;
            this.timerWyswietlanieKomunikatow.Tick += new System.EventHandler(this.timerWyswietlanieKomunikatow_Tick);
            // 
            // timerWylaczKolorACKNACK
            // 
            this.timerWylaczKolorACKNACK.Interval = 3000;
            this.timerWylaczKolorACKNACK.Tick += new System.EventHandler(this.timerWylaczKolorACKNACK_Tick);
            // 
            // labNrWiersza
            // 
            this.labNrWiersza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labNrWiersza.AutoSize = true;
            this.labNrWiersza.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labNrWiersza.Location = new System.Drawing.Point(700, 4);
            this.labNrWiersza.Name = "labNrWiersza";
            this.labNrWiersza.Size = new System.Drawing.Size(16, 16);
            this.labNrWiersza.TabIndex = 10;
            this.labNrWiersza.Text = "0";
            this.labNrWiersza.Visible = false;
            // 
            // timerZgasPrzycisk
            // 
            this.timerZgasPrzycisk.Interval = 1000;
            this.timerZgasPrzycisk.Tick += new System.EventHandler(this.timerZgasPrzycisk_Tick);
            // 
            // timerWybranoZlaWersje
            // 
            this.timerWybranoZlaWersje.Interval = 150;
            this.timerWybranoZlaWersje.Tick += new System.EventHandler(this.timerWybranoZlaWersje_Tick);
            // 
            // timerBiezaceOdczyty
            // 
            this.timerBiezaceOdczyty.Enabled = true;
            this.timerBiezaceOdczyty.Interval = 1000;
            this.timerBiezaceOdczyty.Tick += new System.EventHandler(this.timerBiezaceOdczyty_Tick);
            // 
            // btTrybOdczytu_OnLine
            // 
            this.btTrybOdczytu_OnLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTrybOdczytu_OnLine.Location = new System.Drawing.Point(760, 0);
            this.btTrybOdczytu_OnLine.Name = "btTrybOdczytu_OnLine";
            this.btTrybOdczytu_OnLine.Size = new System.Drawing.Size(110, 22);
            this.btTrybOdczytu_OnLine.TabIndex = 11;
            this.btTrybOdczytu_OnLine.Text = "On-line";
            this.btTrybOdczytu_OnLine.UseVisualStyleBackColor = true;
            this.btTrybOdczytu_OnLine.Visible = false;
            this.btTrybOdczytu_OnLine.Click += new System.EventHandler(this.btTrybOdczytu_OnLine_Click);
            // 
            // btTrybOdczytu_WalkBy
            // 
            this.btTrybOdczytu_WalkBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTrybOdczytu_WalkBy.Location = new System.Drawing.Point(872, 0);
            this.btTrybOdczytu_WalkBy.Name = "btTrybOdczytu_WalkBy";
            this.btTrybOdczytu_WalkBy.Size = new System.Drawing.Size(110, 22);
            this.btTrybOdczytu_WalkBy.TabIndex = 12;
            this.btTrybOdczytu_WalkBy.Text = "Walk-by";
            this.btTrybOdczytu_WalkBy.UseVisualStyleBackColor = true;
            this.btTrybOdczytu_WalkBy.Visible = false;
            this.btTrybOdczytu_WalkBy.Click += new System.EventHandler(this.btTrybOdczytu_WalkBy_Click);
            // 
            // timerWstrzyknijOdczyt
            // 
            this.timerWstrzyknijOdczyt.Interval = 1000;
            // 
            // btPrgDodawanie
            // 
            this.btPrgDodawanie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrgDodawanie.Location = new System.Drawing.Point(560, 0);
            this.btPrgDodawanie.Name = "btPrgDodawanie";
            this.btPrgDodawanie.Size = new System.Drawing.Size(130, 22);
            this.btPrgDodawanie.TabIndex = 13;
            this.btPrgDodawanie.Text = "Dodawanie";
            this.btPrgDodawanie.UseVisualStyleBackColor = true;
            this.btPrgDodawanie.Visible = false;
            this.btPrgDodawanie.Click += new System.EventHandler(this.btPrgDodawanie_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 557);
            this.Controls.Add(this.btPrgDodawanie);
            this.Controls.Add(this.btTrybOdczytu_WalkBy);
            this.Controls.Add(this.btTrybOdczytu_OnLine);
            this.Controls.Add(this.labNrWiersza);
            this.Controls.Add(this.tabProgram);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PCComm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.tabProgram.ResumeLayout(false);
            this.tabStart.ResumeLayout(false);
            this.tabStart.PerformLayout();
            this.grHasloSzyfrowaniaTransmisji.ResumeLayout(false);
            this.grHasloSzyfrowaniaTransmisji.PerformLayout();
            this.panelUstawHaslo.ResumeLayout(false);
            this.panelUstawHaslo.PerformLayout();
            this.grZalogowanyUzytkownik.ResumeLayout(false);
            this.grZalogowanyUzytkownik.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.grPortRF.ResumeLayout(false);
            this.grPortRF.PerformLayout();
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbRadioAktywnosc.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAntena)).EndInit();
            this.tabOdczyt.ResumeLayout(false);
            this.panelOdczyt.ResumeLayout(false);
            this.panSpozaListy.ResumeLayout(false);
            this.panSpozaListy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSpozaListy)).EndInit();
            this.panelOdczytyOnline.ResumeLayout(false);
            this.panelOdczytyOnline.PerformLayout();
            this.panelOdczytyPrawy.ResumeLayout(false);
            this.panelOdczytyPrawy.PerformLayout();
            this.panelLegenda.ResumeLayout(false);
            this.panelLegenda.PerformLayout();
            this.panelFiltr.ResumeLayout(false);
            this.panelFiltr.PerformLayout();
            this.panelProgresPrzypisania.ResumeLayout(false);
            this.panelWydruk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvOdczyty)).EndInit();
            this.tabListy.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panelEdycja.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvLista)).EndInit();
            this.MenuStrip.ResumeLayout(false);
            this.tabProgramowanieModulow.ResumeLayout(false);
            this.tabProgramowanieModulow.PerformLayout();
            this.tcType.ResumeLayout(false);
            this.tabWmbus.ResumeLayout(false);
            this.tabWmbus.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.grIRattract.ResumeLayout(false);
            this.panWyborHardware.ResumeLayout(false);
            this.panWyborHardware.PerformLayout();
            this.panTXEOMSJednostki.ResumeLayout(false);
            this.panTXEOMSJednostki.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.grMiesiace.ResumeLayout(false);
            this.grMiesiace.PerformLayout();
            this.grExtended_Hydrosonis.ResumeLayout(false);
            this.grExtended_Hydrosonis.PerformLayout();
            this.grExtendedConfig_M3.ResumeLayout(false);
            this.grExtendedConfig_M3.PerformLayout();
            this.grOkreslonyZakresGodzin.ResumeLayout(false);
            this.grOkreslonyZakresGodzin.PerformLayout();
            this.panelTXE.ResumeLayout(false);
            this.panelTXE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDzienZapisuHistorii)).EndInit();
            this.grDodatkoweDane.ResumeLayout(false);
            this.grDodatkoweDane.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWskazanie)).EndInit();
            this.grJednostkaPomiaru.ResumeLayout(false);
            this.grJednostkaPomiaru.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterwal)).EndInit();
            this.grDniTransmisji.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.panel25.ResumeLayout(false);
            this.panel25.PerformLayout();
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            this.grDaneDodatkowe.ResumeLayout(false);
            this.grDaneDodatkowe.PerformLayout();
            this.pan_TXH.ResumeLayout(false);
            this.pan_TXH.PerformLayout();
            this.grMeterType.ResumeLayout(false);
            this.grMeterType.PerformLayout();
            this.tabNfc.ResumeLayout(false);
            this.tcNfcTypes.ResumeLayout(false);
            this.tabHydrocalM4.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDelay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrials2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrials)).EndInit();
            this.grPrognozaBaterii.ResumeLayout(false);
            this.grPrognozaBaterii.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBattery)).EndInit();
            this.grNumerSeryjny.ResumeLayout(false);
            this.grNumerSeryjny.PerformLayout();
            this.tabKonfiguracja.ResumeLayout(false);
            this.tabKonfig.ResumeLayout(false);
            this.tabKonfigPodstawowe.ResumeLayout(false);
            this.tabKonfigPodstawowe.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.grKontoPocztoweSerwera.ResumeLayout(false);
            this.grKontoPocztoweSerwera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZasiegOdczytowOnline)).EndInit();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.grPredefiniowaneImporty.ResumeLayout(false);
            this.grDlugoscNrWodomierza.ResumeLayout(false);
            this.grDlugoscNrWodomierza.PerformLayout();
            this.grLogi.ResumeLayout(false);
            this.grLogi.PerformLayout();
            this.grKluczAES.ResumeLayout(false);
            this.grKluczAES.PerformLayout();
            this.grWielkoscBufora.ResumeLayout(false);
            this.grWielkoscBufora.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWielkoscBufora)).EndInit();
            this.tabKonfigRozszerzone.ResumeLayout(false);
            this.grParametryProgramu.ResumeLayout(false);
            this.grParametryProgramu.PerformLayout();
            this.pnKodowanie.ResumeLayout(false);
            this.pnKodowanie.PerformLayout();
            this.panelUsuwanieKolumny.ResumeLayout(false);
            this.panelUsuwanieKolumny.PerformLayout();
            this.tabImport.ResumeLayout(false);
            this.grImportParametry.ResumeLayout(false);
            this.grImportParametry.PerformLayout();
            this.panEncodingOTHERLANG.ResumeLayout(false);
            this.panEncodingOTHERLANG.PerformLayout();
            this.panKodowanieImport.ResumeLayout(false);
            this.panKodowanieImport.PerformLayout();
            this.grImportPodglad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvPodglad)).EndInit();
            this.grImportKolumny.ResumeLayout(false);
            this.grImportKolumny.PerformLayout();
            this.grImportPlik.ResumeLayout(false);
            this.tabOProgramie.ResumeLayout(false);
            this.tabOProgramie.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panZakryj.ResumeLayout(false);
            this.panZakryj.PerformLayout();
            this.panelMoc.ResumeLayout(false);
            this.panelMoc.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grStatystykiOdczytu.ResumeLayout(false);
            this.grStatystykiOdczytu.PerformLayout();
            this.grWykresOdczytow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartWykres)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
