/*
 * Four log levels, Information (0) through Success (3), in declaration order.
 */
namespace PCComm.TX4Configuration.Model
{
    public enum LogLevel
    {
        Information,
        Warning,
        Error,
        Success
    }
}
