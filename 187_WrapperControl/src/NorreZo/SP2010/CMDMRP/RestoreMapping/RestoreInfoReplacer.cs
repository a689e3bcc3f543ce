namespace NorreZo.SP2010.CMDMRP.RestoreMapping
{
    /// <summary>
    /// The replacer of a restored object's values by the job's mappings; the item reader keeps one in a field and calls none of its members.
    /// </summary>
    public class RestoreInfoReplacer
    {
    }
}
