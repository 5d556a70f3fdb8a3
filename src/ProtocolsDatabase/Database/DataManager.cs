/*
 * Reads and writes heat-meter protocols and lookup tables in PostgreSQL through Npgsql, opening a
 * fresh connection per call from the ProtocolsDatabase connection string. Polecenie builds every
 * command from alternating parameter name and value arguments, mapping null to DBNull.
 * InsertUpdateProtocol writes protocol rows in full, and its column list and value list must stay
 * in step. The other update methods write only some columns. UpdateEndInfoAboutProtocol also sets
 * lock, which UnlockRecord clears.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;
using PCComm.ProtocolsDatabase.Database.Model;

namespace PCComm.ProtocolsDatabase.Database
{
    /// <summary>
    /// Baza protokołów (PostgreSQL, schemat w schema.sql). Połączenie: connectionStrings "ProtocolsDatabase" w App.config.
    /// </summary>
    public static class DataManager
    {
        // kolumny DB_HEATMETER_PROTOCOL zapisywane z okna protokołu, w kolejności wartości z WartosciProtokolu
        private static readonly string[] kolumnyProtokolu = { "CzasDodania", "NrDokumentu", "Zamawiajacy", "Wykonawca",
            "Ankieta", "RodzajUrzadzenia", "WersjaUrzadzenia", "PrzeplywQp", "Radio", "Instalacja", "Ilosc", "NazwaListy15t",
            "NazwaPlikuOdczytowego", "Uzytkownik", "CzasZapisaniaPlikow", "CzasWyslaniaEmailow", "Uwagi", "IloscZDokumentu",
            "Jednostki" };

        /// <summary>
        /// Must return exactly one value per kolumnyProtokolu entry, in the same order, because
        /// InsertUpdateProtocol pairs them by index. Both hold 19 items.
        /// </summary>
        private static object[] WartosciProtokolu(Protocol p)
        {
            return new object[] { p.CzasDodania, p.NrDokumentu, p.Zamawiajacy, p.Wykonawca, p.Ankieta, p.RodzajUrzadzenia,
                p.WersjaUrzadzenia, p.PrzeplywQp, p.Radio, p.Instalacja, p.Ilosc, p.NazwaListy15t, p.NazwaPlikuOdczytowego,
                p.Uzytkownik, p.CzasZapisaniaPlikow, p.CzasWyslaniaEmailow, p.Uwagi, p.IloscZDokumentow, p.Jednostki };
        }

        private static NpgsqlConnection Polacz()
        {
            // A missing ProtocolsDatabase entry makes ConnectionStrings return null, so this
            // throws before any connection is tried. Callers dispose the opened connection through
            // using.
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ProtocolsDatabase"].ConnectionString);
            conn.Open();
            return conn;
        }

        private static NpgsqlCommand Polecenie(NpgsqlConnection conn, string sql, params object[] nazwyIWartosci)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            // Arguments are consumed as name, value pairs. For example, "@id", 5L adds parameter
            // @id with value 5.
            for (int i = 0; i < nazwyIWartosci.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nazwyIWartosci[i], nazwyIWartosci[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// Słownik id -> value z tabeli (id, value), np. DICT_HEATMETERTYPE, DB_RECIPIENTS.
        /// </summary>
        public static Dictionary<long, string> GetKeyValuePairs(string table)
        {
            Dictionary<long, string> wynik = new Dictionary<long, string>();
            using (NpgsqlConnection conn = Polacz())
            using (NpgsqlCommand cmd = Polecenie(conn, "SELECT \"id\", \"value\" FROM \"" + table.Replace("\"", "\"\"") + "\" ORDER BY \"id\";"))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    wynik.Add(reader.GetInt64(0), reader.GetString(1));
            }
            return wynik;
        }

        /// <summary>
        /// Wynik zapytania sql (najwyżej limit wierszy) jako tabela tableName w DataSet.
        /// </summary>
        public static DataSet GetDataSet(string tableName, int limit, string sql)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection conn = Polacz())
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, conn))
            {
                // Copies rows starting at record 0, at most limit of them, into the named
                // DataTable. A limit of 0 means all rows.
                da.Fill(ds, 0, limit, tableName);
            }
            return ds;
        }

        /// <summary>
        /// id null: nowy protokół, inaczej zmiana protokołu o tym id.
        /// </summary>
        public static void InsertUpdateProtocol(Protocol protocol)
        {
            List<object> parametry = new List<object>();
            object[] wartosci = WartosciProtokolu(protocol);
            // Produces pairs such as "@CzasDodania", p.CzasDodania, the form Polecenie expects.
            for (int i = 0; i < kolumnyProtokolu.Length; i++)
            {
                parametry.Add("@" + kolumnyProtokolu[i]);
                parametry.Add(wartosci[i]);
            }

            string sql;
            // A null id inserts all 19 columns and lets the database assign id. Otherwise the
            // UPDATE below rewrites the same 19 columns and leaves lock untouched.
            if (protocol.id == null)
                sql = "INSERT INTO \"DB_HEATMETER_PROTOCOL\" (" + String.Join(", ", kolumnyProtokolu.Select(k => "\"" + k + "\"")) +
                    ") VALUES (" + String.Join(", ", kolumnyProtokolu.Select(k => "@" + k)) + ");";
            else
            {
                sql = "UPDATE \"DB_HEATMETER_PROTOCOL\" SET " + String.Join(", ", kolumnyProtokolu.Select(k => "\"" + k + "\" = @" + k)) +
                    " WHERE \"id\" = @id;";
                // The @id pair is added only on this branch, because the INSERT text has no @id
                // placeholder.
                parametry.Add("@id");
                parametry.Add(protocol.id.Value);
            }

            using (NpgsqlConnection conn = Polacz())
            using (NpgsqlCommand cmd = Polecenie(conn, sql, parametry.ToArray()))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Po zapisie odczytów: liczba zapisanych, nazwy plików listy i odczytów, czas zapisu i wysyłki maili.
        /// </summary>
        public static void UpdateInfoAboutProtocol(long id, long ilosc, string nazwaListy15t, string nazwaPlikuOdczytowego,
            DateTime czasZapisaniaPlikow, DateTime czasWyslaniaEmailow)
        {
            // Overwrites these five columns whatever the lock state, leaving the rest of the row
            // as it is.
            using (NpgsqlConnection conn = Polacz())
            using (NpgsqlCommand cmd = Polecenie(conn,
                "UPDATE \"DB_HEATMETER_PROTOCOL\" SET \"Ilosc\" = @Ilosc, \"NazwaListy15t\" = @NazwaListy15t, " +
                "\"NazwaPlikuOdczytowego\" = @NazwaPlikuOdczytowego, \"CzasZapisaniaPlikow\" = @CzasZapisaniaPlikow, " +
                "\"CzasWyslaniaEmailow\" = @CzasWyslaniaEmailow WHERE \"id\" = @id;",
                "@Ilosc", ilosc, "@NazwaListy15t", nazwaListy15t, "@NazwaPlikuOdczytowego", nazwaPlikuOdczytowego,
                "@CzasZapisaniaPlikow", czasZapisaniaPlikow, "@CzasWyslaniaEmailow", czasWyslaniaEmailow, "@id", id))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Potwierdzenie informacji końcowych (FEditEndInfo): zamyka protokół (lock), który przechodzi do zestawień.
        /// Numer dokumentu, który ma już inny protokół, nie jest zapisywany.
        /// </summary>
        public static OperationResultCode UpdateEndInfoAboutProtocol(long id, string iloscZDokumentu, string uwagi, bool radio,
            string instalacja, string nrDokumentu, string jednostki)
        {
            using (NpgsqlConnection conn = Polacz())
            {
                // The row itself is excluded, so saving a protocol with its own unchanged number
                // passes. The check runs on the same connection just before the update.
                using (NpgsqlCommand cmd = Polecenie(conn,
                    "SELECT count(*) FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"NrDokumentu\" = @NrDokumentu AND \"id\" <> @id;",
                    "@NrDokumentu", nrDokumentu, "@id", id))
                {
                    // Returning here skips the update entirely, so none of the end info is saved
                    // and lock stays as it was.
                    if (Convert.ToInt64(cmd.ExecuteScalar()) > 0)
                        return OperationResultCode.DocumentNrAlreadyExistsError;
                }

                using (NpgsqlCommand cmd = Polecenie(conn,
                    "UPDATE \"DB_HEATMETER_PROTOCOL\" SET \"IloscZDokumentu\" = @IloscZDokumentu, \"Uwagi\" = @Uwagi, " +
                    "\"Radio\" = @Radio, \"Instalacja\" = @Instalacja, \"NrDokumentu\" = @NrDokumentu, \"Jednostki\" = @Jednostki, " +
                    "\"lock\" = true WHERE \"id\" = @id;",
                    "@IloscZDokumentu", iloscZDokumentu, "@Uwagi", uwagi, "@Radio", radio, "@Instalacja", instalacja,
                    "@NrDokumentu", nrDokumentu, "@Jednostki", jednostki, "@id", id))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return OperationResultCode.OK;
        }

        /// <summary>
        /// "Przywróć do edycji": protokół wraca z zestawień do listy otwartych.
        /// </summary>
        public static void UnlockRecord(uint id)
        {
            using (NpgsqlConnection conn = Polacz())
            using (NpgsqlCommand cmd = Polecenie(conn, "UPDATE \"DB_HEATMETER_PROTOCOL\" SET \"lock\" = false WHERE \"id\" = @id;",
                "@id", (long)id))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
