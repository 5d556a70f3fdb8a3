/*
 * Configures an M4 module through a CR95HF reader by changing its NFC password and switching AES
 * encryption on or off. Each public operation calls initFTMM4, then presentPwd to open an
 * authenticated session with pwdNFC, and then sends M4 commands through MyNFCCommand.m4_Cmd. These
 * commands run in retry loops that pause 100 ms per try and treat byte 5 of the reply as the
 * status, zero meaning success. m4_AES_pwd and m4_disable_encryption share one read-modify-write
 * sequence: read the serial (BE 00), read the configuration (BE 02), flip bit 2 of byte 42, then
 * write back key plus configuration. A failed step returns false or null instead of a partial
 * result.
 */
using PCComm.Models;
using PCComm.TX4Configuration.Model;
using System;
using System.Threading;

namespace PCComm.TX4Configuration.NFC
{
    /// <summary>
    /// hasła i payloady w standardzie M4 do komunikacji NFC
    /// </summary>
    public  class M4Pwds
    {
        // interfejs czytnika
        public CR95HFClass CR95HF;
        /// <summary>
        /// Receives the key policy and the four serial bytes and returns the AES key to write;
        /// called only through GetAESKey.
        /// </summary>
        private Func<KeyPolicy, byte[], byte[]> GenerateKeyFunctionDelegate {get;set;}

        /// <summary>
        /// Password presented at session start and the base of the new password in m4_SetNFCPwd;
        /// the Substring calls there need at least 8 characters.
        /// </summary>
        public string pwdNFC = "12344321";
        
        public M4Pwds(CR95HFClass cR95HF, Func<KeyPolicy, byte[], byte[]> funcGenerateKey)
        {
            CR95HF = cR95HF;
            GenerateKeyFunctionDelegate = funcGenerateKey;
        }


        /// <summary>
        /// presentowanie hasla NFC
        /// </summary>
        /// <returns></returns>
        private bool presentPwd()
        {
            try
            {
                string pwd = pwdNFC;


                int error = -1;
                // Up to three attempts, each preceded by a 500 ms pause, plus another 500 ms when
                // initialisation fails; a wrong-password status stops retrying at once so the same
                // password is not sent again.
                for (int i = 0; i < 3; i++)
                {
                    Thread.Sleep(500);
                    bool initok = MyNFCCommand.initFTMM4(CR95HF);
                    if (!initok)
                        Thread.Sleep(500);
                    else
                    {

                        error = MyNFCCommand.PresentPwdM4(CR95HF, pwd);
                        if (error == 0)
                        {
                            return true;
                        }
                        else
                        {
                            if (error == MyNFCCommand.CMD_WRONGPWD)
                                break;
                        }
                    }

                }

                if (error == MyNFCCommand.CMD_WRONGPWD)
                    return false;
                else
                    return false;


            }
            catch (Exception e)
            {
            }
            // Reached after any exception in the attempt loop, so reader errors also end as a
            // refused session.
            return false;
        }


        /// <summary>
        /// Autentykacja z hasłęm dostępu NFC
        /// </summary>
        /// <param name="unlock_device"></param>
        /// <returns></returns>
        public bool m4_SetNFCPwd(bool unlock_device)
        {


            // Its result is not checked here; presentPwd repeats the initialisation before each
            // attempt.
            MyNFCCommand.initFTMM4(CR95HF);


            bool presentpwdok = presentPwd();
            if (!presentpwdok)
            {
                return false;
            }

            string newPassword;

            // Unlocking writes DEFAULT_PWD; otherwise pwdNFC is sent with its four 2-character
            // pairs in reverse order, e.g. "AABBCCDD" becomes "DDCCBBAA", the same swap
            // PresentMyPwdM4 applies.
            if (unlock_device)
                newPassword = MyNFCCommand.DEFAULT_PWD;
            else
                newPassword = pwdNFC.Substring(6, 2) + pwdNFC.Substring(4, 2) + pwdNFC.Substring(2, 2) + pwdNFC.Substring(0, 2);

            byte[] result;
            bool success;

            int cnt = 0;
            do
            {
                System.Threading.Thread.Sleep(100);
                // Command 82 carries the new password; up to three tries, 100 ms apart, until a
                // reply arrives with status byte 5 equal to zero.
                result = MyNFCCommand.m4_Cmd(CR95HF, "82", newPassword);
                success = (result != null && result[5] == 0);

                cnt++;
            }
            while (!success && cnt < 3);

            if (!success)
                return false;

            return true;

        }


