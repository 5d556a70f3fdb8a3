namespace PCComm.Helpers
{
    /// <summary>
    /// Klucze AES odczytów Landis (T330, T230). Wartości producenta nie ma w plikach:
    /// tu 16 bajtów zer (32 cyfry hex), więc odczyty zaszyfrowane takim kluczem się dekodują.
    /// </summary>
    public static class StaticValues
    {
        public const string LANDIS_T330_KEY = "00000000000000000000000000000000";
        public const string LANDIS_T230_KEY = "00000000000000000000000000000000";
    }
}
