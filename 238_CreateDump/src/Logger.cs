/*
 * Writes console log lines: Log formats the message with string.Format and prefixes a local
 * timestamp, while LogNoTime hands format and arguments straight to Console.WriteLine.
 */
namespace CreateDump
{
    using System;

    internal class Logger
    {
        public static void Log(string sFormat, params object[] args)
        {
            DateTime now = DateTime.Now;
            string info = string.Format(sFormat, args);
            string sTime = now.ToString("yyyy-MM-dd hh.mm.ss.fff");
            Console.WriteLine("[{0}]  {1}", sTime, info);
        }

        public static void LogNoTime(string sFormat, params object[] args)
        {
            Console.WriteLine(sFormat, args);
        }
    }
}
