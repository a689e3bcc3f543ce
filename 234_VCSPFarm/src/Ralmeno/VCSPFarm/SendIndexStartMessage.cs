using System.Runtime.Serialization.Formatters.Binary;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	/// <summary>
	/// Summary description for SendIndexStartMessage.
	/// </summary>
	internal class SendIndexStartMessage
	{
		/// <summary>
		/// Static, so every instance shares and overwrites one logger.
		/// </summary>
		public static Ralmeno.Common.EvtaBex mLog;
		private string indexMsg;
	}
}