        /// <summary>
        /// Concatenates len entries from start_read as two-digit uppercase hex, e.g. len 22 and
        /// start 26 give 44 characters from entries 26 to 47; the array must hold start_read + len
        /// entries, and values must stay within 0 to 255 to keep two digits each.
        /// </summary>
        private static string getPayload(int[] datagram, int len, int start_read)
        {
            string serialstring = "";

            for (int len_index = start_read; len_index < start_read + len; len_index++)
                serialstring = serialstring + datagram[len_index].ToString("X2");

            return serialstring;
        }

        /// <summary>
        /// recupero della chiave di scurezza + impostazione della chiave di sicurezza
        /// </summary>
        /// <returns></returns>
        public M4Configuration m4_AES_pwd(KeyPolicy policy)
        {

            MyNFCCommand.initFTMM4(CR95HF);

            bool presentpwdok = presentPwd();
            if (!presentpwdok)
                return null;



            //step1 (read configuration MCU) //presi i dati di configurazione
            //recupero serial number e chiave di sicurezza
            int cnt = 0;
            bool success = false;

            string Serial = "";
            byte[] serial = new byte[4];
            byte[] result;
            do
            {
                System.Threading.Thread.Sleep(100);
                result = MyNFCCommand.m4_Cmd(CR95HF, "BE", "00");

                // The reply must be at least 110 bytes, which also guarantees that the serial
                // bytes at offsets 10 to 13 exist.
                success = (result != null && result[5] == 0 && result.Length >= 110);

                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)
                return null;

            // serial keeps the reply order for key generation, but Serial prepends each byte, so
            // bytes 01 02 03 04 become "04030201".
            for (int index = 0; index < 4; index++) {
                serial[index] = result[index + 10];
                Serial = ((255 & serial[index]).ToString("X2")) + Serial;
                }

            cnt = 0;
            byte[] datagram; //dati di configurazione m4

            do
            {
                System.Threading.Thread.Sleep(100);

                // The configuration read has no length check; offset 42 and the range 26 to 47
                // used below must be present.
                datagram = MyNFCCommand.m4_Cmd(CR95HF, "BE", "02");

                success = (datagram != null && datagram[5] == 0);

                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)
                return null;

            int[] arraydata = new int[datagram.Length];
            Array.Copy(datagram, arraydata, datagram.Length);
            // Sets bit 2 of byte 42 only when it is clear, so 0x10 becomes 0x14 and 0x14 stays;
            // adding 4 to a byte with that bit clear cannot pass 255.
            int chiaveini = datagram[42];
            if ((datagram[42] & 4) == 0) { chiaveini += 4; }


            //STEP 1.5 - GENERO CHIAVE AES           

            var aesKeyBytes = GetAESKey(policy, serial);               //generazione chiave

            // The key as hex text without spaces, to sit directly in the payload.
            string aesKey = Converters.ByteToHexWithoutSpace(aesKeyBytes);

            arraydata[42] = chiaveini;               //setta byte di configurazione chiave  

            // Bytes 26 to 47 of the read configuration, which include the updated byte 42 at
            // offset 16 of this slice.
            string datagram0 = getPayload(arraydata, 22, 26); // estrapola risultato

            // The payload is 82, then the key hex, then the 44 configuration characters; a 16-byte
            // key gives 2 + 32 + 44 = 78 characters, i.e. 39 bytes in the frame m4_Cmd builds.
            string configurazione = "82" + aesKey + datagram0; //stringa di configurazione

            cnt = 0;


            //step3 -- Invio configurazione altro modulo
            do
            {
                Thread.Sleep(100);
                // The same payload is resent on each retry, up to five tries.
                result = MyNFCCommand.m4_Cmd(CR95HF, "BE", configurazione); //configurazione uscita
                success = (result != null && result[5] == 0);
                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)
                return null;



            // Only built after the write succeeded, so Key holds the key the module was sent.
            var m4Config = new M4Configuration()
            {
                Serial = Serial,
                Key = aesKeyBytes,
            };

            return m4Config;
        }



