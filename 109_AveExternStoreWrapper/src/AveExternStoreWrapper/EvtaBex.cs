/*
 * Creates the event log that the wrapper class writes to, inside a static constructor that runs
 * once before first use. It derives the install directory from the service's ImagePath with the
 * same two-segment trimming as GetRootDir. It then takes the log name from the second line of
 * data\version.txt and uses that name plus " ExternStoreWrapper" as the source. When the key, path
 * or file cannot be read, it falls back to fixed default names.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using System.Text;

namespace AveExternStoreWrapper
{
    public class EvtaBex
    {
        /// <summary>
        /// Set in every branch of the static constructor; the catch assigns it only if the try did
        /// not already do so.
        /// </summary>
        public static EventLog mlog;
        /// <summary>
        /// Set only when an install directory was found.
        /// </summary>
        public static string mProductEvent;

        static EvtaBex()
        {
            RegistryKey k = null;
            try
            {
                k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - DocAve CE Client Service", false);
                if (k == null)
                {
                    //Windows 2000
                    k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", false);
                    
                }
                string s = string.Empty;
                if (k != null)
                {
                    try
                    {
                        s = (string)k.GetValue("ImagePath");
                        int j = s.LastIndexOf('\\');
                        if (j > 0)
                        {
                            j--;
                            // Searches backward from just before the last separator, so the
                            // directory holding the executable is cut off as well.
                            j = s.LastIndexOf('\\',j,j);
                        }
                        if (j > 0)
                        {
                            s = s.Substring(0, j);
                        }
                        if (s.StartsWith(@"""") == true)
                        {
                            s = s.Substring(1);
                        }

                    }
                    catch
                    {
                        s = string.Empty;
                    }
                    if (s != string.Empty)
                    {
                        string productevent= GetProductEvent(s);
                        mProductEvent = productevent;
                        mlog = new EventLog(productevent, ".", productevent + " ExternStoreWrapper");
                    }
                    else
                    {
                        mlog = new EventLog("Ralmeno", ".", "Ralmeno ExternStoreWrapper");
                    }
                }
                else
                {
                    mlog = new EventLog("Ralmeno", ".", "Ralmeno ExternStoreWrapper");
                }
            }
            catch
            {
                if (mlog == null)
                {
                    mlog = new EventLog("Ralmeno", ".", "Ralmeno ExternStoreWrapper");
                }
            }
            finally
            {
                if (k != null)
                    k.Close();
            }
        }

        /// <summary>
        /// Returns the file's second line, the fixed default name when the file, or that line, is
        /// missing or unreadable, and "Application" on an outer error.
        /// </summary>
        private static string GetProductEvent(string path)
        {
            string result=null;
            try
            {
                string filename=path + @"\data" + @"\version.txt";
                if (File.Exists(filename))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(filename, Encoding.UTF8);
                        sr.ReadLine();
                        result = sr.ReadLine();
                        if (result == null)
                            result = "Ralmeno";
                    }
                    catch
                    {
                        result = "Ralmeno";
                    }
                    finally
                    {
                        if (sr != null)
                            sr.Close();
                    }
                }
                else
                    result = "Ralmeno";
            }
            catch
            {
                result = "Application";
            }
            return result;
        }
    }
}
