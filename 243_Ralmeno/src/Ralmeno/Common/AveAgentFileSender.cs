/*
 * Declares a sender class that holds only a private static `EvtaBex` field.
 */
using Ralmeno.Message.Utility;
namespace Ralmeno.Common
{
	public class AveAgentFileSender
	{
        #region 实例变量

        private static EvtaBex mLog;

		#endregion
	}
}
