/*
 * Decodes one radio telegram from a heat meter into nullable measurement properties. The
 * constructor takes the radio number from header bytes. If the low nibble of byte 14 is set, it
 * decrypts the payload that starts at index 15. It then cuts the payload into records by their DIF
 * and VIF lengths and hands each record to AssignData. The DIFsize and VIFsize fields carry each
 * record's lengths from the splitting loop into AssignData and BinByteArrayToDouble. Values not
 * found in any record stay null.
 */
using System;
using System.CodeDom;

namespace PCComm.Models
{
    /// <summary>
    /// The constructor fills the properties record by record, so when two records map to the same
    /// property, the later record wins.
    /// </summary>
    public class KamstrupHeatmeterReading
    {
        /// <summary>
        /// Stays null unless a record with VIF bytes 0xFF 0x22 is decoded.
        /// </summary>
        public KamstrupInfobits InfoBits { get; set; }
        public double? PowerActual { get; set; }

        public string RadioNo { get; set; }

        public DateTime ReceiveDate { get; set; }

        public bool Encrypted { get; set; }
        public bool DecryptionSuccess { get; set; }

        /// <summary>
        /// Several AssignData branches set EnergyE1, scaled to GJ or to kWh, and each of them also
        /// writes EnergyE1Units.
        /// </summary>
        public double? EnergyE1 { get; set; }
        public double? EnergyE1MonthLog { get; set; }
        public string EnergyE1Units {get; set; }

        public double? CoolingEnergyE3 { get; set; }
        public double? CoolingEnergyE3MonthLog {get; set; }

        public double? FlowV1 { get; set; }
        public String FlowV1Units { get; set; }
        public double? FlowV1MaxMonth { get; set; }

        public double? VolumeV1 { get; set; }
        public string VolumeUnits { get; set; }

        public double? FlowTemperature { get; set; }
        public double? ReturnTemperature { get; set; }

        /// <summary>
        /// Filled from volume records according to the storage bits of the first DIF byte and, for
        /// the second and third logs, the DIF length.
        /// </summary>
        public double? VolumeV1MonthLog1 {get; set; }
        public double? VolumeV1MonthLog2 {get; set; }
        public double? VolumeV1MonthLog3 {get; set; }


        /// <summary>
        /// Byte counts of the current record's DIF and VIF parts. The splitting loop sets them
        /// before each AssignData call. AssignData finds the VIF at data[DIFsize] and the value at
        /// DIFsize + VIFsize.
        /// </summary>
        int DIFsize;
        int VIFsize;

