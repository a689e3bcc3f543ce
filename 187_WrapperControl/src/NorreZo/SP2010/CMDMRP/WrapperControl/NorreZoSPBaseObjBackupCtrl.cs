/*
 * Holds the backup context as thread-static fields. Every control on one thread sees the same
 * site, web, list, folder stack, folder, stream, job content and report worker, while each other
 * thread keeps its own copies.
 */
using System;
using System.Collections.Generic;
using Ralmeno.DataTransfer2010;
using Ralmeno.Wrapper.Backup;
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.Discover;
using NorreZo.SP2010.CMDMRP.CommonConfigData;
using NorreZo.SP2010.CMDMRP.ContentManagerCommonUtility;
using NorreZo.SP2010.CMDMRP.Common;
using System.Runtime.CompilerServices;
using Ralmeno.Wrapper.Common;
using NorreZo.SP2010.Wrapper.Common;
using System.Xml.Serialization;
using NorreZo.SP2010.Wrapper.Backup;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public class NorreZoSPBaseObjBackupCtrl
    {
        #region Fileds
        /// <summary>
        /// No initializers here, so on any thread these stay null until code on that thread assigns
        /// them.
        /// </summary>
        [ThreadStatic]
        protected static AveSPSite mAveSite;
        [ThreadStatic]
        protected static AveSPWeb mAveWeb;
        [ThreadStatic]
        protected static AveSPList mAveList;
        [ThreadStatic]
        protected static Stack<KeyValuePair<string, AveSPFolder>> mFolderStack;
        [ThreadStatic]
        protected static AveSPFolder mAveFolder;

        [ThreadStatic]
        public static DesignManagerDiscover mDiscoverManager;
        [ThreadStatic]
        public static IAveBackupStream mBackupStream;
        [ThreadStatic]
        public static JobContent mJobContent;
        [ThreadStatic]
        public static JobReportWorker mJobReportWorker;
        /// <summary>
        /// Unlike the fields above, the log is an ordinary static shared across all threads.
        /// </summary>
        protected static EvtaBex mLog;

        /// <summary>
        /// Per instance, so each control records its own backup exception.
        /// </summary>
        protected Exception mBackupException;
        #endregion
    }
}
