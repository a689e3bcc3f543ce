// The module classes of GuiService's agentType table that the library holds, one line each.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Ralmeno.AgentDeployManager.AgentService))]
[assembly: TypeForwardedTo(typeof(Ralmeno.AgentLotusNotes.LotusNotesAgentService))]
[assembly: TypeForwardedTo(typeof(Ralmeno.VCSPFarm.AveSPFarm2007Control))]
[assembly: TypeForwardedTo(typeof(Ralmeno.VCSPFarm.AveSPFarm2007Member))]
