/*
 * Holds a version string cut from the text given to the attribute, which ToString returns.
 */
namespace ElbeTix
{
    public class AveVersionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private string version;

        public AveVersionAttribute(string ver)
        {
            try
            {
                // Drops the first 11 and last 2 characters. Text shorter than 13 characters, or
                // null, throws and gives "0.0".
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
