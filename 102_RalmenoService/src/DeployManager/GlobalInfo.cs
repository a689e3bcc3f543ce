/*
 * Holds only a static EvtaBex built from "DeployManager" and "DPManager".
 */
namespace Ralmeno.Service.DeployManager
{
	using Ralmeno.Common;

	public class GlobalInfo
	{
		static EvtaBex mLog = new EvtaBex("DeployManager", "DPManager");
	}
}
