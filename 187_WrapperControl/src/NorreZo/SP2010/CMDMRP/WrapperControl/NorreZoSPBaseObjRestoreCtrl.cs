/*
 * Restore counterpart of the backup base. It keeps the stream, job content, parent objects,
 * language settings, content database id and report worker in thread-static fields shared by all
 * controls on a thread, and the current item per instance.
 */
using System;
using System.Collections.Generic;
using Ralmeno.DataTransfer2010;
using Ralmeno.Wrapper.Common;
using System.Xml.Serialization;
using NorreZo.SP2010.CMDMRP.RestoreMapping;
using Ralmeno.Common;
using System.Xml.XPath;
using NorreZo.SP2010.CMDMRP.Common;
using System.Runtime.CompilerServices;
using NorreZo.SP2010.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.ContentManagerCommonUtility;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public class NorreZoSPBaseObjRestoreCtrl
    {
        #region Fields

        [ThreadStatic]
        public static IAveRestoreStream mRestoreStream;
        [ThreadStatic]
        public static JobContent mJobContent;
        protected RestoreItem mItem;
        /// <summary>
        /// Every restore control on the same thread sees entries added by any other, and the field
        /// is null until assigned.
        /// </summary>
        [ThreadStatic]
        public static Dictionary<string, RestoreableObject> mParentObjects;

        [ThreadStatic]
        protected static string mCommonLanguageFile;

        [ThreadStatic]
        protected static string mCustomLanguageMapping;

        /// <summary>
        /// Like mContentDBId, which starts as Guid.Empty, this starts at 0 on each thread until
        /// set.
        /// </summary>
        [ThreadStatic]
        protected static int mNewCreatedLCD;

        [ThreadStatic]
        protected static Guid mContentDBId;
        [ThreadStatic]
        public static JobReportWorker mJobReportWorker;
        protected static EvtaBex mLog;

        protected Exception mRestoreBackupException;
        #endregion
    }
}
