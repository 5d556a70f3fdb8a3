/*
 * Ties an activation to this machine by pairing a hidden file of random bytes under the common
 * application data folder with an encrypted copy of that file's creation time, stored in the
 * current user's registry. CreateActivationSetAfterActivation writes both halves once.
 * SecondActivationIsOK rebuilds the timestamp from the file and compares it with the decrypted
 * registry value. Both public methods first call PrepareDataStructures, which creates the
 * directory and sets the shared aesFilePath they rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace PCComm
{
    public static class ActivationHelper
    {
        /// <summary>
        /// Creates the key directory and a one-time notice file if they are missing, and fills
        /// aesFilePath; the other methods call this first because aesFilePath starts empty.
        /// </summary>
        private static void PrepareDataStructures()
        {
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + @"\" + DirectoryForKey))
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + @"\" + DirectoryForKey);

            string zbiorDomyslny = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + @"\" + DirectoryForKey + @"\" + "Info.txt";
            aesFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                     + @"\" + DirectoryForKey + @"\" + aesFileName;
            if (!File.Exists(zbiorDomyslny))
            {
                TextWriter zapis = new StreamWriter(zbiorDomyslny);
                zapis.Write("Please do not remove this system activation directory");
                zapis.Close();
            }

        }

        public static void CreateActivationSetAfterActivation(string kluczRejestru)
        {
            PrepareDataStructures();

            // If the file already exists, neither the file nor the registry value is touched, so
            // repeated calls do nothing.
            if (!File.Exists(aesFilePath))
            {
                List<byte> klucz = new List<byte>();
                // The 1024 random bytes are stored as hex text, not as raw bytes.
                byte[] losowe = new byte[1024];
                using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
                    rnd.GetBytes(losowe);
                klucz.AddRange(losowe);
                TextWriter zapis = new StreamWriter(aesFilePath);
                zapis.Write(StringUtil.ByteToHexWithoutSpace(klucz.ToArray()));
                zapis.Close();

                FileAttributes attributes = File.GetAttributes(aesFilePath);
                File.SetAttributes(aesFilePath, attributes | FileAttributes.Hidden | FileAttributes.System);

                FileInfo fileInfo = new FileInfo(aesFilePath);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(kluczRejestru, true);
                // Each of the six creation-time fields is zero-padded to four digits, so month 5
                // becomes 0005 and the whole string is 24 characters; SecondActivationIsOK must
                // build it the same way.
                key.SetValue("SecondProtection", StringUtil.Crypt(
                    fileInfo.CreationTime.Year.ToString("D4") +
                    fileInfo.CreationTime.Month.ToString("D4") +
                    fileInfo.CreationTime.Day.ToString("D4") +
                    fileInfo.CreationTime.Hour.ToString("D4") +
                    fileInfo.CreationTime.Minute.ToString("D4") +
                    fileInfo.CreationTime.Second.ToString("D4")));
                key.Close();
            }
        }

        public static bool SecondActivationIsOK(string kluczRejestru)
        {
            PrepareDataStructures();

            if (File.Exists(aesFilePath))
            {
                FileInfo fileInfo = new FileInfo(aesFilePath);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(kluczRejestru, false);
                string time = "";
                // A missing registry key or value, or a failed decryption, throws here and yields
                // false.
                try
                {
                    time = StringUtil.Decrypt(key.GetValue("SecondProtection").ToString());
                }
                catch
                {
                    return false;
                }
                // Recreating the file changes its creation time, so this comparison then fails.
                if (time.CompareTo(
                    fileInfo.CreationTime.Year.ToString("D4") +
                    fileInfo.CreationTime.Month.ToString("D4") +
                    fileInfo.CreationTime.Day.ToString("D4") +
                    fileInfo.CreationTime.Hour.ToString("D4") +
                    fileInfo.CreationTime.Minute.ToString("D4") +
                    fileInfo.CreationTime.Second.ToString("D4")) == 0) return true;
            }
            else return false;
            return false;
        }
        static string DirectoryForKey = "BCFG";
        static string aesFileName = "HmAEScfg.data";
        static string aesFilePath = "";



    }
}
