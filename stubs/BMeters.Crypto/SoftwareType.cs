// Stand-in for the vendor's licence library (BMeters.Crypto, not served): the product types PCComm names.
namespace BMeters.Crypto.Enums
{
    public enum SoftwareType
    {
        ComHydroCMD = 1
    }
}
