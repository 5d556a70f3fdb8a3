/*
 * Static helpers for raw packets: sorting a packet into a reading type by fixed header and field
 * bytes, turning hex text into bytes and back, slicing and resizing arrays, unpacking a four-byte
 * packed date, and rewriting a pipe-separated log line as a quoted ^SCDATA line. The methods do
 * not call one another. RAW_to_C2 is the only one with state: it reads and advances the shared
 * static C2_counter, so converted lines are numbered in sequence for the life of the process.
 */
using System;
using PCComm.Models;
using System.Text;


namespace PCComm
{
    public static class Converters
    {
        //Static Converters

        public static ReadingType GetType(byte[] pojedynczy_pakiet)                                                         //Get reading type
        {


            // The tests run top to bottom and the first match wins; anything unmatched is Unknown.
            // Each test checks the length before it indexes, so short packets fall through instead
            // of throwing. The first six tests share bytes 3 and 2 (9 and 0xB4) and differ by byte
            // 8, so at most one of them can match. HydrocalM4 tests byte 13 instead of byte 10 and
            // so needs more than 13 bytes, and Amber reads only bytes 1 to 3.
            if (pojedynczy_pakiet.Length > 10 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && pojedynczy_pakiet[9] == 4 && (pojedynczy_pakiet[8] == 4 || pojedynczy_pakiet[8] == 6 || pojedynczy_pakiet[8] == 7 || pojedynczy_pakiet[8] == 8) && (pojedynczy_pakiet[10] == 0x7A || pojedynczy_pakiet[10] == 0x78))
                return ReadingType.Hydrocal;


            else if (pojedynczy_pakiet.Length > 10 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && pojedynczy_pakiet[9] == 7 && (pojedynczy_pakiet[8] == 9) && (pojedynczy_pakiet[10] == 0x7A || pojedynczy_pakiet[10] == 0x78))
                return ReadingType.TXE;

            else if (pojedynczy_pakiet.Length > 10 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && (pojedynczy_pakiet[9] == 0 || pojedynczy_pakiet[9] == 4 || pojedynczy_pakiet[9] == 7 || pojedynczy_pakiet[9] == 2 || pojedynczy_pakiet[9] == 3) && (pojedynczy_pakiet[8] == 0x12) && (pojedynczy_pakiet[10] == 0x7A || pojedynczy_pakiet[10] == 0x78))
                return ReadingType.TXEOMS;

            else if (pojedynczy_pakiet.Length > 10 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && pojedynczy_pakiet[9] == 13 && (pojedynczy_pakiet[8] == 17) && (pojedynczy_pakiet[10] == 0x7A || pojedynczy_pakiet[10] == 0x78))
                return ReadingType.Hydrosonis;

            else if (pojedynczy_pakiet.Length > 10 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && pojedynczy_pakiet[9] == 13 && (pojedynczy_pakiet[8] == 11 || pojedynczy_pakiet[8] == 12 || pojedynczy_pakiet[8] == 13) && (pojedynczy_pakiet[10] == 0x7A || pojedynczy_pakiet[10] == 0x78))
                return ReadingType.HydrosplitM3;

            else if (pojedynczy_pakiet.Length > 13 && pojedynczy_pakiet[3] == 9 && pojedynczy_pakiet[2] == 0xB4 && pojedynczy_pakiet[9] == 13 && (pojedynczy_pakiet[8] == 26) && (pojedynczy_pakiet[13] == 0x7A))
                return ReadingType.HydrocalM4;


            else if (pojedynczy_pakiet.Length > 9 && pojedynczy_pakiet[3] == 0x32 && pojedynczy_pakiet[2] == 0xA7 && pojedynczy_pakiet[9] == 04)
                return ReadingType.Hydrosonis_ULC_Landis;


            else if (pojedynczy_pakiet.Length > 9 && pojedynczy_pakiet[3] == 0x2C && pojedynczy_pakiet[2] == 0x2D && (pojedynczy_pakiet[9] == 04 || pojedynczy_pakiet[9] == 12 || pojedynczy_pakiet[9] == 13))
                return ReadingType.Kamstrup;

            else if (pojedynczy_pakiet.Length > 3 && pojedynczy_pakiet[3] == 0x5 && pojedynczy_pakiet[2] == 0xA2 && pojedynczy_pakiet[1] == 68)
                return ReadingType.Amber;
            else
                return ReadingType.Unknown;
        }
        /// <summary>
        /// Always returns 64 flags, least significant bit first, so index i is bit i. For example,
        /// value 5 gives true, false, true, then 61 false.
        /// </summary>
        public static bool[] GetBitsBoolArray(ulong value)
        {
            {
                System.Collections.Generic.List<bool> result = new System.Collections.Generic.List<bool>();
                for (int i = 0; i < 64; i++)
                {
                    result.Add((((value >> i) & 1) == 1));
                }
                return result.ToArray();
            }
        }
        /// <summary>
        /// Needs at least six '|'-separated fields, or indexing tokens[5] throws. Field 4 gives the
        /// timestamp and field 5, less its first two characters, is copied inside the quotes. The
        /// result has the form ^SCDATA: "WMBUS",&lt;seconds since
        /// 1970&gt;,&lt;counter&gt;,-71,33,"&lt;data&gt;".
        /// </summary>
        public static string RAW_to_C2(string raw)
        {
            StringBuilder res = new StringBuilder();
            string[] tokens = raw.Split('|');
            StringBuilder bytes = new StringBuilder(tokens[5].Trim());
            bytes.Remove(0, 2);
            DateTime date_time = DateTime.Now;
            DateTime.TryParse(tokens[4].Trim(), out date_time);
            int unix_time = (int)date_time.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            res.Append("^SCDATA: \"WMBUS\",");
            res.Append(unix_time.ToString());
            res.Append(",");
            // Post-increment writes the current value and then advances the shared counter, so the
            // first call writes 1 and the next writes 2.
            res.Append(C2_counter++);
            res.Append(",-71,33,\"");
            res.Append(bytes.ToString());
            res.Append("\"");

            return res.ToString();
        }

