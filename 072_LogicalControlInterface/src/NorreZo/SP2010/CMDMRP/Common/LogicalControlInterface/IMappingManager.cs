using NorreZo.SP2010.CMDMRP.Common.CommonConfigData;

namespace NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface
{
    /// <summary>
    /// Contract for running one mapping job described by a MappingInfo.
    /// </summary>
    public interface IMappingManager
    {
        /// <summary>
        /// To do norrezo api mapping, DBMAP mapping, pathmapping, ldapmapping and so on.
        /// </summary>
        /// <param name="info">Mapping information</param>
        /// <returns>True or false</returns>
        bool Run(MappingInfo info);
    }
}
