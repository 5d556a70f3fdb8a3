/*
 * Exposes the three status bytes of a reading as named bits, computed on demand from Raw. A bits
 * come from the high nibble of Raw[0] and B bits from its low nibble, D bits from the low nibble
 * of Raw[1], and E and F bits from the high and low nibbles of Raw[2]. Nothing is cached, so
 * replacing Raw changes every bit at once.
 */
namespace PCComm.Models
{
    public class LandisStatus
    {
        /// <summary>
        /// Each high-nibble getter shifts right by four and tests one bit. With Raw[0] = 0x9A the
        /// high nibble is 1001, so BitA3 and BitA0 are true and BitA1 is false. No A2 bit is
        /// exposed.
        /// </summary>
        public bool BitA3 {
            get {

                return (((int)Raw[0] >> 4) & 0x08) > 0;
            }
        }
        public bool BitA1
        {
            get
            {

                return (((int)Raw[0] >> 4) & 0x02) > 0;
            }
        }
        public bool BitA0
        {
            get
            {

                return (((int)Raw[0] >> 4) & 0x01) > 0;
            }
        }

        /// <summary>
        /// The low nibble is tested directly. With Raw[0] = 0x9A (low nibble 1010), BitB3 and BitB1
        /// are true and BitB2 and BitB0 are false.
        /// </summary>
        public bool BitB3 { 
            get
            {

                return (Raw[0] & 0x08) > 0;
            }
        }
        public bool BitB2
        {
            get
            {

                return (Raw[0] & 0x04) > 0;
            }
        }
        public bool BitB1
        {
            get
            {

                return (Raw[0] & 0x02) > 0;
            }
        }
        public bool BitB0
        {
            get
            {

                return (Raw[0] & 0x01) > 0;
            }
        }







        /// <summary>
        /// Only the low nibble of Raw[1] is exposed; its high nibble has no getter.
        /// </summary>
        public bool BitD3
        {
            get
            {

                return (Raw[1] & 0x08) > 0;
            }
        }
        public bool BitD2 {
            get
            {

                return (Raw[1] & 0x04) > 0;
            }
        }
        public bool BitD1 {
            get
            {

                return (Raw[1] & 0x02) > 0;
            }
        }
        public bool BitD0
        {
            get
            {

                return (Raw[1] & 0x01) > 0;
            }
        }



        /// <summary>
        /// Same scheme as the A bits, applied to Raw[2].
        /// </summary>
        public bool BitE3
        {
            get
            {

                return ((Raw[2] >> 4) & 0x08) > 0;
            }
        }
        public bool BitE2
        {
            get
            {

                return ((Raw[2] >> 4) & 0x04) > 0;
            }
        }
        public bool BitE1
        {
            get
            {

                return ((Raw[2] >> 4) & 0x02) > 0;
            }
        }
        public bool BitE0
        {
            get
            {

                return ((Raw[2] >> 4) & 0x01) > 0;
            }
        }

        public bool BitF3
        {
            get
            {

                return (Raw[2] & 0x08) > 0;
            }
        }
        public bool BitF2
        {
            get
            {

                return (Raw[2] & 0x04) > 0;
            }
        }
        public bool BitF1
        {
            get
            {

                return (Raw[2] & 0x02) > 0;
            }
        }
        public bool BitF0
        {
            get
            {

                return (Raw[2] & 0x01) > 0;
            }
        }

        /// <summary>
        /// Every getter indexes up to Raw[2], so a replacement array must hold at least three bytes
        /// or the getters throw IndexOutOfRangeException.
        /// </summary>
        public byte[] Raw { get; set; } = new byte[3];
    }
}
