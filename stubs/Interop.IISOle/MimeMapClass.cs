// Stand-in for IISOle.MimeMapClass (IIS ADSI provider): a MimeMap entry the caller creates.
namespace IISOle
{
    public class MimeMapClass : IISMimeType
    {
        public string Extension { get; set; }
        public string MimeType { get; set; }
    }
}