        /// <summary>
        /// receiveDate is stored as given. key is used only when byte 14 marks the telegram as
        /// encrypted.
        /// </summary>
        public KamstrupHeatmeterReading(byte[] reading, byte[] key, DateTime receiveDate)
        {
            // Fifteen bytes are needed because the header is read up to index 14 and the payload
            // begins at index 15.
            if (reading == null || reading.Length < 15)
            {
                throw new ArgumentException("Reading is too short.", nameof(reading));
            }

            // Passes bytes 7, 6, 5 and 4 in that order, so the byte at index 7 leads the radio
            // number text.
            RadioNo = Converters.ByteToHexWithoutSpace(new[] { reading[7], reading[6], reading[5], reading[4] });

            ReceiveDate = receiveDate;

            Encrypted = false;
            DecryptionSuccess = false;

            // Any nonzero low nibble of byte 14 counts as encrypted. With 0x0 the payload is
            // parsed as it stands.
            if ((reading[14] & 0xF) != 0x00)
            {
                // Encrypted
                Encrypted = true;
            }
            byte[] Data;
            if (Encrypted)
            {
                // Decrypts the payload after the 15-byte header, using byte 11, the four bytes
                // from index 4, bytes 8 and 9, and the key.
                Data = Decryption.DecodeAES128(Converters.subArray(reading, 15, reading.Length - 15), reading[11], Converters.subArray(reading, 4, 4), reading[8], reading[9], key, Decryption.Manufacturer.Kamstrup).Decoded;
                // Success requires the decrypted data to begin with 0x2F 0x2F. Otherwise the data
                // is never parsed and every measurement stays null.
                DecryptionSuccess = (Data != null) && (Data.Length >= 2) && (Data[0] == 0x2F) && (Data[1] == 0x2F);
                if (DecryptionSuccess)
                {
                    // Drops the two 0x2F check bytes so the record loop starts at the first DIF
                    // byte.
                    Data = Converters.subArray(Data, 2, Data.Length - 2);
                }
            }
            else
            {
                Data = Converters.subArray(reading, 15, reading.Length - 15);
            }


            // Runs for plain telegrams and for decrypted ones that passed the check. After a
            // failed decryption Data may be null, and this guard keeps it from being read.
            if ((!Encrypted) || DecryptionSuccess)
            {

                // split the messages
                int MessageSize;
                byte[] Message;

                // Records are consumed from the front. A leading 0x2F ends parsing, so fill bytes
                // after the last record are never treated as a record.
                while ((Data.Length != 0) && (Data[0] != 0x2F))
                {

                    MessageSize = 0;
                    DIFsize = 1;
                    VIFsize = 1;
                    // A 0x0F DIF gets a fixed size of 4 bytes and no VIF. AssignData still
                    // receives this record and reads data[1] as its VIF position.
                    if (Data[0] == 0x0F)
                    {
                        // manufacturer data, ignore them (or follows too many info data and go out of reading[]?)
                        DIFsize = 1;
                        VIFsize = 0;
                        MessageSize = 4;
                    }
                    else
                    {
                        // Counts DIF bytes: each byte with bit 0x80 set is followed by one more.
                        // For example, 0x84 0x01 gives DIFsize 2. The length check stops the count
                        // at the end of Data.
                        while ((DIFsize < Data.Length) && ((Data[DIFsize - 1] & 0x80) != 0))
                        {
                            DIFsize += 1;
                        }

                        // Counts VIF bytes the same way, starting at the byte after the DIF. For
                        // example, 0xFB 0x08 gives VIFsize 2.
                        while ((DIFsize + VIFsize <= Data.Length) && ((Data[DIFsize + VIFsize - 1] & 0x80) != 0))
                        {
                            VIFsize += 1;
                        }

                        // The low nibble of the first DIF byte gives the value length. For
                        // example, DIF 0x84 0x01 with VIF 0x13 has code 4, giving 4 + 1 + 2 = 7
                        // bytes. Codes 5 and 0x0C also take 4 value bytes, and code 7 takes 8.
                        switch (Data[0] & 0x0F)
                        {
                            case 0x01: MessageSize = (1 + VIFsize + DIFsize); break;
                            case 0x02: MessageSize = (2 + VIFsize + DIFsize); break;
                            case 0x03: MessageSize = (3 + VIFsize + DIFsize); break;
                            case 0x04: MessageSize = (4 + VIFsize + DIFsize); break;
                            case 0x05: MessageSize = (4 + VIFsize + DIFsize); break;
                            case 0x06: MessageSize = (6 + VIFsize + DIFsize); break;
                            case 0x07: MessageSize = (8 + VIFsize + DIFsize); break;
                            case 0x0C: MessageSize = (4 + VIFsize + DIFsize); break;
                            case 0x0B: MessageSize = (3 + VIFsize + DIFsize); break;
                        }
                    } // else

                    // A code not covered by the switch leaves MessageSize at 0. Parsing then stops
                    // because the record's length is unknown, but records already decoded keep
                    // their values.
                    if (MessageSize == 0)
                    {
                        // unprocessed meaasage type, exit;
                        break;

                    }
                    // A record longer than the data that remains stops parsing instead of reading
                    // past the end.
                    if (MessageSize > Data.Length)
                    {
                        // truncated message, exit;
                        break;
                    }
                    // Data is rebuilt without the consumed record on each pass, which is how the
                    // loop reaches an empty Data and ends.
                    Message = Converters.subArray(Data, 0, MessageSize);
                    Data = Converters.subArray(Data, MessageSize, Data.Length - MessageSize);
                    AssignData(Message);

                } // while
            } //data decrypted
        }

