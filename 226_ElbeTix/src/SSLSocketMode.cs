namespace ElbeTix
{
    /// <summary>
    /// What a link test found: no link, a plain socket, the built-in certificate's SSL, a user
    /// certificate's SSL, or a link of unknown kind.
    /// </summary>
    public enum SSLSocketMode
    {
        NoneSocket = 0,
        DefaultSocket,
        NorreZoSSL,
        UserSSL,
        UnknownSocket
    }
}
