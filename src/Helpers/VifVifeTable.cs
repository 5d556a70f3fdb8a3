/*
 * Decodes one meter data record into an OmsValue. GetValue tests the VIF against a fixed list, and
 * for VIF 0xFB also the VIFE, to choose unit text, multiplier, description and UnitsType. The raw
 * integer comes from ByteArrayToLong, where the DIF sets the byte count. Unmatched codes and any
 * decoding exception both end in the same "unknown" value with multiplier 0.
 */
using System;

namespace PCComm.Helpers
{
    public static class VifVifeTable
    {
        /// <summary>
        /// Checks run top to bottom and the first match returns, so an unlisted VIF falls through
        /// every test to the final unknown value. The DIF never affects the unit choice: a known
        /// VIF with an unhandled DIF still gets its units, but its Value is 0.
        /// </summary>
        public static OmsValue GetValue(byte DIF, byte VIF, byte? VIFE, byte[] data)
        {
            try
            {
                //Energy
                if (VIF == 0x00) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.000001, "Energy Wh", UnitsType.kWh);
                // Wh codes are reported in kWh, with the multiplier stepping by ten per code. So
                // 0x03 (0.001) turns a count of 123456 into 123.456 kWh, and 0x06 (1.0) takes the
                // count as kWh directly.
                if (VIF == 0x01) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.00001, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x02) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.0001, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x03) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.001, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x04) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.01, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x05) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 0.1, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x06) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 1.0, "Energy Wh", UnitsType.kWh);
                if (VIF == 0x07) return new OmsValue("kWh", ByteArrayToLong(data, DIF), 10.0, "Energy Wh", UnitsType.kWh);
                
                // The J range is likewise scaled to kJ: 0x08 multiplies by 0.001 and 0x0B by 1, so
                // Value 42 under 0x0B is 42 kJ.
                if (VIF == 0x08) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 0.001, "Energy J", UnitsType.kJ);
                if (VIF == 0x09) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 0.01, "Energy J", UnitsType.kJ);
                if (VIF == 0x0A) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 0.1, "Energy J", UnitsType.kJ);
                if (VIF == 0x0B) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 1, "Energy J", UnitsType.kJ);
                if (VIF == 0x0C) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 10, "Energy J", UnitsType.kJ);
                if (VIF == 0x0D) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 100, "Energy J", UnitsType.kJ);
                if (VIF == 0x0E) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 1000, "Energy J", UnitsType.kJ);
                if (VIF == 0x0F) return new OmsValue("kJ", ByteArrayToLong(data, DIF), 10000, "Energy J", UnitsType.kJ);
                

                // VIF 0xFB is tested twice. This block handles VIFE 0, 1, 8 and 9, and any other
                // VIFE falls through to the second 0xFB block in the power section. A null VIFE
                // matches no comparison in either block, so 0xFB without a VIFE ends as unknown.
                if (VIF == 0xFB)
                {
                    if (VIFE == 0) return new OmsValue("MWh", ByteArrayToLong(data, DIF), 0.1, "Energy MWh", UnitsType.MWh);
                    if (VIFE == 1) return new OmsValue("MWh", ByteArrayToLong(data, DIF), 1.0, "Energy MWh", UnitsType.MWh);
                    if (VIFE == 8) return new OmsValue("GJ", ByteArrayToLong(data, DIF), 0.1, "Energy GJ", UnitsType.GJ);
                    if (VIFE == 9) return new OmsValue("GJ", ByteArrayToLong(data, DIF), 1.0, "Energy GJ", UnitsType.GJ);
                }

                //Power
                if (VIF == 0x28) return new OmsValue("W", ByteArrayToLong(data, DIF), 0.001, "Instant power W", UnitsType.W);
                // Power codes keep the unit W and change only the multiplier; 0x2B is 1 W per
                // count and 0x2E is 1000 W per count.
                if (VIF == 0x29) return new OmsValue("W", ByteArrayToLong(data, DIF), 0.01, "Instant power W", UnitsType.W);
                if (VIF == 0x2A) return new OmsValue("W", ByteArrayToLong(data, DIF), 0.1, "Instant power W", UnitsType.W);
                if (VIF == 0x2B) return new OmsValue("W", ByteArrayToLong(data, DIF), 1.0, "Instant power W", UnitsType.W);
                if (VIF == 0x2C) return new OmsValue("W", ByteArrayToLong(data, DIF), 10.0, "Instant power W", UnitsType.W);
                if (VIF == 0x2D) return new OmsValue("W", ByteArrayToLong(data, DIF), 100.0, "Instant power W", UnitsType.W);
                if (VIF == 0x2E) return new OmsValue("W", ByteArrayToLong(data, DIF), 1000.0, "Instant power W", UnitsType.W);
                if (VIF == 0x2F) return new OmsValue("W", ByteArrayToLong(data, DIF), 10000.0, "Instant power W", UnitsType.W);
                // Second check for 0xFB: VIFE 64 and 65 give MW, and 72 and 73 give GJ/h, each at
                // 0.1 or 1.0 per count.
                if (VIF == 0xFB)
                {
                    if (VIFE == 64) return new OmsValue("MW", ByteArrayToLong(data, DIF), 0.1, "instant power MW", UnitsType.MW);
                    if (VIFE == 65) return new OmsValue("MW", ByteArrayToLong(data, DIF), 1.0, "instant power MW", UnitsType.MW);
                    if (VIFE == 72) return new OmsValue("GJ/h", ByteArrayToLong(data, DIF), 0.1, "instant power GJ/h", UnitsType.GJh);
                    if (VIFE == 73) return new OmsValue("GJ/h", ByteArrayToLong(data, DIF), 1.0, "instant power GJ/h", UnitsType.GJh);
                }

                // kJ/h codes follow the same ten-step pattern as the W block, starting at 0.001
                // for 0x30.
                if (VIF == 0x30) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 0.001, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x31) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 0.01, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x32) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 0.1, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x33) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 1.0, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x34) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 10.0, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x35) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 100.0, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x36) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 1000.0, "Instant power kJ/h", UnitsType.kJh);
                if (VIF == 0x37) return new OmsValue("kJ/h", ByteArrayToLong(data, DIF), 10000.0, "Instant power kJ/h", UnitsType.kJh);
                
                //Volume
                if (VIF == 0x10) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.000001, "Volumes m³", UnitsType.m3);
                // Volume codes 0x10–0x17 run from 0.000001 to 10 m³ per count; 0x13 counts 0.001
                // m³, so 2500 becomes 2.5 m³.
                if (VIF == 0x11) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.00001, "Volumes m³", UnitsType.m3);
                if (VIF == 0x12) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.0001, "Volumes m³", UnitsType.m3);
                if (VIF == 0x13) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.001, "Volumes m³", UnitsType.m3);
                if (VIF == 0x14) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.01, "Volumes m³", UnitsType.m3);
                if (VIF == 0x15) return new OmsValue("m³", ByteArrayToLong(data, DIF), 0.1, "Volumes m³", UnitsType.m3);
                if (VIF == 0x16) return new OmsValue("m³", ByteArrayToLong(data, DIF), 1.0, "Volumes m³", UnitsType.m3);
                if (VIF == 0x17) return new OmsValue("m³", ByteArrayToLong(data, DIF), 10.0, "Volumes m³", UnitsType.m3);
                
                // Flow codes 0x38–0x3F are reported in l/h, from 0.001 to 10000 l/h per count.
                if (VIF == 0x38) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 0.001, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x39) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 0.01, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3A) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 0.1, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3B) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 1.0, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3C) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 10.0, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3D) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 100.0, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3E) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 1000.0, "Instant flow l/h", UnitsType.lh);
                if (VIF == 0x3F) return new OmsValue("l/h", ByteArrayToLong(data, DIF), 10000.0, "Instant flow l/h", UnitsType.lh);

                //Temperatures
                if (VIF == 0x59) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.01, "Supply temperature °C", UnitsType.C);
                // Each temperature kind uses three codes, at 0.01, 0.1 and 1 °C. For example, VIF
                // 0x5A with DIF 0x0A and data 15 07 yields Value 715 when read as described at
                // ByteArrayToLong, shown as 71.5 °C. Gaps between the groups, such as 0x5C, are
                // unmapped.
                if (VIF == 0x5A) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.1, "Supply temperature °C", UnitsType.C);
                if (VIF == 0x5B) return new OmsValue("°C", ByteArrayToLong(data, DIF), 1.0, "Supply temperature °C", UnitsType.C);

                if (VIF == 0x5D) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.01, "Return temperature °C", UnitsType.C);
                if (VIF == 0x5E) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.1, "Return temperature °C", UnitsType.C);
                if (VIF == 0x5F) return new OmsValue("°C", ByteArrayToLong(data, DIF), 1.0, "Return temperature °C", UnitsType.C);

                if (VIF == 0x65) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.01, "Ambient temperature °C", UnitsType.C);
                if (VIF == 0x66) return new OmsValue("°C", ByteArrayToLong(data, DIF), 0.1, "Ambient temperature °C", UnitsType.C);
                if (VIF == 0x67) return new OmsValue("°C", ByteArrayToLong(data, DIF), 1.0, "Ambient temperature °C", UnitsType.C);

                //Time
                if (VIF == 0x20) return new OmsValue("Seconds", ByteArrayToLong(data, DIF), 1, "On time", UnitsType.Seconds);
                // Time codes keep multiplier 1 and carry the unit only in Units and Type, so 90
                // under 0x21 stays 90 minutes.
                if (VIF == 0x21) return new OmsValue("Minutes", ByteArrayToLong(data, DIF), 1, "On time", UnitsType.Minutes);
                if (VIF == 0x22) return new OmsValue("Hours", ByteArrayToLong(data, DIF), 1, "On time", UnitsType.Hours);
                if (VIF == 0x23) return new OmsValue("Days", ByteArrayToLong(data, DIF), 1, "On time", UnitsType.Days);

                // The same four units repeat here for operating time, distinguished from on time
                // only by Description.
                if (VIF == 0x24) return new OmsValue("Seconds", ByteArrayToLong(data, DIF), 1, "Operating time", UnitsType.Seconds);
                if (VIF == 0x25) return new OmsValue("Minutes", ByteArrayToLong(data, DIF), 1, "Operating time", UnitsType.Minutes);
                if (VIF == 0x26) return new OmsValue("Hours", ByteArrayToLong(data, DIF), 1, "Operating time", UnitsType.Hours);
                if (VIF == 0x27) return new OmsValue("Days", ByteArrayToLong(data, DIF), 1, "Operating time", UnitsType.Days);

                //HKA

                if (VIF == 0x6E) return new OmsValue("units", ByteArrayToLong(data, DIF), 1, "Units for HCA (allocators)", UnitsType.Units);
            }
            catch (Exception ex)
            {
                // Any exception from ByteArrayToLong, such as too few bytes for the DIF or text
                // the parse rejects, is logged with the record's bytes. Control then falls through
                // to the unknown value.
                Console.WriteLine("problem with data: " + Converters.ByteToHex(data) + " err: " + ex.ToString());
            }
            // Shared fallback: with Multiplier 0 it prints as 0, and with UnitsType.Undefined it
            // makes ToStringGJ and StringGJwithUnits throw.
            return new OmsValue("unknown", 0, 0, "unknown", UnitsType.Undefined);

        }

        /// <summary>
        /// Takes the first two, three or four bytes of array and reverses them so the last is most
        /// significant. It turns them into text with Converters.ByteToHexWithoutSpace and parses
        /// that text as a base-10 Int64. If that text is the bytes' two-digit hex forms, each byte
        /// supplies two decimal digits: 56 34 12 00 becomes "00123456", i.e. 123456, while a byte
        /// such as 0x1A makes the parse throw.
        /// </summary>
        private static long ByteArrayToLong(byte[] array, byte DIF)
        {
            // DIF 0x0C and 0x8C both take four bytes.
            if (DIF == 0x0C || DIF == 0x8C)
            {
                return Convert.ToInt64(Converters.ByteToHexWithoutSpace(new[] { array[3], array[2], array[1], array[0] }));
            }
            else if (DIF == 0x0B)
            {
                // DIF 0x0B takes three bytes.
                return Convert.ToInt64(Converters.ByteToHexWithoutSpace(new[] { array[2], array[1], array[0] }));
            }
            else if (DIF == 0x0A)
            {
                // DIF 0x0A takes two bytes.
                return Convert.ToInt64(Converters.ByteToHexWithoutSpace(new[] { array[1], array[0] }));
            }
            // Any other DIF yields 0 without reading array.
            return 0;
        }
    }
}
