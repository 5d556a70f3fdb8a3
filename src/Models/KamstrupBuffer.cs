/*
 * Holds raw radio readings in a list and writes them to, or reads them from, a text file with one
 * radioNo;ticks;hex line per reading. Add keeps one reading per radio number. ReadFromFile appends
 * every line to whatever the list already holds. The constructor that takes a file name loads that
 * file at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace PCComm.Models 
{

    public class KamstrupBuffer
    {
        private List<KamstrupReading> Readings { get; set; }

        public KamstrupBuffer()
        {
            Readings = new List<KamstrupReading>();
        }

        public KamstrupBuffer(string FileName)
        {
            Readings = new List<KamstrupReading>();
            ReadFromFile(FileName);
        }


        public int Count()
        {
            return Readings.Count();
        }


        /// <summary>
        /// Returns null when no reading has this radio number. SingleOrDefault throws
        /// InvalidOperationException if several readings do, which ReadFromFile can cause because
        /// it appends without checking.
        /// </summary>
        public KamstrupReading Get(string RadioNo)
        {
            return Readings.Where(x => x.RadioNo == RadioNo).SingleOrDefault();
        }

        public List<KamstrupReading> GetAll()
        {
            // Returns the internal list itself, not a copy, so changes the caller makes show up in
            // this buffer.
            return Readings;
        }


        /// <summary>
        /// Removes any earlier reading for this radio number, so the new reading is appended at the
        /// end of the list and stamped with local time.
        /// </summary>
        public void Add(string RadioNo, byte[] Reading)
        {
            for (int i = 0; i < Readings.Count; i++)
            {
                if (Readings[i].RadioNo == RadioNo)
                {
                    Readings.RemoveAt(i);
                    break;
                }
            }

            Readings.Add(new KamstrupReading
            {
                RadioNo = RadioNo,
                Reading = Reading,
                ReceivedDate = DateTime.Now
            });
        }

        public void Clear()
        {
            Readings.Clear();
        }

        public void SaveToFile(String FileName)
        {
            var fileContent = new StringBuilder("");
            for (int i = 0; i < Readings.Count; i++)
            {
                // ReceivedDate is written as ticks, so ReadFromFile gets back the same clock
                // value.
                fileContent.Append(Readings[i].RadioNo + ";" + Readings[i].ReceivedDate.Ticks + ";" + Converters.ByteToHexWithoutSpace(Readings[i].Reading) + "\n");
            }

            TextWriter tw = new StreamWriter(FileName);
            tw.Write(fileContent.ToString());
            tw.Close();
        }

        public void ReadFromFile(String FileName)
        {
            using (StreamReader fileReader = new StreamReader(FileName))
            {
                string currentLine;
                string[] parts;
                while ((currentLine = fileReader.ReadLine()) != null)
                {
                    if (currentLine == null)
                    {
                        break;
                    }
                    if (currentLine == "")
                    {
                        continue;
                    }

                    // Each line must be radioNo;ticks;hex. A line with fewer parts throws and ends
                    // the load, but readings added before it stay in the list.
                    parts = currentLine.Split(";".ToCharArray());

                    Readings.Add(new KamstrupReading
                    {
                        RadioNo = parts[0],
                        ReceivedDate = new DateTime(Convert.ToInt64(parts[1]), DateTimeKind.Utc),
                        Reading = Converters.HexToByte(parts[2])
                    });

                }
            }
        }

    }
}
