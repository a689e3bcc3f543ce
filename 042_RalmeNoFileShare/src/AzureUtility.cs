/*
 * Turns backslashes into the forward slashes used in blob paths, and splits a path at its first
 * slash into a container name and the remainder.
 */
using System;

namespace RalmeNo.FileShare
{
    public class AzureUtility
    {
        public static string CovertToCloudPath(string oldPath)
        {
            return oldPath.Replace(@"\", "/");
        }

        /// <summary>
        /// "docs/a/b" gives ["docs", "a/b"]; with no slash, the remainder is empty.
        /// </summary>
        public static string[] ParseAzurePath(string path)
        {
            if (path == null || path.IndexOf('/') < 0)
            {
                return new string[] { path, string.Empty };
            }
            int index = path.IndexOf('/');

            return new string[] { path.Substring(0, index), path.Substring(index + 1) };
        }
    }
}
