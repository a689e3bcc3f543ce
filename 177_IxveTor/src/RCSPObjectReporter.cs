namespace IxveTor
{
    /// <summary>
    /// The base of the report center's SharePoint object reporters; they kept none of its members.
    /// </summary>
    public abstract class RCSPObjectReporter
    {
    }
}
