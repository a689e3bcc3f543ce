namespace AveExternStoreWrapper
{
    /// <summary>
    /// Finds a document's file type (its number in the archiver's file filter) from its first bytes.
    /// The archiver's table of signatures and type numbers is not in the tree, so no header is
    /// recognised: every document is of an unknown type (-1), which the rule check handles as a
    /// file whose suffix decides.
    /// </summary>
    public class AveFileSignatureChecker
    {
        public static int GetFileTypes(byte[] fileHeadContent)
        {
            return -1;
        }
    }
}
