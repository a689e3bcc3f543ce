/*
 * Transport for data: direct socket, message queue, or not yet decided.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum TransferType
    {
        BySocketDirectly=0,//直接用socket传输
        ByMQ=1,//通过MQ传输
        UnKnown=2//尚未确定
    }
}
