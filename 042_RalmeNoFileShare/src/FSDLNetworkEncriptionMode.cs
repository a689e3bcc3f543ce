namespace RalmeNo.FileShare
{
    /// <summary>
    /// The agent's socket mode (VCEnv.cfg socketMode): plain, or SSL with the agent's own
    /// certificate.
    /// </summary>
    public enum FSDLNetworkEncriptionMode
    {
        None = 0,
        SelfProvide = 1,
    }
}
