/*
 * Service application database wrapper that also records its parent service's name.
 */
namespace Ralmeno.VCSPFarm
{    
    public class SocialDatabaseWrapper : SPServiceApplicationDBWrapper
    { 
        public string parentServiceName;
    }
}
