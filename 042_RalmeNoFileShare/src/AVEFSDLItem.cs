/*
 * Holds the per-item state carried in a file share web message and copies it onto an XML element
 * as string attributes. AveFSDLWebMessage.ToString calls GetItemInfo once per item on a fresh Item
 * element, and AveFSDLWebMessage.Initialize reads the same attribute names back into new
 * instances.
 */
using System;
using System.Xml;

namespace RalmeNo.FileShare
{
    public class AVEFSDLItem
    {
        public Guid Id = Guid.Empty;
        public int Level = 1;
        public int UIVersion = 1;
        public string UIVersionLabel = "0.1";
        public int OldUIVersion = 1;
        public string OldUIVersionLabel = "0.1";
        public string SPName = String.Empty;
        public string DiskName = String.Empty;
        public string OldSPName = String.Empty;
        public string OldDiskName = string.Empty;
        public bool IsCreatedStub = false;
        public long Size = 0;
        public bool IsRestored = false;
        public string RestoreFrom = String.Empty;
        public string BeforeUrl = String.Empty;
        public string AfterUrl = String.Empty;
        public bool NeedStub = true;

        /// <summary>
        /// Get the item information.
        /// </summary>
        /// <param name="element"></param>
        public void GetItemInfo(XmlElement element)
        {
            // Every field is written, empty strings included, so each element carries all
            // seventeen attributes; bools become True or False, which Convert.ToBoolean in
            // Initialize parses back.
            element.SetAttribute("Id", Id.ToString());
            element.SetAttribute("Level", Level.ToString());
            element.SetAttribute("UIVersion", UIVersion.ToString());
            element.SetAttribute("UIVersionLabel", UIVersionLabel);
            element.SetAttribute("OldUIVersion", OldUIVersion.ToString());
            element.SetAttribute("OldUIVersionLabel", OldUIVersionLabel);

            element.SetAttribute("SPName", SPName);
            element.SetAttribute("DiskName", DiskName);
            element.SetAttribute("OldSPName",OldSPName);
            element.SetAttribute("OldDiskName",OldDiskName);

            element.SetAttribute("IsCreatedStub", IsCreatedStub.ToString());
            element.SetAttribute("Size", Size.ToString());
            element.SetAttribute("IsRestored", IsRestored.ToString());
            // RestoreFrom and NeedStub are written here but Initialize does not read them, so a
            // parsed item keeps their field defaults.
            element.SetAttribute("RestoreFrom", RestoreFrom);
            element.SetAttribute("BeforeUrl", BeforeUrl);
            element.SetAttribute("AfterUrl", AfterUrl);
            element.SetAttribute("NeedStub", NeedStub.ToString());
        }
    }
}
