/*
 * How databases sync, including log shipping from PR, with -1 meaning unknown.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
  /// <summary>
  /// 同步的方式：LogShipping,SQLMirroring
  /// </summary>
  [AveVersion("$Revision: 116071 $")]
  public enum SyncMethod
  {
    Unknown = -1,
    LogShipping = 0,
    SqlMirroring = 1,
    LogShippingFromPr = 2
  }
}
