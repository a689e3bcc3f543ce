/*
 * Reads a tab-indented content file line by line and yields ContentItem values, reusing one
 * mutable instance, so a caller must copy its fields before the next MoveNext. After each level-3
 * web line it adds a synthetic level-4 "{System Folder}" item, followed by the web's root folders
 * that belong to no list, which it gathers through mAveSPWeb. Lines that fail to parse are logged
 * and skipped. The reader is its own enumerator, and GetEnumerator reopens the file only after
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 103707 $")]
    public class ContentReader : IEnumerable<ContentItem>, IEnumerator<ContentItem>
    {
        private StreamReader mReader;
        private string mPath;
        private static Common.EvtaBex mLog = Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reset opens the file here, so a missing path fails at construction.
        /// </summary>
        public ContentReader(string path)
        {
            mPath = path;
            this.Reset();
            mLog.SetCurrentJobid(BackupConfig.GetConfig().JobId);
        }

        /// <summary>
        /// Reopens only after Dispose has cleared mReader; otherwise enumeration continues from the
        /// current position.
        /// </summary>
        IEnumerator<ContentItem> IEnumerable<ContentItem>.GetEnumerator() { if (mReader == null) this.Reset(); return this; }

        public IEnumerator GetEnumerator() { if (mReader == null) this.Reset(); return this; }

        ContentItem IEnumerator<ContentItem>.Current { get { return current; } }

        public void Dispose() 
        { 
            if(mReader != null) 
            { 
                mReader.Close(); 
                mReader = null; 
            } 
        }
        
        /// <summary>
        /// Rebuilds the queue for the current web; without mAveSPWeb the queue stays empty and only
        /// the synthetic folder is emitted.
        /// </summary>
        private void GenerateWebRootFolderSubs()
        {
            mWebRootFolderSubs = new Queue<ContentItem>();
            // We does not backup these virtual folders.
            var blackList = new List<string>();
            blackList.Add("_catalogs");
            blackList.Add("_vti_pvt");
            blackList.Add("_cts");
            blackList.Add("_private");
            blackList.Add("Lists");
            blackList.Add("m");     // Means mobile.
            
            if(mAveSPWeb == null) { return; }
            foreach(SPFolder subFolder in mAveSPWeb.SPWeb.RootFolder.SubFolders)
            {
                // A folder with an empty ParentListId belongs to no list; the name blacklist is
                // checked only at this top level, not for nested folders.
                if(subFolder.ParentListId == Guid.Empty && !blackList.Contains(subFolder.Name))
                {
                    try
                    {
                        // A failure in one top folder is logged and the remaining top folders are
                        // still collected; entries already queued from that subtree stay in the
                        // queue.
                        GenerateWebRootFolderSubs(subFolder, 5);
                    }
                    catch(Exception ex)
                    {
                        mLog.Warn("GenerateWebRootFolderSubs Error: " + ex.Message + ex.StackTrace);
                    }
                }
            }
        }
        
        /// <summary>
        /// Depth-first: each folder is queued before its sub-folders, starting at level 5 below the
        /// level-4 system folder and adding one per nesting step.
        /// </summary>
        private void GenerateWebRootFolderSubs(SPFolder folder, int level)
        {
            var ci = new ContentItem();
            ci.Level = level;
            ci.Name = folder.Name;
            ci.Id = folder.UniqueId;
            ci.Type = ContentItemType.Folder;
            mWebRootFolderSubs.Enqueue(ci);
            
            foreach(SPFolder subFolder in folder.SubFolders)
            {
                if(subFolder.ParentListId == Guid.Empty)
                {
                    GenerateWebRootFolderSubs(subFolder, level + 1);
                }
            }
        }

        public bool MoveNext()
        {
            // Right after a web line the synthetic system folder is emitted without reading from
            // the file; Flag and Time keep the web line's values because the shared instance is
            // only partly overwritten.
            if(lastIsWeb)
            {
                lastIsWeb = false;
                lastIsWebRootFolder = true;
                this.current.Level = 4;
                this.current.Name = "{System Folder}";
                this.current.Id = Guid.Empty;
                this.current.Type = ContentItemType.Folder;
                GenerateWebRootFolderSubs();
                return true;
            }
            // lastIsWebRootFolder is never cleared, but an empty queue falls through to the file,
            // and the queue is rebuilt at each web.
            if(lastIsWebRootFolder && mWebRootFolderSubs.Count != 0)
            {
                var ci = mWebRootFolderSubs.Dequeue();
                this.current.Level = ci.Level;
                this.current.Name = ci.Name;
                this.current.Id = ci.Id;
                this.current.Type = ci.Type;
                return true;
            }
            var line = mReader.ReadLine();
            if (line == null)
                return false;

            this.ParseLine(line);
            // Skips lines that failed to parse, and returns false if the file ends first.
            while (this.current == null)
            {
                line = mReader.ReadLine();
                if (line == null)
                    return false;
                this.ParseLine(line);
            }
            
            if(this.current.Level == 3)
            {
                lastIsWeb = true;
            }
            
            return this.current != null;
        }

        private void ParseLine(string line)
        {
            try
            {
                if (current == null)
                    current = new ContentItem();
                // The flag is the last character when that is '1' or '2'; any other ending counts
                // as '2'. An empty line throws here and the catch skips it.
                if (line[line.Length - 1] == '1' || line[line.Length - 1] == '2')
                {
                    current.Flag = line[line.Length - 1];
                }
                else
                {
                    current.Flag = '2';
                }
                Int32 start = 1;
                Int32 pos = 1;
                if (!(line[0] == 'Y' || line[0] == 'F'))
                {
                    throw new BackupException( "line[0] is not 'Y' or 'F': " + line[0]);
                }
                // The depth is the number of tabs after the prefix character.
                while (line[pos] == '\t')
                {
                    pos++;
                }
                // Example: "Y", four tabs, "Docs", a tab, a guid, a tab, "1234", a tab and "1"
                // give Level 4, List, Name "Docs", Time 1234 and Flag '1'.
                current.Level = pos - start;
                if (current.Level == 0)
                {
                    // A level-0 line is all name after the prefix, so a trailing '1' or '2' stays
                    // part of the name.
                    current.Name = line.Substring(pos);
                    current.Type = ContentItemType.Agent;
                    return;
                }
                if (current.Level == 1)
                    current.Type = ContentItemType.WebApplication;
                if (current.Level == 2)
                    current.Type = ContentItemType.Site;
                if (current.Level == 3)
                    current.Type = ContentItemType.Web;
                // The prefix matters only at level 4, where 'Y' marks a list and 'F' a folder;
                // level 5 and deeper are always folders.
                if (line[0] == 'Y' && current.Level == 4)
                    current.Type = ContentItemType.List;
                if (line[0] == 'F' && current.Level == 4)
                    current.Type = ContentItemType.Folder;
                if (current.Level >= 5)
                    current.Type = ContentItemType.Folder;

                // Each field must end with a tab; without one the scan runs past the end of the
                // string and the catch drops the line.
                start = pos;
                while (line[pos] != '\t') pos++;
                current.Name = line.Substring(start, pos - start);

                start = ++pos;
                while (line[pos] != '\t') pos++;
                current.Id = new Guid(line.Substring(start, pos - start));

                // A list with an empty id (Guid.Empty) is treated as a My Profile list.
                if (current.Type == ContentItemType.List && current.Id == Guid.Empty)
                    current.Type = ContentItemType.MyProfileList;

                start = ++pos;
                while (line[pos] != '\t') pos++;
                // The time field is parsed as Int64; the flag and anything else after its closing
                // tab are ignored here.
                current.Time = Int64.Parse(line.Substring(start, pos - start));
            }
            catch (Exception ex)
            {
                mLog.Log(Common.JallaZa.Error, "IM07tReader00170", ex.Message, ex.StackTrace);
                // Null marks a failed parse, so MoveNext reads on and the next ParseLine allocates
                // a fresh instance.
                current = null;
            }
        }

        /// <summary>
        /// Reopens the file from the start; the web and system-folder state flags are not reset.
        /// </summary>
        public void Reset() 
        { 
            this.Dispose(); 
            mReader = new StreamReader( mPath ); 
        }

        object IEnumerator.Current { get { return current; } }

        public IEnumerable GetAllItems()
        {
            return this;
        }

        private ContentItem current;
        
        private Boolean lastIsWeb = false;
        private Boolean lastIsWebRootFolder = false;
        private Queue<ContentItem> mWebRootFolderSubs;
        
        /// <summary>
        /// The web whose root folders are listed after each web line; the caller must set it before
        /// enumeration reaches a web, or only the synthetic folder appears.
        /// </summary>
        public AveSPWeb mAveSPWeb;
    }
}
