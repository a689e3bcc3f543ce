// Stand-in for Microsoft.SharePoint.SPSecurity: the stand-in has one identity, so elevated code just runs.
namespace Microsoft.SharePoint
{
    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }
}
