/*
 * A tree node with integer actions, check numbers, type and current setting, a name, a Guid and a
 * database string. Its ArrayList of children stays null until assigned.
 */
using System;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    class AuditorTreeNode
    {
        public int currentSetting = 0;
        public int actions;
        public int discoverCheckNumber;
        public int checkNumber;
        public int type;
        public String name;
        public Guid guid;
        public ArrayList child;
        public String dbString;
    }
}
