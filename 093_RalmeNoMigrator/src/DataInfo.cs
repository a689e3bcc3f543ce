/*
 * Carries two 64-bit counters, a size and a count, as public fields.
 */
namespace RalmeNo.Migrator
{
    public class DataInfo
    {
        public long mSize;
        public long mCount;
    } 
}
