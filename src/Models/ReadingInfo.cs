namespace PCComm.Models
{
    /// <summary>
    /// Rodzaj i numer seryjny wczytanego odczytu (do podsumowania importu).
    /// </summary>
    public class ReadingInfo
    {
        public ReadingInfo(ReadingType type, string serialNo)
        {
            Type = type;
            SerialNo = serialNo;
        }

        public ReadingType Type { get; set; }
        public string SerialNo { get; set; }
    }
}
