/*
 * Entry point: runs one deployment through AgentDeployManager, then exits.
 */
namespace WelneZo
{
    class Program
    {
        static void Main(string[] args)
        {
            AgentDeployManager manager = new AgentDeployManager();
            manager.StartDeploy();
        }
    }
}
