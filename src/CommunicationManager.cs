/*
 * Drives a serial radio receiver for meters: incoming bytes collect in bufor, are cut into frames,
 * classified by Converters.GetType and turned into reading rows, or, for configuration requests,
 * answered with configuration frames. comPort_DataReceived sends length-prefixed traffic to
 * ObslugaPrzerwania and SLIP-wrapped traffic to ObslugaPrzerwaniaTX3, and both feed
 * PrzetworzPojedynczyPakiet, while WriteData frames replies to match the current radio type. The
 * semafor flag stops both parsers from running at once, and wrocilo_ACK, programowany_modul and
 * timerNasluchACK together decide whether a configuration was acknowledged. Per-meter AES keys
 * live in ListaKluczy and are mirrored to the text file PlikKluczyAES.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using BMeters.Crypto;
using BMeters.Crypto.Enums;
using PCComm.Helpers;
using PCComm.Models;

namespace PCComm
{
    /// <summary>
    /// Takes its owning frmMain in the constructor and uses it only to compare packet times in
    /// DodajDoListy_; almost all other state is public fields that the form reads and sets
    /// directly.
    /// </summary>
    public class CommunicationManager
    {
        /// <summary>
        /// Every Kamstrup frame is appended here with its receive time; nothing in this class trims
        /// the list.
        /// </summary>
        public List<KamstrupReading> listaBezposredniaKamstrup = new List<KamstrupReading>();
        public KeyPolicy keyPolicy;
        /// <summary>
        /// Must be assigned before a Kamstrup frame arrives, because PrzetworzPojedynczyPakiet
        /// calls Add on it without a null check.
        /// </summary>
        public KamstrupBuffer kamstrupBuffer;
        public KamstrupKeys kamstrupKeys;

        /// <summary>
        /// Stamped whenever a 0x44 Hydrocal-family frame or an Amber frame reaches DodajDoListy.
        /// </summary>
        public DateTime ostatnioOdebranyPojedynczyPakiet;
        private frmMain fmain;
        /// <summary>
        /// Filled by PrepareAdditional and used for KeyPolicy.Additional; the key-list methods
        /// compare against it and never store or save an entry equal to it, so PrepareAdditional
        /// has to run before any of them.
        /// </summary>
        public byte[] BmetersCryptoHansaB;
        /// <summary>
        /// Set by OpenPort and read by both the receive dispatcher and WriteData, so incoming and
        /// outgoing framing always agree.
        /// </summary>
        private RadioTypeEnum currentRadioType;
        /// <summary>
        /// When true, WriteData and ObslugaPrzerwaniaTX3 echo every raw outgoing frame, SLIP
        /// message and extracted payload to DisplayWindow.
        /// </summary>
        private bool diagnoseRX3mode;
        internal bool trybFabryki;

        /// <summary>
        /// Copied into byte 9 of every TXE OMS configuration frame.
        /// </summary>
        public byte TXE_OMS_Medium = 0x04;
        /// <summary>
        /// While true, ObslugaPrzerwania returns at once and leaves incoming bytes in the port.
        /// </summary>
        public bool wysylkaBuforaNaSerwer = false;
        /// <summary>
        /// Checked before each record in WczytajBufory_z_txt_lapaczaPakietow, so setting it stops
        /// an import after the current line.
        /// </summary>
        public bool przerwijImportBuforow = false;
        /// <summary>
        /// Lets ObslugaPrzerwania run with the port closed, working only on what is already in
        /// bufor, and makes ObslugaPrzerwaniaTX3 skip its port read.
        /// </summary>
        public bool wczytywanieBuforaLapacza=false;
        
        /// <summary>
        /// Read whole by WczytajPlikKluczy and overwritten whole by every parameterless
        /// ZapiszPlikKluczy call.
        /// </summary>
        public string PlikKluczyAES = "";

        /// <summary>
        /// Meter number to key pairs; every lookup is a linear scan with exact string comparison on
        /// MeterNo.
        /// </summary>
        public List<CieplomierzKlucz> ListaKluczy = new List<CieplomierzKlucz>();
        /// <summary>
        /// Chosen for KeyPolicy.Global and for any unlisted policy; it is handed out by reference,
        /// so later writes into this array also change the key held in
        /// kluczUzytyDoOstatniegoZaprogramowania and in list entries that took it.
        /// </summary>
        public byte[] AES_Key = new byte[16];
        /// <summary>
        /// After a Hydrosonis, Hydrosplit M3 or TXE OMS configuration this holds the key that went
        /// into that frame; it is the same array as the key source, not a copy.
        /// </summary>
        public byte[] kluczUzytyDoOstatniegoZaprogramowania = new byte[16];

        /// <summary>
        /// While true, every configuration request is answered as locked, whatever the other flags
        /// say.
        /// </summary>
        public bool KonfiguracjaPonizej10LatBaterii = false;
        /// <summary>
        /// Retry schedule for Hydrocal, Hydrosonis and Hydrosplit M3 replies: wait
        /// config_trials_start_delay ms, send config_trials times with config_trials_delay ms
        /// between, then, if config_trials2 &gt; 0, wait config_trials_start_delay2 ms and send
        /// config_trials2 more; with these defaults that is 3 frames, a 30 ms pause and 5 frames,
        /// eight in all.
        /// </summary>
        public int config_trials_start_delay = 0;
        public int config_trials = 3;
        public int config_trials_delay = 0;
        public int config_trials_start_delay2 = 30;
        public int config_trials2 = 5;
        public int config_trials_delay2 = 0;

        /// <summary>
        /// Device selection flags; a configuration branch only sends when its own flag is true, and
        /// a refusal for an unselected type also queues a marker such as HYDROCAL_NIE_WYBRANO into
        /// komunikaty.
        /// </summary>
        public bool wybranoTXH = true;
        public bool wybranoTXE = false;
        public bool wybranoHydrosplitM3 = false;
        public bool wybranoQualcosonic = false;
        public bool wybranoTXEOMS = false;

        /// <summary>
        /// Written into byte 8 of Hydrocal configuration frames; the value 4 also drives the
        /// module-version rules applied there.
        /// </summary>
        public byte zaznaczonaGeneracja = 4;

        /// <summary>
        /// Cleared when a new configuration starts and set when an ACK frame from
        /// programowany_modul arrives; timerNasluchACK_Elapses reads it to choose between success
        /// and timeout.
        /// </summary>
        private bool wrocilo_ACK = false;
        /// <summary>
        /// Radio number of the module being configured, stored reversed from frame order (index 3
        /// holds frame byte 4), so its hex reads in the same order as the serial numbers shown in
        /// the list.
        /// </summary>
        private byte[] programowany_modul = new byte[4];
        /// <summary>
        /// Log lines and marker strings such as CONFREQCOLOR for the form to drain; it is filled
        /// from the serial and timer threads.
        /// </summary>
        public System.Collections.ArrayList komunikaty= new System.Collections.ArrayList();

        /// <summary>
        /// Starts true, so no device is configured until the form clears it.
        /// </summary>
        public bool blokadaProgramowania = true;
        /// <summary>
        /// When true, the five TXE sends are spaced 50 ms apart instead of back to back.
        /// </summary>
        public bool lagProgramowania = false;
        public bool monitorowanieCzasuProgramowania = false;

        /// <summary>
        /// 1800 ms window for the ACK; the handler disables the timer on its first elapse, so it
        /// reports once per configuration.
        /// </summary>
        public System.Timers.Timer timerNasluchACK = new System.Timers.Timer(1800);

        /// <summary>
        /// Translation table read by ed: each key maps to an array of texts indexed by
        /// wybranyJezyk.
        /// </summary>
        public Dictionary<string, string[]> d = new Dictionary<string, string[]>();

        /// <summary>
        /// ObslugaPrzerwania skips its whole body while this is true.
        /// </summary>
        public bool OdczytZapisBufora = false;

        #region CIEPLOMIERZE
        /// <summary>
        /// Every accepted row is appended here and never removed in this class, unlike
        /// listaOdczytow.
        /// </summary>
        public System.Collections.ArrayList listaBezposrednia = new System.Collections.ArrayList();
        #endregion

        #region USTAWIENIA

        /// <summary>
        /// Index into each translation array in d.
        /// </summary>
        public byte wybranyJezyk= 1;
        private string _portName = string.Empty;
        private string _portNameIR = string.Empty;

        private TransmissionType _transType;
        private RichTextBox _displayWindow;
        /// <summary>
        /// Indexed with (int)MessageType, so its order must stay aligned with that enum: Incoming
        /// is blue through Important purple.
        /// </summary>
        private Color[] MessageColor = { Color.Blue, Color.Green, Color.Black, Color.Orange, Color.Red, Color.Purple };
        SerialPort comPort = new SerialPort();
        SerialPort comPortIR = new SerialPort();
        /// <summary>
        /// Receive accumulator shared by both parsers: new bytes are appended at the end and
        /// complete frames are cut from the front, so a partial frame waits here for the next
        /// event.
        /// </summary>
        public byte[] bufor = new byte[0];
        public byte[] buforIR = new byte[0];
        #endregion

        #region TESTY
        /// <summary>
        /// Holds at most one row per serial number (unless wrzucajWszystko is set) and at most
        /// rozmiarBufora - 1 rows overall.
        /// </summary>
        public ArrayList listaOdczytow = new ArrayList();
        #endregion

        public bool tablicaZajeta = false;
        /// <summary>
        /// When true, DodajDoListy_ appends every row instead of keeping only the newest per serial
        /// number.
        /// </summary>
        public bool wrzucajWszystko = false;
        /// <summary>
        /// Milliseconds the last PrzetworzPojedynczyPakiet call took, stored as text.
        /// </summary>
        public string czasWrzucaniaDoListy = "";
        /// <summary>
        /// While true, ObslugaPrzerwania leaves complete frames in bufor without consuming them.
        /// </summary>
        public bool blokadaStosu = false;
        public bool jestZadanieZaprogramowania = false;
        public bool czekamNaPotwierdzenieProgramowania = false;
        /// <summary>
        /// Set together with komunikatRezultatu by the ACK timer or by a refused Hydrocal
        /// generation; an empty komunikatRezultatu means the ACK timed out.
        /// </summary>
        public bool jestKomunikatRezultatu = false;
        public string komunikatRezultatu = "";
        public bool ZrobProgramowanie = false;
        /// <summary>
        /// Reentrance guard for both parsers: a call that finds it true returns without reading, so
        /// bytes stay queued in the port until a later event.
        /// </summary>
        public bool semafor = false;
        public byte[] pakietZadaniaZaprogramowania = new byte[7];
        /// <summary>
        /// hasloDoUzywania picks between this and hasloZListy for the XOR step in Deszyfruj.
        /// </summary>
        public byte[] hasloUzytkownika = new byte[6];
        public byte[] hasloZListy = new byte[6];
        /// <summary>
        /// Configuration payload: Hydrocal sends indices 0 to 22, Hydrosonis 0 to 15 and 32,
        /// Hydrosplit M3 0 to 8 and 25.
        /// </summary>
        public byte[] pakietProgramowania = new byte[33];
        /// <summary>
        /// TXE sends all 28 bytes; TXE OMS sends indices 0 to 19, 26 and 27.
        /// </summary>
        public byte[] pakietProgramowania_TXE = new byte[28];
        /// <summary>
        /// Frame bytes 2 to 9 of the latest TXE OMS configuration request.
        /// </summary>
        public byte[] adresProgramowania = new byte[8];

        public bool T2wlaczone = false;
        public byte fazaWlaczania = 0;
        public int iloscPrzerwan = 0;

        /// <summary>
        /// Refreshed at the start of every PrzetworzPojedynczyPakiet call.
        /// </summary>
        public DateTime OstatniaWrzuta = DateTime.Now;
        public bool programowanieFW2 = true;
        public bool inicjalizacja = true;

        /// <summary>
        /// DodajDoListy_ trims listaOdczytow to rozmiarBufora - 1 rows, so 1000 keeps 999.
        /// </summary>
        public int rozmiarBufora = 1000;
        /// <summary>
        /// Flipped once for every reading passed to DodajDoListy.
        /// </summary>
        public bool czekboks = true;

        public Int32 typRadia = 0;

        /// <summary>
        /// Localised texts set by the form and spliced into komunikaty and the ACK result message.
        /// </summary>
        public string configurationRequestReceived = "";
        public string CFGreqFrom = "";
        public string received = "";
        public string ACKfrom = "";
        public string configurationSuccess = "";

        /// <summary>
        /// Sixteen rows of six bytes; Deszyfruj picks a row with the low nibble of the packet's
        /// first byte.
        /// </summary>
        private byte[,] WektoryDeszyfrujaceWodomierza = new byte[16, 6];

        private int lag = 0;

        /// <summary>
        /// True only after a TXE burst; every other configuration branch sets it back to false.
        /// </summary>
        public bool wyslanaKonfiguracjaTXE = false;

        /// <summary>
        /// The port name starts as COM1 and DisplayWindow stays null until the form assigns it, so
        /// DisplayData cannot be used earlier; only comPort gets a DataReceived handler, comPortIR
        /// is written to but never read here.
        /// </summary>
        public CommunicationManager(frmMain fm_)
        {
            _portName = "COM1";
            _displayWindow = null;
            comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);

            timerNasluchACK.Elapsed += new ElapsedEventHandler(timerNasluchACK_Elapses);

            fmain = fm_;
        }

        #region TIMER
        /// <summary>
        /// Runs on a timer thread once the ACK window closes: a matching ACK gives a result of
        /// ACKfrom, the module number in hex and configurationSuccess, otherwise an empty result
        /// plus a timeout line; in both cases jestKomunikatRezultatu is raised for the form to pick
        /// up.
        /// </summary>
        public void timerNasluchACK_Elapses(Object source, ElapsedEventArgs e)
        {
            if (wrocilo_ACK)
            {
                string sModuleNo = Converters.ByteToHexWithoutSpace(programowany_modul);
                komunikatRezultatu = ACKfrom + " " + sModuleNo + ", " + configurationSuccess;
                jestKomunikatRezultatu = true;
            }
            else
            {
                komunikatRezultatu = "";
                jestKomunikatRezultatu = true;
                komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " ACK timeout - configuration failed\n");
            }
            timerNasluchACK.Enabled = false;
        }
        #endregion

        #region JEZYK
        /// <summary>
        /// Throws KeyNotFoundException for an unknown key and IndexOutOfRangeException when that
        /// entry has fewer texts than wybranyJezyk + 1.
        /// </summary>
        public string ed(string indeks)
        {
            return d[indeks][wybranyJezyk];
        }
        #endregion


        /// <summary>
        /// Returns hasloZListy unless all six of its bytes are zero, in which case hasloUzytkownika
        /// is used; the array itself is returned, not a copy.
        /// </summary>
        public byte[] hasloDoUzywania()
        {
            if (hasloZListy[0] == 0 && hasloZListy[1] == 0 && hasloZListy[2] == 0 && hasloZListy[3] == 0 && hasloZListy[4] == 0 && hasloZListy[5] == 0) return hasloUzytkownika;
            else return hasloZListy;
        }

        public int SleepTimeBeetwenTransmissions()
        {
            return currentRadioType == RadioTypeEnum.rfmRx2 ? 50 : 50;
        }

        /// <summary>
        /// Sends a frame whose byte 0 is its own length minus one; rfmRx2 gets the first count
        /// bytes unchanged, any other radio gets them rewrapped as a SLIP frame. Opens the port
        /// with its current settings if it is closed.
        /// </summary>
        public void WriteData(byte[] msg, byte count)
        {
            if (!(comPort.IsOpen)) comPort.Open();
            if (currentRadioType == RadioTypeEnum.rfmRx2)
            {
                comPort.Write(msg, 0, count);
            }
            else
            {
                // The length byte msg[0] is dropped because the SLIP frame carries its own
                // framing.
                byte[] wiad = new byte[count - 1];
                for (int i = 0; i < count - 1; i++)
                {
                    wiad[i] = msg[i + 1];
                }
                // Four fixed header bytes are placed before the payload; for a 33-byte Hydrocal
                // frame wiad is 32 bytes and ramka 36.
                byte[] ramka = new byte[count + 3];
                ramka[0] = 0x09;
                ramka[1] = (byte)'1';
                ramka[2] = 1;
                ramka[3] = 13;
                for (int i = 0; i < count - 1; i++)
                {
                    ramka[i + 4] = wiad[i];
                }
                // The CRC is taken over the unescaped ramka and only then is ramka SLIP-escaped,
                // so the receiver must unescape before checking it.
                byte[] crc = ArrayExtensions.CRC_IBM_SDLC(ramka);
                ramka = ArrayExtensions.PrepareSLIPmessage(ramka);
                // Layout is 0xC0, escaped frame, the two CRC bytes as produced, then 0xC0, which
                // is why the buffer is four bytes longer than the escaped frame.
                byte[] t = new byte[ramka.Length + 4];
                t[0] = 0xc0;
                for (int i = 0; i < ramka.Length; i++)
                {
                    t[i + 1] = ramka[i];
                }
                t[t.Length - 3] = crc[0];
                t[t.Length - 2] = crc[1];
                t[t.Length - 1] = 0xc0;
                comPort.Write(t, 0, t.Length);
                if (diagnoseRX3mode) DisplayData(MessageType.Outgoing, "sent> " + Converters.ByteToHex(t) + "\n");
            }
        }

        /// <summary>
        /// Raw write with no framing; opens comPortIR with whatever settings it holds if it is
        /// closed, so OpenPortIR should run first.
        /// </summary>
        public void WriteDataIR(byte[] msg, byte count)
        {
            if (!(comPortIR.IsOpen))
                comPortIR.Open();
            comPortIR.Write(msg, 0, count);
        }

        /// <summary>
        /// Expects 14 hex digits (spaces ignored): one byte that selects the IV and vector row,
        /// then six data bytes. The data is XORed with that byte, a row of
        /// WektoryDeszyfrujaceWodomierza and the reversed password; the result is accepted only if
        /// byte 0 is 0x0C, byte 1 is one of the listed values and bytes 2 to 5 are all decimal
        /// digits. Any other input length returns twelve F's, and a rejected result returns FF FF
        /// 00 00 00 00.
        /// </summary>
        public string Deszyfruj(string pakiet)
        {
            pakiet = pakiet.Replace(" ", "");
            if (pakiet.Length == 14)
            {
                // The first byte's hex is repeated six times, so every IV byte equals that first
                // byte.
                byte[] iv = Converters.HexToByte(
                                pakiet.Substring(0, 2) +
                                pakiet.Substring(0, 2) +
                                pakiet.Substring(0, 2) +
                                pakiet.Substring(0, 2) +
                                pakiet.Substring(0, 2) +
                                pakiet.Substring(0, 2));
                byte tpm = iv[0];
                byte[] val = Converters.HexToByte(pakiet.Substring(2, 12));
                byte[] result = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                for (byte i = 0; i < 6; i++) result[i] = (byte)(val[i] ^ iv[i]);
                // Multiplying by 16 and truncating to a byte keeps the low nibble in the high
                // half, and dividing by 16 moves it back: 0x3A gives 0x3A0, then 0xA0, then 0x0A,
                // so row 10 is used and the index always stays within 0 to 15.
                byte wariantIV = (byte)((byte)(tpm * 16) / 16);
                byte[] wariant = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                for (byte i = 0; i < 6; i++) wariant[i] = (byte)WektoryDeszyfrujaceWodomierza[wariantIV, i];
                for (byte i = 0; i < 6; i++) result[i] = (byte)(result[i] ^ wariant[i]);
                // The password is applied in reverse, so result[0] is XORed with byte 5 and
                // result[5] with byte 0.
                for (int j = 0; j < 6; j++) result[j] = (byte)(result[j] ^ hasloDoUzywania()[5 - j]);
                bool CzyDeszyfrowaniePoprawne = true;
                // Both checks must pass; the second only runs if byte 0 is right.
                if (result[0] != 0x0C) CzyDeszyfrowaniePoprawne = false;
                if (CzyDeszyfrowaniePoprawne) 
                    CzyDeszyfrowaniePoprawne = (result[1] == 0x06) || (result[1] == 0x0E) || (result[1] == 0x07) ||
                                                (result[1] == 0x0F) || (result[1] == 0x13) || (result[1] == 0x14) || (result[1] == 0x15) || (result[1] == 0x16);

                // Characters 4 to 11 of the hex are bytes 2 to 5; Convert.ToUInt32 parses decimal,
                // so any nibble from A to F throws and marks the result invalid, while 12345678
                // passes.
                try
                {
                    string tmpvv2 = "";
                    tmpvv2 = Converters.ByteToHexWithoutSpace(result).Substring(4, 8);
                    uint tmpv2 = Convert.ToUInt32(tmpvv2);
                }
                catch
                {
                    CzyDeszyfrowaniePoprawne = false;
                }

                // Bytes 0 and 1 set to FF mark a failed decryption for callers that show or store
                // the text.
                if (!CzyDeszyfrowaniePoprawne) result = new byte[] { 0xFF, 0xFF, 0x00, 0x00, 0x00, 0x00 };

                string tekst = Converters.ByteToHex(result);
                return tekst;
            }
            else
                return "FFFFFFFFFFFF";

        }

        /// <summary>
        /// Marshals the write onto the UI thread with Invoke, which blocks the caller until the
        /// text is appended in bold with the colour picked by type; DisplayWindow must be set and
        /// its handle created.
        /// </summary>
        [STAThread()]
        public void DisplayData(MessageType type, string msg)
        {
            _displayWindow.Invoke(new EventHandler(delegate
            {
                _displayWindow.SelectedText = string.Empty;
                _displayWindow.SelectionFont = new Font(_displayWindow.SelectionFont, FontStyle.Bold);
                _displayWindow.SelectionColor = MessageColor[(int)type];
                _displayWindow.AppendText(msg);
                _displayWindow.ScrollToCaret();
            }));
        }

        /// <summary>
        /// Loads baud rate, data bits, stop bits and parity for the radio type, reopens comPort on
        /// _portName and records the type that later selects framing; any failure, including a
        /// radio type missing from the table, is shown in DisplayWindow and returns false.
        /// </summary>
        public bool OpenPort(RadioTypeEnum radioType)
        {
            try
            {
                currentRadioType = radioType;
                ComPortParameters parameters = new RadioParameters().ParametersForRadioDictionary[radioType];
                // Closing first lets the new settings apply even when the port was already open.
                if (comPort.IsOpen)
                    comPort.Close();
                comPort.BaudRate = parameters.BaudRate;
                comPort.DataBits = parameters.DataBits;
                comPort.StopBits = parameters.StopBits;
                comPort.Parity = parameters.Parity;
                comPort.PortName = _portName;
                comPort.Open();
                // Mono's SerialPort never raises DataReceived: there a thread hands what arrives to the same handler.
                if (Type.GetType("Mono.Runtime") != null) new Thread(NasluchPortuMono) { IsBackground = true }.Start();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Polls every 20 ms while the port is open and calls the same handler the DataReceived
        /// event uses; the handler ignores the event arguments, so passing null is harmless.
        /// </summary>
        private void NasluchPortuMono()
        {
            while (comPort.IsOpen)
            {
                int bajty;
                try { bajty = comPort.BytesToRead; }
                catch (Exception) { break; } // port zamknięty w międzyczasie
                if (bajty > 0) comPort_DataReceived(comPort, null);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Errors from Close are shown in DisplayWindow and reported as false.
        /// </summary>
        public bool ClosePort()
        {
            try
            {
                comPort.Close();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// obj must be a ComboBox; any exception is swallowed, which can leave the list empty or
        /// only partly filled.
        /// </summary>
        public void SetPortNameValues(Object obj)
        {
            try
            {
                ((ComboBox)obj).Items.Clear();
                foreach (string sPortName in System.IO.Ports.SerialPort.GetPortNames())
                {
                    ((ComboBox)obj).Items.Add(sPortName);
                }
            }
            catch
            {
            }
        }

        #region odczytane_dane
        
            /// <summary>
            /// Keeps the given receive time; the overload below stamps the current time instead.
            /// </summary>
            public bool DodajDoListy(string nr_seryjny, byte[] pojedynczy_pakiet, string daneDeszyfrowane, string DeszyfrowaneCzytelne, DateTime czas)
        {
            return DodajDoListy_(nr_seryjny, pojedynczy_pakiet, daneDeszyfrowane, DeszyfrowaneCzytelne, czas);
        }

            public bool DodajDoListy(string nr_seryjny, byte[] pojedynczy_pakiet, string daneDeszyfrowane, string DeszyfrowaneCzytelne)
            {
                    return DodajDoListy_(nr_seryjny, pojedynczy_pakiet, daneDeszyfrowane, DeszyfrowaneCzytelne, System.DateTime.Now);
            }
        
        #endregion

        /// <summary>
        /// Builds one display row and inserts it, keeping only the newest row per serial number in
        /// listaOdczytow, and returns true when the row was added.
        /// </summary>
        public bool DodajDoListy_(string nr_seryjny, byte[] pojedynczy_pakiet, string daneDeszyfrowane, string DeszyfrowaneCzytelne, DateTime teraz)
        {
            // The timestamp reads yyyy.MM.dd HH:mm:ss, 19 characters, and is right-padded with
            // spaces to that width if it is ever shorter.
            string data = teraz.Year.ToString("D4") + "." + teraz.Month.ToString("D2") + "." + teraz.Day.ToString("D2") + " " + teraz.Hour.ToString("D2") + ":" + teraz.Minute.ToString("D2") + ":" + teraz.Second.ToString("D2");
            byte iln = (byte)(19 - data.Length);
            for (int i = 0; i < iln; i++) data += " ";


            // Row layout: serial | frame byte 11 in hex | decrypted hex | readable text | time |
            // whole frame in hex; the first eight characters must be the serial, because the dedup
            // below compares exactly those.
            string str = nr_seryjny + " | " + Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(22, 2) + " | " + daneDeszyfrowane + " | " + DeszyfrowaneCzytelne + " | " + data + " | " +
                          Converters.ByteToHexWithoutSpace(pojedynczy_pakiet);

            // Finds the first row whose first eight characters equal nr_seryjny; -1 means this
            // serial is not in the list yet.
            int i3 = -1;
            for (int i1 = 0; i1 < listaOdczytow.Count; i1++)
            {
                if (listaOdczytow[i1].ToString().Substring(0, 8).CompareTo(nr_seryjny) == 0)
                {
                    i3 = i1;
                    break;
                }
            }            
            bool efektWstawienia = false;
            if ((i3 == -1) || (wrzucajWszystko))
            {
                listaBezposrednia.Add(str);
                listaOdczytow.Add(str);
                efektWstawienia = true;

            }
            else
            {
                // frmMain.CzasPakietu takes the time from the row text; a new row that is not
                // strictly newer is dropped and the method returns false.
                DateTime dorownywanyPakiet = fmain.CzasPakietu(listaOdczytow[i3].ToString(), nr_seryjny);
                DateTime doWStawianiaPakiet_ = fmain.CzasPakietu(str, nr_seryjny);

                if (doWStawianiaPakiet_ > dorownywanyPakiet)
                {
                    listaOdczytow.RemoveAt(i3);
                    listaBezposrednia.Add(str);
                    listaOdczytow.Add(str);
                    efektWstawienia=true;
                }              
            }

            // Drops the oldest rows while Count > rozmiarBufora - 1: with 1000 and 1000 rows, dl
            // is 999 > 998, so one row goes and the loop stops at 999.
            int dl = listaOdczytow.Count - 1;
            while (dl > rozmiarBufora - 2)
            {
                listaOdczytow.RemoveAt(0);
                dl = listaOdczytow.Count - 1;
            }
            return efektWstawienia;
        }

        /// <summary>
        /// SLIP path for rfmRx3: appends what the port holds to bufor, then repeatedly cuts the
        /// span from the first 0xC0 to the next one, unescapes it and passes the payload of data
        /// frames on; bytes after the last 0xC0 wait in bufor.
        /// </summary>
        public void ObslugaPrzerwaniaTX3()
        {
            if (comPort.IsOpen && !semafor)
            {
                semafor = true;
                iloscPrzerwan++;
                int la = bufor.Length;
                // When a preloaded buffer is being replayed the port is not read, so only bufor is
                // parsed.
                if (!wczytywanieBuforaLapacza)
                {
                    int bytes = comPort.BytesToRead;
                    byte[] comBuffer = new byte[bytes];
                    try
                    {
                        comPort.Read(comBuffer, 0, bytes);
                    }
                    catch (Exception ex)
                    {
                        DisplayData(MessageType.Error, ex.ToString() + "\n");
                        DisplayData(MessageType.Normal, "comPort.Read(comBuffer, 0, bytes) - failed\n");
                    }
                    la = bufor.Length;
                    // If Read threw, comBuffer is still appended at the size BytesToRead reported.
                    bufor = (byte[])Converters.ResizeArray(bufor, la + bytes);
                    for (var i = 0; i < bytes; i++)
                    {
                        bufor[la + i] = comBuffer[i];
                    }
                }
                if (bufor.Length == 0)
                {
                    semafor = false;
                    return;
                }
                // At least two 0xC0 markers are needed for a whole frame; the positions are found
                // again after each cut because trimming shifts them.
                var indices = bufor.IndexOfAll((byte)0xc0);
                while (indices.Count >= 2)
                {
                    var slipMessage = bufor.SubArray(indices[0], indices[1] - indices[0] + 1);
                    bufor = bufor.TrimStart(slipMessage.Length);
                    var arr = ArrayExtensions.CleanSLIPmessage(slipMessage);
                    if (diagnoseRX3mode) DisplayData(MessageType.Important, "SLIPmessage> " + Converters.ByteToHex(arr) + "\n");
                    // Only unescaped frames longer than 13 bytes with 0x20 at index 2 carry meter
                    // data; other frames are consumed and dropped.
                    if (arr.Length > 13 && arr[2] == 0x20) // obsluga ramki z RFMrx3
                    {
                        // The payload runs from index 11 and leaves out the last three bytes;
                        // PrzetworzPojedynczyPakiet's return value is not used on this path.
                        byte[] wMbusData = arr.SubArray(11, arr.Length - 11 - 3);
                        if (diagnoseRX3mode) DisplayData(MessageType.Incoming, "wmbusData> " + Converters.ByteToHex(wMbusData) + "\n");
                        PrzetworzPojedynczyPakiet(wMbusData);
                    }
                    indices = bufor.IndexOfAll((byte)0xc0);
                }
                semafor = false;
            }
        }

        /// <summary>
        /// Length-prefixed path: each frame starts with a byte L and is L + 1 bytes long. Runs only
        /// when the port is open or a buffer replay is in progress, and only when no other parse,
        /// buffer read/write or server upload is under way; the finally block always releases
        /// semafor, even if Read or a frame handler throws.
        /// </summary>
        public void ObslugaPrzerwania()
        {
            bool portOpen = comPort.IsOpen;
            if (portOpen || wczytywanieBuforaLapacza)
                if ((!semafor) && (!OdczytZapisBufora) && !(wysylkaBuforaNaSerwer))
                {
                    semafor = true; iloscPrzerwan++;
                    try
                    {
                    int bytes = 0;
                    if (portOpen)
                        bytes = comPort.BytesToRead;
                    byte[] comBuffer = new byte[bytes];
                    if (portOpen)
                        comPort.Read(comBuffer, 0, bytes);
                    int la = bufor.Length;
                    bufor = (byte[])Converters.ResizeArray(bufor, la + bytes);
                    for (int i = 0; i < bytes; i++)
                        bufor[la + i] = comBuffer[i];

                    // If the first frame is still incomplete, nothing is consumed and the bytes
                    // wait for the next event.
                    la = bufor.Length;
                    if (la > 0)
                    {
                        int ln = 0;
                        la = bufor.Length;
                        if (la > 0) 
                            ln = bufor[0] + 1;
                        if ((la > 0) && (la < ln))
                        {
                            //czekamy na wiecej danych
                        }
                        else
                        {
                            // Consumes frames one by one until bufor is empty, the next frame is
                            // incomplete or blokadaStosu is raised; e.g. a bufor of 20 bytes
                            // starting 0x0E gives one 15-byte frame and leaves 5 bytes.
                            while (!(blokadaStosu))
                            {
                                if (bufor.Length == 0) break;
                                if (bufor.Length < bufor[0] + 1) break;
                                #region lapanie danych
                                ln = bufor[0] + 1;
                                byte[] pojedynczy_pakiet = new byte[ln];
                                for (int i = 0; i < ln; i++) pojedynczy_pakiet[i] = bufor[i];
                                byte[] bufor__ = new byte[bufor.Length - ln];
                                for (int i = 0; i < bufor.Length - ln; i++) bufor__[i] = bufor[ln + i];
                                bufor = bufor__;
                                // A next length byte giving a frame over 130 bytes zero-fills the
                                // remainder without shrinking it; the following passes then read
                                // each zero as a one-byte frame, which the 13-byte rule below
                                // discards.
                                if (bufor.Length != 0)
                                    if (bufor[0] + 1 > 130) Array.Clear(bufor, 0, bufor.Length);
                                #endregion

                                // Frames shorter than 13 bytes are dropped without being handled,
                                // but parsing continues.
                                if (pojedynczy_pakiet.Length < 13)
                                {
                                    //nie przyjmuj dzialaj dalej jesli pakiet jest krotszy niz 13
                                }
                                else
                                {
                                    // A false result means the bytes left in bufor do not yet make
                                    // a whole frame, so the loop stops and waits.
                                    if (!(PrzetworzPojedynczyPakiet(pojedynczy_pakiet)))
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    }
                    finally
                    {
                        semafor = false;
                    }
                }
        }


        /// <summary>
        /// Routes one frame by type: Kamstrup frames go to kamstrupBuffer, 0x44 frames of the
        /// Hydrocal family and Amber frames become list rows, and other frames of that family are
        /// treated as configuration requests or ACKs. Configuration sends run synchronously on the
        /// receiving thread with semafor still held, so any reply bytes stay in the port until this
        /// call ends.
        /// </summary>
        private bool PrzetworzPojedynczyPakiet(byte[] pojedynczy_pakiet)
        {
            DateTime beforeAdd = DateTime.Now;
            OstatniaWrzuta = DateTime.Now;

            DateTime czas2 = DateTime.Now;
            ReadingType type = Converters.GetType(pojedynczy_pakiet);
            // The radio number is frame bytes 7, 6, 5, 4 in that order, written as hex.
            if (type == ReadingType.Kamstrup)
            {
                string serNo = Converters.ByteToHexWithoutSpace(new byte[] { pojedynczy_pakiet[7], pojedynczy_pakiet[6], pojedynczy_pakiet[5], pojedynczy_pakiet[4] });
                kamstrupBuffer.Add(serNo, pojedynczy_pakiet);
                listaBezposredniaKamstrup.Add(new KamstrupReading() { RadioNo = serNo, Reading = pojedynczy_pakiet, ReceivedDate = DateTime.Now });
            }

            // Every type in this family shares the serial number layout and the 0x44 reading check
            // below.
            if (type == ReadingType.Hydrocal || type == ReadingType.HydrosplitM3 || type == ReadingType.Hydrosonis || type == ReadingType.TXE || type == ReadingType.TXEOMS || type == ReadingType.Hydrosonis_ULC_Landis || type == ReadingType.HydrocalM4)
            {
                // A 0x44 frame is a reading; anything else in this family is handled below as a
                // request or an ACK.
                if (pojedynczy_pakiet[1] == 0x44)
                {
                    // Hex characters 14, 12, 10 and 8 are frame bytes 7, 6, 5 and 4, so the serial
                    // reads in reverse of frame order, e.g. bytes 4..7 = 12 34 56 78 give
                    // 78563412.
                    string serNo = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(14, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(12, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(10, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(8, 2);

                    string pomocnicza = "";
                    try
                    {
                        // pomocnicza always ends up as 12 hex digits: hex characters 30 to 41 are
                        // frame bytes 15 to 20, and frames shorter than 21 bytes get the
                        // FFFF00000000 failure value instead.
                        switch (type)
                        {
                            case ReadingType.Hydrosonis:
                            case ReadingType.HydrosplitM3:
                            case ReadingType.TXEOMS:
                            case ReadingType.Hydrosonis_ULC_Landis:
                                // For these types both branches give the same raw bytes 15 to 20;
                                // only frame length decides.
                                if (pojedynczy_pakiet.Length >= 21 &&
                                    pojedynczy_pakiet[14] != 0x00)
                                {
                                    pomocnicza = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12);
                                }
                                else
                                {
                                    if (pojedynczy_pakiet.Length >= 21) pomocnicza = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12);
                                    else pomocnicza = "FFFF00000000";
                                }
                                break;
                            case ReadingType.HydrocalM4:
                                pomocnicza = "FFFF00000000";
                                break;
                            // Hydrocal and TXE land here: with byte 14 non-zero, byte 11 plus
                            // bytes 15 to 20 make the 14 hex digits Deszyfruj expects, otherwise
                            // the raw bytes are used.
                            default:
                                if (pojedynczy_pakiet.Length >= 21 &&
                                    pojedynczy_pakiet[14] != 0x00)
                                {
                                    pomocnicza = Deszyfruj(Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(22, 2) + Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12));
                                }
                                else
                                {
                                    if (pojedynczy_pakiet.Length >= 21) pomocnicza = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(30, 12);
                                    else pomocnicza = "FFFF00000000";
                                }

                                break;
                        }
                    }
                    catch
                    {
                        // Any failure while slicing or decrypting still leaves a well-formed
                        // 12-digit value.
                        pomocnicza = "FFFF00000000";
                    }

                    // Deszyfruj returns spaced hex, so spaces are removed before slicing.
                    pomocnicza = pomocnicza.Replace(" ", "");
                    // Shows the first two bytes as they are, then bytes 2 to 5 reversed:
                    // 0C0612345678 becomes 0C06 78563412.
                    string tekstDoWyswietlenia = pomocnicza.Substring(0, 4) + " " + pomocnicza.Substring(10, 2) + pomocnicza.Substring(8, 2) + pomocnicza.Substring(6, 2) + pomocnicza.Substring(4, 2);
                    ostatnioOdebranyPojedynczyPakiet = DateTime.Now;
                    if (czekboks) czekboks = false;
                    else czekboks = true;

                    DodajDoListy(serNo, pojedynczy_pakiet, pomocnicza, tekstDoWyswietlenia);
                }
                else
                {
                    // Hydrocal requests need 0x46 in byte 1; byte 13 equal to zero marks a
                    // configuration request, any other value an ACK.
                    if (type == ReadingType.Hydrocal)
                    {
                        if (pojedynczy_pakiet[1] == 0x46)
                        {
                            if (pojedynczy_pakiet[13] == 0)
                            {
                                // Sending needs blokadaProgramowania false,
                                // KonfiguracjaPonizej10LatBaterii false and wybranoTXH true;
                                // anything else logs the request as locked.
                                if (!(blokadaProgramowania == false && KonfiguracjaPonizej10LatBaterii == false) || wybranoTXH == false)
                                {
                                    //odczytano prosbe o konfiguracje, ale konfiguracja jest zablokowana - nie zawsze to wyswietlaj, tylko wtedy gdy jest sie w zakladce USTAWIENIA
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + ", config locked\n");
                                    if (!wybranoTXH) komunikaty.Add("HYDROCAL_NIE_WYBRANO");
                                }
                                else
                                {
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + " " + Converters.ByteToHex(pojedynczy_pakiet));
                                    // A module reporting generation 4 while another generation is
                                    // selected is refused with the result ERR1 and nothing is
                                    // sent.
                                    if ((pojedynczy_pakiet[8] == 0x04) && (zaznaczonaGeneracja != 0x04))
                                    {
                                        komunikatRezultatu = "ERR1";
                                        jestKomunikatRezultatu = true;
                                        komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " wrong module version (in the Config Tab window) " + Converters.ByteToHex(pojedynczy_pakiet));
                                    }
                                    else
                                    {
                                        // Records the module being configured and clears any
                                        // earlier ACK, so only replies to this request count.
                                        wrocilo_ACK = false;
                                        programowany_modul[3] = pojedynczy_pakiet[4];
                                        programowany_modul[2] = pojedynczy_pakiet[5];
                                        programowany_modul[1] = pojedynczy_pakiet[6];
                                        programowany_modul[0] = pojedynczy_pakiet[7];

                                        // Reply layout: byte 0 is 0x20, the frame length 33 minus
                                        // one as the length-prefix format requires, bytes 2 to 7
                                        // echo the request's address, then generation, a fixed
                                        // byte and 23 payload bytes.
                                        byte[] wys = new byte[33];
                                        wys[0] = 0x20;
                                        wys[1] = 0x53;
                                        wys[2] = pojedynczy_pakiet[2];//CI;
                                        wys[3] = pojedynczy_pakiet[3];
                                        wys[4] = pojedynczy_pakiet[4];
                                        wys[5] = pojedynczy_pakiet[5];
                                        wys[6] = pojedynczy_pakiet[6];
                                        wys[7] = pojedynczy_pakiet[7];
                                        // If the module reports a generation other than 4 while 4
                                        // is selected, 6 is sent instead; otherwise the selected
                                        // generation goes out unchanged.
                                        if (pojedynczy_pakiet[8] != 0x04 && zaznaczonaGeneracja == 0x04) wys[8] = 0x06;
                                        else wys[8] = zaznaczonaGeneracja;
                                        wys[9] = 0x04;
                                        wys[10] = pakietProgramowania[0];
                                        wys[11] = pakietProgramowania[1];
                                        wys[12] = pakietProgramowania[2];
                                        wys[13] = pakietProgramowania[3];
                                        wys[14] = pakietProgramowania[4];
                                        wys[15] = pakietProgramowania[5];
                                        wys[16] = pakietProgramowania[6];
                                        wys[17] = pakietProgramowania[7];
                                        wys[18] = pakietProgramowania[8];
                                        wys[19] = pakietProgramowania[9];
                                        wys[20] = pakietProgramowania[10];
                                        wys[21] = pakietProgramowania[11];
                                        wys[22] = pakietProgramowania[12];
                                        wys[23] = pakietProgramowania[13];
                                        wys[24] = pakietProgramowania[14];
                                        wys[25] = pakietProgramowania[15];
                                        wys[26] = pakietProgramowania[16];
                                        wys[27] = pakietProgramowania[17];
                                        wys[28] = pakietProgramowania[18];
                                        wys[29] = pakietProgramowania[19];
                                        wys[30] = pakietProgramowania[20];
                                        wys[31] = pakietProgramowania[21];
                                        wys[32] = pakietProgramowania[22];

                                        byte dlugosc = 33;

                                        wyslanaKonfiguracjaTXE = false;
                                        czas2 = DateTime.Now;
                                        // Each send also starts the ACK timer, which runs once per
                                        // configuration because its handler disables it.
                                        if (config_trials_start_delay > 0) Thread.Sleep(config_trials_start_delay);
                                        for (int i = 0; i < config_trials; i++)
                                        {
                                            WriteData(wys, dlugosc);
                                            timerNasluchACK.Start();
                                            Thread.Sleep(config_trials_delay);
                                        }
                                        if (config_trials2 > 0)
                                        {
                                            if (config_trials_start_delay2 > 0) Thread.Sleep(config_trials_start_delay2);
                                            for (int i = 0; i < config_trials2; i++)
                                            {
                                                WriteData(wys, dlugosc);
                                                timerNasluchACK.Start();
                                                Thread.Sleep(config_trials_delay2);
                                            }
                                        }
                                        // The log carries the time the burst began, not when it
                                        // ended.
                                        komunikaty.Add("\n" + czas2.ToLongTimeString() + "." + czas2.Millisecond.ToString() + " CONFIG SENT =-> " + Converters.ByteToHex(wys) + "\n");
                                        komunikaty.Add("CONFREQCOLOR");
                                    }
                                }
                            }
                            else
                            {
                                // An ACK counts only when its address bytes 4 to 7 match the
                                // module last configured; other ACKs are ignored.
                                if (programowany_modul[3] == pojedynczy_pakiet[4] &&
                                    programowany_modul[2] == pojedynczy_pakiet[5] &&
                                    programowany_modul[1] == pojedynczy_pakiet[6] &&
                                    programowany_modul[0] == pojedynczy_pakiet[7])
                                {
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " ACK " +
                                        Converters.ByteToHex(pojedynczy_pakiet) + "\n");
                                    wrocilo_ACK = true;
                                }

                            }

                        }
                    }
                    else if (type == ReadingType.Hydrosonis)
                    {
                        if (pojedynczy_pakiet[1] == 0x46)
                        {
                            // Same request/ACK split as Hydrocal, gated by wybranoQualcosonic
                            // instead.
                            if (pojedynczy_pakiet[13] == 0)
                            {
                                if (!(blokadaProgramowania == false && KonfiguracjaPonizej10LatBaterii == false) || wybranoQualcosonic == false)
                                {
                                    //odczytano prosbe o konfiguracje, ale konfiguracja jest zablokowana - nie zawsze to wyswietlaj, tylko wtedy gdy jest sie w zakladce USTAWIENIA
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + ", config locked\n");
                                    if (!wybranoQualcosonic) komunikaty.Add("QUALCOSONIC_NIE_WYBRANO");
                                }
                                else
                                {
                                    wrocilo_ACK = false;
                                    programowany_modul[3] = pojedynczy_pakiet[4];
                                    programowany_modul[2] = pojedynczy_pakiet[5];
                                    programowany_modul[1] = pojedynczy_pakiet[6];
                                    programowany_modul[0] = pojedynczy_pakiet[7];

                                    // 43-byte reply: length byte 0x2A (42), address echo, the
                                    // request's byte 8, 0x0D, payload bytes 0 to 15, a 16-byte key
                                    // and payload byte 32.
                                    byte[] wys = new byte[43];
                                    wys[0] = 0x2A;
                                    wys[1] = 0x53;
                                    wys[2] = pojedynczy_pakiet[2];//CI;
                                    wys[3] = pojedynczy_pakiet[3];
                                    wys[4] = pojedynczy_pakiet[4];
                                    wys[5] = pojedynczy_pakiet[5];
                                    wys[6] = pojedynczy_pakiet[6];
                                    wys[7] = pojedynczy_pakiet[7];
                                    wys[8] = pojedynczy_pakiet[8];
                                    wys[9] = 0x0D;
                                    wys[10] = pakietProgramowania[0];
                                    wys[11] = pakietProgramowania[1];
                                    wys[12] = pakietProgramowania[2];
                                    wys[13] = pakietProgramowania[3];
                                    wys[14] = pakietProgramowania[4];
                                    wys[15] = pakietProgramowania[5];
                                    wys[16] = pakietProgramowania[6];
                                    wys[17] = pakietProgramowania[7];
                                    wys[18] = pakietProgramowania[8];
                                    wys[19] = pakietProgramowania[9];
                                    wys[20] = pakietProgramowania[10];
                                    wys[21] = pakietProgramowania[11];
                                    wys[22] = pakietProgramowania[12];
                                    wys[23] = pakietProgramowania[13];
                                    wys[24] = pakietProgramowania[14];
                                    wys[25] = pakietProgramowania[15];

                                    // The radio number read big-endian from bytes 4 to 7: bytes 12
                                    // 34 56 78 give 0x12345678, while the string below reads
                                    // 78563412, the order used as the key-list meter number.
                                    uint nrRadiaLiczba = pojedynczy_pakiet[7] + pojedynczy_pakiet[6] * 0x100u + pojedynczy_pakiet[5] * 0x10000u + pojedynczy_pakiet[4] * 0x1000000u;

                                    string nrRadia = Converters.ByteToHexWithoutSpace(new byte[] { pojedynczy_pakiet[7], pojedynczy_pakiet[6], pojedynczy_pakiet[5], pojedynczy_pakiet[4] });

                                    // Individual derives a key from the radio number, Global and
                                    // unknown policies use AES_Key, and Additional uses
                                    // BmetersCryptoHansaB.
                                    switch (keyPolicy)
                                    {
                                        case KeyPolicy.Individual:

                                            kluczUzytyDoOstatniegoZaprogramowania = GenerateAESKey(nrRadiaLiczba);
                                            break;
                                        case KeyPolicy.Global:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                        case KeyPolicy.Additional:
                                            kluczUzytyDoOstatniegoZaprogramowania = BmetersCryptoHansaB;
                                            break;
                                        default:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                    }

                                    // The key goes out in its stored byte order here; Hydrosplit
                                    // M3 and TXE OMS send it reversed.
                                    wys[26] = kluczUzytyDoOstatniegoZaprogramowania[0];
                                    wys[27] = kluczUzytyDoOstatniegoZaprogramowania[1];
                                    wys[28] = kluczUzytyDoOstatniegoZaprogramowania[2];
                                    wys[29] = kluczUzytyDoOstatniegoZaprogramowania[3];
                                    wys[30] = kluczUzytyDoOstatniegoZaprogramowania[4];
                                    wys[31] = kluczUzytyDoOstatniegoZaprogramowania[5];
                                    wys[32] = kluczUzytyDoOstatniegoZaprogramowania[6];
                                    wys[33] = kluczUzytyDoOstatniegoZaprogramowania[7];
                                    wys[34] = kluczUzytyDoOstatniegoZaprogramowania[8];
                                    wys[35] = kluczUzytyDoOstatniegoZaprogramowania[9];
                                    wys[36] = kluczUzytyDoOstatniegoZaprogramowania[10];
                                    wys[37] = kluczUzytyDoOstatniegoZaprogramowania[11];
                                    wys[38] = kluczUzytyDoOstatniegoZaprogramowania[12];
                                    wys[39] = kluczUzytyDoOstatniegoZaprogramowania[13];
                                    wys[40] = kluczUzytyDoOstatniegoZaprogramowania[14];
                                    wys[41] = kluczUzytyDoOstatniegoZaprogramowania[15];

                                    wys[42] = pakietProgramowania[32];
                                    byte dlugosc = 43;

                                    wyslanaKonfiguracjaTXE = false;
                                    czas2 = DateTime.Now;
                                    if (config_trials_start_delay > 0) Thread.Sleep(config_trials_start_delay);
                                    for (int i = 0; i < config_trials; i++)
                                    {
                                        WriteData(wys, dlugosc);
                                        timerNasluchACK.Start();
                                        Thread.Sleep(config_trials_delay);
                                    }
                                    if (config_trials2 > 0)
                                    {
                                        if (config_trials_start_delay2 > 0) Thread.Sleep(config_trials_start_delay2);
                                        for (int i = 0; i < config_trials2; i++)
                                        {
                                            WriteData(wys, dlugosc);
                                            timerNasluchACK.Start();
                                            Thread.Sleep(config_trials_delay2);
                                        }
                                    }

                                    komunikaty.Add("\n" + czas2.ToLongTimeString() + "." + czas2.Millisecond.ToString() + " CONFIG SENT =-> " + Converters.ByteToHex(wys) + "\n");
                                    komunikaty.Add("CONFREQCOLOR");
                                    // The key is recorded and the key file rewritten only after
                                    // the burst is sent, whether or not an ACK ever comes back.
                                    DodajKluczDoListy(nrRadia, kluczUzytyDoOstatniegoZaprogramowania);

                                }
                            }
                            else
                            {
                                if (programowany_modul[3] == pojedynczy_pakiet[4] &&
                                        programowany_modul[2] == pojedynczy_pakiet[5] &&
                                        programowany_modul[1] == pojedynczy_pakiet[6] &&
                                        programowany_modul[0] == pojedynczy_pakiet[7])
                                {
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " ACK " +
                                            Converters.ByteToHex(pojedynczy_pakiet) + "\n");
                                    wrocilo_ACK = true;
                                }
                            }
                        }
                    }



                    else if (type == ReadingType.HydrosplitM3)
                    {
                        //interpretacja dla polecenia "write config" dla Hydrosplit M3
                        if (pojedynczy_pakiet[1] == 0x46)
                        {
                            // Hydrosplit M3 treats only a 13-byte frame whose byte 12 is zero as a
                            // request; every other 0x46 frame goes to the ACK check.
                            if (pojedynczy_pakiet.Length == 13 && pojedynczy_pakiet[12] == 0)
                            {
                                if (!(blokadaProgramowania == false && KonfiguracjaPonizej10LatBaterii == false) || wybranoHydrosplitM3 == false)
                                {
                                    //odczytano prosbe o konfiguracje, ale konfiguracja jest zablokowana - nie zawsze to wyswietlaj, tylko wtedy gdy jest sie w zakladce USTAWIENIA
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + ", config locked\n");
                                    if (!wybranoHydrosplitM3) komunikaty.Add("HYDROSPLIT_M3_NIE_WYBRANO");
                                }
                                else
                                {
                                    wrocilo_ACK = false;
                                    programowany_modul[3] = pojedynczy_pakiet[4];
                                    programowany_modul[2] = pojedynczy_pakiet[5];
                                    programowany_modul[1] = pojedynczy_pakiet[6];
                                    programowany_modul[0] = pojedynczy_pakiet[7];

                                    // 36-byte reply: length byte 0x23 (35), address echo, the
                                    // request's byte 8, 0x0D, payload bytes 0 to 8, the key, then
                                    // payload byte 25.
                                    byte[] wys = new byte[36];
                                    wys[0] = 0x23;
                                    wys[1] = 0x53;
                                    wys[2] = pojedynczy_pakiet[2];//CI;
                                    wys[3] = pojedynczy_pakiet[3];
                                    wys[4] = pojedynczy_pakiet[4];
                                    wys[5] = pojedynczy_pakiet[5];
                                    wys[6] = pojedynczy_pakiet[6];
                                    wys[7] = pojedynczy_pakiet[7];
                                    wys[8] = pojedynczy_pakiet[8];
                                    wys[9] = 0x0D;
                                    wys[10] = pakietProgramowania[0];
                                    wys[11] = pakietProgramowania[1];
                                    wys[12] = pakietProgramowania[2];
                                    wys[13] = pakietProgramowania[3];
                                    wys[14] = pakietProgramowania[4];
                                    wys[15] = pakietProgramowania[5];
                                    wys[16] = pakietProgramowania[6];
                                    wys[17] = pakietProgramowania[7];
                                    wys[18] = pakietProgramowania[8];

                                    uint nrRadiaLiczba = pojedynczy_pakiet[7] + pojedynczy_pakiet[6] * 0x100u + pojedynczy_pakiet[5] * 0x10000u + pojedynczy_pakiet[4] * 0x1000000u;

                                    string nrRadia = Converters.ByteToHexWithoutSpace(new byte[] { pojedynczy_pakiet[7], pojedynczy_pakiet[6], pojedynczy_pakiet[5], pojedynczy_pakiet[4] });

                                    switch (keyPolicy)
                                    {
                                        case KeyPolicy.Individual:

                                            kluczUzytyDoOstatniegoZaprogramowania = GenerateAESKey(nrRadiaLiczba);
                                            break;
                                        case KeyPolicy.Global:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                        case KeyPolicy.Additional:
                                            kluczUzytyDoOstatniegoZaprogramowania = BmetersCryptoHansaB;
                                            break;
                                        default:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                    }

                                    // The key is written last byte first, so key[15] sits at byte
                                    // 19 and key[0] at byte 34.
                                    wys[19] = kluczUzytyDoOstatniegoZaprogramowania[15];
                                    wys[20] = kluczUzytyDoOstatniegoZaprogramowania[14];
                                    wys[21] = kluczUzytyDoOstatniegoZaprogramowania[13];
                                    wys[22] = kluczUzytyDoOstatniegoZaprogramowania[12];
                                    wys[23] = kluczUzytyDoOstatniegoZaprogramowania[11];
                                    wys[24] = kluczUzytyDoOstatniegoZaprogramowania[10];
                                    wys[25] = kluczUzytyDoOstatniegoZaprogramowania[9];
                                    wys[26] = kluczUzytyDoOstatniegoZaprogramowania[8];
                                    wys[27] = kluczUzytyDoOstatniegoZaprogramowania[7];
                                    wys[28] = kluczUzytyDoOstatniegoZaprogramowania[6];
                                    wys[29] = kluczUzytyDoOstatniegoZaprogramowania[5];
                                    wys[30] = kluczUzytyDoOstatniegoZaprogramowania[4];
                                    wys[31] = kluczUzytyDoOstatniegoZaprogramowania[3];
                                    wys[32] = kluczUzytyDoOstatniegoZaprogramowania[2];
                                    wys[33] = kluczUzytyDoOstatniegoZaprogramowania[1];
                                    wys[34] = kluczUzytyDoOstatniegoZaprogramowania[0];

                                    wys[35] = pakietProgramowania[25];

                                    byte dlugosc = 36;

                                    wyslanaKonfiguracjaTXE = false;

                                    czas2 = DateTime.Now;

                                    if (config_trials_start_delay > 0) Thread.Sleep(config_trials_start_delay);
                                    for (int i = 0; i < config_trials; i++)
                                    {
                                        WriteData(wys, dlugosc);
                                        timerNasluchACK.Start();
                                        Thread.Sleep(config_trials_delay);
                                    }
                                    if (config_trials2 > 0)
                                    {
                                        if (config_trials_start_delay2 > 0) Thread.Sleep(config_trials_start_delay2);
                                        for (int i = 0; i < config_trials2; i++)
                                        {
                                            WriteData(wys, dlugosc);
                                            timerNasluchACK.Start();
                                            Thread.Sleep(config_trials_delay2);
                                        }
                                    }

                                    komunikaty.Add("\n" + czas2.ToLongTimeString() + "." + czas2.Millisecond.ToString() + " CONFIG SENT =-> " + Converters.ByteToHex(wys) + "\n");
                                    komunikaty.Add("CONFREQCOLOR");
                                    DodajKluczDoListy(nrRadia, kluczUzytyDoOstatniegoZaprogramowania);
                                }
                            }
                            else
                            {
                                if (programowany_modul[3] == pojedynczy_pakiet[4] &&
                                        programowany_modul[2] == pojedynczy_pakiet[5] &&
                                        programowany_modul[1] == pojedynczy_pakiet[6] &&
                                        programowany_modul[0] == pojedynczy_pakiet[7])
                                {
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " ACK " +
                                            Converters.ByteToHex(pojedynczy_pakiet) + "\n");
                                    wrocilo_ACK = true;
                                }
                            }
                        }
                    }
                    else if (type == ReadingType.TXE)
                    {

                        // TXE frames are not checked for 0x46 and do not set programowany_modul,
                        // so any non-0x44 TXE frame triggers a send when unlocked, and no ACK is
                        // tracked for them.
                        if (!(blokadaProgramowania == false && KonfiguracjaPonizej10LatBaterii == false) || wybranoTXE == false)
                        {
                            //odczytano prosbe o konfiguracje, ale konfiguracja jest zablokowana - nie zawsze to wyswietlaj, tylko wtedy gdy jest sie w zakladce USTAWIENIA
                            komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + ", config locked\n");
                            if (!wybranoTXE) komunikaty.Add("TXE_NIE_WYBRANO");
                        }
                        else
                        {
                            komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + " " + Converters.ByteToHex(pojedynczy_pakiet));
                            // 38-byte reply: length byte 0x25 (37), address echo, fixed bytes 0x09
                            // and 0x07, then all 28 bytes of pakietProgramowania_TXE.
                            byte[] wys = new byte[38];
                            wys[0] = 0x25;
                            wys[1] = 0x53;
                            wys[2] = pojedynczy_pakiet[2];//CI;
                            wys[3] = pojedynczy_pakiet[3];
                            wys[4] = pojedynczy_pakiet[4];
                            wys[5] = pojedynczy_pakiet[5];
                            wys[6] = pojedynczy_pakiet[6];
                            wys[7] = pojedynczy_pakiet[7];

                            wys[8] = 0x09;
                            wys[9] = 0x07;
                            wys[10] = pakietProgramowania_TXE[0];
                            wys[11] = pakietProgramowania_TXE[1];
                            wys[12] = pakietProgramowania_TXE[2];
                            wys[13] = pakietProgramowania_TXE[3];
                            wys[14] = pakietProgramowania_TXE[4];
                            wys[15] = pakietProgramowania_TXE[5];
                            wys[16] = pakietProgramowania_TXE[6];
                            wys[17] = pakietProgramowania_TXE[7];
                            wys[18] = pakietProgramowania_TXE[8];
                            wys[19] = pakietProgramowania_TXE[9];
                            wys[20] = pakietProgramowania_TXE[10];
                            wys[21] = pakietProgramowania_TXE[11];
                            wys[22] = pakietProgramowania_TXE[12];
                            wys[23] = pakietProgramowania_TXE[13];
                            wys[24] = pakietProgramowania_TXE[14];
                            wys[25] = pakietProgramowania_TXE[15];
                            wys[26] = pakietProgramowania_TXE[16];
                            wys[27] = pakietProgramowania_TXE[17];
                            wys[28] = pakietProgramowania_TXE[18];
                            wys[29] = pakietProgramowania_TXE[19];
                            wys[30] = pakietProgramowania_TXE[20];
                            wys[31] = pakietProgramowania_TXE[21];
                            wys[32] = pakietProgramowania_TXE[22];
                            wys[33] = pakietProgramowania_TXE[23];
                            wys[34] = pakietProgramowania_TXE[24];
                            wys[35] = pakietProgramowania_TXE[25];
                            wys[36] = pakietProgramowania_TXE[26];
                            wys[37] = pakietProgramowania_TXE[27];


                            byte dlugosc = 38;

                            // Unlike the other kinds, TXE sends exactly five frames with no ACK
                            // timer and ignores the config_trials settings.
                            wyslanaKonfiguracjaTXE = true;
                            czas2 = DateTime.Now;
                            if (lagProgramowania) Thread.Sleep(50);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\ndata: " + Converters.ByteToHex(wys) + "\n");
                            WriteData(wys, dlugosc);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\nconfiguration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");
                            if (lagProgramowania) Thread.Sleep(50);

                            WriteData(wys, dlugosc);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\nconfiguration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");
                            if (lagProgramowania) Thread.Sleep(50);

                            WriteData(wys, dlugosc);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\nconfiguration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");
                            if (lagProgramowania) Thread.Sleep(50);

                            WriteData(wys, dlugosc);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\nconfiguration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");
                            if (lagProgramowania) Thread.Sleep(50);

                            WriteData(wys, dlugosc);
                            if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "\nconfiguration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");

                            // The TXE_CFG_SENT marker is followed by the whole frame in unspaced
                            // hex.
                            komunikaty.Add("TXE_CFG_SENT" + Converters.ByteToHexWithoutSpace(wys) + "\n");
                        }
                    }
                    else if (type == ReadingType.TXEOMS)
                    {
                        //interpretacja dla polecenia "write config" dla TXE OMS

                        if (pojedynczy_pakiet[1] == 0x46)
                        {
                            // For TXE OMS the request is told apart from an ACK only by its
                            // 13-byte length.
                            if (pojedynczy_pakiet.Length == 13)
                            {
                                if (!(blokadaProgramowania == false && KonfiguracjaPonizej10LatBaterii == false) || wybranoTXEOMS == false)
                                {
                                    //odczytano prosbe o konfiguracje, ale konfiguracja jest zablokowana - nie zawsze to wyswietlaj, tylko wtedy gdy jest sie w zakladce USTAWIENIA
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " " + configurationRequestReceived + ", config locked\n");
                                    if (!wybranoTXEOMS) komunikaty.Add("TXEOMS_NIE_WYBRANO");
                                }
                                else
                                {
                                    wrocilo_ACK = false;
                                    programowany_modul[3] = pojedynczy_pakiet[4];
                                    programowany_modul[2] = pojedynczy_pakiet[5];
                                    programowany_modul[1] = pojedynczy_pakiet[6];
                                    programowany_modul[0] = pojedynczy_pakiet[7];

                                    // 48-byte reply: length byte 0x2F (47), address echo, 0x12,
                                    // TXE_OMS_Medium, TXE payload bytes 0 to 19, the reversed key,
                                    // then payload bytes 26 and 27.
                                    byte[] wys = new byte[48];
                                    wys[0] = 0x2F;
                                    wys[1] = 0x53;
                                    wys[2] = pojedynczy_pakiet[2];//CI;
                                    wys[3] = pojedynczy_pakiet[3];
                                    wys[4] = pojedynczy_pakiet[4];
                                    wys[5] = pojedynczy_pakiet[5];
                                    wys[6] = pojedynczy_pakiet[6];
                                    wys[7] = pojedynczy_pakiet[7];

                                    wys[8] = 0x12;
                                    wys[9] = TXE_OMS_Medium;
                                    wys[10] = pakietProgramowania_TXE[0];
                                    wys[11] = pakietProgramowania_TXE[1];
                                    wys[12] = pakietProgramowania_TXE[2];
                                    wys[13] = pakietProgramowania_TXE[3];
                                    wys[14] = pakietProgramowania_TXE[4];
                                    wys[15] = pakietProgramowania_TXE[5];
                                    wys[16] = pakietProgramowania_TXE[6];
                                    wys[17] = pakietProgramowania_TXE[7];
                                    wys[18] = pakietProgramowania_TXE[8];
                                    wys[19] = pakietProgramowania_TXE[9];
                                    wys[20] = pakietProgramowania_TXE[10];
                                    wys[21] = pakietProgramowania_TXE[11];
                                    wys[22] = pakietProgramowania_TXE[12];
                                    wys[23] = pakietProgramowania_TXE[13];
                                    wys[24] = pakietProgramowania_TXE[14];
                                    wys[25] = pakietProgramowania_TXE[15];
                                    wys[26] = pakietProgramowania_TXE[16];
                                    wys[27] = pakietProgramowania_TXE[17];
                                    wys[28] = pakietProgramowania_TXE[18];
                                    wys[29] = pakietProgramowania_TXE[19];

                                    // Eight bytes from offset 2 are kept in adresProgramowania;
                                    // the request is 13 bytes, so indices 2 to 9 exist.
                                    Array.Copy(pojedynczy_pakiet, 2, adresProgramowania, 0, adresProgramowania.Length);
                                    // adresProgramowania[2..5] are frame bytes 4 to 7, so this is
                                    // the same big-endian radio number as in the other branches.
                                    uint nrRadiaLiczba = adresProgramowania[5] + adresProgramowania[4] * 0x100u + adresProgramowania[3] * 0x10000u + adresProgramowania[2] * 0x1000000u;

                                    string nrRadia = Converters.ByteToHexWithoutSpace(new byte[] { pojedynczy_pakiet[7], pojedynczy_pakiet[6], pojedynczy_pakiet[5], pojedynczy_pakiet[4] });

                                    switch (keyPolicy)
                                    {
                                        case KeyPolicy.Individual:

                                            kluczUzytyDoOstatniegoZaprogramowania = GenerateAESKey(nrRadiaLiczba);
                                            break;
                                        case KeyPolicy.Global:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                        case KeyPolicy.Additional:
                                            kluczUzytyDoOstatniegoZaprogramowania = BmetersCryptoHansaB;
                                            break;
                                        default:
                                            kluczUzytyDoOstatniegoZaprogramowania = AES_Key;
                                            break;
                                    }

                                    wys[30] = kluczUzytyDoOstatniegoZaprogramowania[15];
                                    wys[31] = kluczUzytyDoOstatniegoZaprogramowania[14];
                                    wys[32] = kluczUzytyDoOstatniegoZaprogramowania[13];
                                    wys[33] = kluczUzytyDoOstatniegoZaprogramowania[12];
                                    wys[34] = kluczUzytyDoOstatniegoZaprogramowania[11];
                                    wys[35] = kluczUzytyDoOstatniegoZaprogramowania[10];
                                    wys[36] = kluczUzytyDoOstatniegoZaprogramowania[9];
                                    wys[37] = kluczUzytyDoOstatniegoZaprogramowania[8];
                                    wys[38] = kluczUzytyDoOstatniegoZaprogramowania[7];
                                    wys[39] = kluczUzytyDoOstatniegoZaprogramowania[6];
                                    wys[40] = kluczUzytyDoOstatniegoZaprogramowania[5];
                                    wys[41] = kluczUzytyDoOstatniegoZaprogramowania[4];
                                    wys[42] = kluczUzytyDoOstatniegoZaprogramowania[3];
                                    wys[43] = kluczUzytyDoOstatniegoZaprogramowania[2];
                                    wys[44] = kluczUzytyDoOstatniegoZaprogramowania[1];
                                    wys[45] = kluczUzytyDoOstatniegoZaprogramowania[0];

                                    wys[46] = pakietProgramowania_TXE[26];
                                    wys[47] = pakietProgramowania_TXE[27];

                                    byte dlugosc = 48;
                                    wyslanaKonfiguracjaTXE = false;
                                    czas2 = DateTime.Now;

                                    // Always five sends 30 ms apart, each starting the ACK timer;
                                    // the config_trials settings are not used here.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        WriteData(wys, dlugosc);
                                        timerNasluchACK.Start();
                                        if (monitorowanieCzasuProgramowania) DisplayData(MessageType.Outgoing, "configuration sent at: " + DateTime.Now.Millisecond.ToString() + "\n");
                                        Thread.Sleep(30);
                                    }

                                    komunikaty.Add("\n" + czas2.ToLongTimeString() + "." + czas2.Millisecond.ToString() + " CONFIG SENT =-> " + Converters.ByteToHex(wys) + "\n");
                                    komunikaty.Add("CONFREQCOLOR");
                                    DodajKluczDoListy(nrRadia, kluczUzytyDoOstatniegoZaprogramowania);
                                }
                            }
                            else
                            {
                                if (programowany_modul[3] == pojedynczy_pakiet[4] &&
                                       programowany_modul[2] == pojedynczy_pakiet[5] &&
                                       programowany_modul[1] == pojedynczy_pakiet[6] &&
                                       programowany_modul[0] == pojedynczy_pakiet[7])
                                {
                                    komunikaty.Add(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + " ACK " +
                                        Converters.ByteToHex(pojedynczy_pakiet) + "\n");
                                    wrocilo_ACK = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Amber frames become rows: the serial is taken as for the other family and the
                // reading is hex characters 54 to 65, frame bytes 27 to 32. Frames of any other
                // type zero-fill a non-empty bufor unless it starts with '>'.
                if (type == ReadingType.Amber)
                {
                    string serNo = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(14, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(12, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(10, 2) +
                                    Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(8, 2);


                    string pomocnicza = Converters.ByteToHexWithoutSpace(pojedynczy_pakiet).Substring(54, 12);

                    // All six reading bytes reversed behind an A prefix: 010203040506 is shown as
                    // A060504030201.
                    string tekstDoWyswietlenia = "A" + pomocnicza.Substring(10, 2) + pomocnicza.Substring(8, 2) + pomocnicza.Substring(6, 2) + pomocnicza.Substring(4, 2) + pomocnicza.Substring(2, 2) + pomocnicza.Substring(0, 2);
                    ostatnioOdebranyPojedynczyPakiet = DateTime.Now;
                    if (czekboks) czekboks = false;
                    else czekboks = true;

                    DodajDoListy(serNo, pojedynczy_pakiet, pomocnicza, tekstDoWyswietlenia);
                }
                else if (bufor.Length != 0)
                    if (bufor[0] != (byte)'>')
                        Array.Clear(bufor, 0, bufor.Length);
            }
            // Elapsed handling time is kept even for frames that produced no row.
            DateTime czas21 = DateTime.Now;
            TimeSpan czas = czas21 - beforeAdd;
            czasWrzucaniaDoListy = czas.TotalMilliseconds.ToString();
            // Returns false when the bytes left in bufor fall short of the frame their first byte
            // announces, which tells ObslugaPrzerwania to stop and wait for more data.
            if (bufor.Length != 0)
            {
                int lni = bufor[0];
                if (bufor.Length < lni + 1) return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the parser from the radio type set by OpenPort; a port that has never been
        /// opened is treated as a length-prefixed radio.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (currentRadioType == RadioTypeEnum.rfmRx3)
            {
                ObslugaPrzerwaniaTX3();
            }
            else
            {
                ObslugaPrzerwania();
            }
        }


        public bool PortIsClosed()
        {
            return !(comPort.IsOpen);
        }

        public bool PortIRIsClosed()
        {
            return !(comPortIR.IsOpen);
        }

        /// <summary>
        /// Derives a 16-byte key from a radio number: eight fixed ASCII letters and one character
        /// per hex digit of the number are encrypted with AES in CBC mode using the fixed kucz and
        /// iv arrays.
        /// </summary>
        public byte[] GenerateAESKey(uint OMS_Meter_No)
        {
            byte[] iv = new byte[16];

            byte[] num_buf = new byte[]{
                (byte)'H', (byte)'E', (byte)'A', (byte)'T', (byte)'M', (byte)'E', (byte)'T', (byte)'R', 0, 0,0,0,0,0,0,0
            };

            byte[] kucz = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

            // Each nibble is offset by 0x30, so 0 to 9 become the digits and A to F the characters
            // from : to ?; 0x12AB34CD gives 1 2 : ; 3 4 < =.
            num_buf[8] = (byte)((((byte)(OMS_Meter_No >> 24) & 0xF0) >> 4) + 0x30);
            num_buf[9] = (byte)(((byte)(OMS_Meter_No >> 24) & 0x0F) + 0x30);
            num_buf[10] = (byte)((((byte)(OMS_Meter_No >> 16) & 0xF0) >> 4) + 0x30);
            num_buf[11] = (byte)(((byte)(OMS_Meter_No >> 16) & 0x0F) + 0x30);
            num_buf[12] = (byte)((((byte)(OMS_Meter_No >> 8) & 0xF0) >> 4) + 0x30);
            num_buf[13] = (byte)(((byte)(OMS_Meter_No >> 8) & 0x0F) + 0x30);
            num_buf[14] = (byte)((((byte)(OMS_Meter_No) & 0xF0) >> 4) + 0x30);
            num_buf[15] = (byte)(((byte)(OMS_Meter_No) & 0x0F) + 0x30);

            RijndaelManaged tmp = new RijndaelManaged();
            tmp.Mode = CipherMode.CBC;
            tmp.Padding = PaddingMode.Zeros;
            ICryptoTransform trans = tmp.CreateEncryptor(kucz, iv);
            // num_buf is exactly one 16-byte block and dec is a 16-byte array behind the
            // MemoryStream, so the returned key is always 16 bytes.
            byte[] dec = new byte[num_buf.Length];
            MemoryStream stream = new MemoryStream(dec);
            CryptoStream cr = new CryptoStream(stream, trans, CryptoStreamMode.Write);
            cr.Write(num_buf, 0, num_buf.Length);
            stream.Close();

            return dec;
        }

        /// <summary>
        /// Replaces the key of an existing meter number or adds a new entry, then rewrites the key
        /// file; the shared key from PrepareAdditional is never stored. SequenceEqual throws when
        /// BmetersCryptoHansaB is still null.
        /// </summary>
        public void DodajKluczDoListy(string meter_no, byte[] key)
        {
            if (key.SequenceEqual(BmetersCryptoHansaB)) return;
            int nr = -1;
            for (int i = 0; i < ListaKluczy.Count; i++)
            {
                if (ListaKluczy[i].MeterNo == meter_no)
                {
                    nr = i;
                    break;
                }
            }

            if (nr > -1)
                ListaKluczy[nr].Key = key;
            else
                ListaKluczy.Add(new CieplomierzKlucz(meter_no, key));

            ZapiszPlikKluczy();
        }

        /// <summary>
        /// Overwrites PlikKluczyAES with one "meter;HEXKEY" line per entry, leaving out entries
        /// equal to BmetersCryptoHansaB; an empty list gives an empty file.
        /// </summary>
        public void ZapiszPlikKluczy()
        {
            StringBuilder zawartosc = new StringBuilder("");

            for (int i = 0; i < ListaKluczy.Count; i++)
            {
                if (ListaKluczy[i].Key.SequenceEqual(BmetersCryptoHansaB))
                { }
                else
                    zawartosc.Append(ListaKluczy[i].MeterNo + ";" + Converters.ByteToHexWithoutSpace(ListaKluczy[i].Key) + "\n");
            }
            TextWriter tw = new StreamWriter(PlikKluczyAES);
            tw.Write(zawartosc.ToString());
            tw.Close();
        }

        /// <summary>
        /// Writes only meters named in spisDopuszczalnychModulow, in that list's order, taking the
        /// first matching entry for each; listed meters without a key are simply left out.
        /// </summary>
        public void ZapiszPlikKluczy(string NazwaPliku, List<string> spisDopuszczalnychModulow)
        {
            StringBuilder zawartosc = new StringBuilder("");
            for (int j = 0; j < spisDopuszczalnychModulow.Count; j++)
            {
                for (int i = 0; i < ListaKluczy.Count; i++)
                {
                    if (ListaKluczy[i].Key.SequenceEqual(BmetersCryptoHansaB))
                    { }
                    else
                        if (ListaKluczy[i].MeterNo.CompareTo(spisDopuszczalnychModulow[j]) == 0)
                    {
                        zawartosc.Append(ListaKluczy[i].MeterNo + ";" + Converters.ByteToHexWithoutSpace(ListaKluczy[i].Key) + "\n");
                        break;
                    }
                }
            }
            TextWriter tw = new StreamWriter(NazwaPliku);
            tw.Write(zawartosc.ToString());
            tw.Close();
        }



        /// <summary>
        /// Replaces ListaKluczy with the entries of PlikKluczyAES, skipping blank lines and the
        /// shared key; on an error, such as a missing file or a line without a semicolon, a message
        /// box is shown and the entries read so far are kept.
        /// </summary>
        public void WczytajPlikKluczy()
        {
            ListaKluczy.Clear();
            try
            {
                string line;
                string[] tablica;
                using (StreamReader reader = new StreamReader(PlikKluczyAES))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line == null) break;
                        else
                            if (line == "") continue;
                        else
                        {
                            // Only the first two fields are used; anything after a second
                            // semicolon is ignored.
                            tablica = line.Split(";".ToCharArray());

                            byte[] tmp = Converters.HexToByte(tablica[1]);
                            if (tmp.SequenceEqual(BmetersCryptoHansaB)) continue;
                            ListaKluczy.Add(new CieplomierzKlucz(tablica[0], tmp));
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ed("langOperacjaNieudana"), ex.ToString());
            }
        }

        /// <summary>
        /// Returns the position of the first entry for MeterNo, or -1 when there is none.
        /// </summary>
        public int indeksKluczaDeszyfrujacego(string MeterNo)
        {
            int zwrot = -1;
            for (int i = 0; i < ListaKluczy.Count; i++)
            {
                if (ListaKluczy[i].MeterNo == MeterNo)
                {
                    zwrot = i;
                    break;
                }
            }
            return zwrot;
        }

        /// <summary>
        /// Takes an index from indeksKluczaDeszyfrujacego; passing its -1 result throws
        /// ArgumentOutOfRangeException, so callers must check it first.
        /// </summary>
        public byte[] kluczDeszyfrujacyDlaPodzielnika(int indeks)
        {
            return ListaKluczy[indeks].Key;
        }

        /// <summary>
        /// Replaces bufor with one fixed frame and parses it with the port closed; the flag has to
        /// be set first or ObslugaPrzerwania would do nothing without an open port.
        /// </summary>
        public void InjectReadings()
        {
            wczytywanieBuforaLapacza = true;
            bufor = Converters.HexToByte("6E442D2C56455485350D7A371060259B1D26758701AB9DD4AECFA303546F6F64D090879F3DACCC311219CB9E96002A15E15AC69DE43DB4887591C708C074BA0699DB4AD8E07AF129FB60640F338925F8C3E509422C08B88C63EF098E2E279E0E9E6F45126679B5FA4131C9B04F6EBC");
            ObslugaPrzerwania();
            wczytywanieBuforaLapacza = false;
        }

        #region wczytywanie bufora
        /// <summary>
        /// Replays a capture file through ObslugaPrzerwania: the first line is skipped as a header
        /// and each later line's fourth semicolon field is parsed as hex and replaces bufor, so
        /// leftovers from the previous record are discarded.
        /// </summary>
        public void WczytajBufory_z_txt_lapaczaPakietow(bool powoli)
        {
            OpenFileDialog dg = new System.Windows.Forms.OpenFileDialog();
            dg.DefaultExt = "15t";
            dg.Filter = "TXT (*.txt)|*.txt|All files (*.*)|*.*";
            dg.AddExtension = true;
            dg.RestoreDirectory = true;
            dg.Title = "select buffer file";
            dg.InitialDirectory = @"C:/";

            if (dg.ShowDialog() == DialogResult.OK)
            {
                string openfilepath = dg.FileName;
                int licznik = 0;
                wczytywanieBuforaLapacza = true;
                try
                {
                    using (StreamReader reader = new StreamReader(openfilepath))
                    {
                        string line;
                        string pierwsza_linia = reader.ReadLine();
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line == null)
                            {
                                break;
                            }
                            else
                            if (line == "")
                            {
                                continue;
                            }
                            else
                            {
                                if (przerwijImportBuforow)
                                {
                                    break;
                                }
                                licznik++;
                                bufor = Converters.HexToByte(line.Split(';')[3]);
                                ObslugaPrzerwania();
                                // Slow mode waits about five seconds per record (500 × 10 ms)
                                // while pumping UI messages, so the form stays responsive and can
                                // set przerwijImportBuforow.
                                if (powoli)
                                {

                                    for (int i = 0; i < 500; i++)
                                    {
                                        Thread.Sleep(10);
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // licznik counts records started, so the message names the failing record
                    // counting from 1; the import stops there.
                    MessageBox.Show("blad w rekordzie nr " + licznik.ToString());
                }
                // Reset even after an error, so normal port parsing resumes.
                wczytywanieBuforaLapacza = false;
            }
        }
        #endregion

        /// <summary>
        /// Merges a second key file: meter numbers already in the list keep their existing key,
        /// blank lines and the shared key are skipped, and the whole list is written back to
        /// PlikKluczyAES even if reading failed part-way.
        /// </summary>
        public void doczytajPlikKluczy(string plik)
        {
            try
            {
                string line;
                string[] tablica;
                using (StreamReader reader = new StreamReader(plik))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line == null) break;
                        else
                            if (line == "") continue;
                        else
                        {
                            tablica = line.Split(";".ToCharArray());
                            bool istnieje = false;
                            for (int i = 0; i < ListaKluczy.Count; i++)
                            {
                                if (ListaKluczy[i].MeterNo == tablica[0])
                                {
                                    istnieje = true;
                                    break;
                                }
                            }

                            byte[] tmp = Converters.HexToByte(tablica[1]);
                            if (tmp.SequenceEqual(BmetersCryptoHansaB)) continue;
                            if (!istnieje) ListaKluczy.Add(new CieplomierzKlucz(tablica[0], tmp));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ed("langOperacjaNieudana"), ex.ToString());
            }
            ZapiszPlikKluczy();
        }

        /// <summary>
        /// Reopens the IR port at 2400 baud, 8 data bits, one stop bit and even parity; the numeric
        /// strings parse to StopBits.One and Parity.Even.
        /// </summary>
        public bool OpenPortIR()
        {
            try
            {
                if (comPortIR.IsOpen) comPortIR.Close();
                comPortIR.BaudRate = int.Parse("2400");
                comPortIR.DataBits = int.Parse("8");
                comPortIR.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "1");
                comPortIR.Parity = (Parity)Enum.Parse(typeof(Parity), "2");
                comPortIR.PortName = _portNameIR;
                comPortIR.Open();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        public bool ClosePortIR()
        {
            try
            {
                comPortIR.Close();
                return true;
            }
            catch (Exception ex)
            {
                DisplayData(MessageType.Error, ex.Message);
                return false;
            }
        }

        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public string PortNameIR
        {
            get { return _portNameIR; }
            set { _portNameIR = value; }
        }

        public TransmissionType CurrentTransmissionType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        /// <summary>
        /// Must be set before DisplayData or any method that reports through it runs.
        /// </summary>
        public RichTextBox DisplayWindow
        {
            get { return _displayWindow; }
            set { _displayWindow = value; }
        }

        /// <summary>
        /// The numeric values index MessageColor, so new members need a matching colour at the same
        /// position.
        /// </summary>
        public enum MessageType
        {
            Incoming,
            Outgoing,
            Normal,
            Warning,
            Error,
            Important
        }

        public enum TransmissionType
        {
            Text,
            Hex
        }

        /// <summary>
        /// Fills BmetersCryptoHansaB from LicenseValidator after validating the activation values;
        /// it must run before any key-list method or a KeyPolicy.Additional configuration.
        /// </summary>
        internal void PrepareAdditional()
        {
            var TteMacAddress = "MAC_ADDRESS_PLACEHOLDER";
            var TteActivationKeyBase64 = "ACTIVATION_KEY_PLACEHOLDER";

            LicenseValidator.ValidateActivationKey(TteMacAddress, TteActivationKeyBase64, (SoftwareType)1);

            BmetersCryptoHansaB = LicenseValidator.GetAesKey();
        }

        #region CieplomierzKlucz
        /// <summary>
        /// opisanie poszczegolnej pozycji klucza odpowiadajacego danemu licznikowi
        /// </summary>
        public class CieplomierzKlucz
        {
            /// <summary>
            /// Meter number in the eight-character form built from frame bytes 7, 6, 5, 4.
            /// </summary>
            public string MeterNo = "00000000";
            public byte[] Key = new byte[16];

            /// <summary>
            /// Both defaults are replaced here; the key array is kept by reference, not copied.
            /// </summary>
            public CieplomierzKlucz(string alloc, byte[] key_)
            {
                this.MeterNo = alloc;
                this.Key = key_;
            }
        }
        #endregion
    }
}
