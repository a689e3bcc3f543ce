namespace Ralmeno.FEW2007.Utility
{
    /// <summary>
    /// A filter of the front-end web server's files or assemblies; the browser keeps them in fields and calls none of its members.
    /// </summary>
    public class FEWFilter
    {
    }
}
