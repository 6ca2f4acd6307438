/*
 * Appends timestamped lines to a log file in the executable's folder, with an optional bracketed
 * tag before the text.
 */
using System;
using System.IO;

namespace MelvaVel.Utility
{
    /// <summary>
    /// 実行ファイルと同じフォルダのログファイルへ追記する
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// The path is worked out once per process from the application base folder.
        /// </summary>
        private static readonly string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelvaVel.log");
        private static readonly object LockObject = new object();

        public static void WriteLine(string tag, string text)
        {
            // A tag "Net" with the text "ok" is logged as "[Net] ok".
            WriteLine("[" + tag + "] " + text);
        }

        public static void WriteLine(string text)
        {
            // The lock serializes appends between threads of this process only.
            lock (LockObject)
            {
                File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
            }
        }
    }
}
