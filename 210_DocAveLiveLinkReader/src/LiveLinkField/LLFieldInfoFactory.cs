/*
 * Class whose only state is a static field of its own type, shared process-wide.
 */
using Ralmeno.Common;
using com.opentext.api;
using DocAveLiveLinkReader;

namespace DocAveLiveLinkReader.LiveLinkField
{
    class LLFieldInfoFactory
    {
        #region properties
        private static LLFieldInfoFactory instance;
        #endregion
    }
}
