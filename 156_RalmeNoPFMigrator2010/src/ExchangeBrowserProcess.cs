namespace RalmeNo.PFMigrator2010
{
    internal partial class ExchangeBrowserProcess
    {
        /// <summary>
        /// The browser holds no unmanaged resource of its own: its message client and web service
        /// call are let go.
        /// </summary>
        public void Dispose()
        {
            mClient = null;
            mWebService = null;
        }
    }
}
