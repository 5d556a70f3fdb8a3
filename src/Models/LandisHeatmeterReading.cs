/*
 * Decodes one received M-Bus style telegram into heat-meter values. The constructor reads the
 * radio number from the header, decides whether the payload is encrypted, decrypts it if needed,
 * and then walks the data records one by one. For each record it measures the DIF and VIF lengths
 * into the DIFsize and VIFsize properties and passes the record to AssignData, which reads those
 * same properties to locate the value. Values land in nullable properties, which stay null when a
 * record is absent, unreadable or could not be decrypted; status bytes go to LandisStatus.
 */
using System;

namespace PCComm.Models 
{
    public class LandisHeatmeterReading
    {
        /// <summary>
        /// Starts with three zero bytes, so all status bits read false until a 0x0F record replaces
        /// Raw.
        /// </summary>
        public LandisStatus Status { get; set; } = new LandisStatus();

        public LandisHeatmeterReading() { }


        /// <summary>
        /// The reading must hold at least 15 bytes, because header bytes up to index 14 are read
        /// directly. An encrypted frame with an empty key leaves everything except RadioNo and
        /// Encrypted unset.
        /// </summary>
        public LandisHeatmeterReading(byte[] reading, byte[] key, bool DisableDecoding = false)
        {
            // Header bytes 4 to 7 hold the address least significant byte first, so they are
            // reversed; bytes 78 56 34 12 give RadioNo "12345678".
            RadioNo = Converters.ByteToHexWithoutSpace(new byte[] { reading[7], reading[6], reading[5], reading[4] });

            Encrypted = false;
            DecryptionSuccess = false;

            // sprawdzam czy szyfrowane
            if (!DisableDecoding)
            {
                // A non-zero low nibble in byte 14 marks the payload as encrypted. With
                // DisableDecoding this test is skipped and the frame is always treated as plain.
                if ((reading[14] & 0x0F) != 0)
                {
                    Encrypted = true;
                    if (key.Length == 0)
                        return;
                }
            }
            byte[] message = new byte[0];
            if (Encrypted)
            {
                // The payload from byte 15 onward is decrypted with the key plus header bytes 11,
                // 4 to 7, 8 and 9, which DecodeAES128 takes as further inputs.
                message = Decryption.DecodeAES128(Converters.subArray(reading, 15, reading.Length - 15), reading[11], Converters.subArray(reading, 4, 4), reading[8], reading[9], key, Decryption.Manufacturer.Landis).Decoded;
                // Plaintext produced with the right key starts with 0x2F 0x2F, so these two bytes
                // serve as the success check.
                DecryptionSuccess = message[0] == 0x2F && message[1] == 0x2F;
                if (!DecryptionSuccess)
                {
                    // If the given key fails, one retry is made with a fresh 16-byte array as the
                    // key before giving up.
                    message = Decryption.DecodeAES128(Converters.subArray(reading, 15, reading.Length - 15), reading[11], Converters.subArray(reading, 4, 4), reading[8], reading[9], new byte[16], Decryption.Manufacturer.Landis).Decoded;
                    DecryptionSuccess = message[0] == 0x2F && message[1] == 0x2F;
                }
                if (DecryptionSuccess)
                {
                    // The two check bytes are dropped so the record walk starts on the first DIF.
                    message = Converters.subArray(message, 2, message.Length - 2);
                }
            }
            else
            {
                if (DisableDecoding)
                {
                    // With decoding disabled, the records start two bytes later, at index 17.
                    message = Converters.subArray(reading, 17, reading.Length - 17);
                }
                else
                {
                    message = Converters.subArray(reading, 15, reading.Length - 15);
                }
            }
            // A failed decryption skips parsing entirely, leaving all values null.
            if (!Encrypted || DecryptionSuccess)
            {
                // Records are consumed from the front until the buffer is empty or a 0x2F fill
                // byte appears where a DIF is expected.
                while (message.Length != 0 && message[0] != 0x2F) //koniec ramki DIB
                {
                    int dataLength = 0;
                    // Reset for every record, because AssignData reads these values to find the
                    // VIF and the value bytes.
                    DIFsize = 1;
                    VIFsize = 1;
                    // A 0x0F DIF is handled as a fixed 4-byte block: the DIF plus three status
                    // bytes, with no VIF.
                    if (message[0] == 0x0f)
                    {
                        //strinf of FF
                        DIFsize = 1;
                        VIFsize = 0;
                        dataLength = 4;
                    }
                    else
                    {
                        // A byte with bit 7 set is followed by an extension byte, so DIFsize
                        // counts the DIF together with its extensions; 0x84 0x01 gives 2.
                        while ((message[DIFsize - 1] & 0x80) != 0)
                        {
                            DIFsize++;
                        }
                        // The same extension rule continues from the first VIF byte; DIF 0x04
                        // followed by VIF 0x06 gives DIFsize 1 and VIFsize 1.
                        while ((message[DIFsize + VIFsize - 1] & 0x80) != 0)
                        {
                            VIFsize++;
                        }


                        // The DIF's low nibble gives the value width in bytes, and dataLength adds
                        // the DIF and VIF bytes to get the whole record. For example, DIF 0x04
                        // with VIF 0x06 gives 4 + 1 + 1 = 6. Codes 0x05 and 0x0C mean 4 bytes and
                        // 0x0B means 3.
                        switch (message[0] & 0x0F)
                        {
                            case 0x01:
                                dataLength = 1 + VIFsize + DIFsize;
                                break;
                            case 0x02:
                                dataLength = 2 + VIFsize + DIFsize;
                                break;
                            case 0x03:
                                dataLength = 3 + VIFsize + DIFsize;
                                break;
                            case 0x04:
                                dataLength = 4 + VIFsize + DIFsize;
                                break;
                            case 0x05:
                                dataLength = 4 + VIFsize + DIFsize;
                                break;
                            case 0x06:
                                dataLength = 6 + VIFsize + DIFsize;
                                break;
                            case 0x07:
                                dataLength = 8 + VIFsize + DIFsize;
                                break;
                            case 0x0C:
                                dataLength = 4 + VIFsize + DIFsize;
                                break;
                            case 0x0B:
                                dataLength = 3 + VIFsize + DIFsize;
                                break;

                        }
                    }
                    // An unlisted coding leaves dataLength at 0. Parsing stops there because the
                    // record length is unknown, and the values read so far are kept.
                    if (dataLength == 0)
                        return;
                    // The record is split off and the rest moved forward before AssignData runs,
                    // while DIFsize and VIFsize still describe this record.
                    byte[] message1 = Converters.subArray(message, 0, dataLength);
                    message = Converters.subArray(message, dataLength, message.Length - dataLength);
                    AssignData(message1);
                }
            }
        }


