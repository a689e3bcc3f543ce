/*
 * Declares a static dictionary mapping string keys to integer values.
 */
using System.Collections.Generic;
namespace Ralmeno.Replicator2010
{
    public class ImageMappingManager
    {
        private static Dictionary<string, int> ImageMapping;
    }
}
