// Stands in for the Exchange Web Services proxy that the 2010 public folder migrator generated from
// Exchange's services.wsdl (namespace RalmeNo.PFMigrator2010.ProxyHelpers.EWS): the migrator's classes
// keep these only in fields and properties and call none of their members, so they are plain.
namespace RalmeNo.PFMigrator2010.ProxyHelpers.EWS
{
    public class ExchangeServiceBinding
    {
    }

    public class ItemType
    {
    }

    public class AttachmentType
    {
    }

    public class BaseFolderType
    {
    }
}
