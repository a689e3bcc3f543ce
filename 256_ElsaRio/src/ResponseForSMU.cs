/*
 * Plain data containers for two kinds of response. One groups agent, usage and per-process detail
 * data, and the other groups profile, filter, chart and contributor data. Every member is a public
 * field with no logic, so producers and serializers read and write them directly. The only
 * non-default starting value is Licenses, which begins as true.
 */
using System.Collections.Generic;

namespace ElsaRio
{
    #region ResponseForCMU
    /// <summary>
    /// Bundles agent, usage and process-detail lists with a string-to-string resource map and
    /// server info. DataType is a free-form string tag, not an enum.
    /// </summary>
    public class CMUResponse
    {
        public string DataType;
        public List<AgentInfo> AgentData;
        public List<UsageData> UsageData;
        public List<CPUMemDetail> DetailData;
        public Dictionary<string, string> Resources;
        public ServerInfo NorreZoReportServer;
    }

    public class AgentInfo
    {
        public string AgentName;
        public string AgentStatus;
        public string ParentFarm;
        public string AgentID;
    }

    public class UsageData
    {
        public string AgentID;
        public string HostName;
        /// <summary>
        /// CPUUsage and MemUsage are integers here, while CPUMemDetail carries its figures as
        /// strings.
        /// </summary>
        public int CPUUsage;
        public int MemUsage;
    }

    /// <summary>
    /// One row of per-process figures. Every field is a string, so values such as PID, HandleCount
    /// or IOReadBytes travel as text and must be parsed before any arithmetic.
    /// </summary>
    public class CPUMemDetail
    {
        public string HostMachine;
        public string ImageName;
        public string Username;
        public string PID;
        public string CPUUsage;
        public string MemoryUsage;
        public string SessionID;
        public string CPUTime;
        public string PeakMemoryUsage;
        public string MemoryUsageDelta;
        public string PageFaults;
        public string PageFaultsDelta;
        public string VirtualMemorySize;
        public string PagedPool;
        public string NonpagedPool;
        public string BasePriority;
        public string HandleCount;
        public string ThreadCount;
        public string UserObjects;
        public string GDIObjects;
        public string IOReads;
        public string IOWrites;
        public string IOOther;
        public string IOReadBytes;
        public string IOWriteBytes;
        public string IOOtherBytes;
    }
    #endregion

    #region ResponseForUSS
    public class USS_Response
    {
        public string DataType;
        public Dictionary<string,string> ResourceData;
        public List<USS_Profile> ProfileData;
        public List<USS_UserFilter> FilterData;
        public List<USS_ChartData> ChartData;
        public ServerInfo NorreZoReportServer;
        public List<USS_ContributorInfo> ContributorResponseDto;
        public CurrentWebInfo WebPartCurrentInfo;
        /// <summary>
        /// Defaults to true, so a response built without touching this field reports true.
        /// </summary>
        public bool Licenses = true;
    }

    public class USS_ChartData
    {
        public string User;
        /// <summary>
        /// Size and AlertTime are 64-bit integers; AlertTime is a number, not a DateTime.
        /// </summary>
        public long Size;
        public string Url;
        public long AlertTime;
        public string DbName;
        /// <summary>
        /// IndexInList is an int carried alongside the chart row; nothing here keeps it in step
        /// with the row's actual list position.
        /// </summary>
        public int IndexInList;
    }

    public class USS_UserFilter
    {
        public string Id;
        public string Name;
    }

    public class USS_Profile
    {
        public string Id;
        public string Name;
        public string Level;
    }

    /// <summary>
    /// Per-site-collection totals for contributors and for library, list and board content. Each of
    /// the three content kinds has its own list of USS_MostContent rows.
    /// </summary>
    public class USS_ContributorInfo
    {
        public string siteCollectionUrl;

        public string siteCollectionTitle;

        public long contributorsNumber;

        public long libraryContentAmount;

        public long listContentAmount;

        public long boardContentAmount;

        public List<USS_MostContent> librariesContributors;

        public List<USS_MostContent> listsContributors;

        public List<USS_MostContent> boardsContributors;
    }

    /// <summary>
    /// One row of a per-user ranking: an order value, a user name and a count. No sorting or
    /// ordering rule is enforced by this class.
    /// </summary>
    public class USS_MostContent
    {
        public long order;

        public string userName;

        public long count;
    }
    #endregion

}
