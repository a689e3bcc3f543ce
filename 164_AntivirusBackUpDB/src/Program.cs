/*
 * Declares the program class, which holds only a static logger that all instances share.
 */
using System.Security.Principal;
using AC.Protection.Contracts;
using AC.Protection.Contracts.Protection;
using AC.Protection.GlobalSetting.Constants;
using AC.Protection.GlobalSetting.Protection;
using AC.Protection.GlobalSetting.Utility;
using AC.Protection.Tool;
using AC.Protection.Wrapper;

namespace Antivirus.BackUpDB
{
  internal class Program
  {
    /// <summary>
    /// Being static readonly, it can be assigned only in an initializer or a static constructor.
    /// </summary>
    protected static readonly ACLogger mLog;
  }
}
