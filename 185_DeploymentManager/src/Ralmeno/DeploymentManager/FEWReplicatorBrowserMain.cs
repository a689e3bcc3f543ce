/*
 * Keeps a deadline and a message queue client that starts null, alongside a shared static log.
 */
using System;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace Ralmeno.DeploymentManager
{
	public class FEWReplicatorBrowserMain
	{
       private static EvtaBex mLog = null;

		#region new property
		DateTime mDeadLine;

		#endregion
		
		
		#region Fields

		AveMQClient mClient = null;

		#endregion
	
	}
}
