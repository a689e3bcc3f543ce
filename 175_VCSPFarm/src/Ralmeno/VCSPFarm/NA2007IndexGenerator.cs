/*
 * Holds the state of an index generator: a logger, an SQL connection and command, a web
 * application URL, a lookup of SiteInfo by Guid, counters and a report file name. SiteInfo carries
 * one site's id, URL and modified time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.Common.Data;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    public class NA2007IndexGenerator
    {
        private static EvtaBex mLog = EvtaBexFactory.GetLogger(typeof(NA2007IndexGenerator));
        private SqlConnection connection;
        private SqlCommand command;
        private string webAppUrl;
        private char level;
        /// <summary>
        /// Keyed by site Guid, which repeats the value in each entry's siteId field.
        /// </summary>
        private Dictionary<Guid, SiteInfo> siteId;
        private string indexname;
        private string REPORT_FILE;
        private int isite;
        private int iweb;
        private int ilist;
        private int iitem;
        private bool nativeSQL;
        private Hashtable hostHead;
    }

    internal struct SiteInfo
    {
        public Guid siteId;
        public string siteUrl;
        public DateTime modifiedTime;
    }
}
