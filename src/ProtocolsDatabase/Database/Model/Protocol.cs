/*
 * Plain data holder for one protocol record: each field is a public get/set property with no
 * checks, so values are kept exactly as callers assign them.
 */
using System;

namespace PCComm.ProtocolsDatabase.Database.Model
{
    /// <summary>
    /// Rekord protokołu (DB_HEATMETER_PROTOCOL); id null = nowy rekord.
    /// </summary>
    public class Protocol
    {
        public long? id { get; set; }
        public DateTime CzasDodania { get; set; }
        public string NrDokumentu { get; set; }
        public string Zamawiajacy { get; set; }
        public string Wykonawca { get; set; }
        public string Ankieta { get; set; }
        public string RodzajUrzadzenia { get; set; }
        public string WersjaUrzadzenia { get; set; }
        public string PrzeplywQp { get; set; }
        public bool Radio { get; set; }
        public string Instalacja { get; set; }
        /// <summary>
        /// Held as a long, unlike IloscZDokumentow, which is a string.
        /// </summary>
        public long Ilosc { get; set; }
        public string NazwaListy15t { get; set; }
        public string NazwaPlikuOdczytowego { get; set; }
        public string Uzytkownik { get; set; }
        /// <summary>
        /// Not nullable: until assigned, this and the next property hold default(DateTime), which
        /// is DateTime.MinValue.
        /// </summary>
        public DateTime CzasZapisaniaPlikow { get; set; }
        public DateTime CzasWyslaniaEmailow { get; set; }
        public string Uwagi { get; set; }
        public string IloscZDokumentow { get; set; }
        public string Jednostki { get; set; }
    }
}
