// Stand-in for the vendor's licence library (BMeters.Crypto, not served): only the members PCComm calls.
// It accepts no activation key and gives no AES key (an empty one), so the program's key checks stay in force.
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

        /// <summary>No key was validated, so there is no key to give: an empty one.</summary>
        public static byte[] GetAesKey()
        {
            return new byte[0];
        }
    }
}
