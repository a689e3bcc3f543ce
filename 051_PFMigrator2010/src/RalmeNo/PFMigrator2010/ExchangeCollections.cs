using System.Collections;

namespace RalmeNo.PFMigrator2010
{
    public partial class ExchangeFolderCollection
    {
        public IEnumerator GetEnumerator()
        {
            return mFolderCollection.GetEnumerator();
        }
    }

    public partial class ExchangeItemCollection
    {
        public IEnumerator GetEnumerator()
        {
            return mItemCollection.GetEnumerator();
        }
    }
}
