/*
 * One file to migrate: source and destination URLs, a type, name-length text, and a security flag
 * that defaults to false.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    public class FileItem
    {
        public String SrcUrl;
        public string Type;
        public String DestUrl;
        public bool Security = false;
        public string NameLenth;
    }
}
