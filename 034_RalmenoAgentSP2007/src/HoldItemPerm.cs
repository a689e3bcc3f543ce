/*
 * Names one principal by name and id, with a flag marking it as a group.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    class HoldItemPerm
    {
        public String name;
        public String id;
        public bool isGroup;

    }
}
