/*
 * Abstract connection contract: reports whether it is connected, closes itself, and exposes a root
 * directory.
 */
using System.IO;

namespace RalmeNo.FileShare
{
    public abstract class BasicConnection
    {
         
         
        
        public abstract bool IsConnecting { get; }
        public abstract void CloseConn();

        public abstract string RootDir { get; }
    }
}
