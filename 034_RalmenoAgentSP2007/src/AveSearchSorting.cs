/*
 * Holds a path, a sort column and sort type, and a page number with a page size.
 */
namespace Ralmeno.AgentSP2007
{
    class AveSearchSorting
    {
        string mPath;
        string mSortColumn;
        string mSortType;
        int mPage;
        int mPerPage;
    }
}
