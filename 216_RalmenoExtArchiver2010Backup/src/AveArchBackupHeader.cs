/*
 * Backup header state: a hashtable of web roles, the XML document with file header and stub info
 * elements, site, web and list header strings, and the backup stream.
 */
using System.Collections;

using Ralmeno.Common;
using System.Xml;
using Ralmeno.Wrapper.Common;
using Ralmeno.Common.SQL;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class AveArchBackupHeader
    {
        public Hashtable webRoles;
        XmlElement mFileHeaderXml;
        XmlElement mStubInfoXml;
        XmlDocument mDoc;
        string mSiteFileHeader;
        string mWebFileHeader;
        string mListHeader;
        IAveBackupStream mStream;
    }
}
