/*
 * Declares only fields: a static log shared by all instances, an AveMQClient, and session, data,
 * request-name and message strings.
 */
using Ralmeno.Common;
using Ralmeno.VCSPCommon;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
	internal class AveSPFarmMessageThread
	{
		private static EvtaBex mLog;

		private AveMQClient client;

		private string mSessionId;

		private string mData;

		private string mRequestName;

		private string mMessageData;
	}
}
