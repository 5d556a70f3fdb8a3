/*
 * Builds hex-string frames for an M4 module behind a CR95HF reader, sends them through
 * contr_SendReceive, and polls for replies with fixed sleeps and bounded retries. Callers first
 * call initFTMM4 to bring the reader into ISO14443B listening mode, then PresentPwdM4 to
 * authenticate, then m4_Cmd for each command. Replies come back as byte arrays whose byte
 * ERROR_INDEX carries one of the CMD_ status codes. The static isBlocked and uselongwait flags are
 * shared by every caller and keep the outcome of the last password exchange.
 */
using System;
using System.Text;
using System.Threading;

namespace PCComm.TX4Configuration.NFC
{
   
     class MyNFCCommand
     {

        
         public static int LEN_HEADER_H2R = 6;
         /// <summary>
         /// Index of the status byte in a reply; M4Pwds reads result[5] directly, so both must
         /// change together.
         /// </summary>
         public static int ERROR_INDEX = 5;

         /// <summary>
         /// Status values found at ERROR_INDEX; 0 means success.
         /// </summary>
         public static int CMD_WRONGPWD = 3;
         public static int CMD_OK = 0x00;
         public static int CMD_DEVICEERROR =2;
         public static int CMD_WRONGLENGHT =4;
         public static int CMD_VAROUTRANGE =1;
         public static int CMD_WRITEEEKO =5;

         /// <summary>
         /// Sent by PresentPwdM4 before any caller password, and written by m4_SetNFCPwd when
         /// unlocking.
         /// </summary>
         public static string DEFAULT_PWD = "00000000";
         /// <summary>
         /// Set true when the default password is refused and the caller's password is tried, and
         /// false when the default gets any other status.
         /// </summary>
         public static bool isBlocked=false;
         public static bool uselongwait = false;



         /// <summary>
         /// Returns -1 without sending when the USB handle check fails; otherwise it returns the
         /// reader call's own result, which callers treat as success only when 0.
         /// </summary>
         public static int contr_SendReceive(CR95HFClass CR95HF, StringBuilder strRequest, StringBuilder StringReply)
         {
              if (CR95HF.CR95HF_USBhandlecheck() == 0)
              {
                  return CR95HF.CR95HF_SendReceive(strRequest, StringReply);
              }
              return -1;
         }


        public static  byte[] m4_Cmd(CR95HFClass CR95HF, string cmdS, string payload)
        {

           
            try
            {
                // A disconnected reader gives null, the same result as a failed exchange.
                if (CR95HF.CR95HF_USBhandlecheck() != 0)
                {
                    return null;
                }


                String strFlh_WrReq = "02AA02";
                // lenCmd is 5 plus the payload byte count and lenPayload is 1 plus it: payload
                // "00" gives 6 and 2, an empty payload gives 5 and 1, and an odd number of hex
                // digits drops the last half byte from the counts.
                int lenCmd = 5;
                int lenPayload = 1;

                if(!String.IsNullOrEmpty(payload))
                {
                    lenCmd = lenCmd + payload.Length / 2;
                    lenPayload = lenPayload + payload.Length / 2;
                }


                // Frame order is prefix, lenCmd, cmdS, three zero bytes, lenPayload, 30 and
                // payload, so cmdS "BE" with payload "00" gives "02AA0206BE000000023000"; counts
                // above 255 would need more than two hex digits and shift every later field.
                strFlh_WrReq += lenCmd.ToString("X2");
                strFlh_WrReq += cmdS;

                strFlh_WrReq += "000000";
                strFlh_WrReq += lenPayload.ToString("X2");
                strFlh_WrReq += "30";

                if (!String.IsNullOrEmpty(payload))
                {
                    strFlh_WrReq += payload;
                }

              



            // Reply buffer with capacity 360, reused for the poll read below.
            StringBuilder strFlh_WrRes = new StringBuilder(" ", 360);
                System.Threading.Thread.Sleep(200);
            int ret = contr_SendReceive(CR95HF, new StringBuilder(strFlh_WrReq), strFlh_WrRes);
                
                // Returns on the first successful poll; if the send or the poll fails, ret stays
                // nonzero, later passes do nothing, and null is returned.
                for (int i = 0; i < 5; i++)
                {
                    if (ret == 0)
                       {

                            StringBuilder strFlh_WrRes2 = new StringBuilder("02ac020000");
                            System.Threading.Thread.Sleep(100);
                             ret = contr_SendReceive(CR95HF, strFlh_WrRes2, strFlh_WrRes);
                             if (ret == 0)
                          {

                           // The hex reply is converted to bytes; callers check byte 5 for the
                           // status.
                           byte[] res  = Converters.HexToByte(strFlh_WrRes.ToString());
                            
                                    return res;
                           }
                    }
                }

            }
            catch (Exception e2)
            {
                
                // Any exception ends in null, the same as no reply.
                return null;
            }

                   
            return null;


        }

     




