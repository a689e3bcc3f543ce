using System.Collections.Generic;
using Ralmeno.Common;
namespace Ralmeno.Service
{
	public class AveAgentFileReceiver
	{
        private static EvtaBex mLog;
        /// <summary>
        /// Static, so all receivers share one list. List is not thread-safe.
        /// </summary>
        private static List<string> receiveDoneFileNames;
	}
}
