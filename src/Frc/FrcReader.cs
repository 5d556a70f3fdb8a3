/*
 * Fetches one day's reading files over HTTP and splits each into records. GetReadings downloads
 * that day's index.txt into a per-date folder under the common application data directory.
 * FileNamesToDownload then picks the listed files whose name prefix matches a phrase, and
 * ReadFromBinFile parses each file that downloads into a FileReadings entry. Failed downloads are
 * skipped, not raised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PCComm.Common;
using PCComm.Helpers;
using PCComm.Models;

namespace PCComm.Frc
{
    public  class FileReadings
    {
        public string FileName { get; set; }
        public List<byte[]> Readings { get; set; }
    }

    public static class FrcReader
    {

        /// <summary>
        /// The date, formatted yyyy-MM-dd, names both the local subfolder and the remote directory.
        /// If the index fails to download, the result is an empty list; otherwise there is one
        /// entry per matching file that downloaded, in index order.
        /// </summary>
        public static List<FileReadings> GetReadings(DateTime date, List<string> phrases, string frcHttpAddress)
        {
            var result = new List<FileReadings>();
            string dateFileName = date.ToString("yyyy-MM-dd");
            string indexFile = "index.txt";

            string localFrcMain = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
            + @"\WelnoTix\Frc\Hydrocal";
            InitDir(localFrcMain);

            string localFrcDateDir = Path.Combine(localFrcMain, dateFileName);
            InitDir(localFrcDateDir);

            string localIndexFile = Path.Combine(localFrcMain, dateFileName, indexFile);
            string httpFrcDir = frcHttpAddress + "/" + dateFileName;
            bool flag = HttpDownloader.DownloadFile(new Uri(httpFrcDir + "/" + indexFile), localIndexFile);

            if (flag)
            {
                var filesToDownload = FileNamesToDownload(httpFrcDir, localFrcDateDir, phrases, localIndexFile);

                foreach (var tuple in filesToDownload)
                {
                    if (HttpDownloader.DownloadFile(new Uri(tuple.Item1), tuple.Item2))
                    {
                        var frcs = ReadFromBinFile(tuple.Item2);
                        result.Add(new FileReadings() {FileName = tuple.Item3, Readings = frcs});
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// czyta z pliku bin - plik w postaci wielu wpisow
        /// </summary>
        /// <param name="plik">np: soneczkowe.bin</param>
        /// <returns></returns>
        public static List<byte[]> ReadFromBinFile(string plik)
        {
            // Walks the bytes as back-to-back records, each a check byte, a length byte n and n
            // further bytes. A record is kept, without its check byte, only when check equals n +
            // 1. Example: 05 04 A B C D 03 ... gives n = 4, cuts six bytes, finds 5 = 4 + 1, keeps
            // 04 A B C D and resumes at 03.
            var frclist = new List<byte[]>();
            // An unreadable file, or a one-byte remainder where dataBuff[1] does not exist,
            // throws; the catch logs it and returns the records gathered so far.
            try
            {
                byte[] dataBuff = File.ReadAllBytes(plik);
                while (dataBuff.Length != 0)
                {
                    int picksize = dataBuff[1];

                    // jak dlugosc pojedynczego odczytu (z n1) jest wiekszy niz dlugosc calego pliku to konczymy alogrytm
                    if (dataBuff.Length <= picksize) break;

                    byte[] s1 = dataBuff.subArray(0, picksize + 2); // zawiera oryginalny odczyt ze słupka
                    dataBuff = dataBuff.subArray(picksize + 2, dataBuff.Length-picksize-2);// dane przekazywane do kolejnego obiegu petli

                    if (s1[0] == s1[1] + 1)
                        frclist.Add(s1.subArray(1, s1.Length - 1));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return frclist;
        }

        /// <summary>
        /// Takes the text after the first FILE: on each index line as a file name, and keeps it
        /// when the part before its first underscore matches a phrase, ignoring case. For example,
        /// FILE:Abc_07.bin with phrase "abc" yields the URL httpDir/Abc_07.bin, the local path
        /// localDirForDate\Abc_07.bin and the bare name. Names that resolve outside the date folder
        /// are skipped.
        /// </summary>
        private static List<Tuple<string, string, string>> FileNamesToDownload(string httpDir, string localDirForDate, List<string> phrases, string indexFile)
        {
            var tuples = new List<Tuple<string, string, string>>();

            var indexList = File.ReadAllLines(indexFile);
            foreach (string line in indexList)
            {
                int pos = line.IndexOf("FILE:");
                if (pos > -1)
                {
                    string fileName = line.Substring(pos + 5, line.Length - pos - 5);
                    if (phrases.Contains(fileName.Split('_')[0], StringComparer.InvariantCultureIgnoreCase))
                    {
                        string localPath = Path.Combine(localDirForDate, fileName);
                        if (!IsInsideDirectory(localDirForDate, localPath)) continue;
                        tuples.Add(new Tuple<string, string, string>(httpDir + "/" + fileName, localPath, fileName));
                    }
                }
            }
            return tuples;
        }

        /// <summary>
        /// Compares fully resolved paths, ignoring case. The separator appended to baseDir keeps
        /// C:\x\d2\f from matching C:\x\d, and the length test rejects the folder itself.
        /// </summary>
        private static bool IsInsideDirectory(string dir, string path)
        {
            string baseDir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        static void InitDir(string dir)
        {
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
        }
    }
}