        /// <summary>
        /// Decodes one record whose DIF and VIF lengths are in DIFsize and VIFsize. The VIF byte at
        /// data[DIFsize] and the storage bits of data[0] choose the target property. The value is
        /// the tail of the record after DIFsize + VIFsize bytes.
        /// </summary>
        private void AssignData(byte[] data)
        {
            Console.WriteLine("\nData part for processing: " + Converters.ByteToHex(data));

            // The empty catch discards any exception, such as an index past the end of a short
            // record. The constructor then goes on with the next record.
            try
            {

                int DifE;
                double? eValue;
                double exp;
                double? tmpo;
                double? val;

                // Bit 0x80 clear in the first VIF byte means a single VIF byte, matched below
                // against masked ranges. The branch order matters because some ranges overlap:
                // 0x14 to 0x17 also pass the later 0x78 test for 0x10.
                if ((data[DIFsize] & 0x80) == 0x00)
                {
                    // no further DIFE
                    if ((data[DIFsize] & 0x78) == 0x08)
                    {
                        // E1
                        DifE = data[DIFsize] & 0x07;
                        // A null value, from an unsupported width, an unreadable BCD or
                        // int.MinValue, returns without touching any property.
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }

                        // Scales by 10 to the power of the low three VIF bits, then divides by
                        // 10^9. For example, VIF 0x0E with raw 1234 gives 1234 * 10^6 / 10^9 =
                        // 1.234 GJ.
                        val = eValue * Math.Pow(10, DifE); // value in MJ or MWh
                        val = (double?)val / 1000000000;// in GJ
                        // Bit 0x40 set in the first DIF byte sends the value to the month log
                        // property instead of the current one. The later energy, flow and cooling
                        // branches use the same test.
                        if ((data[0] & 0x40) == 0x00)
                        {
                            Console.WriteLine("assigned {0} to EnergyE1", val);
                            EnergyE1 = val;
                        }
                        else
                        {
                            Console.WriteLine("assigned {0} to EnergyE1MonthLog", val);
                            EnergyE1MonthLog = val;
                        }

                        EnergyE1Units = "GJ";
                        Console.WriteLine("Units: GJ");

                    }
                    else if ((data[DIFsize] & 0x78) == 0x00)
                    {
                        // E2
                        DifE = (data[DIFsize] & 0x07) - 3;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }

                        // The exponent is the low three bits minus 3, and the result is then
                        // divided by 1000. For example, VIF 0x03 with raw 5000 gives 5000 / 1000 =
                        // 5 kWh.
                        val = eValue * Math.Pow(10, DifE); // value in Wh
                        val = (double?)val / 1000; // in kWh
                        if ((data[0] & 0x40) == 0x00)
                        {
                            Console.WriteLine("assigned {0} to EnergyE1", val);
                            EnergyE1 = val;
                        }
                        else
                        {
                            Console.WriteLine("assigned {0} to EnergyE1MonthLog", val);
                            EnergyE1MonthLog = val;
                        }

                        EnergyE1Units = "kWh";
                        Console.WriteLine("Units: kWh");

                    }
                    else if ((data[DIFsize] & 0x7C) == 0x14)
                    {
                        // V1
                        DifE = (data[DIFsize] & 0x07) - 6;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }

                        // The exponent is the low bits minus 6, and the result is rounded to 3
                        // decimals. For example, VIF 0x14 with raw 12345 gives 12345 * 10^-2 =
                        // 123.45 m³.
                        eValue = (double?)Math.Round((double)(eValue * Math.Pow(10, DifE)), 3); //m³
                        // The whole high nibble of the first DIF byte picks the target: 0x00 for
                        // the current value, 0x40 for the first log, and 0x80 for the second or
                        // third log depending on DIF length. Any other nibble only sets
                        // VolumeUnits.
                        if ((data[0] & 0xF0) == 0x00)
                        {
                            Console.WriteLine("assigned {0} to VolumeV1", eValue);
                            VolumeV1 = eValue;

                        }
                        else if ((data[0] & 0xF0) == 0x40)
                        {
                            Console.WriteLine("assigned {0} to VolumeV1MonthLog1", eValue);
                            VolumeV1MonthLog1 = eValue;

                        }
                        else if ((data[0] & 0xF0) == 0x80)
                        {
                            // aj drv, aj priemerne, uz netusim priemerne za rok - 13 mesiacov
                            if (DIFsize == 2)
                            {
                                Console.WriteLine("assigned {0} to VolumeV1MonthLog2", eValue);
                                VolumeV1MonthLog2 = eValue;

                            }
                            else if (DIFsize == 3)
                            {
                                Console.WriteLine("assigned {0} to VolumeV1MonthLog3", eValue);
                                VolumeV1MonthLog3 = eValue;
                            }

                        }

                        VolumeUnits = "m³";

                    }
                    else if ((data[DIFsize] & 0x78) == 0x38)
                    {
                        // V1 flow 15m3
                        DifE = (data[DIFsize] & 0x07) - 6;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }

