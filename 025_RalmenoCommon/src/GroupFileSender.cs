namespace Ralmeno.Common
{
    /// <summary>
    /// The process-wide sender of a group of files; the job classes take it with get().
    /// </summary>
    public class GroupFileSender
    {
        private static GroupFileSender mInstance;
        /// <summary>
        /// The one sender of the process, made on first use.
        /// </summary>
        public static GroupFileSender get()
        {
            if (mInstance == null)
                mInstance = new GroupFileSender();
            return mInstance;
        }
    }
}
