// Stand-in for the BLSoft library: ErrorLog appends a time-stamped line to errors.log beside the program.
using System;
using System.IO;

namespace BLSoft {
    public enum ErrorLogType {
        Error
    }

    public static class ErrorLog {
        private static readonly object locker = new object();

        public static void Log(ErrorLogType type, string message) {
            lock (locker) {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "errors.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, type, message, Environment.NewLine));
            }
        }
    }
}
