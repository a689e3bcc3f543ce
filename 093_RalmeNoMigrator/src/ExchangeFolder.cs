/*
 * Describes one Exchange folder by URL, permanent URL, name, path and type, with flags for
 * subfolders, items and email. Its log and job config are static, so every instance shares them.
 */
using System;
using Ralmeno.Common;


namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public class ExchangeFolder
    {
        static private EvtaBex mLog;
        protected WebDAVCall m_WebDAVCall;
        public string Url;
        public string PermanentUrl;
        public string Name;
        public string Path;
        public string Type;
        public bool HasSubs;
        public bool HasSubItems;
        public string GUIType;
        public bool IsEmailEnabled;
        public static JobConfigInfo mJobConfigInfo;
    }
}
