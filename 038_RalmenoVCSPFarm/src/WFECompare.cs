/*
 * Keeps an IIS version, a working directory and a public list of SQL strings, created empty.
 */
using System.Xml.XPath;
using CommonUtility.Log;
using Ralmeno.Common;
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    public class WFECompare
    {
        string mIISVersion;
        string mWorkingDir;
        public List<string> updateSQL = new List<string>();

    }
}
