using System;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Orders the nodes of a content tree by name, ignoring case.
    /// </summary>
    public class ContentTreeComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((ContentTree)x).mName, ((ContentTree)y).mName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
