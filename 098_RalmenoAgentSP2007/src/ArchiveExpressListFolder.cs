/*
 * Keeps process-wide state in static fields: a logger, two untyped ArrayLists and a string list,
 * all starting null, so every instance and thread shares the same collections.
 */
using AveSP2007FarmWrapper;
using Ralmeno.Common;
using MFStreamWrapper;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace Ralmeno.AgentSP2007
{
    internal class ArchiveExpressListFolder
    {
        public static EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        public static ArrayList mList = null;
        public static ArrayList mFolder = null;

        //记录修改过的公共资源。
        public static List<string> listCorRsc = null;
    }
}
