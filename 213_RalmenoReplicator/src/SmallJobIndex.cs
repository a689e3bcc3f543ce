/*
 * Serializable record for one small job. It holds plan, job and mapping ids, the web application
 * and site, and the primary and secondary web paths, names, ids, trees, agents and error names. It
 * also holds size, job and running types, progress, detail count, ordering, integrity state, a
 * primary flag, spare text fields, XML and a finish time. Field names match the column names in
 * SmallJobIndexCtrl's update statement.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    [Serializable]
    public class SmallJobIndex
    {
        public Guid ID;
        public string PlanId;
        public string JobId;
        public string MappingId;
        public string WebApp;
        public Guid WebAppId;
        public string Site;
        public Guid SiteId;
        public string PrimaryFullPath;
        public string PrimaryWebName;
        public Guid PrimaryWebID;
        public string SecondaryFullPath;
        public string SecondaryWebName;
        public Guid SecondaryWebID;
        public string PrimaryTree;
        public string SecondaryTree;
        public string PrimaryAgent;
        public string SecondaryAgent;
        public long Size;
        /// <summary>
        /// A Guid, so an empty value is Guid.Empty rather than null.
        /// </summary>
        public Guid PrecedingWebJobID;
        public SmallJobType JobType;
        public RunningType RunningType;
        public int Progress;
        public int JobDetailCount;
        public int InDBOrder;
        public DiscoverIntegrityType IntegrityType;
        public bool NeedFormalDiscover;
        //indicates the secondary small job corresponding to this one.
        public Guid SecondarySmallJobId;
        //primary - distributed error wrk name
        public string PrimaryErrorWrk;
        //secondary - distributed error wrk name
        public string ScondaryErrorWrk;
        public bool IsPrimary;
        public string Varchar3;
        public string Varchar4;
        public string Varchar5;
        public string Xml;
        /// <summary>
        /// Not among the columns that SmallJobIndexCtrl's update statement writes.
        /// </summary>
        public DateTime mFinishTime;
    }
}
