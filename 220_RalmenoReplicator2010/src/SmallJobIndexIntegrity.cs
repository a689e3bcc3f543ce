/*
 * Holds two private lists of SmallJobIndex entries, one for the secondary and one for the primary.
 */
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
    public class SmallJobIndexIntegrity
    {
        private List<SmallJobIndex> mSecSmallJobIndexList;
        private List<SmallJobIndex> mPriSmallJobIndexList; 
        
    }
}
