/*
 * Pairs the path of the item being processed with its job type.
 */
namespace Ralmeno.Replicator2010
{
    public class MappingProcessItem
    {
        public string ItemPath;
        public string JobType;
    }

}
