/*
 * Holds the plan name, plan ID and job ID as strings.
 */
namespace RalmeNo.FileShare
{
    //部署用的Connector 信息
    public class ConnectorInfo
    {
        public string PlanName;
        public string PlanId;
        public string JobId;
    }
}
