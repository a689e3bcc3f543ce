/*
 * Static meeting state: a private event counter and a public EventLists hashtable.
 */
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
    public class AveSPMeeting
	{
		
        static int eventUID;
		public static Hashtable EventLists;
	}
}
