/*
 * Serializable holder of all Mapping entries and their XML file path, plus a static field of its
 * own type. GlobalAllMappings returns the list itself, so callers can change its contents.
 */
using System;
using System.Collections.Generic;

using Ralmeno.Common;
using Ralmeno.Replicator;
using Ralmeno.AgentSP2007.WrapperHelperClass;


namespace Ralmeno.Replicator
{
    [Serializable]
    public class GlobalMappings
    {
        private List<Mapping> AllMappings;
        private string mXmlFile;
        private static GlobalMappings mGlobalMapping;

        # region Public Properties

        public string XmlFile
        {
            get { return mXmlFile; }
            set { mXmlFile = value; }
        }

        public string LastUpdateTime
        {
            get;
        }

        public List<Mapping> GlobalAllMappings
        {
            get {
                return this.AllMappings;
            }
        }
        #endregion
    }
}
