/*
 * Downloads one day of meter readings from the portal with HTTP GET and an X-Authorization header.
 * It fetches either one text file per subject or one zip per hub. Each download is saved into the
 * given folder, and every non-blank line is parsed as hex into a byte array. Both public methods
 * go through Pobierz, which treats a 404 as no data and lets other web errors end the whole run.
 * Both also name their files through NazwaPliku, so subject and hub ids cannot break the path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;

namespace PCComm.Portal
{
    /// <summary>
    /// Odczyty z portalu (serwer producenta; stand-in: stubs/portal/portal_server.py). Zapytania GET z nagłówkiem
    /// X-Authorization:
    ///   &lt;apiAddress&gt;/readings?date=yyyy-MM-dd&amp;subject=S  -> plik odczytów sygnatury S z tego dnia (odczyt hex w wierszu),
    ///   &lt;adres huba&gt;?date=yyyy-MM-dd&amp;hubId=H           -> paczka zip huba H z plikami odczytów (odczyt hex w wierszu).
    /// 404: brak danych z tego dnia (pomijane), inne błędy (np. 401 przy złym X-Authorization) przerywają pobieranie.
    /// Pobrane pliki zostają w folderze.
    /// </summary>
    public static class PortalReader
    {
        public static List<SingleFileReadings> GetReadings(DateTime day, List<string> subjects, string folder,
            string apiAddress, string xAuthorization)
        {
            var result = new List<SingleFileReadings>();
            // Without the trailing slash the relative "readings" would replace the last path
            // segment, so a base ending in /api would resolve to /readings instead of
            // /api/readings. An empty apiAddress makes Last() throw.
            if (apiAddress.Last() != '/')
            {
                apiAddress += "/";
            }
            string address = new Uri(new Uri(apiAddress), "readings").ToString();

            foreach (var subject in subjects)
            {
                string plik = Path.Combine(folder, NazwaPliku("portal_" + day.ToString("yyyy-MM-dd") + "_" + subject + ".txt"));
                // A subject with no file for that day is skipped, so the result can have fewer
                // entries than subjects.
                if (!Pobierz(address + "?date=" + day.ToString("yyyy-MM-dd") + "&subject=" + Uri.EscapeDataString(subject),
                    xAuthorization, plik))
                    continue;

                result.Add(new SingleFileReadings()
                {
                    MessageSubject = subject,
                    Readings = OdczytyHex(File.ReadAllLines(plik))
                });
            }
            return result;
        }

        /// <summary>
        /// Paczka zip na hub, zapisana jako lansen|frc_yyyy-MM-dd_hubId.zip; jej pliki to ReadingsFiles.
        /// </summary>
        public static List<ZipFileReadings> GetLansenFrcReadings(DateTime day, List<string> hubIds, string folder,
            string apiAddress, string xAuthorization, bool lansen)
        {
            var result = new List<ZipFileReadings>();

            foreach (var hubId in hubIds)
            {
                string nazwa = NazwaPliku((lansen ? "lansen" : "frc") + "_" + day.ToString("yyyy-MM-dd") + "_" + hubId + ".zip");
                string plik = Path.Combine(folder, nazwa);
                // Unlike GetReadings, apiAddress is used as given, and the query is appended
                // directly.
                if (!Pobierz(apiAddress + "?date=" + day.ToString("yyyy-MM-dd") + "&hubId=" + Uri.EscapeDataString(hubId),
                    xAuthorization, plik))
                    continue;

                var zipFileReadings = new ZipFileReadings() { MessageSubject = nazwa, Readings = new List<byte[]>() };
                using (ZipArchive archive = ZipFile.OpenRead(plik))
                {
                    // Entries with an empty Name are directory entries of the zip and carry no
                    // readings.
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(e => e.Name.Length > 0))
                    {
                        var lines = new List<string>();
                        using (var reader = new StreamReader(entry.Open()))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null) lines.Add(line);
                        }
                        var readings = OdczytyHex(lines);
                        // Readings concatenates all entries in archive order, while ReadingsFiles
                        // keeps each entry's count. Summing the counts of earlier files therefore
                        // gives where a file's readings start.
                        zipFileReadings.ReadingsFiles.Add(new ReadingsFile() { FileName = entry.Name, ReadingsCount = readings.Count });
                        zipFileReadings.Readings.AddRange(readings);
                    }
                }
                result.Add(zipFileReadings);
            }
            return result;
        }

        /// <summary>
        /// false gdy portal nie ma pliku (404); inne błędy HTTP wychodzą jako WebException.
        /// </summary>
        private static bool Pobierz(string address, string xAuthorization, string plik)
        {
            using (var wc = new WebClient())
            {
                wc.Headers["X-Authorization"] = xAuthorization;
                try
                {
                    wc.DownloadFile(address, plik);
                    return true;
                }
                catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }
            }
        }

        private static List<byte[]> OdczytyHex(IEnumerable<string> lines)
        {
            // Lines are trimmed first, so trailing spaces or a CR do not reach the hex conversion,
            // and empty lines produce no reading.
            return lines.Select(x => x.Trim()).Where(x => x.Length > 0).Select(x => Converters.HexToByte(x)).ToList();
        }

        private static string NazwaPliku(string nazwa)
        {
            // Each character not allowed in a file name becomes '-'. For example, subject A/B
            // saves as portal_<day>_A-B.txt.
            foreach (char c in Path.GetInvalidFileNameChars()) nazwa = nazwa.Replace(c, '-');
            return nazwa;
        }
    }
}
