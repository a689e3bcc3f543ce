namespace DocAveLiveLinkReader.LiveLinkField
{
    /// <summary>
    /// What a Livelink field-info class offers its reader. LLBaseFieldInfo implements it; no
    /// caller that remains asks it for anything.
    /// </summary>
    public interface ILLFieldInfoGetter
    {
    }
}
