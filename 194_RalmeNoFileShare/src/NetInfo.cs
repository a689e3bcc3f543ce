/*
 * Holds domain, user name, password and IP address as strings.
 */
namespace RalmeNo.FileShare
{
    public class NetInfo
    {
        public string domain;
        public string user;
        public string password;
        public string ip;
    }
}
