/*
 * Builds and serializes a check-state tree of backup content, where each node's level maps to a
 * NodeType and deeper levels are folders. Parse reads tab-indented lines, with a check-state digit
 * first, the tab count as the level and an optional trailing tab-separated search pattern, into a
 * tree using a stack, and records each site's raw lines in the static siteContentTree. ParseIndex
 * turns an index text with 'E' site headers into that format by adding a farm line and
 * web-application lines. GenerateIndex writes a farm tree back into the index format.
 * ClearDeletedChildren prunes children that were not found or that fail the XML search patterns,
 * which ParseLine stores globally and ParseSearchPattern splits by level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using System.Xml;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 118449 $")]
    public class NodeItem : IComparable<NodeItem>
    {
        /// <summary>
        /// Created eagerly and sorted by key with the default string comparer; AddChild uses the
        /// child's Name as the key, so names must be unique among siblings.
        /// </summary>
        public SortedList<String, NodeItem> Children =
            new SortedList<String, NodeItem>();
        public Guid Id;
        public string Name;

        public NodeType Type;

        /// <summary>
        /// ParseLine sets this from the first character of a line, mapping the digit 3 to Self.
        /// </summary>
        public NodeCheckState CheckState;

        /// <summary>
        /// The number of tabs after the check-state digit; ParseLine also derives Type from it.
        /// </summary>
        public int Level;

        /// <summary>
        /// For site nodes this holds the change marker written by SetSiteContentChanged.
        /// </summary>
        public object ExtraInfo;
        public object Flag;
        /// <summary>
        /// Filled by ParseLine from the text after the last tab, and used by ClearDeletedChildren
        /// when the level matches no global pattern.
        /// </summary>
        String mPattern = String.Empty;
        /// <summary>
        /// Set by ParseLine only when the state digit is 3, and copied by DeepClone.
        /// </summary>
        bool mBackupSubItems;

        public String Pattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mPattern;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mPattern = value;
            }
        }

        public bool BackupSubItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mBackupSubItems;
            }
        }

        public bool AllChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.All;
            }
        }

        public bool SelfChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.Self;
            }
        }

        public bool NoChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.None;
            }
        }

        public bool IsDocList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Type == NodeType.DocList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false makes the node a List, so a node of any other type becomes a
                // list type either way.
                this.Type = value ? NodeType.DocList : NodeType.List;
            }
        }

        public bool IsList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Type == NodeType.List;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false makes the node a DocList, the mirror of IsDocList.
                this.Type = value ? NodeType.List : NodeType.DocList;
            }
        }

        public bool IsSpread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // False both when Children is null and when it is empty.
                return (Children != null) && (Children.Count > 0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(NodeItem other)
        {
            if (other == null)
            {
                return 1;
            }

            // Subtracting this node's type from the other's sorts higher NodeType values first.
            int result = (int)other.Type - (int)Type;

            if (result == 0)
            {
                result = String.Compare(this.Name, other.Name);
            }

            if (result == 0)
            {
                if (this.CheckState == other.CheckState)
                {
                    return 0;
                }
                else
                {
                    // Only this node's state decides the result: All sorts after, None sorts
                    // before, and any other state reports equal, even against All or None.
                    switch (CheckState)
                    {
                        case NodeCheckState.All:
                            return 1;
                        case NodeCheckState.None:
                            return -1;
                        default:
                            return 0;
                    }
                }
            }
            else
            {
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();

            buffer.AppendFormat("{{[Name:{0}], [CheckState:{1}], [Level:{2}], [Children:{3}}}",
                Name, CheckState, Level, Children == null ? 0 : Children.Count);

            return buffer.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            NodeItem node = obj as NodeItem;

            if (node == null)
            {
                return false;
            }
            else
            {
                // Type, CheckState and Name must all match; Id, Level and Children are ignored,
                // consistent with GetHashCode.
                if (this.Type == node.Type && this.CheckState == node.CheckState)
                {
                    return String.Equals(this.Name, node.Name);
                }
                else
                {
                    return false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSiteContentChanged(NodeItem site)
        {
            if (site.Type != NodeType.Site)
            {
                throw new AveCLException("Only site node has change property. CurrentNode:{0}",
                    site);
            }

            // char.Equals(object) is true only when ExtraInfo holds a boxed char 'M', so a string
            // "M" or a null counts as unchanged.
            return 'M'.Equals(site.ExtraInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSiteContentChanged(NodeItem site, bool isChanged)
        {
            if (site.Type != NodeType.Site)
            {
                throw new AveCLException("Only site node has change property. CurrentNode:{0}",
                    site);
            }

            // Stores a boxed char, which is the form IsSiteContentChanged compares against.
            site.ExtraInfo = isChanged ? 'M' : '0';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Combines the same three fields as Equals, so equal nodes always produce equal
            // hashes.
            return (this.Name == null ? 0 : this.Name.GetHashCode()) +
                (int)this.Type + (int)this.CheckState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem DeepClone()
        {
            NodeItem result = new NodeItem();
            result.Id = this.Id;
            result.Level = this.Level;
            result.Name = this.Name;
            result.Type = this.Type;
            result.CheckState = this.CheckState;
            // ExtraInfo and Flag are copied as references, so any mutable object in them is shared
            // with the clone.
            result.ExtraInfo = this.ExtraInfo;
            result.Flag = this.Flag;

            result.Pattern = this.Pattern;
            // Copies the private flag directly because BackupSubItems has no setter.
            result.mBackupSubItems = this.mBackupSubItems;
            if (this.Children.Count > 0)
            {
                foreach (NodeItem child in this.Children.Values)
                {
                    // Recursion clones the whole subtree; children go back in through AddChild,
                    // keyed by Name as in the source.
                    result.AddChild(child.DeepClone());
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NodeItem CreateNode(String name, NodeType type, NodeCheckState state, int level)
        {
            // Id stays Guid.Empty until assigned, and ClearDeletedChildren treats an empty Id as a
            // node that was not found.
            NodeItem node = new NodeItem();
            node.Name = name;
            node.Type = type;
            node.CheckState = state;
            node.Level = level;

            return node;
        }

        #region parse content index
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeepEquals(NodeItem other)
        {
            if (Equals(other))
            {
                // Nodes other than sites and webs are equal once Equals holds; their children are
                // not compared.
                if (this.Type != NodeType.Site && this.Type != NodeType.Web)
                {
                    return true;
                }

                if (this.Children.Count == other.Children.Count)
                {
                    // Both child lists are sorted by name, so comparing by index pairs children
                    // with the same position in name order.
                    for (int i = 0; i < this.Children.Count; i++)
                    {
                        if (!this.Children.Values[i].DeepEquals(other.Children.Values[i]))
                            return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddChild(NodeItem child)
        {
            // SortedList.Add throws ArgumentException when a child with the same Name already
            // exists.
            this.Children.Add(child.Name, child);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem GetChild(string name)
        {
            return AveCLUtility.GetFromDictionary<string, NodeItem>(name, Children);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveChild(String name)
        {
            this.Children.Remove(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDiscoveryNew(String name)
        {
            int position = 0;
            string tect = name;
            // A name without a slash is new only if the "." child exists and is fully checked.
            if (name.LastIndexOf("/") < 0)
            {
                if (GetChild(".") != null)
                {
                    if (GetChild(".").AllChecked)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            // Walks up the path: for "a/b/c" it tests "a/b", then "a", and returns true at the
            // first child that exists and is fully checked.
            do
            {
                position = tect.LastIndexOf("/");
                tect = tect.Substring(0, position);
                if (GetChild(tect) != null && GetChild(tect).AllChecked)
                    return true;

            } while (tect.LastIndexOf("/") >= 0);
            return false;
        }
        #endregion

        #region clear searched children
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearDeletedChildren(int type, string name, string mSiteUrl)
        {
            string searchPattern = string.Empty;
            // When the name has no stored pattern, only the list pattern is cleared; the site and
            // web patterns keep whatever an earlier call left in them.
            if (AveSPGlobalProperties.mSearchPattern.ContainsKey(name))
                ParseSearchPattern((String)AveSPGlobalProperties.mSearchPattern[name]);
            else
                AveSPGlobalProperties.mSearchListPattern = string.Empty;
            // After the increment, 2 selects the site pattern, 3 the web pattern, 4 or 5 the list
            // pattern, and anything else this node's own Pattern.
            type++;
            switch (type)
            {
                case 2:
                    searchPattern = AveSPGlobalProperties.mSearchSitePattern;
                    break;
                case 3:
                    searchPattern = AveSPGlobalProperties.mSearchWebPattern;
                    break;
                case 4:
                case 5:
                    searchPattern = AveSPGlobalProperties.mSearchListPattern;
                    break;
                default:
                    searchPattern = Pattern;
                    break;
            }
            // Iterating from the end lets RemoveAt drop the current child without shifting the
            // children still to visit.
            for (int i = Children.Count - 1; i >= 0; i--)
            {

                try
                {
                    // A checked child whose Id is still empty was not found; outside
                    // document-listing mode it is recorded in mNoFindEntity, except for profile
                    // lists and the system folder.
                    if (new System.Guid().Equals(Children.Values[i].Id) && !Children.Values[i].NoChecked && !AveSPGlobalProperties.mIsGetListDocs
                        && Children.Values[i].Type != NodeType.MyProfileList
                        && Children.Values[i].Name != "{System Folder}")
                    {
                        String parentName = string.Empty;
                        // The key depends on the child's type: a site uses its own key, a web is
                        // prefixed with name, and a list gets mSiteUrl and name in front; any
                        // other type keeps an empty key.
                        switch (Children.Values[i].Type.ToString())
                        {
                            case "Site":
                                parentName = Children.Keys[i].ToString();
                                break;
                            case "Web":
                                parentName = name + "/" + Children.Keys[i];
                                break;
                            case "List":
                            case "DocList":
                                parentName = mSiteUrl + "/" + name + "/" + Children.Keys[i];
                                break;
                        }
                        try
                        {
                            // Any exception thrown by Add is swallowed, so a failed record does
                            // not stop the scan.
                            AveSPGlobalProperties.mNoFindEntity.Add(parentName, Children.Values[i].Type.ToString());
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {

                }
                if (type == 3)//当节点层次为WEB层
                {
                    searchPattern = string.Empty;
                    // For web children the pattern comes from the parent path before the last
                    // slash, for example "a" for "a/b", or from the "." entry for names without a
                    // slash; otherwise the pattern is empty and no pattern filter applies.
                    if (Children.Values[i].Name.LastIndexOf("/") > 0
                        && AveSPGlobalProperties.mSearchPattern.ContainsKey(Children.Values[i].Name.Substring(0, Children.Values[i].Name.LastIndexOf("/"))))
                    {
                        ParseSearchPattern((String)AveSPGlobalProperties.mSearchPattern[
                            Children.Values[i].Name.Substring(0, Children.Values[i].Name.LastIndexOf("/"))]);
                        searchPattern = AveSPGlobalProperties.mSearchWebPattern;
                    }
                    else if (Children.Values[i].Name.IndexOf("/") < 0 && AveSPGlobalProperties.mSearchPattern.ContainsKey("."))
                    {
                        ParseSearchPattern((String)AveSPGlobalProperties.mSearchPattern["."]);
                        searchPattern = AveSPGlobalProperties.mSearchWebPattern;
                    }
                }
                if (!AveSPGlobalProperties.mIsGetListDocs)//查找文件时不移除子节点
                {
                    // A child is removed when its Id is empty or a non-empty pattern does not
                    // match its name, unless it is a profile list, the system folder or a
                    // Self-checked node.
                    if (new System.Guid().Equals(Children.Values[i].Id)
                        || (searchPattern != string.Empty && !AveCLReader.AveRegexXmlPattern(searchPattern, Children.Values[i].Name)))
                        if (Children.Values[i].Type != NodeType.MyProfileList && Children.Values[i].Name != "{System Folder}"
                            && Children.Values[i].CheckState != NodeCheckState.Self)
                        {
                            Children.RemoveAt(i);
                        }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseLine(string line)
        {
            try
            {
                // The first character must be a digit; for example, "2\t\tsites/a" gives check
                // state 2.
                int checkState = line[0] - '0';
                if (checkState == 3)
                {
                    // Digit 3 marks Self plus backing up sub-items; GenerateLine writes only
                    // CheckState, so this flag is not written back out.
                    this.mBackupSubItems = true;
                    this.CheckState = NodeCheckState.Self;
                }
                else
                {
                    this.CheckState = (NodeCheckState)checkState;
                }

                int start;
                // Counts the tabs after the digit: in "2\t\tsites/a" the loop stops at index 3, so
                // the level becomes 2.
                for (start = 1; start < line.Length; start++)
                {
                    if (line[start] != '\t')
                    {
                        break;
                    }
                }

                int end = line.LastIndexOf('\t');
                // A pattern exists only when the last tab comes after the name's start and text
                // follows it: "1\tname\t<x/>" gives Name "name" and Pattern "<x/>", while the
                // earlier example has no later tab and its whole remainder is the name.
                if (end > start && end + 1 < line.Length)
                {
                    mPattern = line.Substring(end + 1);
                    this.Name = line.Substring(start, end - start);
                    // The first pattern seen for a name wins; later lines with the same name do
                    // not replace it in the global table.
                    if (!AveSPGlobalProperties.mSearchPattern.ContainsKey(Name))
                        AveSPGlobalProperties.mSearchPattern.Add(Name, mPattern);
                }
                else
                {
                    this.Name = line.Substring(start);
                }

                this.Level = start - 1;
                // Levels up to 5 map directly onto the NodeType value; level 6 and deeper are all
                // folders.
                if (this.Level >= 6)
                {
                    this.Type = NodeType.Folder;
                }
                else
                {
                    this.Type = (NodeType)this.Level;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an empty line indexed at position 0, is rethrown as
                // AveCLException carrying the offending line.
                throw new AveCLException("Cannot parse the content file at:" + line +
                    ", reason:" + ex.Message);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseSearchPattern(string mPattern)
        {//解析xml格式逻辑链查询条件
            // All three global patterns are cleared first, so a failed parse leaves them empty or
            // partly filled rather than stale.
            AveSPGlobalProperties.mSearchListPattern = string.Empty;
            AveSPGlobalProperties.mSearchSitePattern = string.Empty;
            AveSPGlobalProperties.mSearchWebPattern = string.Empty;
            try
            {
                XmlDocument xmlDoc = null;
                xmlDoc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external resources that the pattern
                // text refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(mPattern);
                XmlElement rootElement = xmlDoc.DocumentElement;
                foreach (XmlNode xn in rootElement.ChildNodes)
                {
                    // A child node without a type attribute throws here, and the empty catch ends
                    // the loop while keeping the patterns already gathered.
                    string nodeType = xn.Attributes["type"].Value;
                    switch (nodeType)
                    {
                        case "0":
                            // Each child's OuterXml is appended, so several conditions of the same
                            // type are concatenated into one string.
                            AveSPGlobalProperties.mSearchSitePattern += xn.OuterXml;
                            break;
                        case "251":
                            AveSPGlobalProperties.mSearchWebPattern += xn.OuterXml;
                            break;
                        case "252":
                            AveSPGlobalProperties.mSearchListPattern += xn.OuterXml;
                            break;
                    }
                }
            }
            catch 
            { 
            }
        }
        #endregion

        #region GenerateIndex
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateLine()
        {
            StringBuilder builder = new StringBuilder();
            // Writes the check state, Level tabs and the name, which is what ParseLine reads back;
            // Pattern is not written.
            builder.Append((int)this.CheckState);

            for (int i = 0; i < Level; i++)
            {
                builder.Append('\t');
            }

            builder.Append(this.Name);
            builder.AppendLine();

            return builder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateAllLine(StringBuilder allContent)
        {
            // A site line is prefixed with its change marker from ExtraInfo, so those lines start
            // with the marker before the check-state digit, unlike GenerateLine output.
            if (this.Type == NodeType.Site && this.ExtraInfo != null)
            {
                allContent.Append(this.ExtraInfo);
            }

            allContent.Append((int)this.CheckState);

            for (int i = 0; i < Level; i++)
            {
                allContent.Append('\t');
            }

            allContent.AppendLine(this.Name);

            if (this.Children != null)
            {
                // Writes children depth-first after their parent, in sorted name order.
                foreach (NodeItem child in this.Children.Values)
                {
                    child.GenerateAllLine(allContent);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateIndex(NodeItem top, DateTime startTime)
        {
            StringBuilder content = new StringBuilder();

            // Only a farm root is accepted, because the loops below expect farm, web application
            // and site levels in that order.
            if (top.Type != NodeType.Farm)
            {
                throw new AveCLException("Root node must be farm node:{0}", top);
            }

            foreach (NodeItem webApplication in top.Children.Values)
            {
                foreach (NodeItem site in webApplication.Children.Values)
                {
                    // Each site gets an 'E' header with its name and the start ticks; farm and
                    // web-application lines are not written, and ParseIndex rebuilds them.
                    content.AppendFormat("{0}\t{1}\t{2}{3}",
                        IndexItem.TYPE_SITE, // type
                        site.Name, // site name
                        startTime.Ticks, // start time  
                        Environment.NewLine); // line

                    GenerateIndex(content, site);
                }
            }

            return content.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseIndex(string srcContent, out NodeItem root, out DateTime startTime)
        {
            DateTime time = DateTime.MinValue;
            string currWebApp = null;
            StringBuilder newBuilder = new StringBuilder();
            // The farm line has no tabs, so Parse places it at level 0 as the root.
            newBuilder.Append("2Farm(test:SharePoint_Config)").Append(Environment.NewLine);
            using (System.IO.StringReader reader = new System.IO.StringReader(srcContent))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }

                    if (line[0] == IndexItem.TYPE_SITE)
                    {
                        // The site name runs from index 2 to the next tab; a line whose tab search
                        // returns 2 or less fails the format check.
                        int pos = line.IndexOf("\t", 2);
                        if (pos <= 2)
                        {
                            throw new AveCLException("Unknown format:{0}, it must have 2 '\\t'", line);
                        }

                        string webAppUrl = line.Substring(2, pos - 2);
                        // Only the first site header's ticks are used as the start time.
                        if (time == DateTime.MinValue)
                        {

                            time = new DateTime(long.Parse(line.Substring(pos + 1)));
                        }

                        string app;
                        int urlPos = webAppUrl.ToLower().StartsWith("http://") ?
                            webAppUrl.IndexOf("/", "http://".Length) :
                            webAppUrl.IndexOf("/", "https://".Length);
                        if (urlPos < 0)
                        {
                            app = webAppUrl + "/";
                        }
                        else
                        {
                            app = webAppUrl.Substring(0, urlPos + 1);
                        }

                        // A web-application line is added only when it differs from the previous
                        // site's, so sites of one application must be consecutive, as
                        // GenerateIndex writes them.
                        if (!app.Equals(currWebApp))
                        {
                            newBuilder.Append("2\t").Append(app).AppendLine();
                            currWebApp = app;
                        }
                    }
                    else
                    {
                        // The 'E' header itself is dropped; the site line that GenerateLine wrote
                        // after it becomes the site node.
                        newBuilder.AppendLine(line);
                    }
                }
            }

            root = Parse(newBuilder.ToString());
            startTime = time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GenerateIndex(StringBuilder content, NodeItem node)
        {
            content.Append(node.GenerateLine());

            foreach (NodeItem child in node.Children.Values)
            {
                GenerateIndex(content, child);
            }
        }
        #endregion

        //Builder index tree
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NodeItem Parse(string content)
        {
            string siteName = string.Empty;
            StringBuilder sb = null;
            Stack<NodeItem> stack = new Stack<NodeItem>();
            using (System.IO.StringReader reader = new System.IO.StringReader(content))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }

                    NodeItem node = new NodeItem();
                    node.ParseLine(line);
                    if (node.Type == NodeType.Site)
                    {
                        // The finished site's lines are stored only if that name is not already
                        // present, so text from an earlier Parse for the same site is kept.
                        if (!siteContentTree.ContainsKey(siteName) && siteName != string.Empty)
                            siteContentTree[siteName] = sb;

                        sb = new StringBuilder();
                        siteName = node.Name;
                        sb.AppendLine(line);
                    }
                    else if (node.Type > NodeType.Site)
                        sb.AppendLine(line);
                    // The first line must be a farm or a site, and it becomes the root that every
                    // later line hangs under.
                    if (stack.Count == 0)
                    {
                        if (node.Type != NodeType.Farm && node.Type != NodeType.Site)
                        {
                            throw new AveCLException(
                                string.Format("Invalide content file at line: {0}", line));
                        }

                        stack.Push(node);
                    }
                    else
                    {
                        NodeItem top;
                        while (true)
                        {
                            // Pops until the top is shallower than the new node: with levels
                            // 0,1,2,3 on the stack, a level-2 line pops 3 and 2 and attaches under
                            // level 1; a second root-level line empties the stack and Peek then
                            // throws.
                            top = stack.Peek();
                            if (top.Level >= node.Level)
                            {
                                stack.Pop();
                            }
                            else
                            {
                                break;
                            }
                        }

                        // A jump of more than one level, for example from 3 to 5, has no parent
                        // and is rejected.
                        if (top.Level != node.Level - 1)
                        {
                            throw new AveCLException(
                                string.Format("Invalide content file at line:{0}", line));
                        }

                        top.AddChild(node);
                        stack.Push(node);
                    }
                }

                if (!siteContentTree.ContainsKey(siteName))
                    siteContentTree[siteName] = sb;

                if (stack.Count == 0)
                {
                    throw new AveCLException("The content has been demaged, it must have one line.");
                }

                // Popping down to one element leaves the root, which is returned as the whole
                // tree.
                while (stack.Count > 1)
                {
                    stack.Pop();
                }

                return stack.Pop();
            }
        }
        /// <summary>
        /// Static and filled by Parse, keyed by site name with that site's raw lines; nothing in
        /// NodeItem clears it, so entries persist across parses.
        /// </summary>
        public static Dictionary<String, StringBuilder> siteContentTree = new Dictionary<String, StringBuilder>();
    }
}
