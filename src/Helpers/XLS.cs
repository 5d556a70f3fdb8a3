/*
 * Moves tabular data to and from Excel workbooks with NPOI. CreateAndSaveSheet builds a new .xls
 * sheet from delimited text. FillDraftAndSaveSheet fills an .xlsx template read from a stream with
 * DataTable rows and saves it under a new name. LoadKamstrupKeys reads serial/key pairs from an
 * .xlsx file. Text that parses as a double is stored as a number, and other text as a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PCComm.Models;

namespace PCComm.Helpers
{
    public static class XLS
    {
        
        /// <summary>
        /// Tworzy i zapisuje plik xls
        /// </summary>
        /// <param name="daneCSV">dane w csv (separator wartości specjly np ; , \t) np opde255z przecinkiem w MessageText</param>
        /// <param name="nazwaArkusza">nazwa arkusza np report 1</param>
        /// <param name="fileName">pelna sciezak do pliku c:\sciezka\nazwaPliku</param>
        public static void CreateAndSaveSheet(string daneCSV, string separator, string nazwaArkusza, string fileName)
        {
            // Only text followed by "\n" becomes a row, so a final line without a trailing newline
            // is not written. Each row is split on every character of separator; for example, ";,"
            // splits on both ; and ,. The file at fileName is created or overwritten.
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet sheet1 = hssfworkbook.CreateSheet(nazwaArkusza);

            int rowIndex = 0;
            string rowstr = "";
            while (daneCSV.IndexOf("\n") > -1)
            {

                rowstr = daneCSV.Substring(0, daneCSV.IndexOf("\n"));
                daneCSV = daneCSV.Substring(daneCSV.IndexOf("\n") + 1, daneCSV.Length - (daneCSV.IndexOf("\n") + 1));
                string[] rowTab = rowstr.Split(separator.ToCharArray());
                IRow row1 = sheet1.CreateRow(rowIndex);
                for (int tabIndex = 0; tabIndex < rowTab.Length; tabIndex++)
                {
                    row1.CreateCell(tabIndex).SetCellValue(rowTab[tabIndex]);
                    // Parsing follows the current culture's number format, so which strings count
                    // as numbers depends on the machine's settings.
                    double d;
                    // jezeli da sie skonwertowac do liczby to zapisuje jako liczbe / jezeli nie mao traktuje jako tekst np ,. i inne daty
                    if (double.TryParse(rowTab[tabIndex], out d))
                        row1.CreateCell(tabIndex).SetCellValue(d);
                    else
                        row1.CreateCell(tabIndex).SetCellValue(rowTab[tabIndex]);
                }
                rowIndex++;
            }
            using (var sw = new FileStream(fileName, FileMode.Create))
            {
                hssfworkbook.Write(sw);
            }

        }

        public static void FillDraftAndSaveSheet(Stream filestream, DataTable dataTable, string fileName)
        {

            XSSFWorkbook wb = new XSSFWorkbook(filestream);
            ISheet sheet1 = wb.GetSheetAt(0);
            int rowCount = 2;
            foreach (DataRow row in dataTable.Rows)
	        {
                IRow exceloRow = sheet1.CreateRow(rowCount);
                string ProductionDate = row.ItemArray[0].ToString();
                string ManufactureFullName = row.ItemArray[1].ToString();
                // The serial is left-padded with zeros to eight characters and stored as text so
                // the zeros survive; for example, 1234 becomes "00001234", and longer values are
                // kept whole.
                string DeviceSerial = row.ItemArray[2].ToString().PadLeft(8,'0');
                string DeviceType = row.ItemArray[3].ToString();
                string ThreadTempL = row.ItemArray[4].ToString();
                string ThreadTempR = row.ItemArray[5].ToString();
                string DatTimeStr = row.ItemArray[6].ToString();
                string LimitsType = row.ItemArray[7].ToString();
                
                
                string Q1 = row.ItemArray[8].ToString();
                string Q2 = row.ItemArray[9].ToString();


                IsertValueIntoCell(ProductionDate, exceloRow, 0, false);
                
                IsertValueIntoCell(DeviceType, exceloRow, 1, false);
                IsertValueIntoCell(ThreadTempL, exceloRow, 2, false);
                IsertValueIntoCell(ThreadTempR, exceloRow, 3, false);
                IsertValueIntoCell(DatTimeStr, exceloRow, 4, false);
                IsertValueIntoCell(LimitsType, exceloRow, 5, false);
                
                
                IsertValueIntoCell(ManufactureFullName, exceloRow, 6, false);
                IsertValueIntoCell(DeviceSerial, exceloRow, 7, true);
                
                IsertValueIntoCell(Q2, exceloRow, 8, false);
                IsertValueIntoCell(Q1, exceloRow, 13, false);
                
                rowCount++;
	        }

            
            using(FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                wb.Write(stream);
            }

        }

        /// <summary>
        /// Stores val as a number when it parses as a double in the current culture and forceString
        /// is not set; otherwise it stores val as text, so an empty string stays a text cell.
        /// </summary>
        private static void IsertValueIntoCell(string val, IRow row, int index, bool forceString=false)
        {
                double d;
                if (forceString == false && double.TryParse(val, out d))
                {
                    row.CreateCell(index).SetCellValue(d);
                }
                else
                {
                    row.CreateCell(index).SetCellValue(val);
                }

        }

        /// <summary>
        /// Reads column A as the serial and column B as the key text from every row of the first
        /// sheet, and skips rows where either cell is empty. A row that throws, for example in
        /// Converters.HexToByte, is logged and skipped without stopping the rest. Duplicate serials
        /// are all returned.
        /// </summary>
        public static List<KamstrupKey> LoadKamstrupKeys(string filename)
        {
            XSSFWorkbook wb;
            // The file is closed as soon as the workbook is loaded, and only the in-memory copy is
            // read afterwards.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                wb = new XSSFWorkbook(fs);
            }
            ISheet sheet = wb.GetSheetAt(0);
            List<KamstrupKey> result = new List<KamstrupKey>();
            for (int row = 0; row <= sheet.LastRowNum; row++)
            {
                try
                {
                    if (sheet.GetRow(row) != null) //null is when the row only contains empty cells 
                    {
                        string SN = GetCellValue( sheet.GetRow(row).GetCell(0));
                        string KEY = GetCellValue( sheet.GetRow(row).GetCell(1));
                        if (!string.IsNullOrEmpty(KEY) && !string.IsNullOrEmpty(SN))
                        {
                            byte[] arr = Converters.HexToByte(KEY);
                            result.Add(new KamstrupKey(SN, arr));
                        }           
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns cell content as text: numeric cells via double.ToString in the current culture,
        /// so 12345678 gives "12345678", and formulas via cell.ToString(). Blank, error and missing
        /// cells give an empty string.
        /// </summary>
        private static string GetCellValue(ICell cell)
        {
            if (cell == null)
                return string.Empty;
            switch (cell.CellType)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    return cell.NumericCellValue.ToString();
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.Formula:
                    return cell.ToString();
            }
            return string.Empty;
        }
    }
}
