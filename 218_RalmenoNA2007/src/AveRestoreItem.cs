/*
 * Describes one item to restore: its original and new paths, each split into directory and leaf
 * name when set, plus a type character and restore and item options.
 */
using System;

namespace Ralmeno.NA2007
{
    public class AveRestoreItem
    {
        string dirName;
        string leafName;
        string mName;
        string mNewDirName;
        string mNewLeafName;
        string mNewName;
        char type;
        AveRestoreOption restoreOption;
        AveItemOption itemOption;

        //get
        public string DirName
        {
            get { return dirName; }
        }

        public string LeafName
        {
            get { return leafName; }
        }
        public string NewDirName
        {
            get{ return mNewDirName; }
        }
        public string NewLeafName
        {
            get { return mNewLeafName; }
        }

        //set and get
        public string Path
        {
            get { return mName; }
            // Splits at the last '/': "/sites/a/x.doc" gives dirName "/sites/a" and leafName
            // "x.doc", while "/x.doc" gives an empty dirName. A path with no '/' makes Remove(-1)
            // throw ArgumentOutOfRangeException, and null throws NullReferenceException.
            set 
            {
                mName = value;
                int index = mName.LastIndexOf('/');
                dirName = mName.Remove(index);
                leafName = mName.Substring(index + 1);
            }
        }
        public string NewPath
        {
            get { return mNewName; }
            // Same split as Path, filling mNewDirName and mNewLeafName instead.
            set
            {
                mNewName = value;
                int index = mNewName.LastIndexOf('/');
                mNewDirName = mNewName.Remove(index);
                mNewLeafName = mNewName.Substring(index + 1);
            }
        }
        public AveRestoreOption RestoreOption
        {
            get { return restoreOption; }
        }
        public AveItemOption ItemOption
        {
            get { return itemOption; }
        }
        public char Type
        {
            get { return type; }
        }
    }
}
