/*
 * Radio types with explicit values rfmRx2 = 1 and rfmRx3 = 2, so 0 names neither.
 */
namespace PCComm.Models
{
    public enum RadioTypeEnum { rfmRx2 = 1, rfmRx3 = 2 };
}
