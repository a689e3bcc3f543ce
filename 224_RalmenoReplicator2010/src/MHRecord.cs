
namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// ItemUrl has no setter, so itemUrl can only be assigned inside this class.
    /// </summary>
    public class MHRecord
    {
        private string itemUrl;

        /// <summary>
        /// A new record starts with the flag false.
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// Get or Set
        /// </summary>
        public bool Flag
        {
            set { flag = value; }
            get { return flag; }
        }

        /// <summary>
        /// Get item url
        /// </summary>
        public string ItemUrl
        {
            get { return itemUrl; }
        }
 
    }
}
