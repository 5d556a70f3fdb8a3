/*
 * Parameter values for the transmitter, each a two-character hex byte string ready to concatenate
 * into hex command payloads like those m4_Cmd sends. Like Messages, they are mutable public static
 * fields, not constants.
 */
namespace PCComm.TX4Configuration.Model
{
    public static class TXParameters
    {
        public static string ACTIVE = "01";// Default inattivo (da richiesta)
        public static string MODO_WM_BUS = "00";//modalità wodomierzowa pura
        public static string MEDIUM_AF = "00";
        public static string MEDIUM_AC = "01";
        /// <summary>
        /// The K-index options run 00, 01, 02 for 1L, 10L, 100L, while the reverse-alarm thresholds
        /// below use the opposite order, 02, 01, 00.
        /// </summary>
        public static string INDICE_K_1L = "00";
        public static string INDICE_K_10L = "01";
        public static string INDICE_K_100L = "02";
        public static string SOGLIA_ALLARME_INVERSO_1L = "02";
        public static string SOGLIA_ALLARME_INVERSO_10L = "01";
        public static string SOGLIA_ALLARME_INVERSO_100L = "00";
        public static string TEMPO_CONTROLLO_PERDITA = "01";
        public static string FASCIA_ORARIA_WALKBY = "3A";
        public static string FASCIA_ORARIA_AMR = "0C";
        public static string GIORNI_SETTIMA_NO_WEEKEND = "3E";
        public static string GIORNI_SETTIMANA_SI_WEEKEND = "7F";
        public static string MESI_DI_TRASMISSIONE_BYTE_1 = "0F";
        public static string MESI_DI_TRASMISSIONE_BYTE_2 = "FF";
        public static string INVIO_STATO_BATTERIA= "01";
        /// <summary>
        /// The INVIO_STORICO and AES_ENABLE pairs each give 01 and 00 for the two settings of one
        /// option.
        /// </summary>
        public static string INVIO_STORICO_SI = "01";
        public static string INVIO_STORICO_NO = "00";
        public static string AES_ENABLE_CRIPTATO = "01";
        public static string AES_ENABLE_NON_CRIPTATO = "00";
        public static string GIORNO_STORICO_AMR = "00";
        public static string ENABLE_TX_INFO_FLUSSO_INV = "01";
        public static string ENABLE_GESTIONE_FASCIE_ORARIE = "01";
        public static string ENABLE_GESTIONE_ABILIT_MESI_TRASMISSIONE = "01";
    }
}
