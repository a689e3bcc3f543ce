/*
 * Holds restore-side mapping state, an XML document and a Hashtable of list ID mappings, and
 * forwards base-class log calls to two optional events.
 */
using System;
using System.Collections;
using System.Xml;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007.WrapperHelperClass
{
    public class AveSPListIDMappingRestore : AveSPListIDMapping
    {
        public event LogInfo LogInfoEvent;
        public event WarnInfo LogWarnInfoEvent;
        private XmlDocument mDoc;
        private Hashtable mListIdMapping;
        public Hashtable ListIdMapping
        {
            get
            {
                // Returns the Hashtable itself, so callers can change its entries even though the
                // property has no setter.
                return this.mListIdMapping;
            }
        }

        #region Base's abstract method implement

        protected override void Warn(string warn ,Exception e)
        {
            if (this.LogWarnInfoEvent == null)
                return;
            else
                this.LogWarnInfoEvent(warn, e);
        }

        protected override void Info(string info)
        {
            // With no subscriber, the message is silently dropped.
            if (this.LogInfoEvent == null)
                return;
            else
                this.LogInfoEvent(info);
        }
        #endregion


    }
}
