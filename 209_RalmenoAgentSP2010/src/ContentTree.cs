/*
 * A node in a selection tree. Bits in mFlag and the one-character mForArchFlag mark its state, and
 * the three properties walk mChildren recursively.
 */
#define MOSS_COMP

namespace Ralmeno.AgentSP2010 {
    using System;
    using System.Collections;

    #region SP2007Discover
    public class ContentTree
    {
        public int mOffset;
        public int mFlag;
        public char mForArchFlag;
        public string mName;
        public Guid mId;
        public int mType;
        public bool caseSensitive;
        public ArrayList patternList;
        public ArrayList mChildren;
        public static ContentTreeComparer CTC;
        #region Property
        public bool NeedExpand
        {
            get
            {
                // 1 << 31 is the int sign bit, so this test is true only for a negative mFlag;
                // such a node needs a non-null mChildren.
                if ((mFlag & 1 << 31) != 0 && mForArchFlag == '0')
                {
                    foreach (ContentTree node in mChildren)
                    {
                        // A child without bit 31 always reports false, so a single leaf child is
                        // enough to make this parent return true.
                        if (!node.NeedExpand)
                            return true;
                    }
                    return false;
                }
                else
                    return false;
            }
        }

        public bool FullSelect
        {
            get
            {
                // The node needs bit 31, mark '_', and every child fully selected; an empty child
                // list gives true.
                if ((mFlag & 1 << 31) != 0 && mForArchFlag == '_')
                {
                    foreach (ContentTree node in mChildren)
                    {
                        if (!node.FullSelect)
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
        }

        public bool CurrentSelect
        {
            get
            {
                // Without bit 31, bit 30 must also be set: mFlag 0x40000000 with '_' is selected,
                // while mFlag 0 with '_' is not.
                if ((mFlag & 1 << 31) != 0)
                    return (mForArchFlag == '_');
                else
                    return (mFlag & 1 << 30) != 0 && (mForArchFlag == '_');
            }
        }
        #endregion
    }
    #endregion
}
