// Stand-ins for SharePoint types that the code only names (in fields, base classes, declarations and
// catch clauses) and never calls: plain, with no members but the ones the code reads.
namespace Microsoft.SharePoint
{
    public class SPPermission
    {
    }

    public enum SPEventType
    {
    }

    public enum SPAlertFrequency
    {
    }
}

namespace Microsoft.SharePoint.Administration
{
    public class SPUpdatedConcurrencyException : System.Exception
    {
    }
}

namespace Microsoft.SharePoint.Administration.Backup
{
    public interface IBackupRestore
    {
        ulong DiskSizeRequired { get; }

        string Name { get; }
    }
}
