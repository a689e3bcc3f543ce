/*
 * Holds a search service application, its Content object and a shared log.
 */
using Microsoft.Office.Server.Search.Administration;
using Ralmeno.Common;

public class SearchApplicationSetting
{
	#region Field
	private SearchServiceApplication mApplication;
	private Content mContent;
	#endregion

	private static EvtaBex mLog;
}