        /// <summary>
        /// Returns true when the reader already reports the ready state or reaches it within three
        /// rounds. Each round resends the mode switch up to five times 200 ms apart, then polls up
        /// to 20 times 150 ms apart and waits 500 ms. The worst case is about 100 + 3 × (1000 +
        /// 3000 + 500) ms, roughly 13.6 s.
        /// </summary>
        public static bool initFTMM4(CR95HFClass CR95HF)
        {

                String strResetReq = "02ad020d";

                StringBuilder strResetRes = new StringBuilder(" ", 260);
                System.Threading.Thread.Sleep(100);
                int ret = contr_SendReceive(CR95HF, new StringBuilder(strResetReq), strResetRes);

                // Conversion runs even when the call failed; the ret check below decides whether
                // the bytes are used.
                byte[] dataresponse = Converters.HexToByte(strResetRes.ToString());
            // A failed first query or a reply of 5 bytes or fewer returns false without trying the
            // mode switch.
            if ((ret == 0) && dataresponse != null && dataresponse.Length > 5)
            {

                if (dataresponse[2] == 0 && dataresponse[3] == 0x41) //stato iso14443B off o in attesa
                    return true;                            // ritorna truè// sono già in modalità iso14443B  e pronto

                int cntinit = 0;
                while (cntinit < 3)
                {
                
                    //passa a modalità b
                    String strinitb = "02ae020d01";
                    for (int idx = 0; idx < 5; idx++)
                    {
                        Thread.Sleep(200);
                         // Uses the same reply buffer as the first query; the switch reply itself
                         // is not inspected.
                         ret = contr_SendReceive(CR95HF, new StringBuilder(strinitb), strResetRes);
                        if (ret == 0)
                             break;
                    }

                    // If all five sends fail, this round counts as used and the polling is
                    // skipped.
                    if (ret != 0)
                    {
                        cntinit++;
                        continue; //rimango nel cnt while
                        
                    }


                ////verifica se si è messa in ascolto

                 
                 
                    {
                       
                        for (int i = 0; i < 20; i++)
                        {
                            String strcheckini = "02ac020000";
                            Thread.Sleep(150);
                             ret = contr_SendReceive(CR95HF, new StringBuilder(strcheckini), strResetRes);
                            if (ret == 0)
                            {
                                dataresponse = Converters.HexToByte(strResetRes.ToString());
                                if (dataresponse != null && dataresponse.Length > 6 && dataresponse[2] == 0x01 && dataresponse[3] == 0x0F) // protocollo ISO14443B
                                {
                                    return true;
                                }
                            }
                        }
                        // Pause before the next round when 20 polls saw no ready reply.
                        Thread.Sleep(500);
                    }
                    cntinit++;
                    continue; //rimango nel cnt while


                }

            }

            return false;

        }




