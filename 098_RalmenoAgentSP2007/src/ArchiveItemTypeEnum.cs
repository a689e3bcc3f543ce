using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// ArchiveItemData 项的类型
    /// </summary>
    public enum ArchiveItemTypeEnum
    {
        /// <summary>
        /// agent
        /// </summary>
        Agent = 0,

        /// <summary>
        /// WebApplication(sharepoint level=1 root)
        /// </summary>
        WebApplication = 1,

        /// <summary>
        /// site(sharepoint level = 2)
        /// </summary>
        Site = 2,

        /// <summary>
        /// web(sharepoint level = 3). 
        /// </summary>
        /// <remarks>root web = Site</remarks>
        Web = 3,

        /// <summary>
        /// List.
        /// </summary>
        /// <remarks>
        /// could be a common list or a doclib
        /// </remarks>
        List = 4,

        /// <summary>
        /// Folder(sharepoint level > 4)
        /// </summary>
        Folder = 5,

        /// <summary>
        /// Document(sharepoint level > 4). 
        /// </summary>
        /// <remarks>File and item included</remarks>
        Document = 6
    }
}
