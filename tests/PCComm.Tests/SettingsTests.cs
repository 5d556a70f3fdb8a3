/*
 * UI-level tests that build the main window, change its controls and run its handlers, then build
 * a fresh window to check what it reads back from the registry and the data files. Tests that
 * change stored state snapshot the registry values and the buffer files first and restore them in
 * finally blocks, so a failing test leaves things as it found them. Modal windows the program
 * opens are answered by Odpowiadacz from a timer, because a modal loop would otherwise block the
 * test. The class belongs to the MainWindow collection, so it never runs in parallel with other
 * tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PCComm.ProtocolsDatabase;
using Xunit;

using static PCComm.Tests.Okno;

namespace PCComm.Tests
{
    // Settings, language, login, service codes and the update check, through frmMain as the program joins them.
    [Collection("MainWindow")]
    public class SettingsTests
    {
        /// <summary>
        /// A key under HKEY_CURRENT_USER; tests that save settings snapshot and restore all of its
        /// values.
        /// </summary>
        const string Klucz = @"Software\Hydrocal";
        // .ci/services/updates.sh serves this folder as http://www.vendor.example/ on 127.0.0.1:80.
        const string SerwerAktualizacji = "/srv/pccomm-updates/updates/";
        /// <summary>
        /// Maildir folder where the mails sent by the program are delivered.
        /// </summary>
        const string Maile = "/var/mail/pccomm/Maildir/new";

        // Answers the modal windows the program opens: Obsluz may handle one (true), the rest are closed (No/Cancel).
        sealed class Odpowiadacz : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
            /// while a modal dialog runs its own loop and can close that dialog.
            /// </summary>
            readonly Timer zegar = new Timer { Interval = 300 };
            public readonly List<string> Zamkniete = new List<string>();
            /// <summary>
            /// By default every window is declined, so each modal form is closed and its title
            /// recorded.
            /// </summary>
            public Func<Form, bool> Obsluz = f => false;

            public Odpowiadacz(Form glowne)
            {
                zegar.Tick += (s, e) =>
                {
                    // OpenForms is copied to an array first, because closing a form changes the
                    // collection during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f != glowne && f.Modal && !Obsluz(f)) { Zamkniete.Add(f.Text); f.Close(); }
                };
                zegar.Start();
            }

            public void Dispose() { zegar.Dispose(); }
        }

        // The registry key and the shared data files (buffer, Kamstrup) as they were before a test.
        static Dictionary<string, object> Rejestr()
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz))
                return k.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
        }

        /// <summary>
        /// Deletes values added since the snapshot, then writes back every saved value.
        /// </summary>
        static void Przywroc(Dictionary<string, object> wartosci)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz))
            {
                foreach (string n in k.GetValueNames().Where(n => !wartosci.ContainsKey(n))) k.DeleteValue(n);
                foreach (var w in wartosci) k.SetValue(w.Key, w.Value);
            }
        }

        /// <summary>
        /// Reads the three file paths from the window's fields and keeps each file's bytes, or null
        /// when the file does not exist yet.
        /// </summary>
        static Dictionary<string, byte[]> Pliki(frmMain okno)
        {
            return new[] { "plikBufora", "plikBuforaKamstrup", "plikKluczyKamstrup" }.Select(n => Pole<string>(okno, n))
                .ToDictionary(p => p, p => File.Exists(p) ? File.ReadAllBytes(p) : null);
        }

        /// <summary>
        /// Null means the file was absent before the test, so it is deleted; every other file is
        /// written back byte for byte.
        /// </summary>
        static void Przywroc(Dictionary<string, byte[]> pliki)
        {
            foreach (var p in pliki)
                if (p.Value == null) File.Delete(p.Key); else File.WriteAllBytes(p.Key, p.Value);
        }

        [Fact]
        public void SettingsColumnsAndWidthsComeBackAfterRestart()
        {
            var rejestr = Rejestr();
            try
            {
                // The first window sets every setting to a non-default value and saves; the second
                // window only reads them back.
                using (frmMain okno = new frmMain())
                using (new Odpowiadacz(okno))
                {
                    // Spanish is the fifth language button, so the second window must show
                    // wybranyJezyk 4.
                    Pole<RadioButton>(okno, "rbHiszpanski").Checked = true;
                    Pole<NumericUpDown>(okno, "nudWielkoscBufora").Value = 1500;
                    Pole<CheckBox>(okno, "chProtectBuffer").Checked = false;
                    Pole<RadioButton>(okno, "rbDlugoscNrWodom8").Checked = true;
                    Pole<CheckBox>(okno, "chIgnorujPlombe").Checked = true;
                    Pole<CheckBox>(okno, "chIgnorujQmax").Checked = true;
                    Pole<CheckBox>(okno, "chIgnorujWsteczny").Checked = true;
                    Pole<TextBox>(okno, "tbFolderLogow").Text = "/tmp/logi/";
                    Pole<CheckBox>(okno, "chSprawdzajUpdaty").Checked = false;
                    Pole<RadioButton>(okno, "rbDOS").Checked = true;
                    Pole<TextBox>(okno, "tbSeparator").Text = "|";
                    // What a drop of column 02 on the erase panel leaves in the CSV list and of 04 in the visible list.
                    Kliknij(okno, "btResetColumns_Click");
                    ListBox doCsv = Pole<ListBox>(okno, "lbCSVcolumns");
                    doCsv.Items.Remove(doCsv.Items.Cast<object>().First(i => i.ToString().StartsWith("02")));
                    Pole<ListBox>(okno, "lbVisibleColumns").Items.RemoveAt(4);
                    // Widths are stored by their own button, not by the settings save, so both
                    // handlers are clicked.
                    okno.gvOdczyty.Columns[1].Width = 123;
                    Kliknij(okno, "btZapiszKonfiguracjeSzerokosciKolumn_Click");
                    Kliknij(okno, "btZapiszUstawienia_Click_1");
                }

                using (frmMain okno = new frmMain())
                {
                    CommunicationManager comm = Pole<CommunicationManager>(okno, "comm");
                    Assert.True(Pole<RadioButton>(okno, "rbHiszpanski").Checked);
                    Assert.Equal(4, comm.wybranyJezyk);
                    Assert.Equal(1500, comm.rozmiarBufora);
                    // The protect-buffer setting is read back through the window's chronBufor
                    // field.
                    Assert.False(Pole<bool>(okno, "chronBufor"));
                    Assert.True(Pole<RadioButton>(okno, "rbDlugoscNrWodom8").Checked);
                    Assert.True(Pole<CheckBox>(okno, "chIgnorujPlombe").Checked && Pole<CheckBox>(okno, "chIgnorujQmax").Checked && Pole<CheckBox>(okno, "chIgnorujWsteczny").Checked);
                    Assert.Equal("/tmp/logi/", Pole<TextBox>(okno, "tbFolderLogow").Text);
                    Assert.False(Pole<CheckBox>(okno, "chSprawdzajUpdaty").Checked);
                    Assert.True(Pole<RadioButton>(okno, "rbDOS").Checked);
                    Assert.Equal("|", Pole<TextBox>(okno, "tbSeparator").Text);

                    ListBox csv = Pole<ListBox>(okno, "lbCSVcolumns");
                    int wszystkie = Pole<ListBox>(okno, "lbExportAll").Items.Count;
                    Assert.DoesNotContain(csv.Items.Cast<object>(), i => i.ToString().StartsWith("02"));
                    // With N columns in lbExportAll, the CSV list must hold N-1, lacking only the
                    // removed 02 entry.
                    Assert.Equal(wszystkie - 1, csv.Items.Count);
                    // Only column 4 is hidden; its neighbour 3 stays visible, so the removal did
                    // not shift to another column.
                    Assert.False(okno.gvOdczyty.Columns[4].Visible);
                    Assert.True(okno.gvOdczyty.Columns[3].Visible);
                    Assert.Equal(123, okno.gvOdczyty.Columns[1].Width);

                    // Reset restores the full lists and column 4 without a restart; the width
                    // restore must then undo a width changed after the save, from 40 back to 123.
                    Kliknij(okno, "btResetColumns_Click");
                    Assert.Equal(wszystkie, csv.Items.Count);
                    Assert.True(okno.gvOdczyty.Columns[4].Visible);
                    okno.gvOdczyty.Columns[1].Width = 40;
                    Kliknij(okno, "btPrzywrocKonfiguracjeSzerokosciKolumn_Click");
                    Assert.Equal(123, okno.gvOdczyty.Columns[1].Width);
                }
            }
            finally
            {
                Przywroc(rejestr);
            }
        }

        // Each of the eight language buttons, saved and read back at the next start, puts its own texts on the window.
        [Fact]
        public void EachLanguageShowsItsTextsAfterRestart()
        {
            string[] przyciski = { "rbPolski", "rbAngielski", "rbWloski", "rbFrancuski", "rbHiszpanski", "rbCzeski", "rbRuski", "rbWegierski" };
            var rejestr = Rejestr();
            var tytuly = new HashSet<string>();
            try
            {
                // Each round saves one language in one window and checks it in a fresh one, so the
                // result comes only from what was stored.
                for (int j = 0; j < przyciski.Length; j++)
                {
                    using (frmMain okno = new frmMain())
                    using (new Odpowiadacz(okno))
                    {
                        Pole<RadioButton>(okno, przyciski[j]).Checked = true;
                        Kliknij(okno, "btZapiszUstawienia_Click_1");
                    }
                    using (frmMain okno = new frmMain())
                    {
                        CommunicationManager comm = Pole<CommunicationManager>(okno, "comm");
                        // A button's position in przyciski is the language index: the j-th button
                        // gives wybranyJezyk j and selects the j-th text of each entry in comm.d.
                        Assert.Equal(j, comm.wybranyJezyk);
                        Assert.True(Pole<RadioButton>(okno, przyciski[j]).Checked);
                        Assert.Equal(comm.d["langNazwaGlownejFormatki"][j], okno.Text);
                        Assert.Equal(comm.d["langgvListaRadioNR"][j], okno.gvOdczyty.Columns[2].HeaderText);
                        tytuly.Add(okno.Text);
                    }
                }
                // Eight distinct titles show that every language has its own window title.
                Assert.Equal(8, tytuly.Count);
            }
            finally
            {
                Przywroc(rejestr);
            }
        }

        [Fact]
        public void LoginSetsTheUsersRights()
        {
            using (frmMain okno = new frmMain())
            using (Odpowiadacz odp = new Odpowiadacz(okno))
            {
                // The handler below reads these when a login dialog opens, so changing them before
                // each logout click sets the next attempt's login and password.
                string login = "", haslo = "";
                Form wypelniony = null;
                odp.Obsluz = f =>
                {
                    // Each Logowanie dialog is filled only once; remembering it stops later ticks
                    // from typing into it again while its click is pending.
                    if (!(f is Logowanie) || f == wypelniony) return false;
                    wypelniony = f;
                    Pole<TextBox>(f, "tbLogin").Text = login;
                    Pole<TextBox>(f, "tbHaslo").Text = haslo;
                    Button zaloguj = Pole<Button>(f, "btZaloguj");
                    // The click is posted with BeginInvoke, so it runs after the tick has
                    // returned, inside the dialog's own loop.
                    f.BeginInvoke((Action)(() => zaloguj.PerformClick()));
                    return true;
                };
                Func<bool[]> prawa = () => new[] { Pole<Button>(okno, "btZapisz").Enabled, Pole<Control>(okno, "MenuStrip").Enabled,
                    Pole<TabPage>(okno, "tabImport").Enabled, Pole<TabPage>(okno, "tabKonfiguracja").Enabled,
                    Pole<Control>(okno, "grHasloSzyfrowaniaTransmisji").Enabled, Pole<TabPage>(okno, "tabProgramowanieModulow").Enabled };

                // The read-only user must have all six controls disabled.
                login = "odczyt"; haslo = "odczyt";
                Kliknij(okno, "btWyloguj_Click");
                Assert.Equal("odczyt", Pole<Label>(okno, "labZalogowanyUzytkownik").Text);
                Assert.All(prawa(), Assert.False);

                // A wrong password is refused; closing the window keeps the user and rights.
                login = "admin"; haslo = "zle";
                // The same dialog is never filled twice, so after the failed attempt the timer
                // closes it, and the previous user and rights must remain.
                Kliknij(okno, "btWyloguj_Click");
                Assert.Equal("odczyt", okno.zalogowanyUzytkownik);
                Assert.All(prawa(), Assert.False);

                login = "admin"; haslo = "admin";
                // Admin must have all six controls enabled.
                Kliknij(okno, "btWyloguj_Click");
                Assert.Equal("admin", Pole<Label>(okno, "labZalogowanyUzytkownik").Text);
                Assert.All(prawa(), Assert.True);
            }
        }

        /// <summary>
        /// Counts delivered mails addressed to the test recipient; 0 when the folder does not exist
        /// yet.
        /// </summary>
        static int MaileTestowe()
        {
            return Directory.Exists(Maile) ? Directory.GetFiles(Maile).Count(p => File.ReadAllText(p).Contains("To: tester@mail.example")) : 0;
        }

        // One code of each kind the About tab's box takes: a window, a prompt, a mail, a hidden panel, a flag,
        // factory mode with the protocols list, an injected reading and a packet-catcher file replayed.
        [Fact]
        public void ServiceCodesInAboutTab()
        {
            string kod = "6E442D2C56455485350D7A371060259B1D26758701AB9DD4AECFA303546F6F64D090879F3DACCC311219CB9E96002A15E15AC69DE43DB4887591C708C074BA0699DB4AD8E07AF129FB60640F338925F8C3E509422C08B88C63EF098E2E279E0E9E6F45126679B5FA4131C9B04F6EBC";
            // Packet catcher: a header line, then date;time;rssi;telegram (L-field first) per line.
            string lapacz = Path.GetTempFileName();
            // Two data lines with an empty line between them, each the code with one
            // eight-character run swapped; the buffer must then hold entries under 11111111 and
            // 22222222, so the replay must skip the empty line.
            File.WriteAllText(lapacz, "data;czas;rssi;pakiet\n2024-01-01;10:00:00;-60;" + kod.Replace("56455485", "11111111")
                + "\n\n2024-01-01;10:00:01;-61;" + kod.Replace("56455485", "22222222") + "\n");
            using (frmMain okno = new frmMain())
            using (Odpowiadacz odp = new Odpowiadacz(okno))
            {
                // Snapshot taken before any code runs, since the injecting and replaying codes
                // change the buffer files.
                var pliki = Pliki(okno);
                try
                {
                    // The watch prompt gets two numbers, and the buffer-file dialog gets the
                    // catcher's path typed into its editable combo box; both are then confirmed
                    // through their AcceptButton, posted to run after the tick.
                    odp.Obsluz = f =>
                    {
                        if (f.Text == "Namierzanie bufora z wiadomością")
                            f.Controls.OfType<TextBox>().First().Text = "12345678, 87654321";
                        else if (f.Text == "select buffer file")
                            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = lapacz;
                        else return false;
                        IButtonControl ok = f.AcceptButton;
                        f.BeginInvoke((Action)(() => ok.PerformClick()));
                        return true;
                    };
                    okno.Show();
                    Pompuj(500);
                    Pole<TabControl>(okno, "tabProgram").SelectedTab = Pole<TabPage>(okno, "tabOProgramie");
                    TextBox pole = Pole<TextBox>(okno, "tbOdblokowanieDev");
                    CommunicationManager comm = Pole<CommunicationManager>(okno, "comm");
                    // Clearing first makes every code a real change of the text, so the same code
                    // typed twice still takes effect.
                    Action<string> wpisz = t => { pole.Text = ""; pole.Text = t; Pompuj(900); };

                    wpisz("debug");
                    // Exactly one debug window must have opened; it is closed so that the later
                    // codes start from the main window alone.
                    DEBUG_window debug = Application.OpenForms.OfType<DEBUG_window>().Single();
                    debug.Close();

                    wpisz("watch");
                    // The prompt's text is split at the comma and space into two numbers.
                    Assert.Equal(new[] { "12345678", "87654321" }, Pole<List<string>>(okno, "NumberListForSearch"));

                    int maile = MaileTestowe();
                    wpisz("sendtestmail");
                    // Waits up to 40 rounds for the new mail, then expects exactly one more than
                    // before.
                    for (int s = 0; s < 40 && MaileTestowe() == maile; s++) Pompuj(250);
                    Assert.Equal(maile + 1, MaileTestowe());

                    wpisz("7788moc");
                    Assert.True(Pole<Panel>(okno, "panelMoc").Visible);

                    // Cleared so that the single title recorded next is the one window the decoder
                    // code opens.
                    odp.Zamkniete.Clear();
                    wpisz("dekoder");
                    Assert.True(Pole<bool>(okno, "wyswietlajZdekodowane"));
                    Assert.Single(odp.Zamkniete);

                    wpisz("prgBM@1");
                    Assert.True(Pole<bool>(comm, "trybFabryki"));
                    // Factory mode adds exactly one ProtocolsList control to the window.
                    Assert.Single(okno.Controls.OfType<ProtocolsList>());

                    int kamstrup = comm.kamstrupBuffer.Count();
                    wpisz("inject");
                    Assert.NotNull(comm.kamstrupBuffer.Get("85544556"));
                    wpisz("wczytajbufory");
                    Assert.NotNull(comm.kamstrupBuffer.Get("11111111"));
                    Assert.NotNull(comm.kamstrupBuffer.Get("22222222"));
                    // Cleared so that no code is left in the box when the window closes.
                    pole.Text = "";
                }
                finally
                {
                    // Closing the window, restoring the data files and removing the catcher file
                    // also happen when an assertion fails.
                    okno.Close();
                    Przywroc(pliki);
                    File.Delete(lapacz);
                }
            }
        }

        // Closing with the update check on asks for the version file at the vendor's site (here: updates.sh's server).
        static bool AktualizacjaProponowana(string wersjaNaSerwerze)
        {
            foreach (string jezyk in new[] { "pl", "en" })
            {
                string plik = SerwerAktualizacji + jezyk + "/Hydrocal.ver";
                // File.Delete does nothing when the file is absent, so leftovers of an earlier run
                // are cleared either way.
                File.Delete(plik);
                if (wersjaNaSerwerze != null) File.WriteAllText(plik, "\"" + wersjaNaSerwerze + "\"\r\n");
            }
            var rejestr = Rejestr();
            try
            {
                using (frmMain okno = new frmMain())
                using (Odpowiadacz odp = new Odpowiadacz(okno))
                {
                    var pliki = Pliki(okno);
                    try
                    {
                        okno.Show();
                        Pompuj(800);
                        Pole<CheckBox>(okno, "chSprawdzajUpdaty").Checked = true;
                        // Cleared so that only windows opened while closing count.
                        odp.Zamkniete.Clear();
                        okno.Close();
                        Pompuj(300);
                        return odp.Zamkniete.Contains(okno.ed("langUwaga"));
                    }
                    finally
                    {
                        Przywroc(pliki);
                    }
                }
            }
            finally
            {
                Przywroc(rejestr);
                // The version files are removed, so later runs start with none on the server.
                foreach (string jezyk in new[] { "pl", "en" }) File.Delete(SerwerAktualizacji + jezyk + "/Hydrocal.ver");
            }
        }

        [Fact]
        public void UpdateOfferedOnlyForNewerVersion()
        {
            // Application.ProductVersion of the program: its assembly version.
            Version programu = typeof(frmMain).Assembly.GetName().Version;
            Assert.True(AktualizacjaProponowana(new Version(programu.Major, programu.Minor + 1, 0).ToString()));
            Assert.False(AktualizacjaProponowana(programu.ToString()));
            // No version file on the server: nothing is said, as with an unreachable server.
            Assert.False(AktualizacjaProponowana(null));
        }
    }
}
