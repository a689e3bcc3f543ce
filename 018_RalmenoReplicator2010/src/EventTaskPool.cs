/*
 * Holds pending EventTask items in an array of lists, next to a constant of three named for the
 * priority count.
 */
using System.Collections.Generic;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
namespace Ralmeno.Replicator2010
{
    public class EventTaskPool
    {
        private const int MAX_PRIORITY_NUMBER = 3;
        private static Ralmeno.Common.EvtaBex mLog;
        private List<EventTask>[] mPool;
    }
}
