/*
 * Status and error texts for the NFC configuration flow; the first two are English and the rest
 * Polish. They are public static fields rather than constants, so any code can replace them at run
 * time and every later reader sees the new text.
 */
namespace PCComm.TX4Configuration.Model
{
    public static class Messages
    {
        public static string ReaderNotConnected = "NFC reader not connected";
        public static string VersionsMismatch = "Wrong version of DLL or MCU";
        public static string WrongPassword = "Nieprawidłowe hasło";
        public static string ReadingProblem = "Problem z odczytem";
        public static string Data = "Dane";
        public static string AllDataWasRead = "Odczytano komplet danych";
        public static string Error = "Błąd";
        public static string ParsingFail = "Błąd parsowania";
        public static string WriteFail = "Błąd zapisu";
        public static string SelectWatermeterType = "Wybierz typ wodomierza";
        public static string SelectQmaxValue = "Wybierz wartość Qmax";
        public static string WriteOk = "Zapis poprawny";
        public static string PwdError = "Błąd hasła";
        public static string BlockFail = "Blokowanie nieudane";
        public static string BlockOk = "Blokada NFC aktywna";
        public static string DateAndTimeUpdated = "Zaktualizowano datę i czas w module";
        public static string ParametersConfigurationOk = "Zaktualizowano parametry pracy";
        public static string InitializationError = "Błąd inicjalizacji komunikacji";

    }
}
