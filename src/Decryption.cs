/*
 * Decrypts packet payloads with AES in CBC mode, with zero padding and no padding removal.
 * DecodeAES128 builds the 16-byte IV from two manufacturer bytes, four ID bytes, the version, the
 * medium and eight copies of the access byte. It reports failure through DecryptionResult instead
 * of throwing. AdditionalDecode takes a ready IV, decrypts only the whole 16-byte blocks and
 * leaves any trailing bytes as they were.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace PCComm
{
    public static class Decryption
    {
        public enum Manufacturer
        {
            Bmeters, Kamstrup, Landis
        }

        /// <summary>
        /// DecodeAES128 sets exactly one property: Decoded on success, or ErrorMsg when an
        /// exception is caught.
        /// </summary>
        public class DecryptionResult
        {
            public byte[] Decoded { get; set; }
            public string ErrorMsg { get; set; }
            public DecryptionResult() { }
        }

        /// <summary>
        /// ID needs at least four bytes, because the IV reads ID[0] to ID[3]. The output buffer is
        /// the same length as the packet.
        /// </summary>
        public static DecryptionResult DecodeAES128(byte[] pakiet, byte ACC, byte[] ID, byte ver, byte medium, byte[] kluczAES, Manufacturer manufacturer)
        {
            //tryb CBC
            //wypelnienie zerami

            byte[] decoded = new byte[pakiet.Length];                               //bufor

            try
            {
                byte[] IV;
                switch (manufacturer)
                {
                    case Manufacturer.Bmeters:
                        // Every manufacturer case gives 2 + 4 + 1 + 1 + 8 = 16 bytes, which
                        // matches the 128-bit block size.
                        IV = new byte[] { 0xB4, 0x9, ID[0], ID[1], ID[2], ID[3], ver, medium, ACC, ACC, ACC, ACC, ACC, ACC, ACC, ACC };
                        break;
                    case Manufacturer.Kamstrup:
                        IV = new byte[] { 0x2D, 0x2C, ID[0], ID[1], ID[2], ID[3], ver, medium, ACC, ACC, ACC, ACC, ACC, ACC, ACC, ACC };
                        break;
                    case Manufacturer.Landis:
                        IV = new byte[] { 0xA7, 0x32, ID[0], ID[1], ID[2], ID[3], ver, medium, ACC, ACC, ACC, ACC, ACC, ACC, ACC, ACC };
                        break;
                    default:
                        IV = new byte[0];
                        break;
                }

                //tryb CBC
                //wypelnienie zerami

                RijndaelManaged rmCrypto = new RijndaelManaged();
                rmCrypto.Mode = CipherMode.CBC;
                rmCrypto.Padding = PaddingMode.Zeros;

                ICryptoTransform decryptor = rmCrypto.CreateDecryptor(
                                            kluczAES, IV);

                MemoryStream stream = new MemoryStream(pakiet);
                CryptoStream cryptoStream = new CryptoStream(stream,
                                    decryptor, CryptoStreamMode.Read);
                // A single Read fills the buffer, and disposing both streams afterwards releases
                // them.
                int i = cryptoStream.Read(decoded, 0, decoded.Length);
                stream.Close();
                cryptoStream.Close();
            }
            catch (CryptographicException ex)
            {
                // The error text carries the packet bytes as spaced hex from Converters.ByteToHex,
                // so the failing input can be logged.
                return new DecryptionResult { ErrorMsg = "DECODE CRYPTOGRAPHIC EXCEPTION ERROR: " + ex.Message + ", data: " + Converters.ByteToHex(pakiet) };
            }
            catch (Exception ex)
            {
                return new DecryptionResult { ErrorMsg = "DECODE ERROR: " + ex.Message + ", data: " + Converters.ByteToHex(pakiet) };
            }
            return new DecryptionResult { Decoded = decoded };

        }

        /// <summary>
        /// Unlike DecodeAES128, it catches nothing, so any exception reaches the caller.
        /// </summary>
        public static byte[] AdditionalDecode(byte[] data, byte[] IV, byte[] key)
        {
            //wypelnienie zerami
            RijndaelManaged rmCrypto = new RijndaelManaged();
            rmCrypto.Mode = CipherMode.CBC;
            rmCrypto.Padding = PaddingMode.Zeros;

            ICryptoTransform decryptor = rmCrypto.CreateDecryptor(key, IV);

            MemoryStream stream = new MemoryStream(data);
            CryptoStream cryptoStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);

            // Rounds the length down to whole blocks. For example, 37 bytes gives 37 / 16 * 16 =
            // 32 bytes to decrypt.
            byte[] decoded = new byte[data.Length / 16 * 16];
            int i = cryptoStream.Read(decoded, 0, decoded.Length);
            stream.Close();
            cryptoStream.Close();

            // The leftover bytes, 5 in the example above, are copied unchanged after the decrypted
            // blocks, so the output is the same length as the input.
            int differenceAFTER = data.Length - decoded.Length;
            if (differenceAFTER > 0)
            {
                int lengthBEFORE = decoded.Length;
                Array.Resize(ref decoded, data.Length);
                for (int k = 0; k < differenceAFTER; k++)
                {
                    decoded[lengthBEFORE + k] = data[lengthBEFORE + k];
                }
            }

            return decoded;
        }
    }
}
