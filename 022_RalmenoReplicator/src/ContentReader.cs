/*
 * Turns each line of a content file into a ContentItem and serves as both its own enumerable and
 * its own enumerator. The constructor opens the file through Reset, GetEnumerator reopens it only
 * after Dispose has closed it, and MoveNext reads one line and hands it to ParseLine. Enumeration
 * ends at end of file, at the first blank line, or at the first line that fails to parse.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class ContentReader : IEnumerable<ContentItem>, IEnumerator<ContentItem>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentReader(string path)
        {
            mPath = path;
            // Opens the file at once, so a bad path fails in the StreamReader constructor rather
            // than on the first MoveNext.
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<ContentItem> IEnumerable<ContentItem>.GetEnumerator()
        {
            if (mReader == null)
                Reset();
            // Returns this same object, so two loops over one reader share a single file position.
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEnumerator()
        {
            if (mReader == null)
                Reset();
            return this;
        }

        ContentItem IEnumerator<ContentItem>.Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return current; }
        }

        /// <summary>
        /// The reader is set to null, so a second call does nothing. After this, MoveNext needs
        /// Reset (or a new enumeration) to reopen the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (mReader != null)
            {
                mReader.Close();
                mReader = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveNext()
        {
            string temp = mReader.ReadLine();
            // A blank or whitespace-only line ends the enumeration just like end of file, so any
            // lines after it are never read.
            if (temp == null || temp.Trim().Length < 1) //Line is empty.
                return false;
            ParseLine(temp);
            return (current != null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseLine(string line)
        {
            try
            {
                // One ContentItem is created and then refilled for each line, so a caller that
                // keeps the returned object sees it change on the next MoveNext. A fresh one is
                // made only after a failed line has set current to null.
                if (current == null)
                    current = new ContentItem();

                int start = 1, pos = 1;

                if (line[0] != 'Y' && line[0] != 'F')
                    throw new Exception("line[0] is not 'Y' or 'F': " + line[0]);

                // Counts the tabs after the flag character, and that count becomes Level because
                // start is 1; for example 'F' followed by two tabs gives Level 2, a List.
                while (line[pos] == '\t')
                    pos++;

                current.Level = pos - start;

                if (current.Level == 0)
                {
                    // At level 0 everything after the flag is the name and no other field is
                    // parsed, so Id, Time and the flags keep whatever the previous line set.
                    current.Name = line.Substring(pos);
                    current.Type = ContentItemType.SP;
                    return;
                }
                if (current.Level == 1)
                    current.Type = ContentItemType.Web;
                else if (current.Level == 2)
                    current.Type = ContentItemType.List;
                else if (current.Level == 3)
                    current.Type = ContentItemType.ListFolder;
                else if ((line[0] == 'Y') && current.Level == 4)
                    current.Type = ContentItemType.ListItem;
                else if ((line[0] == 'F') && current.Level >= 4)
                    current.Type = ContentItemType.ListItemFolder;
                else if (current.Level >= 5)
                    current.Type = ContentItemType.ListItemFolderOrItem;

                start = pos;
                // Each field, the last one included, must end with a tab. Without it the scan runs
                // past the end of the line, and the exception is caught below, which ends the
                // enumeration.
                while (line[pos] != '\t')
                    pos++;
                current.Name = line.Substring(start, pos - start);
                start = pos = pos + 1;

                while (line[pos] != '\t')
                    pos++;
                current.Id = new Guid(line.Substring(start, pos - start));
                start = pos = pos + 1;

                while (line[pos] != '\t')
                    pos++;
                current.Time = long.Parse(line.Substring(start, pos - start));
                start = pos = pos + 1;

                while (line[pos] != '\t')
                    pos++;
                // For a line ending in a time of 123, then 1, then 0, each followed by a tab, Time
                // is 123, isSecurity is true and isProperty is false; only the value 1 counts as
                // true.
                current.isSecurity = int.Parse(line.Substring(start, pos - start)) == 1;
                start = pos = pos + 1;

                while (line[pos] != '\t')
                    pos++;
                current.isProperty = int.Parse(line.Substring(start, pos - start)) == 1;
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "CMItemAPIBack040", new object[] { line, e.Message + "  " + e.StackTrace });
                current = null;
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Dispose();
            mReader = new StreamReader(mPath);
        }

        object System.Collections.IEnumerator.Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return current; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable GetAllItems() => this;

        private StreamReader mReader;
        private string mPath;
        private ContentItem current;

        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
