using System;
using System.Collections.Generic;

namespace Ralmeno.Common
{
    /// <summary>
    /// 包装查询关键字的相关内容
    /// </summary>
    public class AveKeyWords
    {
        /// <summary>
        /// Keyword的联系信息
        /// </summary>
        public string Contact ;

        /// <summary>
        /// Keyword的描述信息
        /// </summary>
        public string Definition ;

        /// <summary>
        /// Keyword 的失效时间
        /// </summary>
        public DateTime EndDate ;

        /// <summary>
        /// Keyword 的生效时间
        /// </summary>
        public DateTime StartDate ;

        /// <summary>
        /// Keyword的验证时间
        /// </summary>
        public DateTime ReviewDate ;

        /// <summary>
        /// Keyword的Term
        /// </summary>
        public string Term ;

        /// <summary>
        /// Keyword 的 BestBets 列表
        /// </summary>
        public List<AveBestBet> BestBets ;

        /// <summary>
        /// Keyword Term 的同义词列表
        /// </summary>
        public List<AveSynonym> SynonymTerm ;
    }
}
