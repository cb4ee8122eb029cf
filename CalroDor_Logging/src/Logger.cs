/*
 * Writes log lines for any class that holds a Logger, all instances sharing one file and one lock.
 * The file path is found on the first write and reused: common application data is tried, then
 * local application data, then the temp folder. Each line holds the time to milliseconds, the
 * level, the class's full name and the message.
 */
using System;
using System.IO;
using System.Reflection;

namespace CalroDor_Logging
{
    /// <summary>
    /// Appends timestamped lines, tagged with the logging class, to one log file per program
    /// in the program's data folder (CommonApplicationData\CalroDor\Logs, or the user's
    /// application data when that folder can't be written).
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Static, so writes from all instances and threads go to the file one at a time.
        /// </summary>
        private static readonly object fileLock = new object();
        private static string logFilePath;
        private readonly string source;

        public Logger(Type type)
        {
            source = type == null ? "" : type.FullName;
        }

        public void LogDebugMessage(string message)
        {
            Write("DEBUG", message);
        }

        public void LogError(string message)
        {
            Write("ERROR", message);
        }

        public void LogException(Exception ex)
        {
            Write("EXCEPTION", ex == null ? "(null)" : ex.ToString());
        }

        private void Write(string level, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + source + ": " + message;
            lock (fileLock)
            {
                try
                {
                    // Resolved once, inside the lock, so two threads never pick paths at the same
                    // time.
                    if (logFilePath == null) logFilePath = GetLogFilePath();
                    File.AppendAllText(logFilePath, line + Environment.NewLine);
                }
                catch (Exception)
                {
                    // logging never stops the program
                }
            }
        }

        private static string GetLogFilePath()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            // Without an entry assembly the file is named CalroDor.log.
            string name = (entry == null ? "CalroDor" : entry.GetName().Name) + ".log";
            Environment.SpecialFolder[] roots = { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.LocalApplicationData };
            foreach (Environment.SpecialFolder root in roots)
            {
                try
                {
                    string dir = Path.Combine(Path.Combine(Environment.GetFolderPath(root), "CalroDor"), "Logs");
                    Directory.CreateDirectory(dir);
                    string path = Path.Combine(dir, name);
                    // Appending nothing creates the file or proves it can be written; a failure
                    // moves on to the next folder.
                    File.AppendAllText(path, "");
                    return path;
                }
                catch (Exception)
                {
                }
            }
            return Path.Combine(Path.GetTempPath(), name);
        }
    }
}
