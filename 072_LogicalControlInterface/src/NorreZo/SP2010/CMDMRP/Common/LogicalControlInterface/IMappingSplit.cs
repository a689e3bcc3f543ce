using System.Collections.Generic;
using NorreZo.SP2010.CMDMRP.Common.CommonConfigData;

namespace NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface
{
    /// <summary>
    /// Contract for splitting one mapping into several MappingInfo jobs, the type
    /// IMappingManager.Run accepts.
    /// </summary>
    public interface IMappingSplit
    {
        /// <summary>
        /// Split the mapping into multi  sub mapping
        /// </summary>
        /// <returns>List of mapping info</returns>
        List<MappingInfo> Run();
    }
}
