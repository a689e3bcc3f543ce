namespace Ralmeno.FSDL.Common
{
    /// <summary>
    /// One network share the connector has connected: the account it was connected with, how
    /// many readers use it, and whether it came from a profile (then it stays connected).
    /// </summary>
    public class NetShareInfo
    {
        public NetShareInfo(string username, int count, bool isProfile)
        {
            Username = username;
            Count = count;
            IsProfile = isProfile;
        }

        public string Username { get; set; }
        public int Count { get; set; }
        public bool IsProfile { get; set; }
    }
}
