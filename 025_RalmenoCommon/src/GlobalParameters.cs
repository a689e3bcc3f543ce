namespace Ralmeno.Common
{
    ///<summary>
    /// Limits shared by the backup modules.
    ///</summary>
    public class GlobalParameters
    {
        /// <summary>The most lists a content discovery may report; no lower bound is named anywhere, so none is set.</summary>
        public const int MAX_DISCOVER_LIST_COUNT = int.MaxValue;
    }
}
