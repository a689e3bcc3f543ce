/*
 * Declares only state: a shared static log, a deadline and an AveMQClient.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	internal class AveSPFarm2007Browser
	{
		private static EvtaBex mLog;

		private DateTime mDeadLine;

		private AveMQClient mClient;
	}
}
