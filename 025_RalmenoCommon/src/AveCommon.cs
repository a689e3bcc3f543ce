namespace Ralmeno.Common
{
    public class AveCommon
    {
        /// <summary>
        /// The agent's temp folder, made when asked for.
        /// </summary>
        public static string GetWebServiceTempfolder(bool create)
        {
            string dir = AveEnv.TempDir;
            if (create)
                System.IO.Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