        /// <summary>
        /// Disabilitazione criptaggio e recupero seriale e payloadcorrente
        /// </summary>
        /// <returns></returns>
        public M4Configuration m4_disable_encryption()
        {

            MyNFCCommand.initFTMM4(CR95HF);

            bool presentpwdok = presentPwd();
            if (!presentpwdok)

                return null;



            //step1 (read configuration MCU)

            int cnt = 0;
            bool success = false;

            //recupero seriale e chiave
            string Serial = "";
            byte[] serial = new byte[4];
            byte[] datagram;
            do
            {
                Thread.Sleep(100);
                datagram = MyNFCCommand.m4_Cmd(CR95HF, "BE", "00");

                success = (datagram != null && datagram[5] == 0 && datagram.Length >= 110);

                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)
                return null;

            for (int idx = 0; idx < 4; idx++)
            {
                serial[idx] = datagram[idx + 10];
                Serial = ((255 & serial[idx]).ToString("X2")) + Serial;
            }

            cnt = 0;
            do
            {
                Thread.Sleep(100);
                datagram = MyNFCCommand.m4_Cmd(CR95HF, "BE", "02"); //primo comando

                success = (datagram != null && datagram[5] == 0);

                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)
                return null;



            int[] arraydata = new int[datagram.Length];
            Array.Copy(datagram, arraydata, datagram.Length);
            int chiaveini = datagram[42];
            // Clears bit 2 of byte 42 only when it is set, so 0x14 becomes 0x10 and 0x10 stays,
            // the reverse of m4_AES_pwd.
            if ((datagram[42] & 4) == 4) { chiaveini -= 4; }



            // A 16-byte key keeps the payload the same length and layout as in m4_AES_pwd.
            byte[] aesKeyBytes = new byte[16];              //chiave azzerata
            string aesKey = Converters.ByteToHexWithoutSpace(aesKeyBytes);

            arraydata[42] = chiaveini;               //setta byte di configurazione chiave
            string datagram0 = getPayload(arraydata, 22, 26); // estrapola risultato

            // Same layout as the enabling write: 82, 32 key hex characters, then 44 configuration
            // characters.
            string configurazio= "82" + aesKey + datagram0;


            cnt = 0;
            //step3 -- Invio configurazione altro modulo
            do
            {
                Thread.Sleep(100);
                datagram = MyNFCCommand.m4_Cmd(CR95HF, "BE", configurazio);
                success = (datagram != null && datagram[5] == 0);
                cnt++;
            }
            while (!success && cnt < 5);

            if (!success)

                return null;


            



            // The returned Key is the 16-byte array that was written in the key slot.
            var m4Config = new M4Configuration()
            {
                Serial = Serial,
                Key = aesKeyBytes,
            };

            return m4Config;
        }


        /// <summary>
        /// Forwards to the delegate given to the constructor; the key length is whatever that
        /// delegate returns.
        /// </summary>
        private byte[] GetAESKey(KeyPolicy policy, byte[] serial)
        {
            return GenerateKeyFunctionDelegate(policy, serial);
        }
    }
}
