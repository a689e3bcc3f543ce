/*
 * Job definition info that also carries a data string, the owning application id and the job type
 * as strings.
 */
namespace Ralmeno.VCSPFarm
{
    public class UserProfileApplicationJobInfo : SPJobDefinitionInfo
    {
        public string Data;
        public string UserProfileApplicationId;
        public string UserProfileJobType;
    }
}
