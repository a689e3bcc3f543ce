using System;
using System.Collections;
using System.Net.Sockets;
using System.Xml;
using Ralmeno.Common;
using Ralmeno.Result;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2003
{
	// Token: 0x0200000A RID: 10
	public class SP2003Browser
	{
		// Token: 0x0400002E RID: 46
		private TcpClient mTcp = null;

		// Token: 0x0400002F RID: 47
		private AveNetwork ns = null;

		// Token: 0x04000030 RID: 48
		public char mBrowseType;

		// Token: 0x04000031 RID: 49
		private SPGlobalAdmin mGlobalAdmin;

		// Token: 0x04000032 RID: 50
		private SPVirtualServer mVirtualServer;

		// Token: 0x04000033 RID: 51
		private Boolean mGetArea;

		// Token: 0x04000034 RID: 52
		private Guid mSiteId;

		// Token: 0x04000035 RID: 53
		private Guid mWebId;

		// Token: 0x04000036 RID: 54
		private Guid mListId;

		// Token: 0x04000037 RID: 55
		private string mFolderPath;

		// Token: 0x04000038 RID: 56
		private SqlConnection mConn = null;

		// Token: 0x04000039 RID: 57
		private SqlCommand mCmd = null;

		// Token: 0x0400003A RID: 58
		private XmlElement mResult = null;

		// Token: 0x0400003B RID: 59
		private XmlDocument doc = null;

		// Token: 0x0400003C RID: 60
		private string mError = null;

		// Token: 0x0400003D RID: 61
		private Hashtable archFilter = new Hashtable();

		// Token: 0x0400003E RID: 62
		private Hashtable auditFilter = new Hashtable();

		// Token: 0x0400003F RID: 63
		private BrowserNodeComparer mBrowserNodeComparer = new BrowserNodeComparer();

		// Token: 0x04000040 RID: 64
		private ArrayList nodeCollection = null;

		// Token: 0x04000041 RID: 65
		private string siteUrl = "";

		// Token: 0x04000042 RID: 66
		private string mWebRelatedUrl = "";

		// Token: 0x04000043 RID: 67
		private int mTopSiteCount = 0;

		// Token: 0x04000044 RID: 68
		private static Hashtable mDesMappingUrl = null;

		// Token: 0x04000045 RID: 69
		private bool mGetSubArea = false;

		// Token: 0x04000046 RID: 70
		private bool isNotDocList = true;

		// Token: 0x04000047 RID: 71
		private const int aPageFileNum = 101;

		// Token: 0x04000048 RID: 72
		private long startFile = 0L;

		// Token: 0x04000049 RID: 73
		private int haveFolder = 0;

		// Token: 0x0400004A RID: 74
		private int threadCount = 0;

		// Token: 0x0400004B RID: 75
		private object threadCountLock = new object();

		// Token: 0x0400004C RID: 76
		private Socket mSocket = null;

		// Token: 0x0400004E RID: 78
		private string mVirtualServerUrl = "";

		// Token: 0x0400004F RID: 79
		private string mSiteUrl = "";

		// Token: 0x04000050 RID: 80
		private static Hashtable mSpesificHt = null;

		// Token: 0x04000051 RID: 81
		private static int mCommandTimeOut = 0;

		// Token: 0x04000052 RID: 82
		private string mStrCurNode = "";
	}
}