        public static long C2_counter = 1;

        /// <summary>
        /// Spaces are removed first, so "0A FF" and "0AFF" both give { 0x0A, 0xFF }. Each remaining
        /// pair of characters is parsed as one base-16 byte.
        /// </summary>
        public static byte[] HexToByte(string msg)                                                                              //Method for hex-byte conversion
        {
            msg = msg.Replace(" ", "");
            byte[] comBuffer = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
                comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);
            return comBuffer;
        }
        public static string ByteToHex(byte[] comByte)                                                                          //Method for byte-hex conversion
        {
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            return builder.ToString().ToUpper();
        }
        public static string ByteToHexWithoutSpace(this byte[] comByte)                                                            //Method for byte-hex conversion
        {
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(2, ' '));
            return builder.ToString().ToUpper();
        }

        /// <summary>
        /// Returns a new array of the same element type. The first min(old, new) elements are
        /// copied and any extra slots keep their default value; for example, resizing 5 elements to
        /// 3 keeps the first 3.
        /// </summary>
        public static Array ResizeArray(Array oldArray, int newSize)
        {
            int oldSize = oldArray.Length;
            Type elementType = oldArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(elementType, newSize);
            int preserveLength = Math.Min(oldSize, newSize);
            if (preserveLength > 0)
                Array.Copy(oldArray, newArray, preserveLength);
            return newArray;
        }

        public static byte[] subArray(this byte[] tablica, int index, int count)
        {
            byte[] result = new byte[count];
            // If the range runs past the end, the result is all 0xFF rather than a partial copy.
            // For example, with a length of 10, index 8 and count 4, the range ends at 12, which
            // is past 10, so the result is four 0xFF bytes.
            if (tablica.Length < (index + count))
            {
                for (int i = 0; i < count; i++)
                    result[i] = 0xFF;
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    result[i] = tablica[index + i];
                }
            }
            return result;
        }

        public static DateTime DataCzas_13757_TypeF_hydrosonis_ULC(byte b1, byte b2, byte b3, byte b4)
        {
            byte sekundy = (byte)((b1 & 0x3F));
            byte minuty = (byte)((b2 & 0x1F));
            byte dzien = (byte)((b3 & 0x1F));
            byte miesiac = (byte)((b4 & 0x0F));
            // The year is 2000, plus b3 bits 5 to 7, plus b4's high nibble times 8, plus b2 bits 5
            // to 6 times 100. For example, b1=0x1E, b2=0x0A, b3=0xF5 and b4=0x23 give day 21,
            // month 3 and year 2000+7+16=2023.
            ushort rok = (ushort)(((b3 & 0xE0) >> 5) + ((b4 & 0xF0) >> 1) + 2000 + (((b2 & 0x60) >> 5) * 100));
            // Out-of-range fields fall back to 0 or 1 and the year is held to 2000–2200. A day
            // past the month's end, such as 30 February, falls back to 1.
            if (sekundy > 59) sekundy = 00; if (minuty > 23) minuty = 00; if (dzien < 1) dzien = 01;
            if (dzien > 31) dzien = 01; if (miesiac < 1) miesiac = 01; if (miesiac > 12) miesiac = 01;
            if (rok < 2000) rok = 2000; if (rok > 2200) rok = 2200;
            if (dzien > DateTime.DaysInMonth(rok, miesiac)) dzien = 01;
            // The argument order puts minuty in the hour slot and sekundy in the minute slot, and
            // seconds are always zero. The example above gives 21 March 2023 10:30:00.
            return new DateTime(rok, miesiac, dzien, minuty, sekundy, 00);
        }
    }
}
