using System;
using System.Xml;

namespace Ralmeno.Arch.common
{
    /// <summary>
    /// The archiver's remote blob storage ids, read back into the XML they are made from. A blob id
    /// (AveRBSIDProcesser.RBSArchiverXMLToStoreBlobId) is "AVE", type, version, drive type, then the farm
    /// and file GUIDs, the 32-byte logical drive id, the create time ticks, an empty read pointer and
    /// the size; a pool id is "AVE", type 1, version 1, the pool GUID and the site id.
    /// </summary>
    public class AveArchConstants
    {
        /// <summary>The start of Java's time (milliseconds since 1970-01-01), which the create times count from.</summary>
        public static readonly DateTime JavaData = new DateTime(1970, 1, 1);

        public static XmlElement RBSArchiverStoreBlobIdToXML(byte[] blobId)
        {
            XmlElement element = new XmlDocument().CreateElement("BlobId");
            element.SetAttribute("logicalDriveType", blobId[5].ToString());
            element.SetAttribute("farmGUID", GuidAt(blobId, 6).ToString());
            element.SetAttribute("fileGUID", GuidAt(blobId, 22).ToString());
            element.SetAttribute("logicalDriveId", System.Text.Encoding.UTF8.GetString(blobId, 38, 32));
            long ticks = Ralmeno.Common.AveConverter.BytesToLong(blobId, 70);
            element.SetAttribute("createTime", ((ticks - JavaData.Ticks) / 10000).ToString());
            element.SetAttribute("size", Ralmeno.Common.AveConverter.BytesToLong(blobId, 86).ToString());
            return element;
        }

        public static byte[] ArchRBSXmlToPoolId(Guid poolGuid, Guid siteId)
        {
            byte[] binary = AveRBSCreateStub.AveRBSIDProcesser.ArchRBSXmlToPoolId();
            Array.Copy(poolGuid.ToByteArray(), 0, binary, 5, 16);
            Array.Copy(siteId.ToByteArray(), 0, binary, 21, 16);
            return binary;
        }

        public static XmlElement RBSArchiverPoolIdToXML(byte[] poolId)
        {
            XmlElement element = new XmlDocument().CreateElement("PoolId");
            element.SetAttribute("poolGUID", GuidAt(poolId, 5).ToString());
            element.SetAttribute("siteID", GuidAt(poolId, 21).ToString());
            return element;
        }

        private static Guid GuidAt(byte[] binary, int offset)
        {
            byte[] bytes = new byte[16];
            Array.Copy(binary, offset, bytes, 0, 16);
            return new Guid(bytes);
        }
    }
}
