/*
 * Accumulates an import's outcome: a Total starting at zero, plus lists of CatchedObservables
 * strings and ReadingInfo entries that callers fill.
 */
using System;
using System.Collections.Generic;

namespace PCComm.Models
{
    public class RecordsImportResult
    {


        public RecordsImportResult()
        {
            Total = 0;
        }

        public long Total { get; set; }

        public List<String> CatchedObservables = new List<string>();

        public List<ReadingInfo> ReadingsInfo = new List<ReadingInfo>();
    }
}
