/*
 * Holds one access-control entry as three strings: name, type and capability.
 */
namespace DocAveFileMigratorCommon
{
    public class ACLInfo
    {
        public string name, type, capability;
    }
}
