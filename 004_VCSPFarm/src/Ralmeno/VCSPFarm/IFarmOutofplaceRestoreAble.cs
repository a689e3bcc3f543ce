namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A farm component wrapper that can be restored to another place.
    /// </summary>
    public interface IFarmOutofplaceRestoreAble
    {
    }
}
