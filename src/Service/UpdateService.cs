/*
 * Checks a server for a newer release of the application and, if the user agrees, downloads and
 * starts its MSI installer and opens an accompanying text file in Notepad. Update fetches
 * "<applicationName>.ver" from update_patch into welnotixFileDirectory and parses its first line
 * into versionOnServer. MsiFileName and TxtFileName read that field, so those helpers only work
 * after the parse. Installs flagged legacyOS skip any server version at or above
 * nonLegacyMinimumVersion. Prompt texts come from the ed delegate, and most download failures end
 * the check silently.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PCComm.Service
{
    public class UpdateService
    {
        /// <summary>
        /// Null until Update parses the version file; the file-name helpers dereference it.
        /// </summary>
        private Version versionOnServer;
        public Version nonLegacyMinimumVersion { get; set; }
        /// <summary>
        /// Called with a text key such as "langUwaga" and expected to return the string shown in
        /// the message boxes.
        /// </summary>
        public Func<string, string> ed;
        private bool legacyOS { get; set; }
        private string applicationName { get; set; }
        private string welnotixFileDirectory { get; set; }
        private string update_patch { get; set; }

        public UpdateService(string welnotixFileDirectory, string update_patch, string applicationName, bool legacyOS, Func<string, string> ed, Version nonLegacyMinimumVersion)
        {
            this.welnotixFileDirectory = welnotixFileDirectory;
            this.update_patch = update_patch;
            this.applicationName = applicationName;
            this.legacyOS = legacyOS;
            this.ed = ed;
            this.nonLegacyMinimumVersion = nonLegacyMinimumVersion;
        }

        private string TxtFileName()
        {
            return applicationName + " " + versionOnServer.Major.ToString() + "." + versionOnServer.Minor.ToString() + "." + versionOnServer.Build.ToString() + ".txt";
        }

        private string MsiFileName()
        {
            return applicationName + " " + versionOnServer.Major.ToString() + "." + versionOnServer.Minor.ToString() + "." + versionOnServer.Build.ToString() + ".msi";
        }

        private string VersionFileName()
        {
            return applicationName + ".ver";
        }


        public void Update()
        {

            try
            {
                // One client instance serves the version file, installer and text file downloads.
                frmMain.NewWebClient webClient = new frmMain.NewWebClient();

                // The old local copy is removed first so the download replaces it; File.Delete
                // does nothing when the file is absent.
                File.Delete(welnotixFileDirectory + "\\" + VersionFileName());

                // update_patch is joined to the file name with no separator, so it has to end with
                // the separator the server path needs.
                webClient.DownloadFile(new Uri(update_patch + VersionFileName()), welnotixFileDirectory + "\\" + VersionFileName());
                using (StreamReader sr = new StreamReader(welnotixFileDirectory + "\\" + VersionFileName()))
                {
                    try
                    {
                      

                        string line = sr.ReadLine();
                        // An empty first line ends the check; a file with no lines gives null,
                        // which fails at Replace and is absorbed by the catch below.
                        if (line == "")
                        {
                            return; // no version (sometimes happens)
                        }
                        // Quotes around the version are dropped, so "\"2.5.3\"" becomes 2.5.3 both
                        // for parsing and in the prompt text.
                        string lineWithoutQuotes = line.Replace("\"", "");
                       string[] P = lineWithoutQuotes.Split(".".ToCharArray());

                        versionOnServer = new Version(1, 0);

                        if (P.Length != 0)
                            Version.TryParse(lineWithoutQuotes, out versionOnServer);

                        Version app_version;
                        // The running application's version, compared against the server's below.
                        Version.TryParse(Application.ProductVersion, out app_version);


                        // A legacy-OS install is never offered a server version at or above
                        // nonLegacyMinimumVersion, and returns without any message.
                        if (legacyOS && versionOnServer >= nonLegacyMinimumVersion)
                        {
                            return;//do not update this legacy OS application
                        }

                        if (versionOnServer > app_version)
                        {
                            if (legacyOS && versionOnServer >= nonLegacyMinimumVersion)
                            {
                                MessageBox.Show(ed("langUpdateForNonLegacyOS"));
                                return;
                            }

                            // The prompt quotes the server version text; only a Yes answer starts
                            // the downloads.
                            if (MessageBox.Show(ed("langWykrytoNowszaWersje") + " (" + lineWithoutQuotes + "), " + ed("langCzyPobracIUruchomicInstalator"), ed("langUwaga"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {
                                    File.Delete(welnotixFileDirectory + "\\" + MsiFileName());
                                    // The installer is stored under welnotixFileDirectory with the
                                    // same name it has on the server.
                                    webClient.DownloadFile(new Uri(update_patch + MsiFileName()), welnotixFileDirectory + "\\" + MsiFileName());

                                    Process newProcess = new Process();
                                    newProcess.StartInfo.FileName = "msiexec.exe";
                                    newProcess.StartInfo.WorkingDirectory = welnotixFileDirectory;
                                    // The path is quoted so a directory or application name with
                                    // spaces still reaches msiexec as one argument; Start does not
                                    // wait for the installer to finish.
                                    newProcess.StartInfo.Arguments = "/package \"" + welnotixFileDirectory + "\\" + MsiFileName() + "\"";
                                    newProcess.Start();

                                    // The text file is fetched only after the installer has been
                                    // started, so a failure here still leaves the installer
                                    // running.
                                    File.Delete(welnotixFileDirectory + "\\" + TxtFileName());
                                    webClient.DownloadFile(new Uri(update_patch + TxtFileName()), welnotixFileDirectory + "\\" + TxtFileName());

                                    Process p2 = new Process();
                                    p2.StartInfo.FileName = "notepad.exe";//otwieramy notatnik z wersją programu dostarczoną z serwera  
                                    p2.StartInfo.WorkingDirectory = welnotixFileDirectory;
                                    p2.StartInfo.Arguments = " " + welnotixFileDirectory + "\\" + TxtFileName();
                                    p2.Start();
                                }
                                catch (System.Net.WebException ex1)
                                {
                                    // Only web errors from the installer or text downloads are
                                    // shown; other exceptions inside this block fall through to
                                    // the outer catch and end the check with no message.
                                    MessageBox.Show("błąd: " + ex1.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        ///jesli nie ma wersji na serwerze to nie pytaj bo nie ma
                    }
                }
            }
            catch (System.Net.WebException ex3)
            {
               //if brak or error
            }
        }

        /// <summary>
        /// Returns true when a stream to the fixed vendor site can be opened and false on any
        /// exception, without reading any data.
        /// </summary>
        public bool CheckForInternetConnection()
        {
            try
            {
                frmMain.NewWebClient webClient = new frmMain.NewWebClient();

              

                using (webClient.OpenRead("http://www.vendor.example"))
                    return true;
            }
            catch
            {
                return false;
            }
        }


    }
}
