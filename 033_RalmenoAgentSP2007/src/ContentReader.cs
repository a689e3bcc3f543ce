/*
 * Reads a tab-indented content tree file line by line and yields one ContentItem per line, serving
 * as its own enumerable and enumerator. MoveNext parses each line into a single reused
 * ContentItem. After every web-level line it yields one extra "{System Folder}" item before
 * reading on. Reset and Dispose open and close the StreamReader, and GetEnumerator reopens the
 * file once a finished foreach has closed it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Collections;
using Ralmeno.Common;
using System.Reflection;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103707 $")]
    public class ContentReader : IEnumerable<ContentItem>,IEnumerator<ContentItem>
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private StreamReader mReader;
        private string mPath;
        private ContentItem current;
        private bool lastIsWeb;

        /// <summary>
        /// Opens the file at once through Reset, so a missing or locked path throws here rather
        /// than on first enumeration.
        /// </summary>
        public ContentReader(string path)
        {
            mPath = path;
            Reset();
        }
        #region IEnumerable

        IEnumerator<ContentItem> IEnumerable<ContentItem>.GetEnumerator()
        {
            // A foreach disposes this enumerator when it ends, which nulls mReader; reopening here
            // lets a later enumeration start again from the top of the file.
            if (mReader == null)
                Reset();
            return this;
        }

        public IEnumerator GetEnumerator()
        {
            if (mReader == null)
                Reset();
            return this;
        }
        #endregion

        #region IEnumerator
        ContentItem IEnumerator<ContentItem>.Current
        {
            get
            {
                return current;
            }
        }

        public void Dispose()
        {
            if (mReader != null)
            {
                mReader.Close();
                mReader = null;
            }
        }

        public bool MoveNext()
        {
            // The synthetic folder reuses the web item's object and keeps its checkNum and Time,
            // changing only level, name, id and type.
            if (lastIsWeb)
            {
                lastIsWeb = false;
                current.Level = 4;
                current.Name = "{System Folder}";
                current.Id = Guid.Empty;
                current.Type = ContentItemType.Folder;
                return true;
            }
            string line = mReader.ReadLine();
            if (line == null)
                return false;
            ParseLine(line);
            if (current != null && current.Level == 3)
                lastIsWeb = true;
            // A line that fails to parse leaves current null, which ends the enumeration even if
            // more lines follow.
            return !(current == null);
        }

        private void ParseLine(string line)
        {
            try
            {
                if (current == null)
                    current = new ContentItem();

                // Char 0 is a single digit, char 1 is 'Y' or 'F', and the count of tabs from index
                // 2 is the level. After that come name, Guid and time, each ended by a tab, except
                // at level 0, where the rest is the agent name. For "1Y\t\tSales\t<guid>\t42\t", p
                // stops at 4, so Level is 2: a Site named Sales with Time 42.
                int s = 2, p = 2;
                current.checkNum = int.Parse(line[0].ToString());
                if (line[1] != 'Y' && line[1] != 'F')
                    throw new BackupException("line[0] is not 'Y' or 'F': " + line[1]);
                while (line[p] == '\t')
                    p++;
                current.Level = p - s;
                if (current.Level == 0)
                {
                    current.Name = line.Substring(p);
                    current.Type = ContentItemType.Agent;
                    return;
                }

                if (current.Level == 1)
                    current.Type = ContentItemType.WebApplication;
                else if (current.Level == 2)
                    current.Type = ContentItemType.Site;
                else if (current.Level == 3)
                    current.Type = ContentItemType.Web;
                else if (line[1] == 'Y' && current.Level == 4)
                    current.Type = ContentItemType.List;
                else if (line[1] == 'F' && current.Level == 4)
                    current.Type = ContentItemType.Folder;
                else if (current.Level >= 5)
                    current.Type = ContentItemType.Folder;

                s = p;
                while (line[p] != '\t') p++;
                current.Name = line.Substring(s, p - s);

                s = (p = p + 1);
                while (line[p] != '\t') p++;
                current.Id = new System.Guid(line.Substring(s, p - s));
                
                s = (p = p + 1);
                while (line[p] != '\t') p++;
                current.Time = long.Parse(line.Substring(s, p - s));
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Debug, "PA_ntentReader00164", ex.Message, ex.StackTrace);
                current = null;
            }
        }

        public void Reset()
        {
            Dispose();
            mReader = new StreamReader(mPath);
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return current;
            }
        }
        #endregion

        #region Method
        public IEnumerable GetAllItems()
        {
            return this;
        }
        #endregion
    }
}
