/*
 * Message subclass with string fields for agent info, solution catalog XML, URLs, job ID and plan
 * info.
 */
namespace Ralmeno.Service.DeployManager
{
	using System;
	using Ralmeno.Common;

	public class ArouseSecondaryMessage:Message
	{
		public String PrimaryAgentInfo;
		public String SecondaryAgentInfo;
		public String SolutionCatalogXml;
		public String Urls;
		public String JobId;
		public String PlanInfo;
	}
}
