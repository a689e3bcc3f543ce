/*
 * Subclasses SPItemEventReceiver and keeps static state: an EvtaBex field and an mInstance field
 * of its own type that starts null.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Ralmeno.Replicator
{
    public class AveSPEventReceiverUtility : Microsoft.SharePoint.SPItemEventReceiver
    {
        private static EvtaBex mLog;
        /// <summary>
        /// 是否禁用事件接受动作。true:禁用。Default false.
        /// </summary>
        public static bool DisableInRestore = false;

        private static AveSPEventReceiverUtility mInstance = null;
    }
}
