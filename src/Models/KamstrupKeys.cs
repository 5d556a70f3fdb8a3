/*
 * Keeps key bytes per radio number in a list and fills it from semicolon text, XML or spreadsheet
 * files. Every import path goes through Add, which replaces an existing key for the same radio
 * number and reports whether it added or updated. The importers sum these reports with the +
 * operator of KamstrupImportResult. SaveToFile writes the radio;hex format that ImportFromTxtFile
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PCComm.Helpers;

namespace PCComm.Models
{
    public class KamstrupKeys
    {
        private List<KamstrupKey> Keys { get; set; }

        public KamstrupKeys()
        {
            Keys = new List<KamstrupKey>();
        }

        /// <summary>
        /// The import counts are discarded. A file that cannot be opened throws from the
        /// constructor.
        /// </summary>
        public KamstrupKeys(string FileName)
        {
            Keys = new List<KamstrupKey>();
            ImportFromTxtFile(FileName);
        }

        /// <summary>
        /// Returns null for an unknown radio number. SingleOrDefault throws
        /// InvalidOperationException if two entries match.
        /// </summary>
        public KamstrupKey Get(string RadioNo)
        {
            return Keys.Where(x => x.RadioNo == RadioNo).SingleOrDefault();
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that adds to it can create duplicate radio
        /// numbers that Add would have prevented.
        /// </summary>
        public List<KamstrupKey> GetAll()
        {
            return Keys;
        }
        
        
        public KamstrupImportResult Add( string RadioNo, byte[] Key)
        {
            var key = new KamstrupKey
            {
                RadioNo = RadioNo,
                Key = Key
            };
            return Add(key);
        }

        /// <summary>
        /// A replaced key is removed and the new one appended, so it moves to the end of the list.
        /// The result holds UpdatedCount 1 or AddedCount 1.
        /// </summary>
        public KamstrupImportResult Add(KamstrupKey key)
        {
            bool updated = false;
            for (int i = 0; i < Keys.Count; i++)
            {
                if (Keys[i].RadioNo == key.RadioNo)
                {
                    Keys.RemoveAt(i);
                    updated = true;
                    break;
                }
            }

            Keys.Add(key);

            if (updated) return new KamstrupImportResult
            {
                UpdatedCount = 1
            };
            return new KamstrupImportResult
            {
                AddedCount = 1,
            };
        }

        public void Clear()
        {
            Keys.Clear();
        }

        /// <summary>
        /// Writes each key as radio number, ';' and key hex, ending each line in \n. StreamWriter
        /// overwrites an existing file.
        /// </summary>
        public void SaveToFile(String FileName)
        {
            var fileContent = "";
            for (int i = 0; i < Keys.Count; i++)
            {
                fileContent = fileContent + Keys[i].RadioNo + ";" + Converters.ByteToHexWithoutSpace(Keys[i].Key) + "\n";
            }

            TextWriter tw = new StreamWriter(FileName);
            tw.Write(fileContent);
            tw.Close();
        }

        /// <summary>
        /// Each nonempty line must be radio number;key hex. The radio number is trimmed, but the
        /// hex goes to HexToByte as it is. A line that throws, such as one without ';' failing at
        /// parts[1], is written to the console and skipped.
        /// </summary>
        public KamstrupImportResult ImportFromTxtFile(String FileName)
        {
            var importResult = new KamstrupImportResult();

            using (StreamReader fileReader = new StreamReader(FileName))
            {
                string currentLine;
                string[] parts;
                while ((currentLine = fileReader.ReadLine()) != null)
                {
                    try
                    {
                        if (currentLine == null)
                        {
                            break;
                        }

                        if (currentLine == "")
                        {
                            continue;
                        }

                        parts = currentLine.Split(";".ToCharArray());

                        var radioNo = parts[0].Trim();
                        var key = Converters.HexToByte(parts[1]);
                        
                        // Adds up the per-key results, so a file naming one radio twice counts one
                        // add and one update.
                        importResult += Add(radioNo, key);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }

            return importResult;

        }
        
        public KamstrupImportResult ImportFromXmlFile(String FileName)
        {
            var serializer = new XmlSerializer(typeof(MetersInOrder));
            var importResult = new KamstrupImportResult();
            MetersInOrder res;
            // Errors while opening or deserializing are not caught here. They happen before any
            // Add, so the collection stays unchanged.
            using (Stream reader = new FileStream(FileName, FileMode.Open))
            {
                res = (MetersInOrder) serializer.Deserialize(reader);
            }
            
            foreach (var meter in res.Meter)
            {
                try
                {
                    // D8 pads the meter number with zeros to eight digits, so 12345 becomes
                    // 00012345. A meter whose conversion throws is logged and skipped.
                    importResult += Add( meter.MeterNo.ToString("D8"), Converters.HexToByte(meter.EncKeys.DEK));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return importResult;
        }

        public KamstrupImportResult ImportFromXlsxFile(string FileName)
        {
            var res = XLS.LoadKamstrupKeys(FileName);
            var importResult = new KamstrupImportResult();
            foreach (var k in res)
            {
                // Keys arrive already built from XLS.LoadKamstrupKeys and go to Add without a
                // per-key catch.
                importResult += Add(k);
            }

            return importResult;
        }
    }
}
