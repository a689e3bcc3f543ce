/*
 * Persisted mapping from a site id to its database server, database name and instructor and
 * learner permission strings.
 */
using Ralmeno.Common;
using System;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class SlkSPSiteMappingWrapper : FarmPersistedObject
    {
        public string databaseServer;
        public string databaseName;
        public string instructorPermission;
        public string learnerPermission;
        public Guid siteId;

        /// <summary>
        /// Created once, when the type is initialized, and shared by all instances.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetLogger("SlkSPSiteMappingWrapper.cs");
    }
}
