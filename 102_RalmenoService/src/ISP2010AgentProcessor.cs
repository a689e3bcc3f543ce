/*
 * The entry point sends the answer from Process, then shuts down if IsCloseNetwork is true.
 */
namespace Ralmeno.Service
{
	using Ralmeno.Common;

	public interface ISP2010AgentProcessor
	{
		string Process(int reqType, string reqXml, AveNetwork network);
		bool IsCloseNetwork { get; }
	}
}
