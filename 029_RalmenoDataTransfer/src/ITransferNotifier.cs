namespace Ralmeno.DataTransfer
{
    public interface ITransferNotifier
    {
    }
}
