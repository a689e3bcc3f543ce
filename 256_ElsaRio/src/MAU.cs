/*
 * Defines plain data holders with public fields and no methods. MAU_Response bundles a type
 * string, a resource dictionary, lists of profiles, user filters, chart rows and user details,
 * plus a ServerInfo. Profile and filter entries each pair a Name with an Id.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using JalnoRia;

namespace ElsaRio
{
    public class MAU_Response
    {
        public string DataType;
        public Dictionary<string, string> Resources;
        public List<MAU_Profile> ProfileData;
        public List<MAU_UserFilter> FilterData;
        public List<MAU_ChartData> ChartData;
        public List<MAU_UserDetail> UserDetail;
        public ServerInfo NorreZoReportServer;
        /// <summary>
        /// Starts true, so a response reports licenses unless code sets this to false.
        /// </summary>
        public bool Licenses=true;
    }

    public class MAU_UserDetail
    {
        public string department;
        public string email;
        public string jobTitle;
        public string loginName;
        public string name;
        public string picture;
        public string url;
    }
    public class MAU_Profile
    {
        public string Name;
        public string Id;
    }
    public class MAU_UserFilter
    {
        public string Name;
        public string Id;
    }

    public class MAU_ChartData
    {
        public string UserName;
        public string SiteUrl;
        /// <summary>
        /// Kept as a string like the other chart fields, so no date type or format is enforced
        /// here.
        /// </summary>
        public string Accessed;
        public string Scope;
        public string AgentId;
        public string UserId;
    }
}
