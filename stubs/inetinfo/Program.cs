// Stand-in for IIS 6's inetinfo.exe (the IIS host process): only its file version is read.
namespace Inetinfo
{
    internal static class Program
    {
        private static void Main()
        {
        }
    }
}