                        // Covers VIF 0x38 to 0x3F. The exponent is the low bits minus 6, so VIF
                        // 0x3B with raw 1500 gives 1500 * 10^-3 = 1.5, with no rounding.
                        val = eValue * Math.Pow(10, DifE); // m³/s
                        if ((data[0] & 0x40) == 0x00)
                        {
                            Console.WriteLine("assigned {0} to FlowV1", val);
                            FlowV1 = val;

                        }
                        else
                        {
                            Console.WriteLine("assigned {0} to FlowV1MaxMonth", val);
                            FlowV1MaxMonth = val;

                        }

                        FlowV1Units = "m³/h";

                    }
                    else if ((data[DIFsize] & 0x78) == 0x10)
                    {
                        // V2
                        DifE = (data[DIFsize] & 0x07) - 6;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }
                        // Reached only for VIF 0x10 to 0x13, because 0x14 to 0x17 matched the
                        // earlier branch. For example, VIF 0x13 with raw 12345 gives 12.345 m³,
                        // stored in the same VolumeV1 properties.
                        eValue = (double?)Math.Round((double)(eValue * Math.Pow(10, DifE)), 3); // m³

                        // Unlike the branch above, the third case tests only bit 0x80 of the first
                        // DIF byte. High nibbles 0x80 to 0xF0 therefore all go to the second or
                        // third log.
                        if ((data[0] & 0xF0) == 0x00)
                        {
                            Console.WriteLine("assigned {0} to VolumeV1", eValue);
                            VolumeV1 = eValue;

                        }
                        else if ((data[0] & 0xF0) == 0x40)
                        {
                            Console.WriteLine("assigned {0} to VolumeV1MonthLog1", eValue);
                            VolumeV1MonthLog1 = eValue;

                        }
                        else if ((data[0] & 0x80) == 0x80)
                        {
                            //npriemerne, alebo 13 mesiacov dozadu
                            if (DIFsize == 2)
                            {
                                Console.WriteLine("assigned {0} to VolumeV1MonthLog2", eValue);
                                VolumeV1MonthLog2 = eValue;

                            }
                            else if (DIFsize == 3)
                            {
                                Console.WriteLine("assigned {0} to VolumeV1MonthLog3", eValue);
                                VolumeV1MonthLog3 = eValue;


                            }

                        }

