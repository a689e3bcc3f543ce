/*
 * Plain record holding an ACL entry's name, type and capability as strings.
 */
namespace FileMigratorCommon
{
    public class ACLInfo
    {
        public string name;
        public string type;
        public string capability;
    }
}
