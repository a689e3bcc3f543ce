#region Using directives
using System;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;


using ReplicatorCommon;

using System.DirectoryServices;
using System.Xml.Serialization;

#endregion



namespace Ralmeno.Replicator
{
	[AveVersion("$Revision: 116723 $")]
	internal class ReplicatorBrowser
	{
        /// <summary>
        /// Static, so one logger serves every browser instance.
        /// </summary>
        private static EvtaBex mLog;
       
        private AveMQClient mClient;

        private string mBrowseMessage;
        /// <summary>
        /// 用户登陆后生成的编号
        /// </summary>
        private string mSessionId;
        /// <summary>
        /// SharePoint地区
        /// </summary>
        private SPUrlZone mZone;
        /// <summary>
        /// SharePoint标识,
        /// </summary>
        private Guid mFarmID;

        /// <summary>
        /// Global Admin Service的Wrapper,通过SharePoint提供管理Web对象模型
        /// </summary>
        private SPWebService mGlobalAdmin;
        /// <summary>
        /// web应用封装
        /// </summary>
        private SPWebApplication mVirtualServer;


        /// <summary>
        /// SharePoint网站
        /// </summary>
        private SPSite mSPSite;
        /// <summary>
        /// SharePoint 站点
        /// </summary>
        private SPWeb mSPWeb;
        /// <summary>
        /// SharePoint值
        /// </summary>
        private SPList mSPList;
        /// <summary>
        /// 网站编号
        /// </summary>
        private Guid mSiteId;
        /// <summary>
        /// web编号
        /// </summary>
        private Guid mWebId;
        /// <summary>
        /// list编号
        /// </summary>
        private Guid mListId;
        /// <summary>
        /// 文件夹路径
        /// </summary>
        private string mFolderPath;
        /// <summary>
        /// SQLConnection 数据库连接
        /// </summary>
        private SqlConnection mConn;
        /// <summary>
        /// SqlCommand
        /// </summary>
        private SqlCommand mCmd;
        /// <summary>
        /// 返回的结果
        /// </summary>
        private XmlElement mResult;
        /// <summary>
        /// xml文档
        /// </summary>
        private XmlDocument mDoc;
        /// <summary>
        /// 错误信息
        /// </summary>
        private string mError;

        /// <summary>
        /// Set per instance at 150, unlike the static fields below.
        /// </summary>
        private int mTopSiteCount = 150;
        /// <summary>
        /// Starts at zero for each new instance, so counts never carry over between instances.
        /// </summary>
        private int mItemCount = 0;

        /// <summary>
        /// Static, so one counter is shared by all instances and is not reset when a new browser is
        /// made.
        /// </summary>
        private static int mOrder;

        /// <summary>
        /// Static and starts at 2, so a change made through one instance is seen by all of them.
        /// </summary>
        private static int mAttachmentPosition = 2;

        //测试路径的相关属性
        private bool mIsTestPath;
        /// <summary>
        /// Goes with mIsTestPath and holds path-test messages apart from mError.
        /// </summary>
        private string mErrMsg;
        /// <summary>
        /// 用来判断是否是测试SharePoint的路径
        /// </summary>
        private bool mIsSPCheck;

        #region 类型为地址测试相关方法

        /// <summary>
        /// 用来判断是不是请求路径
        /// </summary>
        private bool isRequestPath;

        /// <summary>
        /// 存储msg信息，请求路径时侯
        /// </summary>
        private string mPathMessage;

        /// <summary>
        /// 上级节点path,用于将类型为psp、virtualserver的节点加进去
        /// </summary>
        private string parentFullPath;

        #endregion

//缓存选择结点的信息
        private static Dictionary<int, string> dictIdName;

        /// <summary>
        /// Static, so the template collection, language table and default language are shared by
        /// every instance and are not reloaded per browser.
        /// </summary>
        private static SPWebTemplateCollection collectionWebTemplates;

        private static Hashtable htLanguage;

        private static SPLanguage languageDefault;

        /// <summary>
        /// 当选择要删除节点时，显示 用户名（+激活状态）
        /// </summary>
        private Dictionary<string, string> formatedUsers;
        
    }
}
