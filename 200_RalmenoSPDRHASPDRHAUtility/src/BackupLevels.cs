namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum BackupLevels
    {
    }
}
