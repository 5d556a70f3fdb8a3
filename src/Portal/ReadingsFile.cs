namespace PCComm.Portal
{
    /// <summary>
    /// Plik z odczytami w paczce zip: nazwa i liczba odczytów.
    /// </summary>
    public class ReadingsFile
    {
        public string FileName { get; set; }
        public int ReadingsCount { get; set; }
    }
}
