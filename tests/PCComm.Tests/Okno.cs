using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PCComm.Tests
{
    // The window's controls and handlers, reached as a user reaches them on the screen.
    static class Okno
    {
        const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Pole<T>(object o, string nazwa) { return (T)o.GetType().GetField(nazwa, Wszystkie).GetValue(o); }
        public static void Ustaw(object o, string nazwa, object wartosc) { o.GetType().GetField(nazwa, Wszystkie).SetValue(o, wartosc); }
        public static void Kliknij(object o, string handler) { o.GetType().GetMethod(handler, Wszystkie).Invoke(o, new object[] { o, EventArgs.Empty }); }

        // Runs the window's timers until the condition holds or the time is up.
        public static void Czekaj(double sekundy, Func<bool> warunek = null)
        {
            DateTime koniec = DateTime.Now.AddSeconds(sekundy);
            while (DateTime.Now < koniec && (warunek == null || !warunek()))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Every control under c, nested ones included.
        public static IEnumerable<Control> Kontrolki(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Kontrolki(x)));

        // A message box's text (Mono's MessageBoxForm), else the form's title.
        public static string Tekst(Form f) => f.GetType().GetField("msgbox_text", Wszystkie)?.GetValue(f)?.ToString() ?? f.Text;

        // Mono's file dialog: the path typed as the file name, then its Open/Save (the accept button).
        public static void WpiszPlik(Form f, string sciezka)
        {
            Kontrolki(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = sciezka;
            ((Button)f.AcceptButton).PerformClick();
        }

        // Runs the window's messages and timers for ms milliseconds.
        public static void Pompuj(int ms)
        {
            for (DateTime koniec = DateTime.Now.AddMilliseconds(ms); DateTime.Now < koniec; Thread.Sleep(10))
                Application.DoEvents();
        }

        // Key of the individual key policy: "HEATMETR" and the module number, AES-128 with the zero key.
        public static byte[] KluczIndywidualny(string numer)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = new byte[16];
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                return aes.CreateEncryptor().TransformFinalBlock(Encoding.ASCII.GetBytes("HEATMETR" + numer), 0, 16);
            }
        }
    }
}
