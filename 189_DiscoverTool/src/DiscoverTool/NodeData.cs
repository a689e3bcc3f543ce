/*
 * Describes one tree node by its kind, Guid, URL and title.
 */
namespace DiscoverTool
{
    public class NodeData
    {
        public NodeType Type;
        public System.Guid Id;
        public string URL;
        public string Title;
    }
}
