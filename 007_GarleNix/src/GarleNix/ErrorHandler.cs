/*
 * Records errors either as appended lines in plain text files or as entries in the Windows event
 * log, and clears or deletes those logs. ErrorHandler is the public surface: its overloads add the
 * ".txt" extension, format exception text or check a fixed authorization string, then pass
 * everything to ErrorPrivate, which does the file and EventLog work. Each ErrorPrivate method
 * handles failures inside its try block itself: depending on the throwException flag it either
 * rethrows them or shows them in a modal MessageBox. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace GarleNix
{
    /// <summary>
    /// Public entry points. The overloads differ only in which optional arguments they forward, and
    /// every overload without a throwException parameter passes false, so its failures end up in a
    /// MessageBox rather than an exception.
    /// </summary>
    public static class ErrorHandler
    {
        /// <summary>
        /// The filename is given without an extension and ".txt" is appended here, so path "logs"
        /// and filename "app" become logs\app.txt inside ErrorPrivate; a filename that already ends
        /// in .txt would give app.txt.txt.
        /// </summary>
        public static void WriteErrorTxtFile(string path, string filename, Exception message)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, false);
        }

        /// <summary>
        /// errorSource is written as an unstamped "Source:" line ahead of the timestamped exception
        /// lines.
        /// </summary>
        public static void WriteErrorTxtFile(string path, string filename, Exception message, string errorSource)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, errorSource, false);
        }

        /// <summary>
        /// Passing true lets a failure to open or write the file reach the caller as an exception
        /// instead of a dialog.
        /// </summary>
        public static void WriteErrorTxtFile(string path, string filename, Exception message, bool throwException)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, throwException);
        }

        public static void WriteErrorTxtFile(string path, string filename, Exception message, string errorSource, bool throwException)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, errorSource, throwException);
        }

        /// <summary>
        /// String overloads log the text as a single timestamped "Message :" line instead of the
        /// type, message and stack trace breakdown.
        /// </summary>
        public static void WriteErrorTxtFile(string path, string filename, string message)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, false);
        }

        public static void WriteErrorTxtFile(string path, string filename, string message, string errorSource)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, errorSource, false);
        }

        public static void WriteErrorTxtFile(string path, string filename, string message, bool throwException)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, throwException);
        }

        public static void WriteErrorTxtFile(string path, string filename, string message, string errorSource, bool throwException)
        {
            ErrorPrivate.WriteTxt(path, filename + ".txt", message, errorSource, throwException);
        }

        /// <summary>
        /// Flattens the exception into one multi-line string, because an event log entry holds a
        /// single block of text; the inner exception, when present, is listed before the outer one,
        /// matching the order used in the text file.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, Exception message)
        {
            // A null exception throws NullReferenceException when InnerException is read, before
            // any try block, so it reaches the caller even though throwException is false.
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                // Plain assignment is enough because this is the first text added, and the
                // following lines append with +=. Only one level of InnerException is included;
                // deeper nested exceptions are not walked.
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                // StackTrace is null for an exception that was created but never thrown, so the
                // line is left out rather than printed empty.
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            // For an exception without an inner one, the type line is the first line of the text.
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            // No log name is given, so WriteWindows uses the Application log when the source has
            // to be created, and the entry type is Information.
            ErrorPrivate.WriteWindows(appName, myString, false);
        }

        public static void WriteWindowsErrorLog(string appName, Exception message, bool throwException)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            // throwException decides only how a failure inside WriteWindows is reported; a null
            // exception still fails earlier, above.
            ErrorPrivate.WriteWindows(appName, myString, throwException);
        }

        /// <summary>
        /// logName matters only when appName is not yet a registered event source; an existing
        /// source keeps writing to the log it was registered with.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string logName, Exception message)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            // This WriteWindows overload writes the entry with type Information.
            ErrorPrivate.WriteWindows(appName, logName, myString, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, Exception message, bool throwException)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            ErrorPrivate.WriteWindows(appName, logName, myString, throwException);
        }

        /// <summary>
        /// entryType lets callers record the entry as Error, Warning and so on, instead of the
        /// Information type used by the shorter overloads.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string logName, Exception message, EventLogEntryType entryType)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            // The entry type is forwarded unchanged; the text is built exactly as in the overloads
            // above.
            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, Exception message, EventLogEntryType entryType, bool throwException)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, throwException);
        }

        /// <summary>
        /// id becomes the event ID of the entry. EventLog.WriteEntry rejects values outside 0 to
        /// 65535 with ArgumentException, which is raised inside ErrorPrivate's try block and
        /// handled by its throwException logic.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string logName, Exception message, EventLogEntryType entryType, int id)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, id, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, Exception message, EventLogEntryType entryType, int id, bool throwException)
        {
            string myString = string.Empty;
            if (message.InnerException != null)
            {
                myString = "Inner Exception Type: " + message.InnerException.GetType().ToString() + "\r\n";
                myString += "Inner Exception : " + message.InnerException.Message + "\r\n";
                myString += "Inner Source : " + message.InnerException.Source + "\r\n";
                if (message.InnerException.StackTrace != null)
                {
                    myString += "Inner Stack Trace : " + message.InnerException.StackTrace + "\r\n";
                }
            }
            myString += "Exception Type : " + message.GetType().ToString() + "\r\n";
            myString += "EXCEPTION : " + message.Message.ToString() + "\r\n";
            if (message.StackTrace != null)
            {
                myString += "Stack Trace : " + message.StackTrace + "\r\n";
            }

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, id, throwException);
        }

        /// <summary>
        /// String overloads only prefix the text with "EXCEPTION : ", so message "disk full"
        /// becomes the entry text "EXCEPTION : disk full".
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string message)
        {
            string myString = string.Empty;
            myString = "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, myString, false);
        }

        /// <summary>
        /// The same text is produced as in the overload above; only the reporting of a failed write
        /// changes.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string message, bool throwException)
        {
            string myString = string.Empty;
            myString = "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, myString, throwException);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, string message)
        {
            string myString = string.Empty;
            myString = "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, string message, bool throwException)
        {
            string myString = string.Empty;
            // Appending to the empty string gives the same text as the plain assignment used in
            // the overloads above.
            myString += "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, throwException);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, string message, EventLogEntryType entryType)
        {
            string myString = string.Empty;
            myString += "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, string message, EventLogEntryType entryType, bool throwException)
        {
            string myString = string.Empty;
            myString += "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, throwException);
        }

        /// <summary>
        /// The id is passed through, while the text is still just the prefixed message.
        /// </summary>
        public static void WriteWindowsErrorLog(string appName, string logName, string message, EventLogEntryType entryType, int id)
        {
            string myString = string.Empty;
            myString += "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, id, false);
        }

        public static void WriteWindowsErrorLog(string appName, string logName, string message, EventLogEntryType entryType, int id, bool throwException)
        {
            string myString = string.Empty;
            myString += "EXCEPTION : " + message;

            ErrorPrivate.WriteWindows(appName, logName, myString, entryType, id, throwException);
        }

        /// <summary>
        /// Empties the named .txt file but keeps it; ErrorPrivate treats a missing file as an error
        /// rather than creating it.
        /// </summary>
        public static void ClearTextLog(string path, string filename)
        {
            ErrorPrivate.ClearTxtLogs(path, filename + ".txt", false);
        }

        public static void ClearTextLog(string path, string filename, bool throwException)
        {
            ErrorPrivate.ClearTxtLogs(path, filename + ".txt", throwException);
        }

        /// <summary>
        /// Removes the .txt file; a missing file is reported the same way as in ClearTextLog.
        /// </summary>
        public static void DeleteTextLog(string path, string filename)
        {
            ErrorPrivate.DeleteTxtLogs(path, filename + ".txt", false);
        }

        public static void DeleteTextLog(string path, string filename, bool throwException)
        {
            ErrorPrivate.DeleteTxtLogs(path, filename + ".txt", throwException);
        }

        /// <summary>
        /// The authorization argument is lower-cased and compared with a fixed string, so the check
        /// ignores letter case. On a mismatch only a warning MessageBox is shown and nothing is
        /// thrown.
        /// </summary>
        public static void ClearWindowsLog(string authorization, string logName)
        {
            // A null authorization throws NullReferenceException from ToLower, outside the error
            // handling in ErrorPrivate.
            if (authorization.ToLower() == "passcode-placeholder")
                ErrorPrivate.ClearLogs(logName, false);
            else
                MessageBox.Show("Proper passcode is mandatory for clearing Windows log file.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ClearWindowsLog(string authorization, string logName, bool throwException)
        {
            // throwException governs only the clearing itself; a failed authorization check still
            // produces a dialog, not an exception.
            if (authorization.ToLower() == "passcode-placeholder")
                ErrorPrivate.ClearLogs(logName, throwException);
            else
                MessageBox.Show("Proper passcode is mandatory for clearing Windows log file.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Uses the same authorization check as ClearWindowsLog, then removes both the event source
        /// and the whole log.
        /// </summary>
        public static void DeleteWindowsLog(string authorization, string appName, string logName)
        {
            if (authorization.ToLower() == "passcode-placeholder")
                ErrorPrivate.DeleteLogs(appName, logName, false);
            else
                MessageBox.Show("Proper passcode is mandatory for deleting Windows log file.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void DeleteWindowsLog(string authorization, string appName, string logName, bool throwException)
        {
            if (authorization.ToLower() == "passcode-placeholder")
                ErrorPrivate.DeleteLogs(appName, logName, throwException);
            else
                MessageBox.Show("Proper passcode is mandatory for deleting Windows log file.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Does the actual file and event log I/O. Each method wraps its work in a try block whose
    /// catch rethrows the failure when throwException is true, or otherwise shows its message in an
    /// error MessageBox.
    /// </summary>
    internal static class ErrorPrivate
    {
        /// <summary>
        /// Appends one exception record to the text file: up to four inner-exception lines, then
        /// the outer type, message and optional stack trace, then a blank line that separates
        /// records.
        /// </summary>
        public static void WriteTxt(string path, string logname, Exception message, bool throwException)
        {
            StreamWriter sw = null;
            try
            {
                // The true argument opens the file in append mode and creates it if it is missing.
                // The directory in path must already exist, or StreamWriter throws and the catch
                // below handles the failure.
                sw = new StreamWriter(path + @"\" + logname, true);
                if (message.InnerException != null)
                {
                    // DateTime.Now is read again for every line, so lines of one record can carry
                    // slightly different timestamps. The format gives day.month.year, a dash,
                    // 24-hour time with milliseconds, and then the AM/PM designator from tt.
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Exception Type: " + message.InnerException.GetType().ToString());
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Exception : " + message.InnerException.Message);
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Source : " + message.InnerException.Source);
                    if (message.InnerException.StackTrace != null)
                    {
                        sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Stack Trace : " + message.InnerException.StackTrace);
                    }
                }
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Exception Type : " + message.GetType().ToString());
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > EXCEPTION : " + message.Message.ToString());
                if (message.StackTrace != null)
                {
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Stack Trace : " + message.StackTrace);
                }
                // The empty line separates this record from the next one appended to the same
                // file.
                sw.WriteLine();

                sw.Flush();
                // Close releases the file handle so a later call can reopen the same file for
                // appending.
                sw.Close();
            }
            catch (Exception ex)
            {
                // When throwException is true, the caught exception goes back to the caller.
                // Otherwise its message appears in a modal dialog and the caller continues as if
                // the write had returned normally.
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the same record as the overload above, preceded by a "Source:" line that carries
        /// no timestamp.
        /// </summary>
        public static void WriteTxt(string path, string logname, Exception message, string source, bool throwException)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(path + @"\" + logname, true);
                // A null source prints as "Source: " because string concatenation treats null as
                // empty.
                sw.WriteLine("Source: " + source);
                if (message.InnerException != null)
                {
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Exception Type: " + message.InnerException.GetType().ToString());
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Exception : " + message.InnerException.Message);
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Source : " + message.InnerException.Source);
                    if (message.InnerException.StackTrace != null)
                    {
                        sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Inner Stack Trace : " + message.InnerException.StackTrace);
                    }
                }
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Exception Type : " + message.GetType().ToString());
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > EXCEPTION : " + message.Message.ToString());
                if (message.StackTrace != null)
                {
                    sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Stack Trace : " + message.StackTrace);
                }
                sw.WriteLine();

                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a plain text message as one timestamped line followed by a blank separator line.
        /// </summary>
        public static void WriteTxt(string path, string logname, string message, bool throwException)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(path + @"\" + logname, true);
                // For example, message "disk full" gives a line made of the timestamp followed by
                // " > Message : disk full".
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Message : " + message);
                sw.WriteLine();

                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works like the string overload above, with an unstamped "Source:" line first.
        /// </summary>
        public static void WriteTxt(string path, string logname, string message, string source, bool throwException)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(path + @"\" + logname, true);
                sw.WriteLine("Source: " + source);
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss.fff tt") + " > Message : " + message);
                sw.WriteLine();

                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes to the event log using sSource as the source name; a source that is not
        /// registered yet is created under the Application log first.
        /// </summary>
        public static void WriteWindows(string sSource, string sEvent, bool throwException)
        {
            // Create the source, if it does not already exist.
            try
            {
                string sLog = "Application";
                // Registering a new source needs administrative rights, and SourceExists can also
                // fail without them when it searches logs it cannot read; either failure lands in
                // the catch below.
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, sLog);

                // Entries from this overload are always of type Information, even when the text
                // describes an exception.
                EventLog.WriteEntry(sSource, sEvent, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// sLog names the log that a newly created source is registered to. If the source already
        /// exists, WriteEntry writes to the log it is already registered with, and sLog has no
        /// effect.
        /// </summary>
        public static void WriteWindows(string sSource, string sLog, string sEvent, bool throwException)
        {
            // Create the source, if it does not already exist.
            try
            {
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, sLog);

                EventLog.WriteEntry(sSource, sEvent, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works like the overload above, with an entry type chosen by the caller.
        /// </summary>
        public static void WriteWindows(string sSource, string sLog, string sEvent, EventLogEntryType sEntryType, bool throwException)
        {
            // Create the source, if it does not already exist.
            try
            {
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, sLog);

                EventLog.WriteEntry(sSource, sEvent, sEntryType);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds an event ID chosen by the caller to the entry.
        /// </summary>
        public static void WriteWindows(string sSource, string sLog, string sEvent, EventLogEntryType sEntryType, int sId, bool throwException)
        {
            // Create the source, if it does not already exist.
            try
            {
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, sLog);

                EventLog.WriteEntry(sSource, sEvent, sEntryType, sId);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes every entry from the named event log on the local machine while keeping the log
        /// itself.
        /// </summary>
        public static void ClearLogs(string sLog, bool throwException)
        {
            try
            {
                // The EventLog instance serves only as a handle for setting Log; clearing a log
                // needs no source.
                EventLog myLog = new EventLog();
                myLog.Log = sLog;
                // Clear throws when the log does not exist or the process lacks the rights, and
                // the catch then handles it.
                myLog.Clear();

            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unregisters sSource and then deletes the entire sLog log, including entries written by
        /// other sources.
        /// </summary>
        public static void DeleteLogs(string sSource, string sLog, bool throwException)
        {
            try
            {
                // Order matters: if sSource is not registered, DeleteEventSource throws and the
                // log deletion on the next line never runs.
                EventLog.DeleteEventSource(sSource);
                EventLog.Delete(sLog);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Truncates an existing text log to zero length; a missing file is reported as an error
        /// and is not created.
        /// </summary>
        public static void ClearTxtLogs(string path, string logname, bool throwException)
        {
            try
            {
                // The path is joined with a backslash, as in WriteTxt, so the same path and
                // filename address the file that WriteTxt appends to.
                string myPath = path + @"\" + logname;
                // When the file is missing and throwException is true, the exception thrown in the
                // else branch is caught by this method's own catch and rethrown from there; with
                // false, the dialog is shown directly without entering the catch.
                if (File.Exists(myPath))
                {
                    // Writing an empty string leaves a zero-length file in place, so later appends
                    // start on an empty file.
                    File.WriteAllText(myPath, String.Empty);
                }
                else if (throwException)
                    throw new Exception("File do not exist!");
                else
                    MessageBox.Show("File do not exist!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the text log file; a missing file follows the same branches as in ClearTxtLogs.
        /// </summary>
        public static void DeleteTxtLogs(string path, string logname, bool throwException)
        {
            try
            {
                string myPath = path + @"\" + logname;
                if (File.Exists(myPath))
                {
                    // File.Delete throws if the file is open elsewhere or read-only, and that
                    // failure goes through the catch below.
                    File.Delete(myPath);
                }
                else if (throwException)
                    throw new Exception("File do not exist!");
                else
                    MessageBox.Show("File do not exist!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
                else
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
