namespace RalvaVel
{
    /// <summary>
    /// The report center pages' English strings (resources RalvaVel.FenvaDexResource_EN), as FenvaDexResource_JP holds the Japanese.
    /// </summary>
    internal class FenvaDexResource_EN
    {
    }
}