                        Console.WriteLine("Volume units: m³");
                        VolumeUnits = "m³";

                    }
                    else if ((data[DIFsize] & 0x7C) == 0x58)
                    {
                        // flow temp
                        DifE = (data[DIFsize] & 0x03) - 3;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }
                        // Covers VIF 0x58 to 0x5B. The exponent uses only the low two bits minus
                        // 3, so VIF 0x59 with raw 3456 gives 34.56 °C.
                        tmpo = eValue * Math.Pow(10, DifE); // °C
                        Console.WriteLine("assigned {0} to FlowTemperature", tmpo);
                        FlowTemperature = tmpo;


                    }
                    else if ((data[DIFsize] & 0x7C) == 0x5C)
                    {
                        // return temp
                        DifE = (data[DIFsize] & 0x03) - 3;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }
                        // Uses the same scaling as the flow temperature, for VIF 0x5C to 0x5F.
                        tmpo = eValue * Math.Pow(10, DifE); // °C
                        Console.WriteLine("assigned {0} to ReturnTemperature", tmpo);
                        ReturnTemperature = tmpo;

                    }
                    else if ((data[DIFsize] & 0x78) == 0x28)
                    {
                        // power
                        DifE = (data[DIFsize] & 0x07) - 7;
                        eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                        if (eValue == null)
                        {
                            return;
                        }
                        // Covers VIF 0x28 to 0x2F. The exponent is the low bits minus 7, so VIF
                        // 0x2D with raw 150 gives 150 * 10^-2 = 1.5.
                        tmpo = eValue * Math.Pow(10, DifE);
                        Console.WriteLine("assigned {0} to PowerActual", tmpo);
                        PowerActual = tmpo;

                    }
                    else if ((data[DIFsize] & 0x7C) == 0x20)
                    {
                        // on time
                        Console.WriteLine("Duration of meter power up - unassigned");

                    }
                    else
                    {
                        // A record matching no range is only logged, and the constructor's loop
                        // moves on to the next record.
                        Console.WriteLine("Unprocessed");
                    } //no additional dige
                }
                else
                {
                    // there is an DIFE following
                    if (data[DIFsize] == 0xFF)
                    {
                        // manufacturer specific data
                        if (data[DIFsize + 1] == 0x22)
                        {
                            // Indexes 3 and 4 fit a record with one DIF byte and VIF 0xFF 0x22,
                            // where they are the first two value bytes. The byte at index 4
                            // becomes the high byte.
                            InfoBits = new KamstrupInfobits(data[4], data[3]);
                            Console.WriteLine("assigned {0} to InfoBits", InfoBits.ToString());
                            return;
                        }
                        else if (data[DIFsize + 1] == 0x07)
                        {
                            // Records with VIF 0xFF 0x07 or 0xFF 0x08 are decoded and logged but
                            // not stored.
                            eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                            if (eValue == null)
                            {
                                return;
                            }
                            Console.WriteLine("E8 = {0} - unassigned", eValue);
                            return;
                        }
                        else if (data[DIFsize + 1] == 0x08)
                        {
                            eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                            if (eValue == null)
                            {
                                return;
                            }
                            Console.WriteLine("E9 = {0} - unassigned", eValue);
                            return;
                        }
                    }
                    else if (data[DIFsize] == 0xFB)
                    {
                        // value data block
                        // energy E1 in GJ
                        if (data[DIFsize + 1] == 0x08)
                        {
                            // (0x08 & 1) - 1 is -1 here, so raw 12345 becomes 1234.5 GJ after
                            // rounding to one decimal.
                            DifE = (data[DIFsize + 1] & 0x01) - 1;
                            eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                            if (eValue == null)
                            {
                                return;
                            }
                            eValue = (double?)Math.Round((double)(eValue * Math.Pow(10, DifE)), 1); // GJ
                            if ((data[0] & 0x40) == 0x00)
                            {
                                Console.WriteLine("assigned {0} to EnergyE1", eValue);
                                EnergyE1 = eValue;

                            }
                            else
                            {
                                Console.WriteLine("assigned {0} to EnergyE1MonthLog", eValue);
                                EnergyE1MonthLog = eValue;

                            }

                            EnergyE1Units = "GJ";
                            Console.WriteLine("Units: GJ");
                            return;

                        }
                        else if (data[DIFsize + 1] == 0x00)
                        {
                            //kWh
                            DifE = (data[DIFsize + 1] & 0x01) - 1;
                            // The exponent is taken from the extension byte and is always -1, so
                            // raw 4200 gives 0.42.
                            eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                            if (eValue == null)
                            {
                                return;
                            }
                            tmpo = eValue * Math.Pow(10, DifE); // MWh|kWh
                            val = tmpo / 1000; //MWh/Gcal|kWh/MJ
                            if ((data[0] & 0x40) == 0x00)
                            {
                                Console.WriteLine("assigned {0} to EnergyE1", val);
                                EnergyE1 = val;

                            }
                            else
                            {
                                Console.WriteLine("assigned {0} to EnergyE1MonthLog", val);
                                EnergyE1MonthLog = val;

                            }

                            EnergyE1Units = "kWh";
                            Console.WriteLine("Units: kWh");
                            return;

                        }
                        else if (data[DIFsize + 1] == 0x88)
                        {
                            // custom VIF - 0xFF 0x02
                            if ((data[DIFsize + 2] == 0xFF) && (data[DIFsize + 3] == 0x02))
                            {
                                // Requires the VIF bytes 0xFB 0x88 0xFF 0x02, which make VIFsize
                                // 4. (0x88 & 1) - 1 is -1, so raw 2500 gives 250.0 GJ of cooling
                                // energy.
                                DifE = (data[DIFsize + 1] & 0x01) - 1;
                                eValue = BinByteArrayToDouble(data, DIFsize + VIFsize);
                                if (eValue == null)
                                {
                                    return;
                                }

                                eValue = (double?)Math.Round((double)(eValue * Math.Pow(10, DifE)), 1); // GJ
                                if ((data[0] & 0x40) == 0x00)
                                {
                                    Console.WriteLine("assigned {0} to CoolingEnergyE3", eValue);
                                    CoolingEnergyE3 = eValue;

                                }
                                else
                                {
                                    Console.WriteLine("assigned {0} to CoolingEnergyE3MonthLog", eValue);
                                    CoolingEnergyE3MonthLog = eValue;

                                }

                                // Writes EnergyE1Units, the same unit property the E1 branches
                                // write.
                                EnergyE1Units = "GJ";
                                Console.WriteLine("Units: GJ");
                                return;


                            }
                        } //custon VIF
                    }

                    // Reached when an extended VIF matched none of the known pairs, or when 0xFB
                    // 0x88 was not followed by 0xFF 0x02.
                    Console.WriteLine("Unprocessed");
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a signed integer spanning every byte from startIndex to the record end, in
        /// BitConverter's machine byte order; 4-byte BCD and real records are decoded as such.
        /// Other widths than 2, 4 and 8 return null.
        /// </summary>
        private double? BinByteArrayToDouble(byte[] data, int startIndex)
        {
            // The width is everything after the DIF and VIF, and the splitting loop sized that
            // from the DIF code. Codes 1, 3, 6 and 0x0B therefore give widths 1, 3, 6 and 3, and
            // all return null.
            switch (data.Length - startIndex)
            {
                case 2:
                    return BitConverter.ToInt16(data, startIndex);
                case 4:
                    // The DIF code in data[0] picks the decoding: 5 is read as a 4-byte float,
                    // 0x0C as BCD, and any other 4-byte code as a signed integer.
                    if ((data[0] & 0x0F) == 0x05) return BitConverter.ToSingle(data, startIndex);
                    if ((data[0] & 0x0F) == 0x0C) return BcdToDouble(data, startIndex);
                    var res = BitConverter.ToInt32(data, startIndex);
                    // int.MinValue comes back as null, so the record leaves its property unset.
                    if (res == int.MinValue) return null;
                    return res;
                case 8:
                    return BitConverter.ToInt64(data, startIndex);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads BCD digits from the last byte down to startIndex, so the last byte is the most
        /// significant. For example, bytes 78 56 34 12 give 12345678. Any nibble above 9 returns
        /// null.
        /// </summary>
        private static double? BcdToDouble(byte[] data, int startIndex)
        {
            double result = 0;
            for (int i = data.Length - 1; i >= startIndex; i--)
            {
                int hi = data[i] >> 4, lo = data[i] & 0x0F;
                if (hi > 9 || lo > 9) return null;
                result = result * 100 + hi * 10 + lo;
            }
            return result;
        }

        // sub-class
        public class KamstrupInfobits
        {
            /// <summary>
            /// Flags at indexes 2 and 10 are not read by any property below.
            /// </summary>
            readonly bool[] flags;
            readonly byte l, h;

            /// <summary>
            /// h is the high byte and l the low byte. For example, h 0x01 with l 0x02 passes 258 to
            /// GetBitsBoolArray.
            /// </summary>
            public KamstrupInfobits(byte h, byte l)
            {
                this.l = l;
                this.h = h;
                flags = Converters.GetBitsBoolArray((ulong)(l + h * 256));
            }

            public bool SupplyVoltageDisconnected => flags[0];
            public bool LowBatteryLevel => flags[1];
            public bool T1aboveMeasuringRangeOrDisconnected => flags[3];
            public bool T2aboveMeasuringRangeOrDisconnected => flags[4];
            public bool T1belowMeasuringRangeOrDisconnected => flags[5];
            public bool T2belowMeasuringRangeOrDisconnected => flags[6];
            public bool WrongT1T2delta => flags[7];
            public bool V1air => flags[8];
            public bool V1wrongFlowDirection => flags[9];
            public bool V1increasedFlowForMoreThan1Hour => flags[11];
            /// <summary>
            /// True if any of the ten properties above is set. Flags that no property exposes do
            /// not count.
            /// </summary>
            public bool AnyAlarm() => SupplyVoltageDisconnected || LowBatteryLevel || T1aboveMeasuringRangeOrDisconnected || T2aboveMeasuringRangeOrDisconnected || T1belowMeasuringRangeOrDisconnected || T2belowMeasuringRangeOrDisconnected || WrongT1T2delta || V1air || V1wrongFlowDirection || V1increasedFlowForMoreThan1Hour;

            public override string ToString()
            {
                // Puts h before l, so the text shows the combined 16-bit value.
                return "0x" + Converters.ByteToHexWithoutSpace(new[] { h, l });
            }
        }

    }
}
