/*
 * Attribute that keeps a trimmed piece of its constructor string and returns it from ToString.
 */
using System.ComponentModel;

namespace Ralmeno.Common
{
    public class AveVersionAttribute : DescriptionAttribute
    {
        private string version;

        public AveVersionAttribute(string ver)
        {
            try
            {
                // Drops the first 11 and last 2 characters; a null string or one under 13
                // characters throws and falls back to "0.0".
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
