namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// The kind of a node of the content tree; no code reads its values.
    /// </summary>
    public enum AveObjectType
    {
    }
}
