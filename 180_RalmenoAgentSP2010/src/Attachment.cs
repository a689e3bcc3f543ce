/*
 * Holds the state for handling attachments of one site item: the site's URL and id, a database
 * connection string, the attachment list, a file sender, item and attachment paths, and a byte
 * buffer. AttachmentInfo describes one attachment by id, name, an archiver-file flag and its
 * SharePoint file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2010
{
    class AveAttachment
    {
        private String mSiteURL;
        private List<AttachmentInfo> mAttachments;
        private IFileSender mFTC;
        private string mDBConnectString; 
        private Guid mSiteId;
       
        private string mItemPath;
        private string mAttachPath;
        private byte[] mBuffer;

        private XmlNode mItemNode;
    }

    internal class AttachmentInfo
    {
        public Guid id;
        public string name;
        public bool isArchiverFile;
        public Microsoft.SharePoint.SPFile file;
    }
}