        /// <summary>
        /// Picks the quantity from the first VIF byte and the storage slot from DIFsize. Value
        /// bytes follow the VIF least significant first; they are reversed into hex text and turned
        /// into a number by HexToDouble.
        /// </summary>
        private void AssignData(byte[] data)
        {
            // Any exception, such as an index past the end of a short record or a non-decimal
            // digit, is swallowed, so a bad record is simply skipped.
            try
            {

                // In a status record, the three bytes after the DIF become Status.Raw.
                if (data[0] == 0x0f)
                {
                    Status.Raw = Converters.subArray(data, 1, 3);
                    return;
                }


                byte b1 = data[DIFsize];
                // VIF 0x08 to 0x0F is energy with a power-of-ten exponent in the low three bits,
                // converted to GJ. For example, VIF 0x0E with value 1234 gives 1234 × 10^6 / 10^9
                // = 1.234 GJ.
                if ((b1 & 0x78) == 0x08)
                {
                    int exponent = ((int)data[DIFsize] & 0x07);
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 3], data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    result = result * Math.Pow(10, exponent) / (1000000000);
                    // DIFsize picks the slot. Size 1 fills EnergiaCieplna first and
                    // EnergiaCieplnaPoprzedniRok on a second such record, size 2 fills
                    // EnergiaCieplnaPoprzedniMiesiac, and size 3 fills EnergiaCieplnaBledna. In
                    // each slot the first value wins and later ones are ignored.
                    if (DIFsize == 1)
                    {

                        if (EnergiaCieplna == null)
                        {
                            //zapewne to aktualne zużycie, ale czasem może to być aktualne zużycie zależne od odczytu
                            EnergiaCieplna = result;
                        }
                        else
                        if (EnergiaCieplnaPoprzedniRok == null)
                        {
                            //to jest wtedy zużycie z podstawowego odczytu
                            EnergiaCieplnaPoprzedniRok = result;
                        }
                        // Set only for DIFsize 1, so the last energy record of that size decides
                        // between GJ and kWh.
                        EnergyUnits = "GJ";
                    }
                    else
                    if (DIFsize == 2)
                    {
                        if (EnergiaCieplnaPoprzedniMiesiac == null)
                        {
                            EnergiaCieplnaPoprzedniMiesiac = result;
                        }
                    }
                    else
                    if (DIFsize == 3)
                    {
                        if (EnergiaCieplnaBledna == null)
                        {
                            EnergiaCieplnaBledna = result;
                        }
                    }
                    return;
                }
                // VIF 0x00 to 0x07 is energy with exponent (low bits − 3), divided by 1000 to give
                // kWh. For example, VIF 0x06 with bytes 34 12 00 00 reads as 1234, and 1234 × 10^3
                // / 1000 = 1234 kWh. Slots are filled as in the GJ case.
                if ((b1 & 0x78) == 0x0)
                {
                    int exponent = ((int)data[DIFsize] & 0x07) - 3;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 3], data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    result = result * Math.Pow(10, exponent) / (1000);
                    if (DIFsize == 1)
                    {

                        if (EnergiaCieplna == null)
                        {
                            //zapewne to aktualne zużycie, ale czasem może to być aktualne zużycie zależne od odczytu
                            EnergiaCieplna = result;
                        }
                        else
                        if (EnergiaCieplnaPoprzedniRok == null)
                        {
                            //to jest wtedy zużycie z podstawowego odczytu
                            EnergiaCieplnaPoprzedniRok = result;
                        }
                        EnergyUnits = "kWh";
                    }
                    else
                    if (DIFsize == 2)
                    {
                        if (EnergiaCieplnaPoprzedniMiesiac == null)
                        {
                            EnergiaCieplnaPoprzedniMiesiac = result;
                        }
                    }
                    else
                    if (DIFsize == 3)
                    {
                        if (EnergiaCieplnaBledna == null)
                        {

                            EnergiaCieplnaBledna = result;
                        }
                    }
                    return;
                }

