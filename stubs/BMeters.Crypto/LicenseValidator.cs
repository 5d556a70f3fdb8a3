// Stand-in for the vendor's licence library (BMeters.Crypto, not served): only the members PCComm calls.
// It accepts no activation key, so the program's key checks stay in force; its AES key is not known here.
using BMeters.Crypto.Enums;

namespace BMeters.Crypto
{
    public static class LicenseValidator
    {
        /// <summary>Always refuses: no key passes the check.</summary>
        public static bool ValidateActivationKey(string macAddress, string activationKeyBase64, SoftwareType softwareType)
        {
            return false;
        }

        private static readonly byte[] aesKey = System.Guid.NewGuid().ToByteArray();

        /// <summary>
        /// No key was validated, so the vendor's key is not known: a random AES-128 key of this run, which no module
        /// carries (an empty one would make every AES decryption that tries it first fail).
        /// </summary>
        public static byte[] GetAesKey()
        {
            return (byte[])aesKey.Clone();
        }
    }
}
