/*
 * Carries one message as an id, a type, a receiver level and an arbitrary payload object, each
 * through a plain get/set property. The class is marked Serializable, so its instances can pass
 * through .NET runtime serialization, which also walks the payload held in MessageObj. The nested
 * enumerations fix the numeric codes used for message types and receiver levels.
 */
using System;

using System.Runtime.CompilerServices;
namespace Ralmeno.Service.DeployManager
{
    /// <summary>
    /// Binary serialization of a Message fails with SerializationException if the object in
    /// mMessageObj is of a type that is not itself serializable.
    /// </summary>
    [Serializable]
    public class Message
    {
        /// <summary>
        /// The values 0 and 1 are fixed. A newly constructed Message has level DirectCallback,
        /// because that is the zero value.
        /// </summary>
        public enum MessageReceiverLevel
        {
            DirectCallback = 0,
            StationQueue = 1
        }
        /// <summary>
        /// Every member has an explicit number from 0 to 41, so a new entry must take an unused
        /// number to keep existing codes stable. A new Message starts as NotSpecified (0).
        /// </summary>
        public enum MessageType
        {
            NotSpecified = 0,
            ScheduleMode = 1,
            PreliminaryDiscover = 2,
            FormalDiscover = 3,
            EventMode = 4,
            StopListener = 5,
            RestoreProgress = 6,
            RestoreFailedItem = 7,
            RestoreSmallJobFailed = 8,
            RestoreThreadKeepALive = 9,
            RestoreThreadFinished = 10,
            RestoreBLDControl = 11,
            RestoreSmallJobQuit = 12,
            SecondaryStopThreadByJobId = 13,
            BackupProgress = 14,
            PrimarySmallJobQuit = 15,
            PrimaryNeedCompareData = 16,
            PrimaryAlive = 17,
            StartWebRestoreThread = 18,
            SecondaryAlive = 19,
            SecondaryStarted = 20,
            SecondaryPreliminaryDiscover = 21,
            SecondaryStartRestore = 22,
            SecondaryStartRestorePeer = 23,
            SecondaryStartBackup = 24,
            SecondaryStartBackupPeer = 25,
            SecondaryEnd = 26,
            SecondaryFormalDiscover = 27,
            SecondaryFormalDiscoverPeer = 28,
            SecondaryTwoWayJobDetails = 29,
            SecondaryGetBLDInfo = 30,
            SecondaryGetBLDInfoPeer = 31,
            SecondaryGetWebLockState = 32,
            SecondaryInitInfo = 33,
            SecondaryReport = 34,
            SecondaryStartTransfer = 35,
            SecondaryIsAlive = 36,
            SecondaryStartTransferForSQLite = 37,
            SecSolutionCompleted = 38,
            SecPrepareReceiveFiles = 39,
            KeepAlive = 40,
            PauseSecondary = 41,
        }
        private string mId;
        private MessageType mType;
        private MessageReceiverLevel mLevel;

        /// <summary>
        /// Typed as object so that any payload fits; readers must cast it back to the type the
        /// sender stored.
        /// </summary>
        private object mMessageObj;

        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mId = value;
            }
        }
        public MessageType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mType = value;
            }
        }
        public MessageReceiverLevel Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mLevel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mLevel = value;
            }
        }

        public object MessageObj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mMessageObj;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mMessageObj = value;
            }
        }
    }
}
