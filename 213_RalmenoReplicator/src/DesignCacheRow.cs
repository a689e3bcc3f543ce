/*
 * Mirrors one DesignCache row: object id and design type, hash, local and target farm ids, map
 * URLs, and extension.
 */
using System;
namespace Ralmeno.Replicator
{
    public class DesignCacheRow
    {
        public Guid Objectid;
        public DesignType Objecttype;
        public Guid Hash;
        public Guid localfarmid;
        public Guid targetfarmid;
        public string localmapurl;
        public string targetmapurl;
        public string extension;
    }
}
