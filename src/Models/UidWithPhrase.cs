/*
 * Pairs a numeric Uid with a Phrase and an unsigned Count, all freely settable.
 */
namespace PCComm.Models
{
    /// <summary>
    /// Uidy pod fraz
    /// </summary>
    public class UidWithPhrase
    {
        public uint Uid { get; set; }
        public string Phrase { get; set; }
        public ulong Count { get; set; }
    }
}
