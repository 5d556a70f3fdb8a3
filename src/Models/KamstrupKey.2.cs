/*
 * Pairs a device serial number with its key bytes; XLS.LoadKamstrupKeys builds these from
 * spreadsheet rows.
 */
namespace PCComm.Models
{
    public class KamstrupKey
    {
        public KamstrupKey(string deviceSN, byte[] encryptionKey)
        {
            DeviceSN = deviceSN;
            EncryptionKey = encryptionKey;
        }

        public string DeviceSN { get; set; }
        public byte[] EncryptionKey { get; set; }
    }
}
