using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Ralmeno.Common;
using Ralmeno.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.Common;
using NorreZo.SP2010.CMDMRP.RestoreMapping;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public class RestoreItemReader
    {
        #region Fields
        /// <summary>
        /// Static and shared by all readers and threads, while the stream and state below belong to
        /// each reader.
        /// </summary>
        private static EvtaBex mLog;
        #endregion

        #region Properties

        private IAveRestoreStream mRestoreStream;
        /// <summary>
        /// Per-reader counter; two readers never share it.
        /// </summary>
        private int mSubWebLevel;
        /// <summary>
        /// Used to save the restore replacer for replacing info in restore.
        /// </summary>
        private RestoreInfoReplacer mRestoreInfoReplacer;
        /// <summary>
        /// The stack holding folder parents when try to restore the level
        /// </summary>
        private Stack<RestoreItem> mHoldingFolders;
        #endregion
    }
}
