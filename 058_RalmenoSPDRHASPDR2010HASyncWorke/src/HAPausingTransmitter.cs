/*
 * Holds the settings of a pausing transmitter: a host address, port, message, pause flag file path
 * and a stop flag, plus an auto-property MStop whose value is kept apart from the private mStop
 * field.
 */
using System.Net.Sockets;
using Ralmeno.Common;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public class HAPausingTransmitter
    {
        private string mHostAddress;

        private int mProt;

        private string mMsg;

        private bool mStop;

        private string mPauseFlagFilePath;

        private EvtaBex mLog;

        public bool MStop { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
    }
}
