/*
 * Starts the WinForms application. The main window is created first because the activation check
 * reads its registry key path, admin flag and activation date fields. When the stored key fails,
 * Aktywacja is shown modally, and the program exits unless okno.programAktywowany is true
 * afterwards. Otherwise the main window runs.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PCComm
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMain okno = new frmMain();
            if (!AktywacjaWazna(okno))
            {
                Aktywacja aktywacja = new Aktywacja(okno);
                aktywacja.ShowDialog();
                aktywacja.Dispose();
                if (!okno.programAktywowany) return;
            }
            Application.Run(okno);
        }

        /// <summary>
        /// The ActivationKey from where zapiszWRejestrzeKluczAktywacji puts it, checked as Aktywacja checks a typed key,
        /// not expired (year/month from the key), and the second activation in place.
        /// </summary>
        public static bool AktywacjaWazna(frmMain okno)
        {
            // Admin users read from HKLM and others from HKCU, opened read-only. A missing key or
            // value yields an empty string, which goes through the same check.
            RegistryKey klucz = (okno.WindowsUserAdminRights ? Registry.LocalMachine : Registry.CurrentUser).OpenSubKey(okno.kluczRejestru, false);
            string kluczAktywacji = klucz == null ? "" : klucz.GetValue("ActivationKey", "").ToString();
            if (klucz != null) klucz.Close();
            bool wazny;
            using (Aktywacja aktywacja = new Aktywacja(okno))
                wazny = aktywacja.SprawdzKlucz(kluczAktywacji);
            // Months are compared as year*12+month after SprawdzKlucz has run, so a key stays
            // valid through its whole final month. For example, month 3 still passes during month
            // 3 but not in month 4.
            wazny = wazny && okno.aktywacjaRok * 12 + okno.aktywacjaMiesiac >= DateTime.Now.Year * 12 + DateTime.Now.Month;
            // The second activation is checked only when the key is valid and unexpired.
            return wazny && ActivationHelper.SecondActivationIsOK(okno.kluczRejestru);
        }
    }
}
