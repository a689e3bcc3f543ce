namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// The order of SP2003 nodes by name.
    /// </summary>
    public class SP2003NodeNameComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Orders two nodes by name, ignoring case.
        /// </summary>
        public int Compare(object x, object y)
        {
            return string.Compare(((SP2003Node)x).mName, ((SP2003Node)y).mName, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
