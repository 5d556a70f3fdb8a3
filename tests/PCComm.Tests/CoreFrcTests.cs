/*
 * Builds a temporary binary file of length-prefixed records and reads it back through
 * FrcReader.ReadFromBinFile. It checks which records are kept, then checks that a file that no
 * longer exists gives an empty list instead of an error.
 */
using System;
using System.IO;
using System.Linq;
using PCComm.Frc;
using Xunit;

namespace PCComm.Tests
{
    // FrcReader builds with the main window (its downloader uses frmMain.NewWebClient): FullBuild only.
    public class CoreFrcTests
    {
        [Fact]
        public void Frc_ReadFromBinFile_KeepsValidRecordsAndStopsAtBadData()
        {
            string file = Path.Combine(Path.GetTempPath(), "pccomm-frc-" + Guid.NewGuid().ToString("N") + ".bin");
            // The first byte counts the bytes after it, and the second counts the data bytes. Here
            // 0x0B means 11 bytes follow, and 0x0A means 10 data bytes. The returned record is
            // everything after the first byte.
            byte[] kept1 = new byte[] { 0x0B, 0x0A }.Concat(Enumerable.Range(1, 10).Select(i => (byte)i)).ToArray();
            byte[] rejected = { 0x09, 0x03, 0xAA, 0xBB, 0xCC };   // byte 0 is not byte 1 + 1
            byte[] kept2 = { 0x04, 0x03, 0x01, 0x02, 0x03 };
            byte[] truncated = { 0x20, 0x1F, 0x01 };
            File.WriteAllBytes(file, kept1.Concat(rejected).Concat(kept2).Concat(truncated).ToArray());
            try
            {
                var records = FrcReader.ReadFromBinFile(file);

                Assert.Equal(2, records.Count);
                Assert.Equal(kept1.Skip(1).ToArray(), records[0]);
                Assert.Equal(new byte[] { 0x03, 0x01, 0x02, 0x03 }, records[1]);
            }
            finally { File.Delete(file); }

            // The file was deleted in the finally block, so this reads a path that no longer
            // exists.
            Assert.Empty(FrcReader.ReadFromBinFile(file));   // missing file
        }
    }
}
