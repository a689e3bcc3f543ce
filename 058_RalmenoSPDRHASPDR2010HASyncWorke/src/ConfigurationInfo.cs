/*
 * Plain data holders for mover settings: a base class with two flags and two pause/resume
 * directory paths, and a database subclass that adds a login message, a sorted string map and a
 * port.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.XPath;

using Ralmeno.Common;

using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;

using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public class MoverParameter
    {
        public bool mLoad;

        public bool mOnlyDump;

        public string mPauseResumeFlagDirectory;

        public string mPauseResumeInfoDirectory;
    }

    public class DBMoverParameter : MoverParameter
    {
        public string mLoginMessage;

        public SortedList<string, string> mNameCast;

        public int mPort;
    }
}