                //OBJĘTOŚĆ
                if ((b1 & 0x78) == 0x10) //objętość
                {
                    // VIF 0x10 to 0x17 is volume with exponent (low bits − 6); VIF 0x13 with value
                    // 12345 gives 12.345 m³.
                    int exponent = ((int)data[DIFsize] & 0x07) - 6;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 3], data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    result *= Math.Pow(10.0, exponent);
                    // Unlike energy, each volume record overwrites its slot, so the last one wins.
                    // Any DIFsize above 1 goes to the previous-month slot.
                    if (DIFsize == 1)
                    {
                        Objetosc = result;
                        ObjetoscJednostki = "m³";
                    }
                    else
                    {
                        ObjetoscPoprzedniMiesiac = result;
                        ObjetoscJednostki = "m³";
                    }
                    return;
                }

                //PRZEPŁYW OBJĘTOŚCI
                if ((b1 & 0x78) == 0x38)
                {
                    // VIF 0x38 to 0x3F is volume flow, read from a 3-byte value with exponent (low
                    // bits − 6) and then multiplied by 1000. Only the first record with DIFsize 1
                    // is kept.
                    int exponent = ((int)data[DIFsize] & 0x07) - 6;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    if (DIFsize == 1)
                    {
                        result *= Math.Pow(10.0, exponent);
                        if (!VolumeFlow.HasValue) VolumeFlow = result * 1000;
                    }
                    return;
                }

