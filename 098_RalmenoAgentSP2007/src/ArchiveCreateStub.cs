/*
 * Holds the working state for building one stub: the STUB_IDENTITY marker, the SharePoint site,
 * web, list, folder, file and items in hand, an XML document with the element being built, and the
 * flags and URLs that steer it. Nearly every field is per instance; mLocalPath is static and so
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;
using AveSP2007FarmWrapper;
using AveSP2007Arch;
using BackupStreamWrapper;
using MFStreamWrapper;
using AppWrapper;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// 此类方法在备份过程中创建桩
    /// </summary>
    /// <remarks>
    /// 文件格式：
    /// +URL, 相对于HOST的URL
    /// +Name, 资源名
    /// +Type, ListItem或Folder或者Document
    /// -Version, -1
    /// -IsCurrentVersion, 1
    /// -MetaInfoInDataBase (Site(种子列表)MetaInfo, list(种子列表项)MetaInfo, ListItem(Value With TypeDesc)
    ///                             Folder(Value With TypeDesc))
    /// </remarks>
    internal class ArchiveCreateStub
    {
        #region Fields

        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Ends in a newline, so whatever is written after it starts on its own line; as a public
        /// const, its value is copied into any assembly compiled against it.
        /// </summary>
        public const string STUB_IDENTITY = "RalmenoStub3.0\n";

        private Guid mSiteId;
        #region Sp Object

        private SPSite mSite;
        private SPWeb mWeb;
        private SPList mList;
        private SPFolder mFolder;
        private SPFile mCurrentFile;
        private SPItem mCurrentItem;
        private SPListItem mListItem;//找到相应URL的ListItem
        #endregion
        #region xmlElement
        private XmlDocument xDoc;
        private XmlElement xmlElement;
        private XmlElement stubElement;
        #endregion

        /// <summary>
        /// Starts at 'N', the same default as ArchiveBackupConfig.mArchiveType, whose remarks list
        /// N as non-archive.
        /// </summary>
        private char type = 'N';
        private bool createStub = false;
        private bool changeIcon = false;
        //备份时是否要在桩的office.xml文件里按照lcid分离写metainfo以便检索
        //如果标志检索语言的Field的被修改,需要重新备份此记录对应的Stub
        private bool addMetadataColumn = false;

        //备份时是否要将桩的属性设置为只读的
        //当白名单共享桩设置为1时，备份时将stub设置为只读，方便备份/恢复时判断
        private bool stubReadOnly = false;

        //当归档完成以后更新archivesize的值
        private bool changeArchSize = false;

        //为了备份事件接受的site集合页面
        //由于此登录的URL获得的site Id和此demo.example下或admin.demo.example下的site的ID不一样
        //故在恢复时被判断为跨集合的备份
        //所以或者将备份的记录的SieUrl记录这个傻登录的URL，或者再判断一下
        //将确定的mSiteUrl记录下来
        private string mSiteUrl;
        private string mWebUrl;
        private string mListName;
        private string mFolderUrl;
        private XmlDocument mArchExt = null;

        private static string mLocalPath = null;
        /// <summary>
        /// A public field that stays 30 until a caller assigns another value.
        /// </summary>
        public int TimeOut = 30;

        private string listArchiveInfo;
        private bool endUserStub;

        /// <summary>
        /// Starts null, so code that reads it must handle the case where no filter was set.
        /// </summary>
        public List<string> listFilter = null;

        //来自实时归档是否需要归档的配置
        private string endUserContentXmlPatch = null;
        public string lcid = "";
        public string TempLcid = "";
        //前后两个Item属于同一个Site
        private bool isTheSameSite = false;
        #endregion

    }
}
