/*
 * Reads a tab-indented text listing line by line and exposes it as a sequence of ContentItem
 * values. ContentReader is its own enumerable and enumerator: GetEnumerator and GetAllItems return
 * this same instance, so only one pass can run at a time. The constructor opens the file through
 * Reset, MoveNext reads one line, and ParseLine fills the single reused current item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Ralmeno.Common;
using Ralmeno.Wrapper.Common;

namespace Ralmeno.AgentSP2010
{
    public enum ContentItemType
    {
        Agent,
        WebApplication,
        Site,
        Web,
        List,
        Folder,        
    }

    public class ContentItem
    {
        public long Time;
        /// <summary>
        /// Level is the number of tabs after the two-character prefix: 0 agent, 1 web application,
        /// 2 site, 3 web, 4 list or folder, and 5 or more folder.
        /// </summary>
        public int Level;
        public string Name;
        public Guid Id;
        public ContentItemType Type;
        public int checkNum;
        public int rowId;
        public int UIVersion;
    }

    [AveVersion("$Revision: 103698 $")]
    public class ContentReader : IEnumerable<ContentItem>, IEnumerator<ContentItem>
    {
        #region Fields
        private StreamReader mReader;

        private String mPath;

        /// <summary>
        /// One instance is reused for every line, so a caller holding an earlier item sees it
        /// overwritten, and any field a line does not set keeps its previous value.
        /// </summary>
        private ContentItem current;

        private bool lastIsWeb;

        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        #region Ctors
        public ContentReader(String path)
        {
            mPath = path;

            Reset();
        }
        #endregion
        #region IEnumerable<ContentItem> Members

        IEnumerator<ContentItem> System.Collections.Generic.IEnumerable<ContentItem>.GetEnumerator()
        {
            // The file is reopened only after Dispose; otherwise enumeration resumes from the
            // reader's current position.
            if (mReader == null)
                Reset();
            return this;
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            if (mReader == null)
                Reset();
            return this;
        }

        #endregion

        #region IEnumerator<ContentItem> Members

        ContentItem System.Collections.Generic.IEnumerator<ContentItem>.Current
        {
            get
            {
                return current;
            }
        }

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            if (null != mReader)
            {
                mReader.Close();
                mReader = null;
            }
        }

        #endregion

        #region IEnumerator Members

        public bool MoveNext()
        {
            string line = mReader.ReadLine();
            
            if (null == line)
            {
                return false;
            }

            ParseLine(line);

            if (null != current && current.Level == 3)
            {
                lastIsWeb = true;
            }

            // A parse failure sets current to null, so enumeration stops at a bad line even if
            // more lines follow.
            return null != current;
        }

        private void ParseLine(string line)
        {
            try
            {
                if (null == current)
                {
                    current = new ContentItem();
                }

                int start = 2;
                int index = 2;

                // The first character must be a single digit; anything else throws and is caught
                // below.
                current.checkNum = int.Parse(line[0].ToString());

                if (line[1] != 'Y' && line[1] != 'F')
                {
                    throw new BackupException("line[0] is not 'Y' or 'F': " + line[1]);
                }

                // Counts leading tabs; for 1Y followed by three tabs, index stops at 5, giving
                // Level 3, a Web.
                while (line[index] == '\t')
                    ++index;
                current.Level = index - start;

                if (current.Level == 0)
                {
                    // An agent line carries only a name, which is the rest of the line; Id, Time
                    // and rowId keep the values from the previous item.
                    current.Name = line.Substring(index);
                    current.Type = ContentItemType.Agent;
                    return;
                }

                //Type
                if (current.Level == 1)
                    current.Type = ContentItemType.WebApplication;
                else if (current.Level == 2)
                    current.Type = ContentItemType.Site;
                else if (current.Level == 3)
                    current.Type = ContentItemType.Web;
                else if (line[1] == 'Y' && current.Level == 4)
                    current.Type = ContentItemType.List;
                else if ('F' == line[1] && current.Level == 4)
                    current.Type = ContentItemType.Folder;
                else if (current.Level >= 5)
                {
                    current.Type = ContentItemType.Folder;
                }
                
                //Name
                start = index;
                // Each field must end with a tab; a missing terminator runs past the end of the
                // line, and that exception is caught below.
                while (line[index] != '\t')
                    ++index;
                current.Name = line.Substring(start, index - start);

                //Id
                start = ++index;
                while (line[index] != '\t')
                    ++index;
                current.Id = new Guid(line.Substring(start, index - start));

                //Time
                start = ++index;
                while (line[index] != '\t')
                    ++index;
                current.Time = long.Parse(line.Substring(start, index - start));
                
                //-Item Flag
                if ((current.Type == ContentItemType.Folder) && (!string.Equals(current.Name,"{System Folder}",StringComparison.OrdinalIgnoreCase)))
                {
                    //Row id
                    start = ++index;
                    while (line[index] != '\t')
                        ++index;
                    // Only folders other than {System Folder} carry this extra field; every other
                    // item keeps the previous rowId.
                    current.rowId = int.Parse(line.Substring(start, index - start));
                }
            }
            catch (Exception ex)
            {
                // Every parse error, including the prefix check above, is logged here and reaches
                // MoveNext as a null current.
                mLog.Log(JallaZa.SevError, "PA_ntentReader00164", ex.Message, ex.StackTrace);
                current = null;
            }
           
        }
        
        /// <summary>
        /// Closes any open reader and reopens the file from its start; the constructor relies on
        /// this to open the file the first time.
        /// </summary>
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
        public IEnumerable GetAllItems()
        {
            return this;
        }
    }
}
