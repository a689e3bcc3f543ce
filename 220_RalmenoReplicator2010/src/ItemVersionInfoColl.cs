/*
 * Serializable group of ItemVersionInfo entries tied to one DocRowId and tp_GUID pair.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ItemVersionInfoColl
    {
        public int DocRowId;
        public Guid tp_GUID;
        public List<ItemVersionInfo> VersionInfos;
    }
}
