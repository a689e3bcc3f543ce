/*
 * Carries a batch of item records plus site, web, list and folder identifiers as text. ToString
 * builds a StubInfo XML document with one Item child per entry and prefixes it with a
 * colon-separated header chosen by Type. Initialize parses bare XML of the same shape back into
 * the fields and Items. The header is not XML, so text from ToString must have it removed before
 * it goes to Initialize or the string constructor. Type is never written into the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RalmeNo.FileShare
{
    public class AveFSDLWebMessage
    {
        public Guid SiteId = Guid.Empty;
        public Guid WebId = Guid.Empty;
        public Guid ListId = Guid.Empty;
        public String SPFolder = String.Empty;
        public String NetSharePath = String.Empty;
        public String SourcePath = String.Empty;
        public String SPFolderId = String.Empty;
        public String PageUserName = String.Empty;
        public List<AVEFSDLItem> Items = new List<AVEFSDLItem>();

        private MessageSendType  mType;
        public UpdateOperation Operation
        {
            get { return mOperation; }
            set { mOperation = value; }
        }
        private UpdateOperation mOperation;

        public MessageSendType Type
        {
            get { return mType; }
            set { mType = value; }
        }
        /// <summary>
        /// Create a message by the provided message send type.
        /// </summary>
        /// <param name="msgtype"></param>
        public AveFSDLWebMessage(MessageSendType msgtype)
        {
            this.mType = msgtype;
        }

        /// <summary>
        /// Create a message by the providedmessage string.
        /// </summary>
        /// <param name="result"></param>
        public AveFSDLWebMessage(string result)
        {
            // Type is not set here and keeps the zero value of MessageSendType; any parse failure
            // in Initialize escapes from this constructor.
            Initialize(result);
        }

        /// <summary>
        /// Initialize the AveFSDLWebMessage according to the string message.
        /// </summary>
        /// <param name="result"></param>
        public void Initialize(string result)
        {
            // Null and empty input both raise ArgumentNullException, so a caller cannot tell them
            // apart by exception type.
            if (string.IsNullOrEmpty(result))
                throw new ArgumentNullException();

            XmlDocument xdoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the text
            // refers to.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(result);

            // The Guid, enum and numeric conversions here and below have no fallback: a missing
            // attribute yields an empty string, which makes new Guid and Convert.ToInt32 throw
            // FormatException and Enum.Parse throw ArgumentException.
            SiteId = new Guid(xdoc.DocumentElement.GetAttribute("SiteId"));
            WebId = new Guid(xdoc.DocumentElement.GetAttribute("WebId"));
            ListId = new Guid(xdoc.DocumentElement.GetAttribute("ListId"));
            SPFolder = xdoc.DocumentElement.GetAttribute("SPFolder");
            NetSharePath = xdoc.DocumentElement.GetAttribute("NetSharePath");
            mOperation = (UpdateOperation)Enum.Parse(typeof(UpdateOperation), xdoc.DocumentElement.GetAttribute("Operation"));
            // SPFolderId is the one optional root attribute; when absent the field keeps whatever
            // value it already had.
            if (xdoc.DocumentElement.HasAttribute("SPFolderId"))
            {
                SPFolderId = xdoc.DocumentElement.GetAttribute("SPFolderId");
            }
            PageUserName = xdoc.DocumentElement.GetAttribute("PageUserName");

            // Each child node is cast to XmlElement, so a comment or text node between items
            // throws InvalidCastException. Items are appended without clearing the list, so a
            // second Initialize call adds to the first batch.
            foreach (XmlElement element in xdoc.DocumentElement.ChildNodes)
            {
                AVEFSDLItem item = new AVEFSDLItem();
                item.DiskName = element.GetAttribute("DiskName");
                item.Id = new Guid(element.GetAttribute("Id"));
                item.Level = Convert.ToInt32(element.GetAttribute("Level"));
                item.UIVersion = Convert.ToInt32(element.GetAttribute("UIVersion"));
                item.UIVersionLabel = element.GetAttribute("UIVersionLabel");
                item.OldUIVersion = Convert.ToInt32(element.GetAttribute("OldUIVersion"));
                item.OldUIVersionLabel = element.GetAttribute("OldUIVersionLabel");

                item.SPName = element.GetAttribute("SPName");

                item.IsCreatedStub = Convert.ToBoolean(element.GetAttribute("IsCreatedStub"));
                item.Size = Convert.ToInt64(element.GetAttribute("Size"));
                item.OldSPName = element.GetAttribute("OldSPName");
                item.OldDiskName = element.GetAttribute("OldDiskName");
                item.IsRestored = Convert.ToBoolean(element.GetAttribute("IsRestored"));
                item.BeforeUrl = element.GetAttribute("BeforeUrl");
                item.AfterUrl = element.GetAttribute("AfterUrl");
                Items.Add(item);
            }
        }

        /// <summary>
        /// Get the header of the message according to the message type.
        /// </summary>
        public String MessageHeader
        {
            get
            {
                // Example: for Type DBTONS the result is FSDL, the WebMessage value, the
                // OperationDb value, 1 and the DBTONS value joined by colons, plus a trailing
                // colon. A Type with no case leaves the operation slot empty, so the header ends
                // in :1::.
                String result = "FSDL:" + SendMessageFrom.WebMessage.ToString() + ":" + SendMessageType.OperationDb + ":1:";
                switch (Type)
                {
                    case MessageSendType.DBTONS:
                        result += SendOperations.DBTONS.ToString();
                        break;
                    case MessageSendType.LOADINFO:
                        result += SendOperations.LOADNS;
                        break;
                    case MessageSendType.NSTODB:
                        result += SendOperations.NSTODB;
                        break;
                    case MessageSendType.Added:
                        result += SendOperations.ADFILE;
                        break;
                    case MessageSendType.Updated:
                        result += SendOperations.UPDATE;
                        break;
                    case MessageSendType.CopyFolder:
                        result += SendOperations.COPYFO;
                        break;
                    case MessageSendType.MoveFolder:
                        result += SendOperations.MOVEFO;
                        break;
                    case MessageSendType.MoveFodlerTODB:
                        result += SendOperations.FONTOD;
                        break;
                    case MessageSendType.MoveFolderToNetShare:
                        result += SendOperations.FODTON;
                        break;
                    default:
                        break;
                }

                return result + ":";
            }
        }

        /// <summary>
        /// Construct the XmlDocument according to the AveFSDLWebMessage.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.LoadXml("<StubInfo/>");
            xdoc.DocumentElement.SetAttribute("SiteId", SiteId.ToString());
            xdoc.DocumentElement.SetAttribute("WebId", WebId.ToString());
            xdoc.DocumentElement.SetAttribute("ListId", ListId.ToString());
            xdoc.DocumentElement.SetAttribute("SPFolder", SPFolder);
            xdoc.DocumentElement.SetAttribute("NetSharePath", NetSharePath);
            xdoc.DocumentElement.SetAttribute("Operation", mOperation.ToString());
            // SPFolderId is always written, even when empty, so Initialize will find the attribute
            // present when it parses this output.
            xdoc.DocumentElement.SetAttribute("SPFolderId", SPFolderId);
            xdoc.DocumentElement.SetAttribute("PageUserName", PageUserName);

            // Items become child elements in list order, which is the order Initialize appends
            // them back.
            foreach (AVEFSDLItem item in Items)
            {
                XmlElement itemElement = xdoc.CreateElement("Item");
                item.GetItemInfo(itemElement);
                xdoc.DocumentElement.AppendChild(itemElement);
            }
            // Only the root element's OuterXml is returned, so no XML declaration appears between
            // the header and the markup.
            return MessageHeader + xdoc.DocumentElement.OuterXml;
        }
    }
}
