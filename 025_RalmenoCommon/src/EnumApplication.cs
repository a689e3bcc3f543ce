namespace Ralmeno.Common
{
    /// <summary>
    /// The application a logger writes for; its name starts the logger's entries.
    /// </summary>
    public enum EnumApplication
    {
        Agent
    }
}
