/*
 * Holds only a static EvtaBex created with "DeployManager" and "DPManager".
 */
namespace Ralmeno.Service.DeployManager
{
	using System.Data.OleDb;

	using Microsoft.Win32;

	using Ralmeno.Common;

	public class DeployManagerCommon
	{
		static EvtaBex mLog = new EvtaBex("DeployManager", "DPManager");
	}
}
