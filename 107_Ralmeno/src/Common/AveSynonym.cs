namespace Ralmeno.Common
{
    /// <summary>
    /// One synonym of a keyword term.
    /// </summary>
    public class  AveSynonym
    {
        /// <summary>
        /// 同义词词组
        /// </summary>
        public string Term ;
    }
}
