namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// Whether a node of the content tree is selected; no code reads its values.
    /// </summary>
    public enum AveObjectCheckState
    {
    }
}
