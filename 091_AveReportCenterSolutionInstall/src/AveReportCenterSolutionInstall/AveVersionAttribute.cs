/*
 * DescriptionAttribute subclass that holds one private version string.
 */
using System.ComponentModel;

namespace AveReportCenterSolutionInstall
{
    public class AveVersionAttribute : DescriptionAttribute
    {
        private string version;
    }
}
