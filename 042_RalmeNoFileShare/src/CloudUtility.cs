/*
 * Turns backslash separators into forward slashes for cloud object paths.
 */
using System;

namespace RalmeNo.FileShare
{
    public class CloudUtility
    {
        public static string CovertToCloudPath(string oldPath)
        {
            return oldPath.Replace(@"\", "/");
        }
    }
}
