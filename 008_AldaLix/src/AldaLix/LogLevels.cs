/*
 * Severity levels of a log entry, numbered in steps of five.
 */
namespace AldaLix
{
    public enum LogLevels
    {
		Information = 5,
        Error = 10,
        Warning = 15,
        CriticalError = 20,
    }
}