        /// <summary>
        /// The first attempt always uses DEFAULT_PWD, and Pwd is only sent through PresentMyPwdM4
        /// when the module answers the default with CMD_WRONGPWD. Returns the status byte, 0 when
        /// accepted, or -1 when no usable reply came back.
        /// </summary>
        public static int PresentPwdM4(CR95HFClass CR95HF, string Pwd)
        {
            String strSendCmdGList1 = "02AA0209810000000530" + DEFAULT_PWD;

            StringBuilder strSendCmdGList2 = new StringBuilder(" ", 260);
            System.Threading.Thread.Sleep(100);
            int ret = contr_SendReceive(CR95HF, new StringBuilder(strSendCmdGList1), strSendCmdGList2);
            
            // Only a send reply starting with 80 leads to reading the module's answer.
            if (ret == 0 && strSendCmdGList2.ToString().StartsWith("80"))
            {
                uselongwait = true;
                byte[] res = ReadResponseM4(CR95HF);
                if (res == null) Console.WriteLine("################res null");
                String ss = Converters.ByteToHex(res).ToUpper();
                // ss is uppercased so it can be compared with the request text; a reply identical
                // to the request is treated as no answer.
                if (res != null && res.Length > ERROR_INDEX && !strSendCmdGList1.Equals(ss)) //scarto il caso in cui ottenga la stessa dell'invio
                {
                    if (res[ERROR_INDEX] == CMD_WRONGPWD)
                    {
                        isBlocked = true;
                        return PresentMyPwdM4(CR95HF, Pwd);
                    }
                    else
                    {
                        isBlocked = false;
                        return res[ERROR_INDEX];
                    }
                }
            }
            return - 1;
        }

        /// <summary>
        /// A null password or one shorter than 8 characters returns -1; otherwise only the first 8
        /// characters are used, with their 2-character pairs reversed, e.g. "AABBCCDD" becomes
        /// "DDCCBBAA".
        /// </summary>
        public static int PresentMyPwdM4(CR95HFClass CR95HF,string Pwd)
        {
            if (Pwd == null)
                return -1; //exit

            if (Pwd.Length < 8)
                return -1; //exit

            String newdefpwd = Pwd.Substring(6, 2) + Pwd.Substring(4, 2) + Pwd.Substring(2, 2) + Pwd.Substring(0, 2);

            if (String.IsNullOrEmpty(newdefpwd))
            {
                return CMD_WRONGPWD;
            }

            {

                String strSendCmdGList1 = "02AA0209810000000530" + newdefpwd;

                StringBuilder strSendCmdGList2 = new StringBuilder(" ", 260);
                System.Threading.Thread.Sleep(100);
                int ret = contr_SendReceive(CR95HF, new StringBuilder(strSendCmdGList1), strSendCmdGList2);
                // Same acceptance rules as the default attempt: a send reply starting with 80,
                // then an answer longer than 5 bytes that differs from the request.
                if (ret == 0 && strSendCmdGList2.ToString().StartsWith("80"))
                {
                    uselongwait = true;
                    byte[] aa = ReadResponseM4(CR95HF);

                    String ss3 = Converters.ByteToHex(aa).ToUpper();
                    if (aa != null && aa.Length > ERROR_INDEX && !strSendCmdGList1.Equals(ss3))  //scarto il caso in cui ottenga la stessa dell'invio
                    {

                        return aa[ERROR_INDEX];


                    }

                }
                return -1;

            }


        }

        /// <summary>
        /// Waits 300 ms in total and then reads once: success returns the converted reply, and
        /// failure breaks the loop, so the five passes never repeat the read.
        /// </summary>
        private static byte[] ReadResponseM4(CR95HFClass CR95HF)
            {
                    StringBuilder strReadRes = new StringBuilder(" ", 360);
                    System.Threading.Thread.Sleep(200);


                for (int i = 0; i < 5; i++)
                {
                    StringBuilder strReadReq = new StringBuilder("02ac020000");
                    System.Threading.Thread.Sleep(100);
                    int ret = contr_SendReceive(CR95HF, strReadReq, strReadRes);
                    if (ret == 0)
                    {
                      byte[]  res1 = Converters.HexToByte(strReadRes.ToString());
                        return res1;

                    }
                    else
                        break;
                }

            return null;


        }
     }
   
}
