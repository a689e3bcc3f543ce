/*
 * Implementers get each buffer with its count of valid bytes and return an int result.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 111218 $")]
	public interface IBufferReceiver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		int ReceivedOneBuffer(byte[] buff, int len);
	}
}
