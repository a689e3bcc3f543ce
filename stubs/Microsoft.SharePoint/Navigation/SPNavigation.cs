// Stand-in for Microsoft.SharePoint.Navigation.SPNavigation and SPNavigationNodeCollection: a web's
// navigation (its Quick Launch links), kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Navigation
{
    public class SPNavigation
    {
        private readonly SPNavigationNodeCollection mQuickLaunch = new SPNavigationNodeCollection();

        /// <summary>The Quick Launch link (or link below one) to the URL; null when none.</summary>
        public SPNavigationNode GetNodeByUrl(string url)
        {
            return mQuickLaunch.SelectMany(n => new[] { n }.Concat(n.Children)).FirstOrDefault(n => string.Equals(n.Url, url, StringComparison.OrdinalIgnoreCase));
        }

        public SPNavigationNodeCollection QuickLaunch
        {
            get { return mQuickLaunch; }
        }
    }

    public class SPNavigationNodeCollection : SPBaseCollection<SPNavigationNode>
    {
        internal readonly List<SPNavigationNode> nodes;

        internal SPNavigationNodeCollection() : this(new List<SPNavigationNode>())
        {
        }

        private SPNavigationNodeCollection(List<SPNavigationNode> list) : base(() => list.ToArray())
        {
            nodes = list;
        }

        public SPNavigationNode AddAsLast(SPNavigationNode node)
        {
            node.collection = this;
            nodes.Add(node);
            return node;
        }
    }
}
