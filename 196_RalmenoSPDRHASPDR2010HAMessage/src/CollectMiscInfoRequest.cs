namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class CollectMiscInfoRequest
    {
    }
}
