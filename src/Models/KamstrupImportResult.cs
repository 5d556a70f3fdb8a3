/*
 * Counts keys added and updated by an import. The + operator sums two results field by field and
 * treats a null side as empty.
 */
namespace PCComm.Models 
{
    public class KamstrupImportResult
    {
        public long UpdatedCount { get; set; }
        public long AddedCount { get; set; }

        /// <summary>
        /// When one side is null, the other instance itself is returned, not a copy. When both are
        /// null, a new zero result is made.
        /// </summary>
        public static KamstrupImportResult operator+(KamstrupImportResult left, KamstrupImportResult right)
        {
            if (left == null && right == null)
            {
                return new KamstrupImportResult ();;
            }
            else if (left == null)
            {
                return right;
            }
            else if (right == null)
            {
                return left;
            }
            else
                return new KamstrupImportResult
                        {
                            UpdatedCount = left.UpdatedCount + right.UpdatedCount,
                            AddedCount = left.AddedCount + right.AddedCount
                        };
            
        }
    }
}
