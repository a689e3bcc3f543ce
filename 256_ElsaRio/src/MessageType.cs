namespace ElsaRio
{
    /// <summary>
    /// The data block type a web part's request goes to the agent with: 80 is the type of every
    /// request message the agent reads.
    /// </summary>
    public enum MessageType : byte
    {
        MSG_REQUEST_WEBPART = 80,
        WEBPART_DATASHEET_MESSAGE = 81
    }
}
