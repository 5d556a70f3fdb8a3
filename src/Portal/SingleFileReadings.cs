/*
 * Pairs a message subject with its list of raw byte-array readings.
 */
using System.Collections.Generic;

namespace PCComm.Portal
{
    public class SingleFileReadings
    {
        public string MessageSubject { get; set; }
        public List<byte[]> Readings { get; set; }
    }
}
