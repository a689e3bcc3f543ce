/*
 * Holds a static logger, the end user worker executable name, a socket that starts null and a
 * Guid, with no methods.
 */
namespace Ralmeno.Service.FM
{
	using System;
	using System.Runtime.InteropServices;
	using System.Net.Sockets;

	using Ralmeno.Common;
	using Ralmeno.ServiceCommon;

	public class AveEndUserMessage
	{
		public static EvtaBex mLog = new EvtaBex("FM2010", "AveEndUserMessage2010");
		private const string WROKBINARYNAME = @"DocAve.SP2010.FileMigration.EndUserWorker.exe";
		private Socket mTcp = null;
		private Guid GUID; 

	}
}
