
/*
 * Contract for a source that hands out ListEntity objects one at a time through MoveNext.
 */
namespace Ralmeno.ExtArchiver2010.Backup
{
    public interface IAveContentProvider
    {
        ListEntity MoveNext();
    }
}
