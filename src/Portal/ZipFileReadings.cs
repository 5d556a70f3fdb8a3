/*
 * Holds a message subject, a list of raw reading byte arrays and a list of ReadingsFile entries.
 * ReadingsFiles starts empty, while Readings and MessageSubject stay null until set.
 */
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using Encoding = System.Text.Encoding;

namespace PCComm.Portal
{
    // ************************
    // *** trieda pre zipFileType
    // ************************
    public class ZipFileReadings
    {
        public List<ReadingsFile> ReadingsFiles { get; set; } = new List<ReadingsFile>();
        public string MessageSubject { get; set; }
        public List<byte[]> Readings { get; set; }

        public ZipFileReadings()
        {

        }


    }
}
