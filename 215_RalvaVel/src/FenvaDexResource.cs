namespace RalvaVel
{
    /// <summary>
    /// The report center pages' neutral strings (resources RalvaVel.FenvaDexResource), as FenvaDexResource_JP holds the Japanese.
    /// </summary>
    internal class FenvaDexResource
    {
    }
}
