namespace NorreZo.SP2010.CentralAdmin.Utility
{
    /// <summary>
    /// The Central Administration of the farm, as the administration report keeps it.
    /// </summary>
    public class SPSCentralAdmin
    {
    }
}
