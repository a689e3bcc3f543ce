/*
 * Names four node kinds with explicit int values 0 through 3.
 */
namespace DiscoverTool
{
    public enum NodeType : int
    {
        Root = 0,
        WebApp = 1,
        Site = 2,
        Web = 3,
    }
}
