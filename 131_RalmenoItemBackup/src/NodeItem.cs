/*
 * Models a backup selection tree of farm, server, site, web and list nodes, where each node
 * carries a name, a type, a level and a check state. Parse builds the tree from nested
 * TreeNode2010 XML elements. Each element's packed integer "state" attribute is split by
 * GetCheckState into check box, discover, lists and webs bit fields, which ConvertCheckState turns
 * into a NodeCheckState. GenerateAllLine writes the tree back to the same XML shape, using the
 * OriginalState and OriginalType values kept from parsing. GenerateIndex flattens a farm tree into
 * tab-indented text lines, and ParseIndex rewrites such text and passes it to Parse. Children sit
 * in a SortedList whose comparer is bound to the parent node, so lookups, ordering and duplicate
 * checks all depend on the parent's Type.
 */
namespace Ralmeno.Item.Backup
{
    using Ralmeno.Common;
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.IO;
    using System.Text;
    /// <summary>
    /// NodeItem
    /// </summary>
    public class NodeItem : IComparable<NodeItem>
    {
        /// <summary>
        /// ConvertCheckState tests the 4-bit check box field against the ALLCHECKED and HALFCHECKED
        /// values, and tests the 2-bit discover field against FLAG_DISCOVER_CHECKED; any other
        /// check box value yields NoChecked.
        /// </summary>
        private const int FLAG_CHECKBOX_NOCHECKED = 0;

        private const int FLAG_CHECKBOX_ALLCHECKED = 1;

        private const int FLAG_CHECKBOX_HALFCHECKED = 2;

        private const int FLAG_DISCOVER_CHECKED = 1;

        private const int FLAG_FILE_CHECKED = 1;

        private const int FLAG_WEBS_CHECKED = 1;

        private const int FLAG_LISTS_CHECKED = 1;

        private const int FIFTEEN = 21;

        /// <summary>
        /// ID
        /// </summary>
        public Guid Id;

        /// <summary>
        /// Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Title
        /// </summary>
        public string Title;

        /// <summary>
        /// Type
        /// </summary>
        public NodeType Type;

        /// <summary>
        /// CheckState
        /// </summary>
        public NodeCheckState CheckState;

        /// <summary>
        /// Level
        /// </summary>
        public int Level;

        /// <summary>
        /// RootFolder
        /// </summary>
        public object RootFolder;

        /// <summary>
        /// ExtraInfo
        /// </summary>
        public object ExtraInfo;

        /// <summary>
        /// Flag
        /// </summary>
        public object Flag;

        /// <summary>
        /// Children
        /// </summary>
        public SortedList<String, NodeItem> Children;

        /// <summary>
        /// WebsHalfFlag
        /// </summary>
        private int mWebsState;

        /// <summary>
        /// ListsHalfFlag
        /// </summary>
        private int mListsState;

        /// <summary>
        /// OriginalStatus for Create SubTask
        /// </summary>
        private int mOriginalState;

        /// <summary>
        /// OriginalType for Create SubTask
        /// </summary>
        private int mOriginalType;

        /// <summary>
        /// Initializes a new instance of the NodeItem class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeItem()
        {
            // The comparer holds this node, so child keys are compared case-insensitively and
            // ordered using this node's Type. Under a Site the child "." sorts first, and under a
            // Web or List "{System Folder}" sorts first. Names that differ only in case count as
            // the same key.
            this.Children = new SortedList<string, NodeItem>(new NodeItemComparer(this));
        }

