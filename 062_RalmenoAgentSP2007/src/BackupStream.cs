/*
 * Holds a file sender, an XML file header with its document, the job configuration and a logger;
 * Dispose releases none of them.
 */
using System;
using Microsoft.SharePoint;
using System.Xml;

using System.Web.Services;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Ralmeno.Common.RT07;

namespace Ralmeno.AgentSP2007
{
    public class BackupStream : IDisposable
    {
        /// <summary>
        /// 64 KiB minus 16, which is 65520.
        /// </summary>
        private const int BUFFER_SIZE = 1024 * 64 - 16;
        private IFileSender mSender;
        private XmlElement mFileHeader;
        private XmlDocument mDoc;
        private BackupConfig mConfig;
        private EvtaBex mLog;

        public void Dispose()
        {
        }
    }
}
