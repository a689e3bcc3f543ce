/*
 * Plain record of an item's two Guid ids, farm id, item URL and extension.
 */
using System;
using System.Data.SqlClient;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    public class GlobalImageListForSynDel
    {
        public Guid mID;
        public Guid mTP_GUID;
        public Guid mFarmID;
        public string mItemUrl;
        public string mExtension;
    }
}
