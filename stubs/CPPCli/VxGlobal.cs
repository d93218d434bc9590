// Stand-in for the SDK's global settings: not the real SDK. It writes its own log file into the
// folder it is given, at the level it is given.
using System;
using System.IO;

namespace CPPCli
{
    public class LogLevel
    {
        public enum Value
        {
            Trace,
            Debug,
            Info,
            Warn,
            Error,
            Fatal,
            Off
        }
    }

    public static class VxGlobal
    {
        private static string _logFile;
        private static LogLevel.Value _level = LogLevel.Value.Info;

        public static Results.Value SetLogPath(string path)
        {
            _logFile = Path.Combine(path, "VxSdk.log");
            return Results.Value.OK;
        }

        public static Results.Value SetLogLevel(LogLevel.Value level)
        {
            _level = level;
            Write(LogLevel.Value.Info, "Log level set to " + level);
            return Results.Value.OK;
        }

        internal static void Write(LogLevel.Value level, string message)
        {
            if (_logFile == null || _level == LogLevel.Value.Off || level < _level)
                return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_logFile));
                File.AppendAllText(_logFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} <{level}> {message}{Environment.NewLine}");
            }
            catch (IOException)
            {
            }
        }
    }
}
