namespace Ralmeno.Common
{
    /// <summary>
    /// Helpers for the backslash paths the jobs build.
    /// </summary>
    public static class PathFormat
    {
        /// <summary>
        /// The path without its last level: "C:\a\b\Logs" gives "C:\a\b"; a path of one level gives "".
        /// </summary>
        public static string SplitLastLevel(string path)
        {
            string trimmed = path.TrimEnd('\\', '/');
            int last = trimmed.LastIndexOfAny(new char[] { '\\', '/' });
            return last < 0 ? string.Empty : trimmed.Substring(0, last);
        }
    }
}
