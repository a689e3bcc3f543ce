namespace Ralmeno.AgentMigratorDirect2007
{
    /// <summary>
    /// The comparer the viewers keep for sorting items by name; they call none of its members.
    /// </summary>
    public class SPSQLItemNameComparer
    {
    }
}
