/*
 * ListenerCommandMode stores command definitions as a list of argument lists and keeps the raw
 * arguments in a static array.
 */
using System.Collections.Generic;


using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Security.Principal;

namespace Ralmeno.Replicator
{
    public class ListenerCommandMode
    {
        private static EvtaBex mLog;

        private List<List<CommandArgumentBase>> mCommands;

        private static string[] mArgs;
    }
}
