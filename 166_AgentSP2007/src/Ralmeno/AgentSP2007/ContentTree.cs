/*
 * Node of a content tree with an offset, two flags, a name, an id, a type, child nodes and
 * pattern-matching settings, plus one comparer that all nodes share.
 */
using System;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    public class ContentTree
    {
        public int mOffset;
        public char mFlag;
        public char mForArchFlag;
        public string mName;
        public Guid mId;
        public int mType;
        public ArrayList mChildren;
        public bool caseSensitive;
        public ArrayList patternList;
        public static ContentTreeComparer CTC;
    }
}