                //MOC
                if ((b1 & 0x78) == 0x28)
                {
                    // VIF 0x28 to 0x2F is power, read from a 3-byte value with exponent (low bits
                    // − 3); VIF 0x2B with value 1500 gives 1500. Only the first record with
                    // DIFsize 1 is kept.
                    int exponent = ((int)data[DIFsize] & 0x07) - 3;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    if (DIFsize == 1)
                    {
                        result *= Math.Pow(10.0, exponent);
                        if (!Moc.HasValue) Moc = result;
                    }
                    return;
                }

                //TEMPERATURA

                //TEMP FLOW
                if ((b1 & 0x7C) == 0x58)
                {
                    // Temperatures use the mask 0x7C because their exponent has only two bits. VIF
                    // 0x58 to 0x5B is flow temperature with exponent (low bits − 3), so VIF 0x5A
                    // with value 705 gives 70.5.
                    int exponent = ((int)data[DIFsize] & 0x03) - 3;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    if (DIFsize == 1)
                    {
                        result *= Math.Pow(10.0, exponent);
                        if (!FlowTemperature.HasValue)
                        {
                            FlowTemperature = result;
                        }
                    }
                    return;
                }

                //RETURN FLOW
                if ((b1 & 0x7C) == 0x5C)
                {
                    // VIF 0x5C to 0x5F is return temperature, scaled the same way; the first value
                    // with DIFsize 1 wins.
                    int exponent = ((int)data[DIFsize] & 0x03) - 3;
                    double result = HexToDouble(Converters.ByteToHexWithoutSpace(new byte[] { data[DIFsize + VIFsize + 2], data[DIFsize + VIFsize + 1], data[DIFsize + VIFsize] }));
                    if (DIFsize == 1)
                    {
                        result *= Math.Pow(10.0, exponent);
                        if (!ReturnTemperature.HasValue)
                        {


                            ReturnTemperature = result;
                        }
                    }
                    return;
                }
            }
            catch
            {

            }
        }

        public Double HexToDouble(String hex)
        {
            int uj = 1;
            if (hex[0] == 'F')
            {
                uj = -1;
                hex = hex.Substring(1, hex.Length - 1);
            }
            return Convert.ToDouble(hex) * uj;
        }

        public double? Moc { get; set; }

        /// <summary>
        /// Written by the constructor for each record and read by AssignData, so they describe only
        /// the most recently measured record.
        /// </summary>
        public int DIFsize { get; set; }
        public int VIFsize { get; set; }
        public String EnergyUnits { get; set; }

        public bool Encrypted { get; set; }
        public bool DecryptionSuccess { get; set; }

        public String RadioNo { get; set; }

        public int? CzasTrwaniaAktualizacji { get; set; }

        public double? EnergiaCieplna { get; set; }
        public double? EnergiaZimna { get; set; }
        public double? Objetosc { get; set; }

        public double? ObjetoscPoprzedniMiesiac { get; set; }
        public String ObjetoscJednostki { get; set; }
        public double? EnergiaCieplnaPoprzedniMiesiac { get; set; }
        public double? EnergiaZimnaPoprzedniMiesiac { get; set; }

        public DateTime? CzasPrzechowywania { get; set; }

        public DateTime? CzasUrzadzenia { get; set; }

        public double? FlowTemperature { get; set; }

        public double? ReturnTemperature { get; set; }

        public double? VolumeFlow { get; set; }
        public double? EnergiaCieplnaPoprzedniRok { get; set; }
        public double? EnergiaCieplnaBledna { get; set; }
    }
}
