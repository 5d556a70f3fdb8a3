/*
 * Holds the outcome of checks on a set of records as public boolean flags that callers set. OK
 * summarises the flags, and ToString lists the set ones as Polish messages for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PCComm.Models
{
    public class ValidationFlags
    {
        /// <summary>
        /// Record count kept alongside the flags; neither OK nor ToString reads it.
        /// </summary>
        public long liczbaRekordow = 0;
        public bool rozjazd_zegara;
        public bool bledne_jednostki;
        public bool alarmy;
        public bool bledne_temperatury;
        public bool nie_wyzerowana_objetosc_cieplo;
        public bool nie_wyzerowana_objetosc_chlod;
        public bool nie_wyzerowane_cieplo;
        public bool nie_wyzerowany_chlod;
        public bool nie_wyzerowana_historia_ciepla;
        public bool nie_wyzerowana_historia_chlodu;
        public bool duble;

        /// <summary>
        /// True only when all eleven flags are false; a fresh instance is OK because bool fields
        /// default to false.
        /// </summary>
        public bool OK()
        {
            return (!rozjazd_zegara && !bledne_jednostki && !alarmy && !bledne_temperatury && 
                !nie_wyzerowana_objetosc_cieplo && !nie_wyzerowana_objetosc_chlod &&
                !nie_wyzerowane_cieplo && !nie_wyzerowany_chlod && !nie_wyzerowana_historia_ciepla && 
                !nie_wyzerowana_historia_chlodu && !duble);
        }

        /// <summary>
        /// Messages follow a fixed order that differs from the field order and are joined with
        /// newlines. With alarmy and duble set, it returns "obecne alarmy", a newline, then
        /// "duble"; with nothing set, it returns an empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> lista = new List<string>();
            if (nie_wyzerowane_cieplo) lista.Add("nie wyzerowane ciepło");
            if (nie_wyzerowana_objetosc_cieplo) lista.Add("nie wyzerowana objętość ciepła");
            if (nie_wyzerowany_chlod) lista.Add("nie wyzerowany chłód");
            if (nie_wyzerowana_objetosc_chlod) lista.Add("nie wyzerowana objętość chłodu");
            if (rozjazd_zegara) lista.Add("błędny czas odczytu");
            if (bledne_jednostki) lista.Add("błędne jednostki");
            if (alarmy) lista.Add("obecne alarmy");
            if (bledne_temperatury) lista.Add("nieprawidłowa temperatura czujnika");
            if (nie_wyzerowana_historia_ciepla) lista.Add("nie wyzerowana historia ciepła");
            if (nie_wyzerowana_historia_chlodu) lista.Add("nie wyzerowana historia chłodu");
            if (duble) lista.Add("duble");
            return String.Join("\n", lista);
        }
    }
}
