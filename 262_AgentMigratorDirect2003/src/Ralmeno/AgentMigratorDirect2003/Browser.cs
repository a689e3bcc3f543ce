/*
 * Only static fields, with no methods, so every user of the class shares one log, target settings,
 * XML document, result path, error text and list state.
 */
using Ralmeno.Common;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Ralmeno.AgentMigratorDirect2003
{
    class Browser
    {
        public static EvtaBex mLog;
        private static int mTargetType = 0;
        private static string mVirtualServerUrl;
        private static XmlDocument mDoc;
        private static string mResultfile;
        private static string mError = "";

        /// <summary>
        /// Both lists are created when the type loads, so they are never null before first use.
        /// </summary>
        private static ArrayList parentList = new ArrayList();
        private static ArrayList dataList = new ArrayList();

        private static ProtalAveBrowser PAB;
        public static ServiceEnvironment env;
        public static int mTopSiteCount = 0;
        public static Boolean MigrationMode = false;
    }
}
