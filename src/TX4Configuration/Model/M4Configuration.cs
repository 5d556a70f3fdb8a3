/*
 * Result of an M4 key setup: the module serial as hex text and the key bytes written to the
 * module.
 */
using System;

namespace PCComm.TX4Configuration.Model
{
    public class M4Configuration
    {
        public String Serial { get; set; }
        public byte[] Key { get; set; }
    }
}
