#region Using


#endregion

namespace Ralmeno.AgentSP2007
{
    public enum RestoreOption
    {
        /// <summary>
        /// Not to overwrite existing data on MOSS server 
        /// </summary>
        Not_OverWrite,

        /// <summary>
        /// Overwrite the existing data on MOSS server 
        /// </summary>
        OverWrite,

        /// <summary>
        /// Append is value 2. Values are ordinal, so adding members in between shifts stored
        /// numbers.
        /// </summary>
        Append
    }
}
