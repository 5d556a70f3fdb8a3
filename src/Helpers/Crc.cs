/*
 * Computes a CRC of up to 64 bits, one input bit at a time. CrcParameters holds the width,
 * polynomial, initial value, final XOR and the two reflection flags. Crc takes them in its
 * constructor and derives a width mask once. CalculateAsNumeric then runs each byte array through
 * a shift register kept within that mask.
 */
namespace Crc
{
    /// <summary>
    /// Parametry CRC (model Rocksofta): szerokość, wielomian, wartość początkowa, XOR na końcu, odbicie wejścia i wyniku.
    /// </summary>
    public class CrcParameters
    {
        public int Width { get; }
        public ulong Polynom { get; }
        public ulong Init { get; }
        public ulong XorOut { get; }
        public bool RefIn { get; }
        public bool RefOut { get; }

        public CrcParameters(int width, ulong polynom, ulong init, ulong xorOut, bool refIn, bool refOut)
        {
            Width = width;
            Polynom = polynom;
            Init = init;
            XorOut = xorOut;
            RefIn = refIn;
            RefOut = refOut;
        }
    }

    /// <summary>
    /// CRC liczone bit po bicie według podanych parametrów.
    /// </summary>
    public class Crc
    {
        private readonly CrcParameters parameters;
        private readonly ulong mask;

        public Crc(CrcParameters parameters)
        {
            this.parameters = parameters;
            // A width of 64 needs all ones written out. C# masks a ulong shift count to six bits,
            // so 1UL << 64 would give 1 and the mask would be 0. Width 16 gives 0xFFFF.
            mask = parameters.Width >= 64 ? ulong.MaxValue : (1UL << parameters.Width) - 1;
        }

        public ulong CalculateAsNumeric(byte[] data)
        {
            ulong topBit = 1UL << (parameters.Width - 1);
            ulong crc = parameters.Init & mask;
            foreach (byte b in data)
            {
                ulong value = parameters.RefIn ? Reflect(b, 8) : b;
                for (int i = 7; i >= 0; i--)
                {
                    bool bit = ((value >> i) & 1) != 0;
                    bool top = (crc & topBit) != 0;
                    crc = (crc << 1) & mask;
                    // Each data bit, most significant first, is compared with the bit shifted out
                    // of the top. When they differ the polynomial is XORed in, so Polynom is given
                    // without its top term.
                    if (bit ^ top) crc ^= parameters.Polynom;
                }
            }
            // The register is reflected before XorOut is applied, and the final mask keeps a wide
            // XorOut from leaking above Width.
            if (parameters.RefOut) crc = Reflect(crc, parameters.Width);
            return (crc ^ parameters.XorOut) & mask;
        }

        private static ulong Reflect(ulong value, int width)
        {
            ulong result = 0;
            for (int i = 0; i < width; i++)
                if (((value >> i) & 1) != 0) result |= 1UL << (width - 1 - i);
            return result;
        }
    }
}
