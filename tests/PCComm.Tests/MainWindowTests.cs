using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PCComm.Tests
{
    // The window reads and writes the program's registry key: tests that create it share this collection.
    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection { }

    [Collection("MainWindow")]
    public class MainWindowTests
    {
        const string Klucz = @"Software\Hydrocal";

        static object Ustaw(string nazwa, object wartosc)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Klucz))
            {
                object stara = k.GetValue(nazwa);
                if (wartosc == null) k.DeleteValue(nazwa, false); else k.SetValue(nazwa, wartosc);
                return stara;
            }
        }

        // As Program.Main up to the licence check: the window set up in the language the settings name.
        [Fact]
        public void WindowBehindLicenceCheckCarriesDictionaryTexts()
        {
            object jezyk = Ustaw("language", "pl");
            try
            {
                using (frmMain okno = new frmMain())
                {
                    Assert.Equal("Nr radia", okno.ed("langgvListaRadioNR"));
                    Assert.Equal(okno.ed("langNazwaGlownejFormatki"), okno.Text);
                    TabControl zakladki = (TabControl)okno.Controls.Find("tabProgram", true)[0];
                    Assert.True(zakladki.TabPages.Count > 5);

                    Assert.Equal(okno.ed("langgvListaRadioNR"), okno.gvLista.Columns[2].HeaderText);
                    Assert.Equal(okno.ed("langgvListaMiasto"), okno.gvLista.Columns[7].HeaderText);
                    // The readings grid is built from the table, whose columns are named after the translated headers.
                    Assert.Equal(okno.ed("langgvListaRadioNR"), okno.gvOdczyty.Columns[2].HeaderText);
                    Assert.Equal(okno.ed("langodczytyCieplo"), okno.odczytyTab.Columns[8].ColumnName);
                    Assert.Equal(okno.ed("langodczytyAlarmy"), okno.gvOdczyty.Columns[16].HeaderText);
                }
            }
            finally
            {
                Ustaw("language", jezyk);
            }
        }

        [Fact]
        public void LicenceCheckRefusesUnknownKey()
        {
            using (frmMain okno = new frmMain())
            {
                foreach (string klucz in new[] { "0123456789AB", "0123456789ABCDEF01", "" })
                {
                    okno.zapiszWRejestrzeKluczAktywacji(klucz);
                    Assert.False(Program.AktywacjaWazna(okno));
                }
                Assert.False(okno.programAktywowany);
            }
        }
    }
}