        /// <summary>
        /// Gets a value indicating whether AllChecked
        /// </summary>
        public bool AllChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.All;
            }
        }

        /// <summary>
        /// Gets a value indicating whether SelfChecked
        /// </summary>
        public bool SelfChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.Self;
            }
        }

        /// <summary>
        /// Gets a value indicating whether SelfAndOwneItemsChecked
        /// </summary>
        public bool SelfAndOwneItemsChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.CheckState == NodeCheckState.SelfAndOwnItems;
            }
        }

        /// <summary>
        /// Gets a value indicating whether NoChecked
        /// </summary>
        public bool NoChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A node whose own state is NoChecked still counts as checked here when its webs
                // or lists field holds the full value 17, so Parse does not treat such a node as
                // empty.
                return CheckState == NodeCheckState.NoChecked
                    && !WebsAllChecked && !ListsAllChecked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether WebsAllChecked
        /// </summary>
        public bool WebsAllChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // 17 is the same value SetFullCheck writes. Any other webs value, including
                // partial ones produced by GetCheckState, makes this false.
                return this.mWebsState == 17;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ListsAllChecked
        /// </summary>
        public bool ListsAllChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mListsState == 17;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether WebsState
        /// </summary>
        public int WebsState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mWebsState;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mWebsState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ListsState
        /// </summary>
        public int ListsState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mListsState;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mListsState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsDocList
        /// </summary>
        public bool IsDocList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Type == NodeType.DocList;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false does not clear the list flag: it sets the type to List, so
                // `IsDocList = false` turns even a Web or Site node into a List.
                Type = value ? NodeType.DocList : NodeType.List;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsList
        /// </summary>
        public bool IsList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return Type == NodeType.List;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Mirror of IsDocList: assigning false sets the type to DocList, whatever the node
                // was before.
                Type = value ? NodeType.List : NodeType.DocList;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsSpread
        /// </summary>
        public bool IsSpread
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (this.Children != null)
                {
                    // True only when at least one child has been added; a freshly constructed node
                    // has an empty, non-null collection, so this returns false.
                    return this.Children.Count > 0;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether OriginalState
        /// </summary>
        public int OriginalState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mOriginalState;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mOriginalState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether OriginalType
        /// </summary>
        public int OriginalType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mOriginalType;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mOriginalType = value;
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        /// <param name="other">Other</param>
        /// <returns>Msg</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(NodeItem other)
        {
            if (other == null)
            {
                return 1;
            }

            // Subtracting this node's type from the other's orders nodes by descending NodeType
            // value, and names are compared only between nodes of equal type.
            int result = other.Type - Type;

            if (result != 0)
            {
                return result;
            }

            result = string.Compare(this.Name, other.Name, true);

            if (result == 0)
            {
                return result;
            }

            // Within one type, the system child name is forced in front of every other name. For a
            // Web that is ".", and for a List it is "{System Folder}". The override applies only
            // when the names already differ, so equal names still return 0.
            string systemName = null;
            if (Type == NodeType.Web)
            {
                systemName = ".";
            }
            else if (Type == NodeType.List)
            {
                systemName = "{System Folder}";
            }

            if (systemName != null)
            {
                if (string.Compare(systemName, this.Name, true) == 0)
                {
                    result = -1;
                }
                else if (string.Compare(systemName, other.Name, true) == 0)
                {
                    result = 1;
                }
            }

            return result;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>In String</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder toStr = new StringBuilder();

            // The doubled braces are format escapes for literal braces. A null Children collection
            // is reported as 0.
            toStr.AppendFormat(
                "{{[Name:{0}], [CheckState:{1}], [Level:{2}], [Children:{3}}}",
                this.Name,
                this.CheckState,
                this.Level,
                this.Children == null ? 0 : this.Children.Count);

            return toStr.ToString();
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">Obj</param>
        /// <returns>If Equal return true</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            NodeItem tmpNode = obj as NodeItem;

            if (tmpNode == null)
            {
                return false;
            }

            // Equality needs the same Type, the same OriginalState and a case-sensitive name
            // match. CheckState and children are ignored here; DeepEquals adds the child
            // comparison.
            if (Type == tmpNode.Type && this.OriginalState == tmpNode.OriginalState)
            {
                return string.Equals(Name, tmpNode.Name);
            }

            return false;
        }

        /// <summary>
        /// Is Changed
        /// </summary>
        /// <param name="site">site</param>
        /// <returns>Is Changed</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsSiteContentChanged(NodeItem site)
        {
            if (site.Type != NodeType.Site)
            {
                throw new AveException("Only site node has change property. CurrentNode:{0}", site);
            }

            // ExtraInfo holds a boxed char written by SetSiteContentChanged, so only the char 'M'
            // matches. A string "M" or a null ExtraInfo returns false.
            return 'M'.Equals(site.ExtraInfo);
        }

        /// <summary>
        /// SetSiteContentChanged
        /// </summary>
        /// <param name="site">site</param>
        /// <param name="isChanged">isChanged</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSiteContentChanged(NodeItem site, bool isChanged)
        {
            if (site.Type != NodeType.Site)
            {
                throw new AveException("Only site node has change property. CurrentNode:{0}", site);
            }

            // Stores '0' rather than clearing ExtraInfo, so after this call a site's ExtraInfo is
            // always a boxed char.
            site.ExtraInfo = isChanged ? 'M' : '0';
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>HashCode</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Sums the name hash, the numeric Type and the numeric CheckState. Adding rather than
            // combining the values means different nodes can share a hash.
            return (Name == null ? 0 : Name.GetHashCode()) + (int)Type + (int)CheckState;
        }

        /// <summary>
        /// DeepClone
        /// </summary>
        /// <returns>DeepClone object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeItem DeepClone()
        {
            NodeItem newNodeItem = new NodeItem();
            newNodeItem.Id = this.Id;
            newNodeItem.Level = this.Level;
            newNodeItem.Name = this.Name;
            newNodeItem.Type = this.Type;
            newNodeItem.ExtraInfo = this.ExtraInfo;
            newNodeItem.Flag = this.Flag;
            newNodeItem.OriginalState = this.OriginalState;
            newNodeItem.OriginalType = this.OriginalType;
            // CheckState, WebsState and ListsState are copied together through SetCheckState.
            // Title and RootFolder are not copied to the clone.
            newNodeItem.SetCheckState(this.CheckState, this.WebsState, this.ListsState);

            // Each child is cloned recursively and added under the new node, whose own comparer
            // rebuilds the same sort order. The cloned subtree therefore shares no NodeItem
            // instances with the source.
            if (this.Children.Count > 0)
            {
                foreach (NodeItem child in this.Children.Values)
                {
                    newNodeItem.AddChild(child.DeepClone());
                }
            }

            return newNodeItem;
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="type">type</param>
        /// <param name="state">state</param>
        /// <param name="level">level</param>
        /// <returns>NodeItem</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NodeItem CreateNode(string name, NodeType type, NodeCheckState state, int level)
        {
            NodeItem node = new NodeItem();
            node.Name = name;
            node.Type = type;
            node.CheckState = state;
            node.Level = level;
            return node;
        }

        /// <summary>
        /// Compare the All-NodeItem-info of this node and other
        /// </summary>
        /// <param name="other">other</param>
        /// <returns>DeepEquals</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeepEquals(NodeItem other)
        {
            if (this.Equals(other))
            {
                // Only Site and Web nodes compare their children. Lists and other types are equal
                // as soon as Equals holds, even when their children differ.
                if (Type != NodeType.Site && Type != NodeType.Web)
                {
                    return true;
                }

                if (this.Children.Count == other.Children.Count)
                {
                    for (int i = 0; i < this.Children.Count; i++)
                    {
                        // Children are compared by position. Both lists are sorted by the same
                        // Type-based comparer, so when the children pairs match, their positions
                        // match too.
                        if (!Children.Values[i].DeepEquals(other.Children.Values[i]))
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// AddChild
        /// </summary>
        /// <param name="child">child</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddChild(NodeItem child)
        {
            // SortedList.Add throws ArgumentException when the comparer finds an existing key, so
            // a second child whose name differs only in case is rejected.
            this.Children.Add(child.Name, child);
        }

        /// <summary>
        /// GetChild
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>Child NodeItem</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeItem GetChild(string name)
        {
            // Returns null rather than throwing when no child has that name, because the lookup
            // goes through TryGetValue.
            return AveItemBackupUtility.GetFromDictionary(name, this.Children);
        }

        /// <summary>
        /// GetChildWebNode
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>Child web NodeItem</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeItem GetChildWebNode(string name)
        {
            NodeItem result = null;

            // The root web is stored under the name "." and is returned directly, whatever this
            // node's type.
            if (name.Equals(".", StringComparison.OrdinalIgnoreCase))
            {
                return this.GetChild(name);
            }

            if (Type == NodeType.Site)
            {
                // Every web of a site hangs below the site's "." child, so the search restarts
                // there. If the site has no "." child, GetChild returns null and this call fails.
                return this.GetChild(".").GetChildWebNode(name);
            }

            foreach (KeyValuePair<string, NodeItem> item in this.Children)
            {
                NodeItem node = item.Value;

                // Web children store full paths joined by "/" (see Parse), so only a child whose
                // name is a prefix of the requested path can lead to it.
                if (node.Type == NodeType.Web
                   && name.StartsWith(node.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // An exact match ends the search. This test is case-sensitive, while the
                    // prefix tests are not, so a differently cased exact name falls through to the
                    // "/" check.
                    if (name.Equals(node.Name))
                    {
                        result = node;
                        break;
                    }

                    // Requiring the "/" stops "a" from matching "ab". For example, "a/b" under a
                    // child "a" recurses into "a", whose child is stored as "a/b".
                    if (name.StartsWith(node.Name + "/", StringComparison.OrdinalIgnoreCase))
                    {
                        return node.GetChildWebNode(name);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// RemoveChild
        /// </summary>
        /// <param name="name">Remove child NodeItem</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveChild(string name)
        {
            this.Children.Remove(name);
        }

        /// <summary>
        /// GenerateLine
        /// </summary>
        /// <returns>Line</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GenerateLine()
        {
            StringBuilder sb = new StringBuilder();
            // One text line holds the numeric CheckState, then one tab per Level, then the name
            // and a line break. For example, state 1, level 2 and "Docs" give "1", two tabs,
            // "Docs".
            sb.Append((int)this.CheckState);
            for (int i = 0; i < this.Level; i++)
            {
                sb.Append('\t');
            }

            sb.Append(this.Name);
            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// GenerateAllLine
        /// </summary>
        /// <returns>XML string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GenerateAllLine()
        {
            System.Xml.XmlDocument xmlDocu = new System.Xml.XmlDocument();
            System.Xml.XmlElement xmlRoot = xmlDocu.CreateElement("TreeNode2010");
            xmlDocu.AppendChild(xmlRoot);

            this.GenerateXmlFromNodeItem(this, xmlRoot, xmlDocu);

            return xmlDocu.OuterXml;
        }

        /// <summary>
        /// GenerateXmlFromNodeItem
        /// </summary>
        /// <param name="nodeItem">Node Item</param>
        /// <param name="xmlEle">Xml Element</param>
        /// <param name="xmlDocu">Xml Document</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GenerateXmlFromNodeItem(NodeItem nodeItem, System.Xml.XmlElement xmlEle, System.Xml.XmlDocument xmlDocu)
        {
            // Writes OriginalState and OriginalType, the raw values read by Parse, rather than
            // CheckState or Type. Changes made to CheckState after parsing therefore do not appear
            // in this XML.
            xmlEle.SetAttribute("state", nodeItem.OriginalState.ToString());
            xmlEle.SetAttribute("type", nodeItem.OriginalType.ToString());
            xmlEle.SetAttribute("name", nodeItem.Name);
            foreach (NodeItem node in nodeItem.Children.Values)
            {
                System.Xml.XmlElement xmlElement = xmlDocu.CreateElement("TreeNode2010");
                xmlEle.AppendChild(xmlElement);
                this.GenerateXmlFromNodeItem(node, xmlElement, xmlDocu);
            }
        }

        /// <summary>
        /// GenerateIndex
        /// </summary>
        /// <param name="top">top</param>
        /// <param name="startTime">startTime</param>
        /// <returns>index</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GenerateIndex(NodeItem top, DateTime startTime)
        {
            StringBuilder sb = new StringBuilder();

            // Expects the farm, then server, then site layering: only grandchildren of the root
            // become "E" site lines.
            if (top.Type != NodeType.Farm)
            {
                throw new AveException("Root node must be farm node:{0}", top);
            }

            foreach (NodeItem server in top.Children.Values)
            {
                foreach (NodeItem site in server.Children.Values)
                {
                    // Each site gets a header line: "E", a tab, the site name, a tab, and the
                    // start time in ticks. The site's own line and its whole subtree follow, in
                    // sorted order.
                    sb.AppendFormat("E\t{0}\t{1}{2}", site.Name, startTime.Ticks, Environment.NewLine);
                    GenerateIndex(sb, site);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// ParseIndex
        /// </summary>
        /// <param name="srcContent">Src Content</param>
        /// <param name="root">Root</param>
        /// <param name="startTime">Start Time</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ParseIndex(string srcContent, out NodeItem root, out DateTime startTime)
        {
            DateTime time = DateTime.MinValue;
            string lastWebApp = null;
            StringBuilder newContent = new StringBuilder();

            // A farm header line always starts the rewritten content, before any line from the
            // source.
            newContent.Append("2Farm(test:SharePoint_Config)").Append(Environment.NewLine);
            using (StringReader reader = new StringReader(srcContent))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }

                    if (line[0] == 'E')
                    {
                        // The search starts at offset 2, past "E" and its tab, so it finds the
                        // second tab. A missing tab gives -1, and a tab at 2 means an empty url,
                        // so both fail the check below.
                        int index = line.IndexOf("\t", 2);

                        if (index <= 2)
                        {
                            throw new AveException("Unknown format:{0}, it must have 2 '\\t'", line);
                        }

                        string uri = line.Substring(2, index - 2);
                        // Only the first "E" line sets the start time. Later header lines still
                        // need a second tab, but their ticks are never parsed.
                        if (time == DateTime.MinValue)
                        {
                            time = new DateTime(long.Parse(line.Substring(index + 1)));
                        }

                        string webApp;
                        int tempDex = uri.ToLower().StartsWith("http://") ? uri.IndexOf("/", "http://".Length) : uri.IndexOf("/", "https://".Length);
                        if (tempDex < 0)
                        {
                            webApp = uri + "/";
                        }
                        else
                        {
                            webApp = uri.Substring(0, tempDex + 1);
                        }

                        // A web application line is emitted only when it differs from the previous
                        // header's. Sites from one application must be adjacent, or the line is
                        // repeated.
                        if (!webApp.Equals(lastWebApp))
                        {
                            newContent.Append("2\t").Append(webApp).AppendLine();
                            lastWebApp = webApp;
                        }
                    }
                    else
                    {
                        // Lines other than "E" headers pass through unchanged, in their original
                        // order.
                        newContent.AppendLine(line);
                    }
                }
            }

            root = Parse(newContent.ToString());
            startTime = time;
        }

        /// <summary>
        /// GenerateIndex
        /// </summary>
        /// <param name="content">content</param>
        /// <param name="node">node</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GenerateIndex(StringBuilder content, NodeItem node)
        {
            content.Append(node.GenerateLine());

            foreach (NodeItem child in node.Children.Values)
            {
                GenerateIndex(content, child);
            }
        }

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="content">Content</param>
        /// <returns>NodeItem</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NodeItem Parse(string content)
        {
            NodeItem root = null;

            try
            {
                System.Xml.XmlDocument xmlDocu = new System.Xml.XmlDocument();
                xmlDocu.LoadXml(content);
                root = Parse(xmlDocu.DocumentElement);

                // Only a Farm or Site may be the root. The exception thrown here is caught below
                // and rewrapped like any parse error.
                if (root.Type != NodeType.Farm && root.Type != NodeType.Site)
                {
                    throw new Exception("Invalid NodeType of root node.");
                }

                System.Xml.XmlNodeList subNodes = xmlDocu.DocumentElement.ChildNodes;
                foreach (System.Xml.XmlNode server in subNodes)
                {
                    Parse(server, root);
                }
            }
            catch (Exception e)
            {
                // Every failure, from invalid XML, a missing attribute, a non-numeric value or an
                // unknown type code, ends up as an AveException carrying the full content and the
                // original message.
                throw new AveException("Invalid content file :\r\n{0}\r\nError:{1}", content, e.Message);
            }

            return root;
        }

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="content"> content</param>
        /// <returns>NodeItem</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static NodeItem Parse(System.Xml.XmlNode content)
        {
            NodeItem node = new NodeItem();
            // The packed state is unpacked as follows: bits 0-3 are the check box, bits 4-5 the
            // discover flag, bits 8-13 the lists state and bits 14-19 the webs state. The raw
            // value is kept so GenerateAllLine and Equals can use it.
            int state = int.Parse(content.Attributes["state"].Value);
            node.mOriginalState = state;
            int boxChecked = GetCheckState(state, 0, 4);
            int disChecked = GetCheckState(state, 4, 2);

            node.CheckState = ConvertCheckState(boxChecked, disChecked);
            node.mListsState = GetCheckState(state, 8, 6);
            node.mWebsState = GetCheckState(state, 14, 6);
            node.mOriginalType = int.Parse(content.Attributes["type"].Value);
            // Int2NodeType throws on any code other than 0, 251 or 252, so only site, web and list
            // nodes can come from XML.
            node.Type = AveItemBackupUtility.Int2NodeType(node.mOriginalType);
            node.Name = content.Attributes["name"].Value;

            return node;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NodeCheckState ConvertCheckState(int checkbox, int discover)
        {
            // The mapping works like this. Check box 1 with discover 1 gives All, and check box 1
            // with any other discover gives Self. Check box 2 with discover other than 1 gives
            // SelfAndOwnItems, and check box 2 with discover 1 stays NoChecked. All other check
            // box values give NoChecked.
            int rst = (int)NodeCheckState.NoChecked;
            if (checkbox == FLAG_CHECKBOX_ALLCHECKED)
            {
                if (discover == FLAG_DISCOVER_CHECKED)
                {
                    rst = (int)NodeCheckState.All;
                }
                else
                {
                    rst = (int)NodeCheckState.Self;
                }
            }
            else if (checkbox == FLAG_CHECKBOX_HALFCHECKED)
            {
                if (discover != FLAG_DISCOVER_CHECKED)
                {
                    rst = (int)NodeCheckState.SelfAndOwnItems;
                }
            }

            return (NodeCheckState)rst;
        }

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="content">content</param>
        /// <param name="parentNode">parentNode</param>
        /// <returns>True if the node or one of its descendants is checked</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Parse(System.Xml.XmlNode content, NodeItem parentNode)
        {
            NodeItem node = Parse(content);

            // A subweb's name is prefixed with its parent web's path, unless the parent is the
            // root web ".". For example, web "b" under web "a" is stored as "a/b", which
            // GetChildWebNode relies on.
            if (parentNode.Type == NodeType.Web && node.Type == NodeType.Web && parentNode.Name != ".")
            {
                node.Name = parentNode.Name + "/" + node.Name;
            }

            // This static is overwritten for every parsed node, so after Parse returns it holds
            // the last node in document order.
            AveItemBackupConfig.siteBinNode = node;
            parentNode.AddChild(node);
            // The node counts as checked if its own state, or its full webs or lists field, is set
            // (see NoChecked).
            bool result = !node.NoChecked;

            System.Xml.XmlNodeList subNodes = content.ChildNodes;
            foreach (System.Xml.XmlNode child in subNodes)
            {
                // Every child is parsed even after one reports true, so the whole subtree is
                // always built. The result stays true once any descendant is checked.
                result = Parse(child, node) ? true : result;
            }

            // A checked descendant lifts an unchecked parent to Self, so that each ancestor on the
            // path to a selected node is itself selected.
            if (parentNode.NoChecked)
            {
                if (result)
                {
                    parentNode.CheckState = NodeCheckState.Self;
                }
            }

            return result;
        }

        /// <summary>
        /// GetCheckState
        /// </summary>
        /// <param name="num">Num</param>
        /// <param name="offset">Offset</param>
        /// <param name="length">Length</param>
        /// <returns>Int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int GetCheckState(int num, int offset, int length)
        {
            // The mask keeps the low `length` bits: int.MaxValue >> (31 - length) is 15 for length
            // 4 and 3 for length 2. For example, state 17 gives check box 17 & 15 = 1 and discover
            // (17 >> 4) & 3 = 1, which is All.
            return (num >> offset) & (int.MaxValue >> (31 - length));
        }

        /// <summary>
        /// SetFullCheck
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetFullCheck()
        {
            // Writes 17 to both the webs and lists states, the value WebsAllChecked and
            // ListsAllChecked test for.
            const int stateNum = 17;
            this.SetCheckState(NodeCheckState.All, stateNum, stateNum);
        }

        /// <summary>
        /// SetCheckState
        /// </summary>
        /// <param name="CheckState">CheckState</param>
        /// <param name="websState">WebsState</param>
        /// <param name="listsState">ListsState</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetCheckState(NodeCheckState CheckState, int websState, int listsState)
        {
            this.CheckState = CheckState;
            this.WebsState = websState;
            this.ListsState = listsState;
        }
    }
}
