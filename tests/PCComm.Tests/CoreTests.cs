/*
 * Unit tests for the code that runs without the window. Telegrams built here are encrypted with
 * AES-128-CBC and decoded by the heat meter reading classes, and by Decryption together with
 * VifVifeTable. Key files in txt, xml and xlsx form are imported and saved, and spreadsheets and
 * QR label PDFs are written to a temporary directory created for each test. The RX3 frame CRC is
 * checked against a fixed value, and M4Pwds is driven against a simulated NFC tag set on the
 * static CR95HFClass.Tag. Telegram is the shared helper: it lays out the header and cipher text at
 * the fixed offsets the decoders read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using PCComm.Helpers;
using PCComm.Models;
using PCComm.QrGenerator;
using PCComm.TX4Configuration.NFC;
using Xunit;

namespace PCComm.Tests
{
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// Two different non-zero 16-byte keys, so a telegram encrypted under Key and decoded with
        /// OtherKey must fail.
        /// </summary>
        static readonly byte[] Key = Enumerable.Range(1, 16).Select(i => (byte)(i * 7)).ToArray();
        static readonly byte[] OtherKey = Enumerable.Range(1, 16).Select(i => (byte)(i * 3)).ToArray();
        static readonly byte[] Id = { 0x78, 0x56, 0x34, 0x12 };  // radio number 12345678
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own directory. The
        /// constructor creates it and Dispose deletes it with its contents.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "pccomm-core-" + Guid.NewGuid().ToString("N"));

        public CoreTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        // wM-Bus telegram: L C M(2) ID(4) ver medium CI ACC status CW(2), then the OMS payload
        // (2F 2F + records, 2F filler) encrypted with AES-128-CBC, IV = M ID ver medium ACC x8.
        static byte[] Telegram(byte m1, byte m2, byte[] plain, byte[] key)
        {
            // ver, medium and acc also go into the IV. The decoders must therefore read them from
            // the same header positions, or decryption fails.
            byte ver = 0x1B, medium = 0x04, acc = 0x5A;
            var data = new List<byte> { 0x2F, 0x2F };
            data.AddRange(plain);
            while (data.Count % 16 != 0) data.Add(0x2F);
            // 16 bytes in all: 2 manufacturer bytes, 4 ID bytes, version, medium, then the access
            // number eight times.
            byte[] iv = new byte[] { m1, m2, Id[0], Id[1], Id[2], Id[3], ver, medium }.Concat(Enumerable.Repeat(acc, 8)).ToArray();
            byte[] enc;
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                enc = aes.CreateEncryptor(key, iv).TransformFinalBlock(data.ToArray(), 0, data.Count);
            }
            // The length byte starts at 0 and is filled in once the whole frame is known.
            var t = new List<byte> { 0, 0x44, m1, m2 };
            t.AddRange(Id);
            // The header is 15 bytes: L at 0, C at 1, M at 2-3, ID at 4-7, version at 8, medium at
            // 9, CI at 10, access number at 11, status at 12 and CW at 13-14. The OMS tests read
            // these offsets directly.
            t.AddRange(new byte[] { ver, medium, 0x7A, acc, 0x00, 0x10, 0x05 });
            t.AddRange(enc);
            // L counts the bytes after itself. A 15-byte header plus 16 cipher bytes make 31
            // bytes, so L = 30.
            t[0] = (byte)(t.Count - 1);
            return t.ToArray();
        }

        static byte[] Rec(params byte[] b) => b;
        static byte[] Join(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        // ---- readings: Kamstrup, Landis, OMS ----

        [Fact]
        public void Kamstrup_EncryptedTelegram_DecodesEnergyAndVolume()
        {
            // Two records, each a DIF/VIF pair followed by a 4-byte integer from BitConverter in
            // machine byte order. The asserts expect VIF 0x06 as kWh and 0x14 as a volume in
            // hundredths, so 12345 becomes 123.45.
            byte[] plain = Join(Rec(0x04, 0x06), BitConverter.GetBytes(1234), Rec(0x04, 0x14), BitConverter.GetBytes(12345));
            var keys = new KamstrupKeys();
            keys.Add("12345678", Key);
            byte[] telegram = Telegram(0x2D, 0x2C, plain, Key);

            // The key is looked up by the 8-digit radio number. The reading takes that number from
            // ID bytes 78 56 34 12, read from the last byte to the first.
            var r = new KamstrupHeatmeterReading(telegram, keys.Get("12345678").Key, DateTime.Now);

            Assert.Equal("12345678", r.RadioNo);
            Assert.True(r.Encrypted);
            Assert.True(r.DecryptionSuccess);
            Assert.Equal(1234, r.EnergyE1);
            Assert.Equal("kWh", r.EnergyE1Units);
            Assert.Equal(123.45, r.VolumeV1);
        }

        [Fact]
        public void Kamstrup_WrongKeyOrShortFrame_GivesNoValues()
        {
            byte[] plain = Join(Rec(0x04, 0x06), BitConverter.GetBytes(1234));
            // The frame is still reported as encrypted. With the wrong key, DecryptionSuccess is
            // false and no energy value is set.
            var r = new KamstrupHeatmeterReading(Telegram(0x2D, 0x2C, plain, Key), OtherKey, DateTime.Now);
            Assert.True(r.Encrypted);
            Assert.False(r.DecryptionSuccess);
            Assert.Null(r.EnergyE1);

            // A 14-byte frame is one byte shorter than the header Telegram writes, and the
            // constructor refuses it with ArgumentException.
            Assert.Throws<ArgumentException>(() => new KamstrupHeatmeterReading(new byte[14], Key, DateTime.Now));
        }

        [Fact]
        public void Landis_EncryptedTelegram_DecodesBcdEnergyAndVolume()
        {
            // BCD: 0C 06 00001234 (kWh), 0C 14 00012345 (x 0.01)
            byte[] plain = Rec(0x0C, 0x06, 0x34, 0x12, 0x00, 0x00, 0x0C, 0x14, 0x45, 0x23, 0x01, 0x00);
            // BCD digits are stored low byte first, so 34 12 00 00 is 1234 and 45 23 01 00 is
            // 12345. The volume is compared to 6 decimal places because the scaled value is a
            // double.
            var r = new LandisHeatmeterReading(Telegram(0xA7, 0x32, plain, Key), Key, false);

            Assert.Equal("12345678", r.RadioNo);
            Assert.True(r.DecryptionSuccess);
            Assert.Equal(1234, r.EnergiaCieplna);
            Assert.Equal("kWh", r.EnergyUnits);
            Assert.Equal(123.45, r.Objetosc.Value, 6);
        }

        [Fact]
        public void Landis_WrongKey_FailsAfterZeroKeyFallback()
        {
            byte[] plain = Rec(0x0C, 0x06, 0x34, 0x12, 0x00, 0x00);
            var wrong = new LandisHeatmeterReading(Telegram(0xA7, 0x32, plain, Key), OtherKey, false);
            Assert.False(wrong.DecryptionSuccess);
            Assert.Null(wrong.EnergiaCieplna);

            // The zero key is the fallback, so a telegram under it decodes with any key.
            var zero = new LandisHeatmeterReading(Telegram(0xA7, 0x32, plain, new byte[16]), OtherKey, false);
            Assert.True(zero.DecryptionSuccess);
            Assert.Equal(1234, zero.EnergiaCieplna);
        }

        [Fact]
        public void Oms_AesTelegram_DecodesThroughDecryptionAndVifTable()
        {
            byte[] plain = Rec(0x0C, 0x06, 0x45, 0x23, 0x01, 0x00);
            byte[] t = Telegram(0xB4, 0x09, plain, Key);

            // Each argument is taken from a fixed header offset: payload from 15, access number at
            // 11, ID at 4-7, version at 8, medium at 9.
            var res = Decryption.DecodeAES128(t.SubArray(15), t[11], t.SubArray(4, 4), t[8], t[9], Key, Decryption.Manufacturer.Bmeters);

            Assert.Null(res.ErrorMsg);
            Assert.Equal(new byte[] { 0x2F, 0x2F }, res.Decoded.Take(2));
            // After the 2F 2F marker, the record is DIF 0x0C, VIF 0x06 and four BCD bytes.
            // GetValue turns 45 23 01 00 into 12345 with kWh units.
            OmsValue heat = VifVifeTable.GetValue(res.Decoded[2], res.Decoded[3], null, res.Decoded.SubArray(4, 4));
            Assert.Equal(12345, heat.DoubleVal);
            Assert.Equal("kWh", heat.Units);
        }

        [Fact]
        public void Oms_WrongKeyAndTruncatedFrame()
        {
            byte[] t = Telegram(0xB4, 0x09, Rec(0x0C, 0x06, 0x45, 0x23, 0x01, 0x00), Key);
            var wrong = Decryption.DecodeAES128(t.SubArray(15), t[11], t.SubArray(4, 4), t[8], t[9], OtherKey, Decryption.Manufacturer.Bmeters);
            // A wrong key still produces a decoded block. The only failure sign checked here is
            // that the block does not start with the 2F 2F marker.
            Assert.False(wrong.Decoded[0] == 0x2F && wrong.Decoded[1] == 0x2F);

            // Ten cipher bytes are not a whole AES block, so Decoded is null and the error text
            // begins with DECODE.
            var cut = Decryption.DecodeAES128(t.SubArray(15, 10), t[11], t.SubArray(4, 4), t[8], t[9], Key, Decryption.Manufacturer.Bmeters);
            Assert.Null(cut.Decoded);
            Assert.StartsWith("DECODE", cut.ErrorMsg);
        }

        // ---- Kamstrup keys import ----

        [Fact]
        public void KamstrupKeys_ImportFromTxtXmlXlsx()
        {
            string keyHex = Converters.ByteToHexWithoutSpace(Key);
            string txt = Path.Combine(dir, "keys.txt");
            // Each txt line holds a radio number and a hex key separated by ';'. The blank line
            // and the broken line add nothing, so two keys are added.
            File.WriteAllText(txt, "11111111;" + keyHex + "\n\nbroken line\n22222222;" + Converters.ByteToHexWithoutSpace(OtherKey) + "\n");
            string xml = Path.Combine(dir, "keys.xml");
            // MeterNo 1234 is stored under the radio number padded to 8 digits, 00001234, as the
            // Get further down shows.
            File.WriteAllText(xml, "<?xml version=\"1.0\"?><MetersInOrder orderid=\"1\" schemaVersion=\"1\"><Meter><MeterNo>1234</MeterNo>" +
                "<SerialNo>99</SerialNo><EncKeys><DEK>" + keyHex + "</DEK></EncKeys></Meter></MetersInOrder>");
            string xlsx = Path.Combine(dir, "keys.xlsx");
            var wb = new XSSFWorkbook();
            ISheet sheet = wb.CreateSheet("keys");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("33333333");
            sheet.GetRow(0).CreateCell(1).SetCellValue(keyHex);
            sheet.CreateRow(1).CreateCell(0).SetCellValue("44444444");   // no key: skipped
            using (var fs = new FileStream(xlsx, FileMode.Create)) wb.Write(fs);

            var keys = new KamstrupKeys();
            // Counts are 2 from txt, 1 from xml and 1 from xlsx. Importing the same txt again
            // updates both existing keys instead of adding them a second time.
            Assert.Equal(2, keys.ImportFromTxtFile(txt).AddedCount);
            Assert.Equal(1, keys.ImportFromXmlFile(xml).AddedCount);
            Assert.Equal(1, keys.ImportFromXlsxFile(xlsx).AddedCount);
            Assert.Equal(2, keys.ImportFromTxtFile(txt).UpdatedCount);

            Assert.Equal(Key, keys.Get("11111111").Key);
            Assert.Equal(OtherKey, keys.Get("22222222").Key);
            Assert.Equal(Key, keys.Get("00001234").Key);
            Assert.Equal(Key, keys.Get("33333333").Key);
            Assert.Null(keys.Get("44444444"));

            // Saved keys read back as a txt file.
            string saved = Path.Combine(dir, "saved.txt");
            // SaveToFile writes all four keys, and the constructor that takes a path reads them
            // back in the txt format.
            keys.SaveToFile(saved);
            Assert.Equal(4, new KamstrupKeys(saved).GetAll().Count);
        }

        [Fact]
        public void KamstrupKeys_BadFilesThrow()
        {
            string bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(bad, "<MetersInOrder><Meter>");
            var keys = new KamstrupKeys();
            // Truncated XML gives InvalidOperationException, and the same file read as xlsx fails
            // with some exception. A missing txt file gives FileNotFoundException, and the final
            // assert shows no failed import left keys behind.
            Assert.Throws<InvalidOperationException>(() => keys.ImportFromXmlFile(bad));
            Assert.ThrowsAny<Exception>(() => keys.ImportFromXlsxFile(bad));
            Assert.Throws<FileNotFoundException>(() => keys.ImportFromTxtFile(Path.Combine(dir, "none.txt")));
            Assert.Empty(keys.GetAll());
        }

        // ---- XLS ----

        [Fact]
        public void Xls_FillDraft_KeepsTemplateHeadersAndWritesRows()
        {
            // The template has two header rows. FillDraftAndSaveSheet must keep them and write the
            // first data row at row index 2.
            var template = new XSSFWorkbook();
            ISheet s = template.CreateSheet("Ciepłomierze");
            s.CreateRow(0).CreateCell(0).SetCellValue("Nagłówek");
            s.CreateRow(1).CreateCell(0).SetCellValue("Kolumny");
            var ms = new MemoryStream();
            template.Write(ms);

            var table = new DataTable();
            for (int i = 0; i < 10; i++) table.Columns.Add("c" + i);
            // Ten string columns c0-c9, placed as the asserts trace. c0 becomes the number 2024 in
            // cell 0, c3 goes to cell 1, and c2 "1234" becomes "00001234" in cell 7. c9 goes to
            // cell 8 and c8 to cell 13, both parsed from text into numbers.
            table.Rows.Add("2024", "Maker", "1234", "T230", "L", "R", "2024-01-01", "MID", "1.5", "2.5");
            string file = Path.Combine(dir, "out.xlsx");

            XLS.FillDraftAndSaveSheet(new MemoryStream(ms.ToArray()), table, file);

            ISheet sheet = new XSSFWorkbook(file).GetSheetAt(0);
            Assert.Equal("Nagłówek", sheet.GetRow(0).GetCell(0).StringCellValue);
            IRow row = sheet.GetRow(2);
            Assert.Equal(2024, row.GetCell(0).NumericCellValue);
            Assert.Equal("T230", row.GetCell(1).StringCellValue);
            Assert.Equal("00001234", row.GetCell(7).StringCellValue);
            // The expected numbers are parsed with the current culture rather than written as
            // literals.
            Assert.Equal(double.Parse("2.5"), row.GetCell(8).NumericCellValue);
            Assert.Equal(double.Parse("1.5"), row.GetCell(13).NumericCellValue);
        }

        [Fact]
        public void Xls_CreateAndSaveSheet_SplitsCsvRows()
        {
            string file = Path.Combine(dir, "protokoly.xls");
            // Rows are split on newlines and cells on ';'. The last fragment has no newline and is
            // not written, so LastRowNum is 1, and "12" is stored as a numeric cell.
            XLS.CreateAndSaveSheet("Nr;Ilosc\nA/1;12\ntail without newline", ";", "Protokoły", file);

            ISheet sheet;
            using (var fs = File.OpenRead(file)) sheet = new HSSFWorkbook(fs).GetSheet("Protokoły");
            Assert.Equal(1, sheet.LastRowNum);
            Assert.Equal("A/1", sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal(12, sheet.GetRow(1).GetCell(1).NumericCellValue);
        }

        // ---- QR labels ----

        [Fact]
        public void QrPdf_IsWritten()
        {
            string file = Path.Combine(dir, "qr.pdf");
            var pdf = new PdfGenerator();
            // Two labels, one page each. The asserts check the PDF signature and the page count.
            pdf.AddPage(QrGenerator.QrGenerator.RenderQRCode("12345678"), "12345678", "Hydrocal M4");
            pdf.AddPage(QrGenerator.QrGenerator.RenderQRCode("87654321"), "87654321", "Hydrocal M4");
            // The viewer that SaveToFile starts afterwards may not exist here.
            Record.Exception(() => pdf.SaveToFile(file));

            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(bytes, 0, 4));
            Assert.Equal(2, PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
        }

        // ---- CRC of RX3 frames ----

        [Fact]
        public void Crc_X25_CheckValue()
        {
            // The nine ASCII digits are the usual check input for a CRC-16. CRC_IBM_SDLC returns
            // the two result bytes.
            byte[] crc = Encoding.ASCII.GetBytes("123456789").CRC_IBM_SDLC();
            Assert.Equal(new byte[] { 0x6E, 0x90 }, crc);   // 0x906E, low byte first
        }

        // ---- M4 over NFC ----

        [Fact]
        public void M4Pwds_SetsAesKeyThenDisablesEncryption()
        {
            // CR95HFClass.Tag is static, so each test sets its own simulated tag before creating
            // M4Pwds. This tag's password is the one the program sends, so the tag accepts it.
            var tag = new M4Tag { Serial = 0x12345678, Password = "12344321" };
            CR95HFClass.Tag = tag;
            byte[] serialSeen = null;
            // The key callback records the serial bytes it receives and returns Key. The test then
            // expects Key to be written to the tag.
            var pwds = new PCComm.TX4Configuration.NFC.M4Pwds(new CR95HFClass(), (policy, serial) => { serialSeen = serial; return Key; });

            var conf = pwds.m4_AES_pwd(KeyPolicy.Individual);

            Assert.NotNull(conf);
            Assert.Equal("12345678", conf.Serial);
            // Serial 0x12345678 reaches the callback low byte first, while conf.Serial holds it as
            // a hex string.
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, serialSeen);
            Assert.Equal(Key, tag.AesKey);
            Assert.True(tag.Encryption);

            // Disabling encryption writes an all-zero key and clears the tag's encryption flag.
            var off = pwds.m4_disable_encryption();
            Assert.Equal(new byte[16], off.Key);
            Assert.Equal(new byte[16], tag.AesKey);
            Assert.False(tag.Encryption);
        }

        [Fact]
        public void M4Pwds_WrongPasswordIsRefused_SetPasswordLocksTag()
        {
            var tag = new M4Tag { Password = "11112222" };
            CR95HFClass.Tag = tag;
            var pwds = new PCComm.TX4Configuration.NFC.M4Pwds(new CR95HFClass(), (p, s) => Key);

            // A tag with a different password is refused: no configuration is returned, no
            // password is changed and no key is written.
            Assert.Null(pwds.m4_AES_pwd(KeyPolicy.Global));
            Assert.False(pwds.m4_SetNFCPwd(false));
            Assert.Equal(new byte[16], tag.AesKey);
            Assert.Equal("11112222", tag.Password);

            // An unlocked tag (default password) takes the program's password.
            tag.Password = "00000000";
            Assert.True(pwds.m4_SetNFCPwd(false));
            Assert.Equal("12344321", tag.Password);
        }
    }
}
