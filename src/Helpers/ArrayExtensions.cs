/*
 * Byte-array helpers for serial message handling: finding a byte, cutting subarrays, undoing and
 * applying SLIP escaping, and computing a 16-bit CRC. Every method is a stateless extension on
 * byte[] that returns a new array or list and never modifies its input.
 */
using System.Collections.Generic;
using Crc;

namespace PCComm.Helpers
{
    /// <summary>
    /// Rozszerzenia tablic..
    /// </summary>
    public static class ArrayExtensions
    {

        /// <summary>
        /// Funkcja zwraca index pierwszego napotkanego bajtu w tablicy lub -1
        /// </summary>
        public static int IndexOfFirst(this byte[] array, byte byteToFind)
        {
            // Linear scan from index 0, so the lowest matching index wins; an empty array gives
            // -1.
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == byteToFind)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Funkcja zwraca index wszystkich napotkanych bajtów w tablicy. Zwracana jest lista.
        /// </summary>
        public static List<int> IndexOfAll(this byte[] array, byte byteToFind)
        {
            // Indices are added in ascending order; no match yields an empty list, not null.
            List<int> retval = new List<int>();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == byteToFind)
                {
                    retval.Add(i);
                }
            }
            return retval;
        }

        /// <summary>
        /// Funkcja zwraca podtablicę od indexu do końca tablicy.
        /// </summary>
        public static byte[] SubArray(this byte[] array, int index)
        {
            // Precondition: 0 <= index <= Length. For example, a 5-byte array with index 2 gives
            // its last 3 bytes, and index 5 gives an empty array.
            byte[] subArray = new byte[array.Length - index];
            for (int i = 0; i < array.Length - index; i++)
            {
                subArray[i] = array[i + index];
            }
            return subArray;
        }

        /// <summary>
        /// Funkcja zwraca tablicę z usuniętymi cnt bajtami od początku.
        /// </summary>
        public static byte[] TrimStart(this byte[] array, int cnt)
        {
            // Unlike SubArray, a count at or past the end is accepted and yields an empty array;
            // trimming 2 from {1,2,3} gives {3}.
            if (cnt >= array.Length) return new byte[0];
            byte[] subArray = new byte[array.Length - cnt];
            for (int i = 0; i < array.Length - cnt; i++)
            {
                subArray[i] = array[i + cnt];
            }
            return subArray;
        }

        /// <summary>
        /// Funkcja zwraca podtablicę od indexu i ilości. Jeżeli indeks i ilość wyjdzie poza obszar tablicy zwracana jest tablica FF-ów.
        /// </summary>
        public static byte[] SubArray(this byte[] array, int index, int count)
        {

            byte[] subArray = new byte[count];
            // Out-of-range requests return filler instead of throwing. For a 10-byte array, index
            // 8 with count 4 needs 12 bytes, so four 0xFF bytes come back; index 6 with count 4
            // copies bytes 6 to 9.
            if (array.Length < (index + count))
            {
                for (int i = 0; i < count; i++)
                    subArray[i] = 0xFF;
            }
            else
            {
                for (int i = 0; i < count; i++)
                    subArray[i] = array[index + i];
            }
            return subArray;
        }


        /// <summary>
        /// Funkcja usuwa znaki DB DD i DB DC i zastępuje je DB i C0
        /// </summary>
        public static byte[] CleanSLIPmessage(this byte[] src)
        {
            // Reverses PrepareSLIPmessage: DB DD becomes DB and DB DC becomes C0, and the i++
            // makes each pair consume two input bytes. A DB that is last, or that is followed by
            // any other byte, is copied unchanged. C0 bytes are kept in the output rather than
            // stripped.
            List<byte> result = new List<byte>();
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i] == 0xDB && i + 1 < src.Length)
                {
                    if (src[i + 1] == 0xDD)
                    {
                        result.Add(0xDB);
                        i++;
                        continue;
                    }
                    else
                    if (src[i + 1] == 0xDC)
                    {
                        result.Add(0xC0);
                        i++;
                        continue;
                    }
                }
                result.Add(src[i]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Funkcja zastępuje DB na DB DD i C0 na DB DC
        /// </summary>
        public static byte[] PrepareSLIPmessage(this byte[] src)
        {
            // Escapes the two special SLIP bytes so neither appears raw in the output; for
            // example, {01, C0, DB} becomes {01, DB, DC, DB, DD}. No leading or trailing C0
            // delimiter is added, and the output is at most twice the input length.
            List<byte> result = new List<byte>();
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i] == 0xDB)
                {
                    result.AddRange(new List<byte> { 0xDB, 0xDD });
                    continue;
                }
                else
                    if (src[i] == 0xC0)
                {
                    result.AddRange(new List<byte> { 0xDB, 0xDC });
                    continue;
                }
                else
                    result.Add(src[i]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds a 16-bit CRC with polynomial 0x1021, initial value and final XOR 0xFFFF, and
        /// reflected input and output. The result is returned as two bytes, low byte first, so
        /// 0x1234 gives {0x34, 0x12}. A new Crc object is created on every call.
        /// </summary>
        public static byte[] CRC_IBM_SDLC(this byte[] array)
        {
            Crc.CrcParameters parameters = new CrcParameters(16, 0x1021, 0xffff, 0xffff, true, true);
            Crc.Crc crc = new Crc.Crc(parameters);
            ulong res = crc.CalculateAsNumeric(array);
            return new byte[] { (byte)res, (byte)(res >> 8) };
        }
    }
}
