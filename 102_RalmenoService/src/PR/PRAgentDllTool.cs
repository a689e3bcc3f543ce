/*
 * Holds only a static EvtaBex built with "Prescan 2010" twice.
 */
namespace Ralmeno.Service.PR { 
    using Ralmeno.Common;
	using Ralmeno.Service;

	public class PRAgentDllTool
	{
		private static EvtaBex mLog = new EvtaBex("Prescan 2010", "Prescan 2010");
	}
} 
