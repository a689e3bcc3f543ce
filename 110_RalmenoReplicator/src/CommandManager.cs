/*
 * Defines the data passed to each command handler, and a manager that holds a log and a map from
 * string keys to handlers.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class CommandContext
    {
        public string[] CommandParams;
        public string CommandName;
        public string OlderVersionNum;
        public string NewVersionNum;
        public bool IsDBAvailable;
    }

    public class CommandManager
    {
        private static EvtaBex mLog;
        /// <summary>
        /// Dictionary keys are unique, so each key maps to at most one handler.
        /// </summary>
        private static Dictionary<string, ICommandHandler> mCommandMapping;
    }
}
