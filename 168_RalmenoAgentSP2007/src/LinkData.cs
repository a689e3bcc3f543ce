/*
 * Describes one link found during migration. It records where the link lives (site URL, web, list,
 * item and field ids), its stored value and its URL, plus its kind.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public class LinkData
    {
        private string mSiteUrl;
        /// <summary>
        /// The Guid fields hold Guid.Empty until they are set.
        /// </summary>
        private Guid mWebId;
        private string mListName;
        private Guid mItemId;
        private Guid mFieldId;
        private string mValue;
        private string mUrl;
        private LinkType mType;

        public string Url
        {
            get { return mUrl; }
            set { mUrl = value; }
        }
        public string SiteUrl
        {
            get { return mSiteUrl; }
            set { mSiteUrl = value; }
        }
        public Guid WebId
        {
            get { return mWebId; }
            set { mWebId = value; }
        }
        public string ListName
        {
            get { return mListName; }
            set { mListName = value; }
        }
        public Guid ItemId
        {
            get { return mItemId; }
            set { mItemId = value; }
        }
        public Guid FieldId
        {
            get { return mFieldId; }
            set { mFieldId = value; }
        }
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
        /// <summary>
        /// Read-only: with no setter, mType stays at its default of LinkType.none unless code
        /// inside this class assigns it.
        /// </summary>
        public LinkType Type
        {
            get { return mType; }
        }
    }
}
