/*
 * Service application proxy wrapper for Word that adds load balancer info.
 */
namespace Ralmeno.VCSPFarm
{    
    public class WordServiceApplicationProxyWrapper : SPIisWebServiceApplicationProxyWrapper
    {
        public SPLoadBalancerInfo loadBalancer;
    }
}
