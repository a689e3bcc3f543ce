/*
 * A static class whose source mapping store is a Hashtable that starts as null.
 */
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
	public static class ERoomLanguageMapping
	{
		private static Hashtable mSrcMappingStore = null;
       
	}
}
