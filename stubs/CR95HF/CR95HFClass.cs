// Stand-in for ST's CR95HF USB NFC reader (the CR95HF.dll wrapper CR95HFClass): a device that is not here.
// It reports a connected reader (CR95HFClass.Connected = false unplugs it) and answers the ISO15693 requests MyNFCCommand sends (ST mailbox commands
// 0xAD/0xAE/0xAA/0xAC) from a small in-memory Hydrocal M4 tag (CR95HFClass.Tag), in the CR95HF reply format
// "80" <length> <response> <CRC-16 LSB first> <status 00>.
using System;
using System.Collections.Generic;
using System.Text;
using PCComm.Helpers;

namespace PCComm.TX4Configuration.NFC
{
    /// <summary>
    /// In-memory M4 tag: serial number, NFC password (8 hex digits as the user types it), AES key, 22 configuration
    /// bytes (byte 16 bit 0x04 = encryption on). Mailbox messages: [cmd][00 00 00][len][30][payload], answers
    /// [cmd][00][status][00][len][30][data]; commands 0x81 present password, 0x82 set password, 0xBE 00/02 read page
    /// 0 ([00][serial LE][zeros]) / page 2 ([02][key][configuration]), 0xBE 82 write page 2.
    /// </summary>
    public class M4Tag
    {
        public uint Serial { get; set; } = 0x12345678;
        public string Password { get; set; } = "00000000";
        public byte[] AesKey { get; set; } = new byte[16];
        public byte[] Config { get; set; } = new byte[22];
        public bool Encryption => (Config[16] & 0x04) != 0;

        internal bool MailboxOn;
        internal bool Authenticated;
        internal byte[] HostMessage;

        // The password travels as 4 bytes in the reverse order of the typed digit pairs.
        internal byte[] PasswordBytes => Converters.HexToByte(Password.Substring(6, 2) + Password.Substring(4, 2) + Password.Substring(2, 2) + Password.Substring(0, 2));

        internal byte[] Answer(byte[] msg)
        {
            byte cmd = msg[0];
            byte[] payload = msg.SubArray(6, msg[4] - 1);
            byte status = 0;
            var data = new List<byte>();
            if (cmd == 0x81)
            {
                Authenticated = payload.Length == 4 && Converters.ByteToHexWithoutSpace(payload) == Converters.ByteToHexWithoutSpace(PasswordBytes);
                status = (byte)(Authenticated ? 0 : MyNFCCommand.CMD_WRONGPWD);
            }
            else if (!Authenticated) status = (byte)MyNFCCommand.CMD_WRONGPWD;
            else if (cmd == 0x82 && payload.Length == 4)
                Password = Converters.ByteToHexWithoutSpace(new[] { payload[3], payload[2], payload[1], payload[0] });
            else if (cmd == 0xBE && payload.Length == 1 && payload[0] == 0x00)
            {
                data.Add(0x00);
                data.AddRange(BitConverter.GetBytes(Serial));
                data.AddRange(new byte[93]);
            }
            else if (cmd == 0xBE && payload.Length == 1 && payload[0] == 0x02)
            {
                data.Add(0x02);
                data.AddRange(AesKey);
                data.AddRange(Config);
            }
            else if (cmd == 0xBE && payload.Length == 39 && payload[0] == 0x82)
            {
                AesKey = payload.SubArray(1, 16);
                Config = payload.SubArray(17, 22);
                data.Add(0x82);
            }
            else status = (byte)(cmd == 0x82 || cmd == 0xBE ? MyNFCCommand.CMD_WRONGLENGHT : MyNFCCommand.CMD_DEVICEERROR);
            var answer = new List<byte> { cmd, 0x00, status, 0x00, (byte)(data.Count + 1), 0x30 };
            answer.AddRange(data);
            return answer.ToArray();
        }
    }

    public class CR95HFClass
    {
        public static M4Tag Tag { get; set; } = new M4Tag();

        /// <summary>False: the reader is unplugged.</summary>
        public static bool Connected { get; set; } = true;

        /// <summary>0 = reader connected.</summary>
        public int CR95HF_USBhandlecheck()
        {
            return Connected ? 0 : 1;
        }

        public int CR95HF_SendReceive(StringBuilder request, StringBuilder reply)
        {
            byte[] req = Converters.HexToByte(request.ToString());
            reply.Clear();
            M4Tag tag = Tag;
            if (tag == null || req.Length < 4 || req[2] != 0x02) { reply.Append("8700"); return 0; } // no tag answers
            byte[] response;
            if (req[1] == 0xAD && req[3] == 0x0D)
                response = new byte[] { 0x00, (byte)((tag.MailboxOn ? 0x01 : 0) | (tag.HostMessage != null ? 0x02 : 0)) };
            else if (req[1] == 0xAE && req[3] == 0x0D && req.Length == 5)
            {
                tag.MailboxOn = (req[4] & 0x01) != 0;
                tag.HostMessage = null;
                tag.Authenticated = false;
                response = new byte[] { 0x00 };
            }
            else if (req[1] == 0xAA && tag.MailboxOn && req.Length == req[3] + 5 && req.Length >= 10)
            {
                tag.HostMessage = tag.Answer(req.SubArray(4));
                response = new byte[] { 0x00 };
            }
            else if (req[1] == 0xAC && tag.HostMessage != null)
            {
                var r = new List<byte> { 0x00 };
                r.AddRange(tag.HostMessage);
                tag.HostMessage = null;
                response = r.ToArray();
            }
            else response = new byte[] { 0x01, (byte)(req[1] == 0xAC || req[1] == 0xAA ? 0x0F : 0x01) };
            var frame = new List<byte> { 0x80, (byte)(response.Length + 3) };
            frame.AddRange(response);
            frame.AddRange(response.CRC_IBM_SDLC());
            frame.Add(0x00);
            reply.Append(Converters.ByteToHexWithoutSpace(frame.ToArray()));
            return 0;
        }
    }
}
