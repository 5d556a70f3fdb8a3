/*
 * Pairs a radio number with its key bytes. ToString joins the radio number and the key's hex text
 * with a colon.
 */
namespace PCComm.Models
{
    public class KamstrupKey
    {
        public KamstrupKey()
        {
        }
        
        public KamstrupKey(string radioNo, byte[] key)
        {
            RadioNo = radioNo;
            Key = key;
        }

        
        public string RadioNo { get; set; }
        public byte[] Key { get; set; }
        public string KeyHex => Converters.ByteToHexWithoutSpace(Key);
        public override string ToString()
        {
            return RadioNo + ":" + KeyHex;
        }
    }
}
