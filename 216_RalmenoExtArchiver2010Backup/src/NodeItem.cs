/*
 * Models one node of the backup content tree (farm, site, web, list, document library, folder)
 * together with its selection state, and converts whole trees to and from two text formats.
 * Children sit in a SortedList keyed by name, so sibling names must be unique and traversal
 * follows the comparer's order. The older format writes one line per node: a state digit, one tab
 * per level and the name (GenerateLine, GenerateIndex). ParseIndex and ParseLines read it back.
 * The newer format nests TreeNode2010 elements (GenerateAllLine) and is read by the Parse
 * overloads. These unpack a bit-packed state number into CheckState, mListsState and mWebsState,
 * then push half-checked states through the tree as children are attached.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    /// <summary>
    /// 节点,内容列表树结点
    /// </summary>
    [AveVersion("$Revision: 104697 $")]
    public class NodeItem : IComparable<NodeItem>
    {
        //FLAG:
        //复选框状态含义 2^0~2^1位
        private const int FLAG_CHECKBOX_NOCHECKED = 0;
        /// <summary>
        /// ConvertCheckState compares the 4-bit checkbox field against these values; any checkbox
        /// value other than 1 or 2 ends as NodeCheckState.None.
        /// </summary>
        private const int FLAG_CHECKBOX_ALLCHECKED = 1;
        private const int FLAG_CHECKBOX_HALFCHECKED = 2;

        //根据发现结果胡处理状态 2^2位
        private const int FLAG_DISCOVER_CHECKED = 1;

        //文档库子节点是否全部被选择 2^3位
        private const int FLAG_FILE_CHECKED = 1;

        //站点是否全部被选择 2^4位
        private const int FLAG_WEBS_CHECKED = 1;

        //列表是否全部被选择 2^5位
        private const int FLAG_LISTS_CHECKED = 1;

        private const int FIFTEEN = 21;

        /// <summary>
        /// Node id, unuse currently!
        /// </summary>
        public Guid Id;
        /// <summary>
        /// node name, not decode
        /// </summary>
        public string Name;
        /// <summary>
        /// title name
        /// </summary>
        public string Title;
        /// <summary>
        /// node type
        /// </summary>
        public NodeType Type;
        /// <summary>
        /// //用于逻辑操作的复选框状态,CUG和UI显示状态一致!
        /// </summary>
        public NodeCheckState CheckState;
        /// <summary>
        /// root folder
        /// </summary>
        public object RootFolder;
        /// <summary>
        /// 额外信息，不应用于序列化和反序列化。用于在构建内容时标记站点结构是否发生变化
        /// </summary>
        public object ExtraInfo;
        /// <summary>
        /// 额外标志,用于在逻辑运算时记忆其他状态
        /// </summary>
        public object Flag;
        /// <summary>
        /// DO NOT use anymore!
        /// </summary>
        public bool mIsAllSelect = false;
        /// <summary>
        /// whether it's the level of archive.
        /// </summary>
        public bool mIsArchiveLevel = false;
        /// <summary>
        /// create time
        /// </summary>
        public DateTime mCreateTime;
        /// <summary>
        /// 节点的直接孩子,最多只包含一级子节点
        /// </summary>
        public SortedList<string, NodeItem> Children;

        /// <summary>
        /// Case Sensitive backup settings.
        /// </summary>
        public bool mCaseSensitive = false;

        /// <summary>
        /// level，用于缩进处理
        /// </summary>
        private int mLevel = -1;

        /// <summary>
        /// 已选择子站点标志状态
        /// </summary>
        private int mWebsState;

        /// <summary>
        /// 已选择子列表标志状态
        /// </summary>
        private int mListsState;

        /// <summary>
        /// OriginalState 用于Utility快捷界面显示的原始选中标志
        /// </summary>
        private int mOriginalState;

        /// <summary>
        /// 用于Utility显示的原始类型 值和NodeItemType一致
        /// </summary>
        private int mOriginalType;

        /// <summary>
        /// 子站点是否被我选择
        /// </summary>
        public bool WebSubChecked;

        /// <summary>
        /// Search patterns read from SearchPattern elements under this node. DeepClone hands the
        /// same list object to the copy, so adding to either list changes both.
        /// </summary>
        public System.Collections.ArrayList mPatternList = new System.Collections.ArrayList();

        /// <summary>
        /// Receives patterns only when this node is a Web and the SearchPattern type attribute is
        /// "251"; every other case goes to mPatternList.
        /// </summary>
        public System.Collections.ArrayList mPatternWeb = new System.Collections.ArrayList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem()
        {
            
             // Every node built here gets a Children list sorted by a NodeItemComparer given this
             // node. Code that walks Children can therefore rely on it being non-null, unless the
             // public field is replaced.
             Children = new SortedList<string, NodeItem>(new NodeItemComparer(this));
        }

        /// <summary>
        /// 获取Level
        /// </summary>
        public int Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // -1 means not yet known. The first read derives the level and caches it, so a
                // later change to Type (for example through IsDocList) leaves Level at the old
                // value until the setter is used.
                if (mLevel != -1)
                    return mLevel;

                int tmpLevel;
                switch (this.Type)
                {
                    //根据ITEM类型和列表类型
                    case NodeType.MyProfileList:
                    // Both library kinds sit at level 4 whatever their enum value. Every other
                    // type uses its enum value, which is also how ParseLines turns a tab count
                    // into a type.
                    case NodeType.DocList:
                        mLevel = tmpLevel = 4;
                        return tmpLevel;
                    default:
                        return mLevel = (int)this.Type;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mLevel = value; }
        }

        /// <summary>
        /// 显示状态: 被全部选择
        /// </summary>
        public bool AllChecked
        {
            // True only for AllChecked; a node whose state is FullChecked, the other fully
            // selected outcome of ConvertCheckState, reports false here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.CheckState == NodeCheckState.AllChecked; }
        }

        /// <summary>
        /// 显示状态: 被部分选择
        /// </summary>
        public bool HalfChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.CheckState == NodeCheckState.HalfChecked; }
        }

        /// <summary>
        /// Parse gives this state to List and Folder nodes that arrive half checked, meaning only
        /// part of their own content is chosen.
        /// </summary>
        public bool OwnItemsChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.CheckState == NodeCheckState.OwnItemsChecked; }
        }

        /// <summary>
        /// 是否包含那个选择
        /// </summary>
        public bool NoChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A node counts as unselected only when its own state is None and neither its webs
                // field nor its lists field is 17. A node with no check of its own but all
                // sub-webs chosen is therefore not NoChecked.
                return this.CheckState == NodeCheckState.None && !WebsAllChecked && !ListsAllChecked;
            }
        }

        /// <summary>
        /// 显示状态: 站点中被全部选择
        /// </summary>
        public bool WebsAllChecked
        {
            // Compares the raw 6-bit webs field with 17; any other value, 0 included, means not
            // all webs are chosen.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebsState == 17; }
        }

        /// <summary>
        /// 列表是否被全部选择
        /// </summary>
        public bool ListsAllChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mListsState == 17; }
        }

        /// <summary>
        /// 站点 选择标志
        /// </summary>
        public int WebsState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebsState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mWebsState = value; }
        }

        /// <summary>
        /// 列表 选择标志
        /// </summary>
        public int ListsState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mListsState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mListsState = value; }
        }

        /// <summary>
        /// 是否为文档库
        /// </summary>
        public bool IsDocList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Type == NodeType.DocList; }
            // Setting IsDocList to false always makes the node a List, and setting IsList to false
            // always makes it a DocList, even when the node was a Web or a Folder before.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.Type = value ? NodeType.DocList : NodeType.List; }
        }

        /// <summary>
        /// 是否为列表
        /// </summary>
        public bool IsList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Type == NodeType.List; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.Type = value ? NodeType.List : NodeType.DocList; }
        }

        /// <summary>
        /// 是否生成child节点
        /// </summary>
        public bool IsSpread
        {
            // A null Children gives false rather than throwing.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Children != null ? this.Children.Count > 0 : false; }
        }

        /// <summary>
        /// 用于Utility显示的原始选中标志
        /// </summary>
        public int OriginalState
        {
            // The state number as read from XML. GenerateAllLine writes it back unchanged and
            // Equals compares it, and nothing here updates it when CheckState changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mOriginalState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mOriginalState = value; }
        }

        /// <summary>
        /// 用于Utility显示的原始类型 值和NodeItemType一致
        /// </summary>
        public int OriginalType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mOriginalType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mOriginalType = value; }
        }

        /// <summary>
        /// 比较对象大小
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(NodeItem other)
        {
            // A non-null node always sorts after null.
            if (other == null)
                return 1;

            // Higher type values sort first: if this is type 4 and other is type 3, the result is
            // -1, so this node comes first.
            int back = ((int)other.Type - (int)this.Type);//类型排序
            if (back != 0) return back;

            // Names compare ignoring case, and a case-insensitive tie returns 0 at once, before
            // any priority name is checked.
            back = string.Compare(this.Name, other.Name, true);//按名称排序
            if (back == 0) return back;

            string priority = null;
            switch (this.Type)
            {
                case NodeType.Web:
                    priority = ".";
                    break;
                case NodeType.List:
                    priority = "{System Folder}";
                    break;
            }

            // Within one type, a web named "." or a list named "{System Folder}" sorts ahead of
            // its siblings. The names differ at this point, so at most one of the two checks can
            // match.
            if (priority != null)
            {
                if (string.Compare(priority, this.Name, true) == 0) back = -1;
                if (string.Compare(priority, other.Name, true) == 0) back = 1;
            }
            return back;
        }

        /// <summary>
        /// to string
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder buff = new StringBuilder();
            buff.AppendFormat("{{[Name:{0}], [CheckState:{1}], [Level:{2}], [Children:{3}}}"
                , this.Name
                , this.CheckState
                , this.Level
                , this.Children == null ? 0 : this.Children.Count);
            return buff.ToString();
        }

        /// <summary>
        /// 判断Equals
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Equality needs the same Type, the same OriginalState and a case-sensitive name
            // match; CheckState and children are ignored. CompareTo, by contrast, ignores name
            // case.
            NodeItem other = obj as NodeItem;
            if (other == null)
                return false;

            if (this.Type == other.Type && this.OriginalState == other.OriginalState)
                return string.Equals(this.Name, other.Name);
            return false;
        }

        /// <summary>
        /// 判断站点是否改变
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsSiteContentChanged(NodeItem site)
        {
            // Both site-flag helpers accept only Site nodes and throw AveException for any other
            // type.
            if (site.Type != NodeType.Site)
            {
                throw new AveException("Only site node has change property. CurrentNode:{0}", site);
            }
            // Only a boxed char 'M' counts as changed; null, the char '0' or a string "M" all read
            // as unchanged.
            return 'M'.Equals(site.ExtraInfo);
        }

        /// <summary>
        /// 设置站点改变标志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSiteContentChanged(NodeItem site, bool isChanged)
        {
            if (site.Type != NodeType.Site)
            {
                throw new AveException("Only site node has change property. CurrentNode:{0}", site);
            }
            // Stores a char, either 'M' or '0', which is the form IsSiteContentChanged tests for.
            site.ExtraInfo = isChanged ? 'M' : '0';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Adds the name's hash to the integer values of Type and CheckState.
            return ((this.Name == null) ? 0 : this.Name.GetHashCode())
            + (int)this.Type + (int)this.CheckState;
        }

        /// <summary>
        /// deep clone
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem DeepClone()
        {
            // Title, RootFolder and mCreateTime are not copied and keep their defaults.
            NodeItem node = new NodeItem();
            node.Id = this.Id;
            node.mOriginalState = this.mOriginalState;
            node.mOriginalType = this.mOriginalType;
            node.mWebsState = this.mWebsState;
            node.mListsState = this.mListsState;
            // Level is copied explicitly, so the clone keeps the source's level even when it was
            // set to something other than the type-derived value. Reading it here also caches the
            // level on the source.
            node.Level = this.Level;
            node.Name = this.Name;
            node.Type = this.Type;
            node.CheckState = this.CheckState;

            // ExtraInfo and Flag are copied as references, so any mutable object stored in them is
            // shared with the clone.
            node.ExtraInfo = this.ExtraInfo;
            node.Flag = this.Flag;
            node.mPatternWeb = this.mPatternWeb;
            node.mPatternList = this.mPatternList;

            // Children are cloned recursively and re-added by name, so the clone gets its own
            // subtree. mCaseSensitive, WebSubChecked, mIsArchiveLevel and mIsAllSelect are left at
            // their defaults.
            if (this.Children.Count > 0)
            {
                foreach (NodeItem item in this.Children.Values)
                {
                    node.AddChild(item.DeepClone());
                }
            }

            return node;
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NodeItem CreateNode(string name, NodeType type, NodeCheckState state, int level)
        {
            NodeItem item = new NodeItem();
            item.Name = name;
            item.Type = type;
            item.CheckState = state;
            // Level is set explicitly here, so the node keeps the given level instead of deriving
            // one from its type.
            item.Level = level;
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeepEquals(NodeItem other)
        {
            // Starts from Equals, so null, or a node with another type, state or name, fails at
            // once. Sites and webs also need the same number of children, compared pairwise in
            // sorted order. All other types match on Equals alone, without looking at children.
            if (this.Equals(other))
            {
                if (this.Type == NodeType.Site || this.Type == NodeType.Web)
                {
                    if (this.Children.Count == other.Children.Count)
                    {
                        for (int i = 0; i < this.Children.Count; i++)
                        {
                            if (!this.Children.Values[i].DeepEquals(other.Children.Values[i]))
                                return false;
                        }
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 增加子节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddChild(NodeItem child)
        {
            // SortedList.Add throws ArgumentException when the comparer finds an equal key already
            // present, and ArgumentNullException for a null Name. Sibling names must therefore be
            // unique and set before adding.
            Children.Add(child.Name, child);
        }

        /// <summary>
        /// 获取子节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem GetChild(string name)
        {
            return AveCLUtility.GetFromDictionary(name, Children);
        }

        /// <summary>
        /// 获取子节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeItem GetChildWebNode(string name)
        {
            // Looks up a web by its full relative path. "." is fetched directly, and a Site hands
            // the search to its "." child, so each site is expected to have one.
            NodeItem item = null;
            if (name.Equals(".", StringComparison.OrdinalIgnoreCase))
            {
                return this.GetChild(name);
            }
            if (this.Type == NodeType.Site)
            {
                NodeItem webItem = this.GetChild(".");
                return webItem.GetChildWebNode(name);
            }

            // Web children carry full paths because Parse prefixes them, so the search descends
            // one segment at a time. For "a/b/c", the child "a" matches the prefix but not the
            // whole name, so the search moves into "a", whose web child "a/b" leads further down.
            // A sibling "a" does not capture "ab/c": it passes StartsWith but is neither equal nor
            // followed by "/".
            foreach (KeyValuePair<string, NodeItem> child in this.Children)
            {
                NodeItem temp = child.Value;
                if (temp.Type == NodeType.Web
                    && name.StartsWith(temp.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // The final match is case-sensitive, while the prefix tests ignore case; a
                    // miss at every level returns null.
                    if (name.Equals(temp.Name))
                    {
                        item = temp;
                        break;
                    }
                    else if (name.StartsWith(temp.Name + "/", StringComparison.OrdinalIgnoreCase))
                    {
                        return temp.GetChildWebNode(name);
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// remove 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveChild(string name)
        {
            // Removing a name that is not present does nothing.
            Children.Remove(name);
        }

        /// <summary>
        /// 采用早期方式生成内容列表，添加一行的内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateLine()
        {
            // Writes the state as its integer value, then Level tabs, then the name and a newline.
            // For example, state value 1, Level 2 and name Docs give "1", two tabs and "Docs".
            // ParseLines reads only the first character back, so the round trip holds only for
            // state values 0 to 9.
            StringBuilder builder = new StringBuilder();
            builder.Append((int)CheckState);
            for (int i = 0; i < this.Level; i++)
            {
                builder.Append('\t');
            }
            builder.Append(this.Name);
            builder.AppendLine();
            return builder.ToString();
        }

        /// <summary>
        /// 采用新的方式生成内容列表XML文件流
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateAllLine()
        {
            // The XML carries OriginalState and OriginalType, not CheckState and Type, so
            // check-state changes made after parsing are not written. Nodes made with CreateNode
            // write 0 for both. Search patterns are not written either.
            XmlDocument doc = new XmlDocument();
            XmlElement ele = doc.CreateElement("TreeNode2010");
            doc.AppendChild(ele);
            GenerateXmlFromNodeItem(this, ele, doc);
            return doc.OuterXml;
        }

        /// <summary>
        /// 采用新的方式生成内容列表XML文件流
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GenerateXmlFromNodeItem(NodeItem nodeItem, XmlElement xmlEle, XmlDocument xmlDocu)
        {
            xmlEle.SetAttribute("state", nodeItem.OriginalState.ToString());
            xmlEle.SetAttribute("type", nodeItem.OriginalType.ToString());
            xmlEle.SetAttribute("name", nodeItem.Name);

            // Child elements follow the Children sort order, and each child's name is written as
            // stored, including any parent path prefix.
            foreach (NodeItem child in nodeItem.Children.Values)
            {
                XmlElement childEle = xmlDocu.CreateElement("TreeNode2010");
                xmlEle.AppendChild(childEle);
                GenerateXmlFromNodeItem(child, childEle, xmlDocu);
            }
        }

        /// <summary>
        /// 用于生成旧方式生成的内容列表
        /// </summary>    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateIndex(NodeItem top, DateTime startTime)
        {
            StringBuilder content = new StringBuilder();

            // Only a farm root is accepted. Its direct children are not written themselves. Each
            // grandchild site gets a header line of "E", tab, name, tab and start-time ticks,
            // followed by its whole subtree in GenerateLine form.
            if (top.Type != NodeType.Farm)
                throw new AveException("Root node must be farm node:{0}", top);

            foreach (NodeItem item in top.Children.Values)
            {
                foreach (NodeItem site in item.Children.Values)
                {
                    content.AppendFormat("E\t{0}\t{1}{2}", site.Name, startTime.Ticks, Environment.NewLine);
                    GenerateIndex(content, site);
                }
            }
            return content.ToString();
        }

        /// <summary>
        /// 解析内容列表（旧方式）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseIndex(string srcContent, out NodeItem root, out DateTime startTime)
        {
            // sTime stays MinValue until the first "E" line, and later "E" lines do not change it;
            // with no "E" line at all, the returned time is DateTime.MinValue.
            DateTime sTime = DateTime.MinValue;
            String siteUrl = null;
            // The rebuilt text starts with a level-0 line that has state digit 2 and no tabs,
            // which ParseLines takes as the root; the per-host lines written below hang under it
            // at level 1.
            StringBuilder cache = new StringBuilder();

            //SP1 format
            cache.Append("2Farm(test:SharePoint_Config)").Append(Environment.NewLine);

            using (System.IO.StringReader reader = new System.IO.StringReader(srcContent))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.Empty.Equals(line)) continue;
                    if (line[0] == 'E')
                    {
                        // The URL runs from index 2 to the second tab. The search starts at 2, so
                        // -1 (no second tab) and 2 (an empty URL) both throw.
                        int index = line.IndexOf("\t", 2);
                        if (index <= 2)
                            throw new AveException("Unknown format:{0}, it must have 2 '\\t'", line);
                        string url = line.Substring(2, index - 2);

                        if (sTime == DateTime.MinValue)
                            sTime = new DateTime(Int64.Parse(line.Substring(index + 1)));

                        string prefix;

                        int urlSequence = url.ToLower().StartsWith("http://") ? url.IndexOf("/", "http://".Length) : url.IndexOf("/", "https://".Length);
                        if (urlSequence < 0)
                        {
                            prefix = url + "/";
                        }
                        else
                        {
                            prefix = url.Substring(0, urlSequence + 1);
                        }

                        // A level-1 line with state digit 2 is written only when the prefix
                        // differs from the previous site's, so consecutive sites on one host share
                        // a single host node.
                        if (!prefix.Equals(siteUrl))
                        {
                            cache.Append("2\t").Append(prefix).AppendLine();
                            siteUrl = prefix;
                        }
                    }
                    else
                    {
                        // Node lines pass through unchanged and keep their own tab depth;
                        // ParseLines then places each under the nearest shallower line.
                        cache.AppendLine(line);
                    }
                }
            }
            // ParseLines builds the tree from the rebuilt text, so the returned root is the farm
            // line added at the start.
            root = ParseLines(cache.ToString());
            startTime = sTime;
        }

        /// <summary>
        /// 解析内容列表（旧方式）: each line is the state number, one tab per level and the name, as
        /// GenerateLine writes it. The tabs give the level and the type (6 and deeper a folder), and
        /// each line hangs under the nearest line above it one level up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static NodeItem ParseLines(string content)
        {
            NodeItem root = null;
            Stack<NodeItem> stack = new Stack<NodeItem>();
            using (System.IO.StringReader reader = new System.IO.StringReader(content))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.Empty.Equals(line)) continue;
                    // Index 0 holds the state digit, so tabs are counted from index 1: a line of
                    // "1", two tabs and "Docs" gives level 2, state 1 and name Docs.
                    int start = 1;
                    while (start < line.Length && line[start] == '\t') start++;
                    int level = start - 1;
                    // Levels 0 to 5 map straight to the NodeType with that value, and level 6 or
                    // deeper becomes Folder; the state is the first character minus '0'.
                    NodeItem item = CreateNode(line.Substring(start), level >= 6 ? NodeType.Folder : (NodeType)level,
                        (NodeCheckState)(line[0] - '0'), level);
                    while (stack.Count > 0 && stack.Peek().Level >= item.Level) stack.Pop();
                    // The first farm or site line becomes the root. Every later line must sit
                    // exactly one level below the top of the stack, so a skipped level or a second
                    // level-0 line throws.
                    if (root == null && (item.Type == NodeType.Farm || item.Type == NodeType.Site))
                        root = item;
                    else if (stack.Count > 0 && stack.Peek().Level == item.Level - 1)
                        stack.Peek().AddChild(item);
                    else
                        throw new AveException("Invalid content file at line: {0}", line);
                    stack.Push(item);
                }
            }
            // Reached only when the text has no non-empty line, since a first line that is neither
            // farm nor site already throws above.
            if (root == null)
                throw new AveException("The content has been damaged, it must have one line.");
            return root;
        }

        /// <summary>
        /// generate 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GenerateIndex(StringBuilder content, NodeItem node)
        {
            // Writes each node before its children, the order ParseLines needs in order to find
            // each parent first.
            content.Append(node.GenerateLine());
            foreach (NodeItem child in node.Children.Values)
            {
                GenerateIndex(content, child);
            }
        }

        /// <summary>
        /// 解析NodeItem,Xml方式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NodeItem Parse(string content)
        {
            NodeItem rootItem = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // The root element becomes the root node and must be a farm or a site. Its child
                // elements, including VNInfo and SearchPattern entries, are handled by the
                // recursive Parse.
                doc.LoadXml(content);
                rootItem = Parse(doc.DocumentElement);
                if (rootItem.Type != NodeType.Farm && rootItem.Type != NodeType.Site)
                {
                    throw new Exception("Invalid NodeType of root node.");
                }
                XmlNodeList xmlNodeList = doc.DocumentElement.ChildNodes;
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    Parse(xmlNode, rootItem);
                }
            }
            catch (Exception e)
            {
                // Any failure, whether malformed XML, a missing attribute, a bad number or the
                // root-type check, is rethrown as AveException carrying the full content and the
                // message; the original exception type is not kept.
                throw new AveException("Invalid content file :\r\n{0}\r\nError:{1}", content, e.Message);
            }
            return rootItem;
        }

        /// <summary>
        /// 解析NodeItem,Xml方式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static NodeItem Parse(XmlNode content)
        {   //创建子节点
            NodeItem item = new NodeItem();
            // The state number packs four fields that GetCheckState pulls out: bits 0-3 hold the
            // checkbox, bits 4-5 discover, bits 8-13 lists and bits 14-19 webs. For state 4353,
            // the checkbox is 1 and discover is 0, giving FullChecked; the lists field is 17, so
            // ListsAllChecked holds; and the webs field is 0.
            int tempState = int.Parse(content.Attributes["state"].Value);
            item.mOriginalState = tempState;
            int checkbox = GetCheckState(tempState, 0, 4);
            int discover = GetCheckState(tempState, 4, 2);
            item.CheckState = ConvertCheckState(checkbox, discover);
            item.mListsState = GetCheckState(tempState, 8, 6);
            item.mWebsState = GetCheckState(tempState, 14, 6);
            item.mOriginalType = int.Parse(content.Attributes["type"].Value);
            // The raw type number is kept in mOriginalType for writing back, and converted
            // separately for Type.
            item.Type = AveCLUtility.Int2NodeType(item.mOriginalType);
            item.Name = content.Attributes["name"].Value;
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NodeCheckState ConvertCheckState(int checkbox, int discover)
        {
            // Checkbox 1 gives AllChecked when discover is 1, and FullChecked otherwise. Checkbox
            // 2 gives HalfChecked unless discover is 1, which leaves None. Any other checkbox
            // value gives None.
            NodeCheckState result = NodeCheckState.None;
            if (checkbox == NodeItem.FLAG_CHECKBOX_ALLCHECKED)
            {
                if (discover == NodeItem.FLAG_DISCOVER_CHECKED)
                {
                    result = NodeCheckState.AllChecked;
                }
                else
                {
                    result = NodeCheckState.FullChecked;
                }
            }
            else if (checkbox == NodeItem.FLAG_CHECKBOX_HALFCHECKED)
            {
                if (discover != NodeItem.FLAG_DISCOVER_CHECKED)
                {
                    result = NodeCheckState.HalfChecked;
                }
            }
            return result;
        }

        /// <summary>
        /// 递归增加孩子
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Parse(XmlNode content, NodeItem parentNode)
        {
            // VNInfo adds no node. It only turns an unchecked parent into HalfChecked when all its
            // lists or all its webs are chosen, and it reports nothing selected.
            if (content.Name.Equals("VNInfo", StringComparison.OrdinalIgnoreCase))
            {
                if (parentNode.CheckState == NodeCheckState.None)
                {
                    if (parentNode.ListsAllChecked || parentNode.WebsAllChecked)
                    {
                        parentNode.CheckState = NodeCheckState.HalfChecked;
                    }
                }
                return false;
            }
            else if (content.Name.Equals("SearchPattern", StringComparison.OrdinalIgnoreCase))
            {
                System.Collections.ArrayList pattern = null;
                // caseSensitive is set on the parent first. If reading either attribute fails,
                // because it is missing or not a valid bool, the patterns go to mPatternList; a
                // failure on caseSensitive leaves the earlier setting in place.
                try
                {
                    parentNode.mCaseSensitive = bool.Parse(content.Attributes["caseSensitive"].Value);
                    if (parentNode.Type == NodeType.Web && content.Attributes["type"].Value.Equals("251"))
                    {
                        pattern = parentNode.mPatternWeb;
                    }
                    else
                    {
                        pattern = parentNode.mPatternList;
                    }
                }
                catch
                {
                    pattern = parentNode.mPatternList;
                }
                // Each child element's text becomes one pattern.
                foreach (XmlNode fiterPatterm in content.ChildNodes)
                {
                    pattern.Add(fiterPatterm.InnerText);
                }
                return false;
            }

            //创建子节点
            NodeItem item = NodeItem.Parse(content);
            // Any other element becomes a node. A web under a web other than "." takes the
            // parent's full name as a prefix: "b" under "a" becomes "a/b", while "b" under "."
            // stays "b". GetChildWebNode depends on these full paths.
            if (parentNode.Type == NodeType.Web && item.Type == NodeType.Web && parentNode.Name != ".")
            {
                item.Name = parentNode.Name + "/" + item.Name;
            }
            // AddChild throws on a duplicate name, which surfaces through Parse(string) as
            // AveException.
            parentNode.AddChild(item);
            // back starts as whether this node selects anything itself.
            bool back = !item.NoChecked;


            //提取子节点
            XmlNodeList xmlNodeList = content.ChildNodes;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // The recursive call runs before the conditional is evaluated, so every child is
                // parsed even after back is already true. The result is whether anything in the
                // subtree is selected.
                back = (Parse(xmlNode, item) ? true : back);
            }

            //未选择子节点,自身半选中
            if (!item.AllChecked && parentNode.AllChecked)
            {
                parentNode.CheckState = NodeCheckState.HalfChecked;
            }

            // A node with nothing selected of its own but a selected descendant becomes
            // HalfChecked; since NoChecked is true here, back can only be true from below.
            // Otherwise, a half-checked list or folder becomes OwnItemsChecked.
            if (item.NoChecked && back != false)
            {
                item.CheckState = NodeCheckState.HalfChecked;
            }
            else if (item.Type == NodeType.List || item.Type == NodeType.Folder)
            {
                if (item.CheckState == NodeCheckState.HalfChecked)
                {//非全选,只选择文件夹中的一部分
                    item.CheckState = NodeCheckState.OwnItemsChecked;
                }
            }

            return back;
        }

        /// <summary>
        /// 转换为bit位状态信息
        /// </summary>
        /// <param name="num">状态数字</param>
        /// <param name="offset">偏移数</param>
        /// <param name="length">需要提取的位数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetCheckState(int num, int offset, int length)
        {
            // Shifts right by offset, then keeps the low length bits. Subtraction binds tighter
            // than shifts, and shifts tighter than &, so 32767 >> (15 - length) is 2^length - 1.
            // Length 6 gives mask 63 and length 4 gives 15, so length must stay within 0 to 15.
            return num >> offset & 32767 >> 15 - length;
        }
    }
}
