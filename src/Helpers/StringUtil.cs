/*
 * Protects strings stored in the registry with DPAPI for the current Windows user. Crypt turns
 * UTF-8 text into protected Base64 and Decrypt reverses it, so a value decrypts only under the
 * same user account. Hex formatting is forwarded to Converters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PCComm
{
    /// <summary>
    /// Szyfrowanie napisów zapisywanych w rejestrze (DPAPI, zakres bieżącego użytkownika); Decrypt odwraca Crypt.
    /// </summary>
    public static class StringUtil
    {
        public static string Crypt(string text)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
        }

        public static string Decrypt(string text)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
        }

        public static string ByteToHexWithoutSpace(byte[] comByte) => Converters.ByteToHexWithoutSpace(comByte);
    }
}
