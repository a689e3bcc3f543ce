/*
 * Holds a public MessageReceiver and a private EvtaBex for restore message handling.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System.Runtime.CompilerServices;

    public class VssRestoreMessageThread
    {
        public MessageReceiver mMessageReceiver;
        private EvtaBex mLog;
    }
}
