/*
 * Describes one SQL instance: its version, edition, data path with a space figure, the xp_cmdshell
 * flag, and cluster status with a virtual name.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility; 

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class InstanceInfomation
    {
        public string mInstanceName;
        public string mVersion;
        public string mEdition;
        public string mDataPath;
        public bool mEnableXPCmdShell;
        public long mDataPathSpace;
        public string mName;
        public bool mIsCluster;
        public string mVirtualName;
    }
}
