/*
 * Integration tests that drive the program's data services against real local servers: the
 * protocols database through DataManager, mail delivery through Mailer, checked in the delivered
 * Maildir, and PortalReader against a Python portal server that each test starts itself. Each test
 * instance gets its own temporary folder, created in the constructor and removed with all its
 * contents in Dispose, so buffer and attachment files never carry over between tests. Protocol
 * tests use a fresh document number every run and find their rows by that number through the same
 * queries the program's lists use, so rows left in the shared database by earlier runs are never
 * matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PCComm.Helpers;
using PCComm.Portal;
using PCComm.ProtocolsDatabase.Database;
using PCComm.ProtocolsDatabase.Database.Model;
using Xunit;

namespace PCComm.Tests
{
    // Needs the servers of .ci/services: postgres.sh (protocols database) and smtp.sh (postfix on
    // smtp.eu.mailgun.org:587). The portal stand-in (stubs/portal) is started by the tests themselves.
    public class ServicesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own uniquely named
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-services-" + Guid.NewGuid().ToString("N"));

        public ServicesTests() { Directory.CreateDirectory(dir); }
        /// <summary>
        /// Removes the folder with everything the test wrote into it, including the portal tree and
        /// the downloaded buffers.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        // ---- protocols database (DataManager over PostgreSQL) ----

        // The program's own queries (ProtocolsList.RefreshMainGrid / RefreshZestawienieGrid).
        static DataTable Open() => DataManager.GetDataSet("DB_HEATMETER_PROTOCOL", 1000,
            "SELECT * FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"lock\" != true ORDER BY \"id\" DESC LIMIT 1000;").Tables["DB_HEATMETER_PROTOCOL"];
        /// <summary>
        /// The same query with the lock filter inverted: locked protocols are the closed ones that
        /// the summaries tab lists.
        /// </summary>
        static DataTable Closed() => DataManager.GetDataSet("DB_HEATMETER_PROTOCOL", 1000,
            "SELECT * FROM \"DB_HEATMETER_PROTOCOL\" WHERE \"lock\" = true ORDER BY \"id\" DESC LIMIT 1000;").Tables["DB_HEATMETER_PROTOCOL"];
        /// <summary>
        /// SingleOrDefault returns null when the number is absent and throws if two rows share it,
        /// so a duplicate insert of one number fails the test instead of passing unnoticed.
        /// </summary>
        static DataRow Row(DataTable t, string nr) => t.Rows.Cast<DataRow>().SingleOrDefault(r => (string)r["NrDokumentu"] == nr);

        /// <summary>
        /// Leaves id at its default, which InsertUpdateProtocol is expected to treat as an insert;
        /// the round-trip test sets id to turn the same call into an edit. The fixed old dates and
        /// empty file names describe a protocol with no readings saved yet, and IloscZDokumentow
        /// "50" is read back later from the column IloscZDokumentu.
        /// </summary>
        static Protocol NewProtocol(string nr) => new Protocol()
        {
            CzasDodania = DateTime.Now, NrDokumentu = nr, Zamawiajacy = "Spółdzielnia", Wykonawca = "Serwis",
            Ankieta = "A1", RodzajUrzadzenia = "ciepłomierze", WersjaUrzadzenia = "Hydrocal M3", PrzeplywQp = "1,5",
            Radio = true, Instalacja = "zasilanie", Ilosc = 0, NazwaListy15t = "", NazwaPlikuOdczytowego = "",
            Uzytkownik = "DOM\\jan", CzasZapisaniaPlikow = new DateTime(2000, 1, 1), CzasWyslaniaEmailow = new DateTime(2000, 1, 1),
            Uwagi = "", IloscZDokumentow = "50", Jednostki = "GJ"
        };

        [Fact]
        public void Protocol_RoundTrip_InsertEditFileInfoEndInfoUnlock()
        {
            // Twelve hex characters of a new Guid give a number that no other run's rows will
            // match.
            string nr = "T-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DataManager.InsertUpdateProtocol(NewProtocol(nr));

            // A fresh protocol is not locked, so it must appear among the open ones.
            DataRow row = Row(Open(), nr);
            Assert.NotNull(row);
            Assert.IsType<long>(row[0]);  // ProtocolsList.selectedID unboxes column 0 as long
            long id = (long)row["id"];
            // Compared in upper case, so both a boolean's "True" and a text "TRUE" pass.
            Assert.Equal("TRUE", row["Radio"].ToString().ToUpper());
            Assert.Equal("50", row["IloscZDokumentu"]);

            // Edit (FEditProtocol: same id, new values)
            Protocol edited = NewProtocol(nr);
            edited.id = id;
            edited.WersjaUrzadzenia = "Hydrosplit M3";
            edited.Radio = false;
            // Same number with the id set: the test expects the existing row to change, and a
            // second row with this number would make Row throw.
            DataManager.InsertUpdateProtocol(edited);
            row = Row(Open(), nr);
            Assert.Equal(id, (long)row["id"]);
            Assert.Equal("Hydrosplit M3", row["WersjaUrzadzenia"]);
            Assert.Equal("FALSE", row["Radio"].ToString().ToUpper());

            // Readings saved: file info, then the end info closes the protocol (summaries tab)
            DateTime saved = new DateTime(2024, 5, 1, 10, 20, 30);
            // Records 40 readings, the two file names and the save time, as a protocol looks after
            // its readings are saved.
            DataManager.UpdateInfoAboutProtocol(id, 40, "lista.15t", "odczyty.csv", saved, saved);
            // OK is expected because the number passed is this protocol's own, so no other row
            // holds it.
            Assert.Equal(OperationResultCode.OK,
                DataManager.UpdateEndInfoAboutProtocol(id, "45", "uwagi końcowe", true, "powrót", nr, "kWh"));
            // Closing moves the protocol out of the open query and into the closed one.
            Assert.Null(Row(Open(), nr));
            row = Row(Closed(), nr);
            // Ilosc comes back as a 64-bit value, so the expected value is 40L; a boxed int 40
            // would not equal the boxed long.
            Assert.Equal(40L, row["Ilosc"]);
            Assert.Equal("odczyty.csv", row["NazwaPlikuOdczytowego"]);
            // Convert.ToDateTime accepts whichever type the provider returns for the timestamp
            // column.
            Assert.Equal(saved, Convert.ToDateTime(row["CzasZapisaniaPlikow"]));
            // The end info overwrites values set at insert: "50" becomes "45", the empty remarks
            // get text, and "zasilanie" becomes "powrót".
            Assert.Equal("45", row["IloscZDokumentu"]);
            Assert.Equal("uwagi końcowe", row["Uwagi"]);
            Assert.Equal("powrót", row["Instalacja"]);

            // "Przywróć do edycji"
            DataManager.UnlockRecord(Convert.ToUInt32(id));
            Assert.NotNull(Row(Open(), nr));
            Assert.Null(Row(Closed(), nr));
        }

        [Fact]
        public void Protocol_EndInfoWithAnotherProtocolsNumber_IsRefusedAndNothingChanges()
        {
            string nr1 = "T-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string nr2 = "T-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DataManager.InsertUpdateProtocol(NewProtocol(nr1));
            DataManager.InsertUpdateProtocol(NewProtocol(nr2));
            long id2 = (long)Row(Open(), nr2)["id"];

            // Closing nr2 while passing nr1's number must be refused with
            // DocumentNrAlreadyExistsError, because that number already belongs to another row.
            Assert.Equal(OperationResultCode.DocumentNrAlreadyExistsError,
                DataManager.UpdateEndInfoAboutProtocol(id2, "1", "x", false, "powrót", nr1, "kWh"));
            // Nothing is written on refusal: nr2 stays open and keeps its original "50".
            DataRow row = Row(Open(), nr2);
            Assert.NotNull(row);
            Assert.Equal("50", row["IloscZDokumentu"]);
        }

        [Fact]
        public void Dictionaries_HoldTheChoicesTheProtocolDialogNeeds()
        {
            // The dictionaries are keyed by a long id; only the values the protocol dialog offers
            // are checked, including the device type that NewProtocol uses and the Qp choices of
            // each device.
            Dictionary<long, string> types = DataManager.GetKeyValuePairs("DICT_HEATMETERTYPE");
            Assert.Contains("Hydrocal M3", types.Values);
            Assert.Contains("1,5", DataManager.GetKeyValuePairs("DICT_HYDROCALM3_QP").Values);
            Assert.Contains("1,5", DataManager.GetKeyValuePairs("DICT_HYDROSPLITM3_QP").Values);
            Assert.Contains("3,5", DataManager.GetKeyValuePairs("DICT_HYDROSONIS_UP_QP").Values);
            // The recipients table may hold no rows; only a non-null dictionary is required.
            Assert.NotNull(DataManager.GetKeyValuePairs("DB_RECIPIENTS"));
        }

        // ---- Mailer (postfix of .ci/services/smtp.sh) ----

        const string Maildir = "/var/mail/pccomm/Maildir/new";

        /// <summary>
        /// Polls the Maildir up to 100 times with 100 ms pauses, about ten seconds, for a message
        /// whose text contains the subject, and returns null on timeout. The folder may not exist
        /// before the first delivery, so its existence is checked on every round.
        /// </summary>
        static string WaitForMail(string subject)
        {
            for (int i = 0; i < 100; i++)
            {
                if (Directory.Exists(Maildir))
                    foreach (string f in Directory.GetFiles(Maildir))
                    {
                        string text = File.ReadAllText(f);
                        if (text.Contains(subject)) return text;
                    }
                Thread.Sleep(100);
            }
            return null;
        }

        // Content of the attachment named name, from the MIME text as delivered.
        static byte[] Attachment(string mail, string name)
        {
            // Finds the filename parameter, skips the rest of that line and any further header
            // lines up to the blank line, then lazily captures base64 lines until a blank line or
            // the boundary's "--". Both \r\n and \n line ends match, and the name is escaped so a
            // dot in it matches only a dot.
            Match m = Regex.Match(mail, "filename=\"?" + Regex.Escape(name) + "\"?[^\\n]*\\r?\\n(?:[^\\r\\n]+\\r?\\n)*\\r?\\n([A-Za-z0-9+/=\\r\\n]+?)\\r?\\n\\r?\\n?--");
            // Returns null when no attachment of that name is found, so a comparison against the
            // expected bytes then fails.
            return m.Success ? Convert.FromBase64String(m.Groups[1].Value.Replace("\r", "").Replace("\n", "")) : null;
        }

        [Fact]
        public void Mailer_SendsWithAttachment_SkippingEmptyAndMissingPaths()
        {
            // A unique subject, so WaitForMail cannot pick up a message from another run.
            string subject = "Odbior test " + Guid.NewGuid().ToString("N");
            string file = Path.Combine(dir, "odczyty.csv");
            // CRLF line ends and a decimal comma; the bytes are compared exactly, so any change
            // made to the file in transit fails the test.
            byte[] content = Encoding.UTF8.GetBytes("nr;radio;odczyt\r\n1;12345678;12,5\r\n");
            File.WriteAllBytes(file, content);

            // The list holds an empty path and a path to a file that is never created; both must
            // be skipped while the mail still goes out with the one existing file.
            SendMailResponse smr = Mailer.sendMailWithFiles("odbiorca@mail.example",
                new string[] { "", file, Path.Combine(dir, "brak.15t") }, subject, "Zrobiono 1/2");
            Assert.Equal(MailingStatusCodes.STATUS_SENT, smr.result);

            string mail = WaitForMail(subject);
            Assert.NotNull(mail);
            Assert.Contains("Delivered-To: odbiorca@mail.example", mail);
            Assert.Equal(content, Attachment(mail, "odczyty.csv"));
            // The missing file's name must not appear anywhere in the message, not even as an
            // empty attachment.
            Assert.DoesNotContain("brak.15t", mail);
        }

        [Fact]
        public void Mailer_BadAddress_GivesFailureWithMessage()
        {
            // An unparseable recipient must not report STATUS_SENT and must return a non-empty
            // message for the user.
            SendMailResponse smr = Mailer.sendMailWithFiles("not an address", new string[0], "test", "test");
            Assert.NotEqual(MailingStatusCodes.STATUS_SENT, smr.result);
            Assert.False(string.IsNullOrEmpty(smr.message));
        }

        // ---- PortalReader against the stand-in (stubs/portal/portal_server.py) ----

        sealed class Portal : IDisposable
        {
            readonly Process process;
            public readonly string Address;

            /// <summary>
            /// Starts the Python portal server on root with the given key, finding the script five
            /// folders above the test output folder. Port 0 lets the server choose a free port; its
            /// first line on standard output is taken as the base address, and ReadLine blocks
            /// until that line arrives. Standard error is read asynchronously and discarded, so a
            /// full error pipe cannot stall the server.
            /// </summary>
            public Portal(string root, string key)
            {
                string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..",
                    "stubs", "portal", "portal_server.py"));
                process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + root + "\" --port 0 --key " + key)
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                });
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                Address = process.StandardOutput.ReadLine();
                // If the server fails, ReadLine returns null or an error line, and this check
                // stops the test at once.
                Assert.StartsWith("http://127.0.0.1:", Address);
            }

            /// <summary>
            /// Kill, then WaitForExit, so the server has ended before the test's folder is deleted.
            /// </summary>
            public void Dispose() { process.Kill(); process.WaitForExit(); process.Dispose(); }
        }

        /// <summary>
        /// Two fixed ten-byte readings, written into the portal files as hex lines; the tests
        /// compare the bytes read back with these arrays.
        /// </summary>
        static readonly byte[] R1 = { 0x1E, 0x44, 0x34, 0x12, 0x78, 0x56, 0x34, 0x12, 0x01, 0x04 };
        static readonly byte[] R2 = { 0x0B, 0x44, 0xB4, 0x09, 0x11, 0x22, 0x33, 0x44, 0x01, 0x07 };
        /// <summary>
        /// The folders built in Root are named after this day's date, which is how the reader is
        /// expected to find them.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 5, 1, 23, 59, 59);  // as ReadFromPortal passes it

        /// <summary>
        /// Lays out the tree the portal server serves: a per-day readings folder with one file
        /// named after a signature, and a per-day lansen folder with a hub zip holding two text
        /// entries. Every file holds R1 and R2 as hex lines ending in \r\n. It also creates the
        /// bufory folder the readers write into.
        /// </summary>
        string Root()
        {
            string root = Path.Combine(dir, "portal");
            string hex = Converters.ByteToHexWithoutSpace(R1) + "\r\n" + Converters.ByteToHexWithoutSpace(R2) + "\r\n";
            Directory.CreateDirectory(Path.Combine(root, "readings", "2024-05-01"));
            File.WriteAllText(Path.Combine(root, "readings", "2024-05-01", "SYG 1.txt"), hex);
            Directory.CreateDirectory(Path.Combine(root, "lansen", "2024-05-01"));
            using (ZipArchive zip = ZipFile.Open(Path.Combine(root, "lansen", "2024-05-01", "HUB7.zip"), ZipArchiveMode.Create))
            {
                // The hub name is the third underscore-separated field of each entry name, which
                // the test later reads back.
                foreach (string n in new[] { "lansen_20240501_HUB7_1.txt", "lansen_20240501_HUB7_2.txt" })
                    using (var w = new StreamWriter(zip.CreateEntry(n).Open())) w.Write(hex);
            }
            Directory.CreateDirectory(Path.Combine(dir, "bufory"));
            return root;
        }

        [Fact]
        public void PortalReader_ReadsSignatureFilesAndHubZips()
        {
            using (var portal = new Portal(Root(), "klucz-123"))
            {
                string folder = Path.Combine(dir, "bufory") + Path.DirectorySeparatorChar;

                // Only "SYG 1" has a file on the portal; "SYG2" must be skipped rather than give
                // an empty entry, hence Assert.Single.
                List<SingleFileReadings> files = PortalReader.GetReadings(Day, new List<string> { "SYG 1", "SYG2" }, folder,
                    portal.Address, "klucz-123");
                Assert.Single(files);
                Assert.Equal("SYG 1", files[0].MessageSubject);
                // Each hex line comes back as one byte array, in file order.
                Assert.Equal(new[] { R1, R2 }, files[0].Readings);

                // ReadLansenFromPortal builds the hub address the same way
                string lansen = new Uri(new Uri(portal.Address), "lansen").ToString();
                List<ZipFileReadings> zips = PortalReader.GetLansenFrcReadings(Day, new List<string> { "HUB7", "HUB8" }, folder,
                    lansen, "klucz-123", true);
                // Only HUB7 exists; each of its two entries gives two readings, so Readings holds
                // R1, R2 twice, in entry order.
                Assert.Single(zips);
                Assert.Equal(new[] { "HUB7", "HUB7" }, zips[0].ReadingsFiles.Select(f => f.FileName.Split('_')[2]));
                Assert.Equal(new[] { 2, 2 }, zips[0].ReadingsFiles.Select(f => f.ReadingsCount));
                Assert.Equal(new[] { R1, R2, R1, R2 }, zips[0].Readings);
                // The downloaded zip is kept in the buffer folder under a name made of "lansen_",
                // the day's date and the hub name.
                Assert.True(File.Exists(Path.Combine(folder, "lansen_2024-05-01_HUB7.zip")));
            }
        }

        [Fact]
        public void PortalReader_WrongXAuthorization_IsRefused()
        {
            using (var portal = new Portal(Root(), "klucz-123"))
            {
                // A key different from the server's must fail with a WebException carrying HTTP
                // 401, not return an empty list.
                var ex = Assert.Throws<WebException>(() => PortalReader.GetReadings(Day, new List<string> { "SYG 1" },
                    Path.Combine(dir, "bufory"), portal.Address, "zly-klucz"));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)ex.Response).StatusCode);
            }
        }
    }
}
