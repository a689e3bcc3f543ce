/*
 * Appends timestamped trace lines to a fixed text file, but only while a marker file exists, so
 * tracing can be switched on or off without a restart. A system-wide named mutex serializes the
 * appends across threads and processes. When an exception is passed, its stack trace follows the
 * message as a second line.
 */
using System;
using System.Data.SqlClient;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.DirectoryServices;
using System.Security.Principal;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.Service
{
    public class AAUtil
    {

        public static void Trace(string msg)
        {
            Trace(null, msg);
        }

        public static void Trace(Exception e, string msg)
        {
            if (File.Exists("C:\\TraceAA.ralmeno"))
            {
                bool ret;
                Mutex mutex = null;
                try
                {
                    // If the mutex already existed, ret is false and this thread does not own it
                    // yet, so it waits; otherwise creating it already granted ownership.
                    mutex = new Mutex(true, "TraceAARalmenoMutex", out ret);
                    if (!ret)
                    {
                        mutex.WaitOne();
                    }
                    System.IO.File.AppendAllText("C:\\aa_trace.txt", DateTime.Now.ToString() + "\t" + msg + "\n");
                    if (e != null)
                    {
                        System.IO.File.AppendAllText("C:\\aa_trace.txt", DateTime.Now.ToString() + "\t" + e.StackTrace + "\n");
                    }
                }
                finally
                {
                    try
                    {
                        if (mutex != null)
                        {
                            mutex.ReleaseMutex();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
