namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// One job of the RBS tool; Program creates the processor by class name and runs it.
    /// </summary>
    public interface INorreZoBlobStoreProcessor
    {
        void Process();
    }
}
