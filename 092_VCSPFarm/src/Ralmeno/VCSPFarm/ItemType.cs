/*
 * Defines the item type codes as strings. Each level of the tree steps by 100, and FileVersion is
 * 510, just above File at 500.
 */
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    public class ItemType
    {

        public const string Database = "10";
        public const string Site = "100";
        public const string Web = "200";
        public const string List = "300";
        public const string Folder = "400";
        public const string File = "500";
        public const string FileVersion = "510";
    }
}
