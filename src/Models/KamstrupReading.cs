/*
 * Holds one raw radio reading with its radio number and receive time. ReadingHex renders the bytes
 * as hex each time it is read.
 */
using System;

namespace PCComm.Models
{
    public class KamstrupReading
    {
        public string RadioNo { get; set; }

        public DateTime ReceivedDate { get; set; }

        public byte[] Reading { get; set; }
        
        public string ReadingHex
        {
            get { return Converters.ByteToHexWithoutSpace(Reading); }
        }
    }
}
