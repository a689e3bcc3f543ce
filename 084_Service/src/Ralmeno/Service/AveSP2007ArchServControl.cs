/*
 * Holds the settings for an archive server process and launches it. Callers set the public fields
 * first, because CreateArchServProcess builds its path and arguments from rootdir, serverPort and
 * productEvent. CheckSupportArch separately tests the agent bitmask.
 */
using System;
using System.Web;
using System.IO;
using System.Net.Sockets;
using Ralmeno.Common;

namespace Ralmeno.Service
{
  [AveVersion("$Revision: 104125 $")]
  public class AveSP2007ArchServControl
  {
    private const int ReceveMsgLength = 2048;
    private static EvtaBex mLog = null;
    public string rootdir;
    public string rootmpassword;
    public string rootmuser;
    public string rootmdomain;
    public string productEvent;
    public string def;
    public DateTime LastArchServTime;
    public long rootmSupportAgents;

    /// <summary>
    /// Sent to the launched process as its first command-line argument.
    /// </summary>
    public int serverPort = 4040;

    protected string RealTempFolder
    {
        get 
        {
            // Appends a fixed subfolder name to the web service temp folder returned by AveCommon.
            return Path.Combine(AveCommon.GetWebServiceTempfolder(true), "AveSP2007ArchServRemote");
        }
    }

    /// <summary>
    /// True when the agent types include one of the SP2007 archiver modules.
    /// </summary>
    public bool CheckSupportArch()
    {
        // Each constant is a single bit (2^12, 2^29, 2^30, 2^41, 2^46), and any one set bit gives
        // true; for example, a mask of 4096 alone returns true.
        return (rootmSupportAgents & (4096L | 536870912L | 1073741824L | 2199023255552L | 70368744177664L)) != 0;
    }

    /// <summary>
    /// Starts the archive server (bin\DocAveSP2007ArchServ.exe) on serverPort.
    /// </summary>
    public void CreateArchServProcess(int retry)
    {
        // Arguments are the port and productEvent separated by a space, for example "4040 evt";
        // Process.Start returns without waiting for the process.
        System.Diagnostics.Process.Start(rootdir + "\\bin\\DocAveSP2007ArchServ.exe", serverPort.ToString() + " " + productEvent);
        // Local time, taken right after the start call returns.
        LastArchServTime = DateTime.Now;
    }
  }
}
