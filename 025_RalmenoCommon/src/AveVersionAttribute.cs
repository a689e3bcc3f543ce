using System.ComponentModel;

namespace Ralmeno.Common
{
    /// <summary>Holds the source revision of a class, from a "$Revision: N $" keyword.</summary>
    public class AveVersionAttribute : DescriptionAttribute
    {
        private string version;

        public AveVersionAttribute(string ver)
        {
            try
            {
                version = ver.Substring(11, ver.Length - 13);
            }
            catch
            {
                version = "0.0";
            }
        }

        public override string ToString()
        {
            return version;
        }
    }
}
