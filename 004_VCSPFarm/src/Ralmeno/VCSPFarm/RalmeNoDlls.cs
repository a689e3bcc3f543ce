using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The product's own assemblies, registered with the Invoker so that the farm modules can
    /// reach the product's types by name.
    /// </summary>
    public class RalmeNoDlls
    {
        public static void RegisterWithInvoker()
        {
            Invoker.AddTypeSearchAssembly(typeof(RalmeNoDlls).Assembly);
        }
    }
}
