/*
 * Appends timestamped ERROR or INFO lines to log.txt, joining every argument with single spaces.
 */
using System;
using System.IO;

namespace LanAnalyze
{
    class Log
    {
        public static void ErrorLog(params object[] message)
        {
            // The path follows the current working directory, which can change at runtime, and
            // each call opens, appends to and closes the file.
            File.AppendAllText(Directory.GetCurrentDirectory() + @"/log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + string.Join(" ", message) + Environment.NewLine);
        }

        public static void InfoLog(params object[] message)
        {
            File.AppendAllText(Directory.GetCurrentDirectory() + @"/log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " INFO " + string.Join(" ", message) + Environment.NewLine);
        }
    }
}
