/*
 * Holds a mutable pair of flag and value strings behind plain get/set properties backed by private
 * fields; both values start null.
 */
namespace Ralmeno.Replicator
{
    public class FlagValue
    {
        private string mFlag;
        public string Flag
        {
            get
            {
                return mFlag;
            }
            set
            {
                mFlag = value;
            }
        }

        private string mValue;
        public string Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }
    }
}
