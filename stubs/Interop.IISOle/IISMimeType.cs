// Stand-in for IISOle.IISMimeType (IIS ADSI provider): one entry of a metabase MimeMap.
namespace IISOle
{
    public interface IISMimeType
    {
        string Extension { get; set; }
        string MimeType { get; set; }
    }
}
