using System;
using System.IO;

namespace MelriTec
{
    /// <summary>
    /// Lowest level written to the log. Ignored filters nothing out.
    /// </summary>
    public enum LogLevel { Ignored, Debug, Info, Warn, Error }

    /// <summary>
    /// Writes the program's log lines to "prefix_yyyyMMdd.log" in the folder given to Initialize.
    /// Nothing is written before Initialize.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();
        private static string logFile;
        private static LogLevel minimumLevel;

        public static void Initialize(string folder, string prefix, LogLevel level)
        {
            // The date is fixed here, so a run that passes midnight keeps writing to the file
            // named for the day Initialize ran.
            logFile = Path.Combine(folder, prefix + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            minimumLevel = level;
        }

        public static void Debug(string message, params object[] args) { Write(LogLevel.Debug, null, message, args); }
        public static void Debug(Exception ex, string message, params object[] args) { Write(LogLevel.Debug, ex, message, args); }
        public static void Debug(Exception ex) { Write(LogLevel.Debug, ex, null, null); }
        public static void Info(string message, params object[] args) { Write(LogLevel.Info, null, message, args); }
        public static void Info(Exception ex, string message, params object[] args) { Write(LogLevel.Info, ex, message, args); }
        public static void Info(Exception ex) { Write(LogLevel.Info, ex, null, null); }
        public static void Warn(string message, params object[] args) { Write(LogLevel.Warn, null, message, args); }
        public static void Warn(Exception ex, string message, params object[] args) { Write(LogLevel.Warn, ex, message, args); }
        public static void Warn(Exception ex) { Write(LogLevel.Warn, ex, null, null); }
        public static void Error(string message, params object[] args) { Write(LogLevel.Error, null, message, args); }
        public static void Error(Exception ex, string message, params object[] args) { Write(LogLevel.Error, ex, message, args); }
        public static void Error(Exception ex) { Write(LogLevel.Error, ex, null, null); }

        private static void Write(LogLevel level, Exception ex, string message, object[] args)
        {
            // Until Initialize sets logFile, every call returns here. The check relies on enum
            // order, so Ignored, being lowest, lets every level through.
            if (logFile == null || level < minimumLevel)
                return;
            // A message is used as a format string only when args are given, so braces in a
            // message without args are written as they are.
            string text = message == null ? "" : (args == null || args.Length == 0 ? message : string.Format(message, args));
            if (ex != null)
                text += (text.Length > 0 ? " " : "") + ex;
            // The lock keeps lines from several threads whole and in order. AppendAllText opens
            // and closes the file for each line.
            lock (sync)
            {
                // The level is padded to five characters, so "INFO" and "WARN" gain a trailing
                // space and their text lines up with DEBUG and ERROR.
                File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} {2}{3}", DateTime.Now, level.ToString().ToUpper(), text, Environment.NewLine));
            }
        }
    }
}
