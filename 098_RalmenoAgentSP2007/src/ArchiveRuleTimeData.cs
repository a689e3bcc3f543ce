/*
 * Holds one time rule: two enable flags, a count with a unit code, and an input time starting at
 * DateTime.MinValue.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    internal class ArchiveRuleTimeData
    {
        public  bool mEnableBefore = false;
        public  bool mEnableOld = false;
        public  int  mNum = 0;
        public  int  mUnit = 0;
        public  DateTime mInputTime = DateTime.MinValue;
    }
}
