namespace Ralmeno.Sms
{
    /// <summary>
    /// Define a enum for the backup method type.
    /// </summary>
    public enum BackupMethodType
    {
        /// <summary>
        /// No member is 0, so default(BackupMethodType) matches no member. VSS is 2, VDI 3 and TSQL
        /// 4.
        /// </summary>
        Unknown = -1,
        NetApp = 1,
        VSS,
        VDI,
        TSQL,
    }
}
