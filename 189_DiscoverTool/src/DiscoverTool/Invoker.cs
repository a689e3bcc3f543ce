/*
 * Keeps static, process-wide state: a Hashtable type map and a list of assemblies to search.
 */
namespace DiscoverTool
{
    public class Invoker
    {
        private static System.Collections.Hashtable m_TypeMap;
        private static System.Collections.Generic.List<System.Reflection.Assembly> m_TypeSearchAssemblies;
    }
}
