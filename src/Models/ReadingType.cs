/*
 * Kinds of reading source; Unknown comes first, so it is the default value 0.
 */
namespace PCComm.Models
{
    public enum ReadingType { Unknown, Hydrocal, TXE, TXEOMS, Hydrosonis, HydrosplitM3, HydrocalM4, Hydrosonis_ULC_Landis, Kamstrup, Amber, Sonim }
}
