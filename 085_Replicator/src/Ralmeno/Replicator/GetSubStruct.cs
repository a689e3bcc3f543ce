/*
 * Declares the state of a helper: a static logger, a network root string, a temporary drive
 * string, a crypto object and an error string. The nested `PathNode` pairs a display name with a
 * type string.
 */
#region Using directives
using System;
using System.Data.SqlClient;
using Ralmeno.Common;

using System.DirectoryServices;


using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

#endregion

namespace Ralmeno.Replicator
{
	[AveVersion("$Revision: 108060 $")]
	internal class GetSubStruct
	{
        private static EvtaBex mLog;
        
        string mNetWorkRoot;

        string mTempMapDirve;

        private AveCrypto mCryer;

        private string error;

        struct PathNode   //返回的节点内容
        {
            /// <summary>
            /// 节点名字
            /// </summary>
            internal string DisplayName;
            /// <summary>
            /// 节点类型
            /// </summary>
            internal string Type;
          
        }

        }

    }
