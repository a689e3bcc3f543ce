using System;
using Ralmeno.Common;
using System.Security.Principal;


namespace RalmeNo.Migrator
{
    /// <summary>
    /// Exchange Folder
    /// </summary>
	[AveVersion("$Revision: 111829 $")]
	public class ExchangeFolder
	{
        /// <summary>
        /// WebDAV object
        /// </summary>
		protected WebDAVCall m_WebDAVCall;

        /// <summary>
        /// Logger
        /// </summary>
		private static EvtaBex mLog;

        /// <summary>
        /// current folder url
        /// </summary>
		public string Url;
		
        /// <summary>
        /// permanent url for current folder
        /// </summary>
		public string PermanentUrl;

        /// <summary>
        /// name of current folder
        /// </summary>
		public string Name;

        /// <summary>
        /// path of current folder
        /// </summary>
		public string Path;

        /// <summary>
        /// type of current folder. can be drive or public folder
        /// </summary>
		public string Type;

        /// <summary>
        /// flag tell if current folder has sub folder
        /// </summary>
		public bool HasSubs;

        /// <summary>
        /// flag tell if current folder has sub items
        /// </summary>
		public bool HasSubItems;

        /// <summary>
        /// gui type of the folder. in fact is folder for folder.
        /// </summary>
		public string GUIType;

        /// <summary>
        /// if current folder is e-mail enabled.
        /// </summary>
		public bool IsEmailEnabled;

        /// <summary>
        /// Parameter configuration info.
        /// </summary>
		public static JobConfigInfo mJobConfigInfo;
	}
}
