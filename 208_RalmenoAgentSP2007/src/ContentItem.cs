/*
 * Holds one parsed line of the content file: its tree depth, name, id, timestamp, a kind derived
 * from the depth, and a flag character; ContentItemType lists those kinds from the agent root
 * down.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class ContentItem
    {
        public Int64 Time;
        public Int32 Level;
        public String Name;
        public Guid Id;
        public ContentItemType Type;
        public Char Flag;
        public int checkNum;
    }

    [Common.AveVersion("$Revision: 103707 $")]
    public enum ContentItemType
    {
        Agent,
        WebApplication,
        Site,
        Web,
        List,
        Folder,
        Document,
        MyProfileList
    }
}
