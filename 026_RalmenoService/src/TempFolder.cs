namespace Ralmeno.Service
{
    ///<summary>
    /// The temp folder the manager set for job files, and the agent's own one.
    ///</summary>
    public class TempFolder
    {
        public string Path;
        public string DefaultDir;
    }
}
