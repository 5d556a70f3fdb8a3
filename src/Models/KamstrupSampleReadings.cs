/*
 * Holds sample readings as text made of two-digit hex bytes separated by spaces.
 */
namespace PCComm.Models
{
    public static class KamstrupSampleReadings
    {
        /// <summary>
        /// These are public static fields that are neither const nor readonly, so any code can
        /// reassign them and every later reader sees the change.
        /// </summary>
        public static string reading1 = "04 0F 00 00 00 00 04 14 00 00 00 00 04 FF 22 00 00 00 00 04 3B 00 00 00 00 02 59 5F 0D 02 5D 74 0C 04 2D 00 00 00 00 02 6C 90 26 04 22 A5 02 00 00 42 6C 81 26 44 0F 00 00 00 80 44 14 00 00 00 80 54 3B 00 00 00 80 2F 2F 2F 2F 2F 2F 2F";
        public static string reading2 = "04 FB 08 00 00 00 00 04 15 00 00 00 00 04 FF 22 00 00 00 00 04 3C 00 00 00 00 02 59 41 09 02 5D 40 09 04 2E 00 00 00 00 02 6C 90 26 04 22 A5 02 00 00 42 6C 81 26 44 FB 08 00 00 00 00 44 15 00 00 00 00 54 3C 00 00 00 00 2F 2F 2F 2F 2F";
        public static string reading3 = "02 FD 3C 84 03 0D FD 0C 08 33 20 4E 45 47 20 43 4D 2F 2F 2F 2F 2F 2F 2F 2F 2F 2F 2F 2F 2F";
        public static string reading4 = "04 FB 08 00 00 00 00 04 15 00 00 00 00 04 FF 22 00 00 00 00 04 3C 00 00 00 00 02 59 DC 09 02 5D D8 09 04 2E 00 00 00 00 02 6C 90 26 04 22 A6 02 00 00 42 6C 81 26 44 FB 08 00 00 00 00 44 15 00 00 00 00 54 3C 00 00 00 00 2F 2F 2F 2F 2F";
        public static string reading5 = "04 FB 08 00 00 00 00 04 15 00 00 00 00 04 FF 22 00 00 00 00 04 3C 00 00 00 00 02 59 E2 09 02 5D E6 09 04 2E 00 00 00 00 02 6C 90 26 04 22 A7 02 00 00 42 6C 81 26 44 FB 08 00 00 00 00 44 15 00 00 00 00 54 3C 00 00 00 00 2F 2F 2F 2F 2F";
        public static string reading6 = "04 0F 00 00 00 00 04 14 00 00 00 00 04 FF 22 00 00 00 00 04 3B 00 00 00 00 02 59 CB 09 02 5D C9 09 04 2D 00 00 00 00 02 6C 90 26 04 22 A7 02 00 00 42 6C 81 26 44 0F 00 00 00 80 44 14 00 00 00 80 54 3B 00 00 00 80 2F 2F 2F 2F 2F 2F 2F";
        public static string readingM303fromDoc = "54 44 2D 2C 06 02 60 82 40 04 8D 20 A6 88 08 0E 20 05 FC 08 9D C8 4D 0E 56 B4 7F E1 E3 E8 C5 5B 16 68 B2 66 4B C9 2E 16 91 1C 18 B9 22 E0 CD 11 BF F9 79 DB 06 9E E7 94 7C B0 F7 D6 03 C7 97 BF B6 AE 24 68 FC 05 97 D5 8B A0 8F 25 7C A9 17 9C D9 C4 77 38 FD";
    }
}
