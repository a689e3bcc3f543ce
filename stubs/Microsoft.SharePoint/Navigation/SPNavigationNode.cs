// Stand-in for Microsoft.SharePoint.Navigation.SPNavigationNode: a link of a web's navigation.
namespace Microsoft.SharePoint.Navigation
{
    public class SPNavigationNode
    {
        public SPNavigationNode(string title, string url)
        {
            Title = title;
            Url = url;
        }

        internal SPNavigationNodeCollection collection;
        private readonly SPNavigationNodeCollection mChildren = new SPNavigationNodeCollection();

        public string Title { get; set; }

        public SPNavigationNodeCollection Children
        {
            get { return mChildren; }
        }

        public void Update()
        {
        }

        public void Delete()
        {
            if (collection != null)
                collection.nodes.Remove(this);
        }

        public string Url { get; private set; }
    }
}
