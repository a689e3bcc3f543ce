namespace Ralmeno.Replicator.TreeControl
{
    public interface ITreeDataFormatter
    {
    }
}
