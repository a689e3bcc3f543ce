/*
 * Holds backup-side mapping state: a site, a web, an XML writer and a string builder. It exposes
 * the builder's text and forwards base-class log calls to two optional events.
 */
using System;
using System.Xml;
using Microsoft.SharePoint;
using System.Text;

namespace Ralmeno.AgentSP2007.WrapperHelperClass
{
    public partial class AveSPListIDMappingBackup: AveSPListIDMapping, IDisposable
    {
        SPSite mSite;
        XmlWriter mMappingWriter;
        StringBuilder mStrBuilder;
        string mReturnValue;
        private SPWeb mWeb;
        public string ListIDMappingString
        {
            get
            {
                // Builds a fresh string from mStrBuilder's current content on every read.
                string returnValue = this.mStrBuilder.ToString();
                return returnValue;
            }
        }

        public event LogInfo LogInfoEvent;
        public event WarnInfo LogWarnInfoEvent;

        #region Base's abstract method implement

        protected override void Warn(string warn, Exception e)
        {
            // With no subscriber, the warning is dropped rather than invoking a null delegate.
            if (this.LogWarnInfoEvent == null)
                return;
            else
                this.LogWarnInfoEvent(warn, e);
        }

        protected override void Info(string info)
        {
            if (this.LogInfoEvent == null)
                return;
            else
                this.LogInfoEvent(info);
        }
        #endregion

    }
}
