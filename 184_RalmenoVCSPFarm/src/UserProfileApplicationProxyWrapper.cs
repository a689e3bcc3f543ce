/*
 * Service application proxy wrapper that adds social security trimmer data and load balancer info.
 */
namespace Ralmeno.VCSPFarm
{

    public class UserProfileApplicationProxyWrapper : SPIisWebServiceApplicationProxyWrapper
    {
        public SocialSecurityTrimmersInfo SocialSecurityTrimmers;
        public SPLoadBalancerInfo loadBalancer;
    }
}
