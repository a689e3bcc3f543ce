/*
 * Public-field record of a file's source and destination URLs, type, a security flag and a
 * NameLenth string.
 */
using System;
using Ralmeno.Common;
using FileMigratorCommon;
using System.Runtime.CompilerServices;
namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104248 $")]
    public class FileItem
    {
        public string SrcUrl;
        public string Type;
        public string DestUrl;
        public bool Security;
        public string NameLenth;

    }
}
