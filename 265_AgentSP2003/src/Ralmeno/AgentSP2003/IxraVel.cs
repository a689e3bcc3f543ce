/*
 * Defines data-only classes with public fields and no methods; their Hashtable and ArrayList
 * members hold untyped entries.
 */
using System;
using System.Collections;


namespace Ralmeno.AgentSP2003
{
    public class Criterion
    {
        public String category;
        public bool negation;
        public String pattern;
        public int opera;
    }

    public class finCri
    {
        public Hashtable finC;
    }

    public class queueCri
    {
        public ArrayList cri;
        /// <summary>
        /// This field has no access modifier, so it is private to queueCri.
        /// </summary>
        String category;
    }

    public class queueList
    {
        public String ListName;
        public Hashtable queList;
    }

    public class smartPlan
    {
        public Hashtable quLi;
        public finCri qufin;
    }
}
