/*
 * Holds the keyword list, a static EvtaBex field and a CanRestore flag that starts true.
 */
using System.Collections.Generic;

namespace Ralmeno.Common
{
    public class RestoreSearchKeyWords
    {
        private static EvtaBex mLog;

        //定义一个List<AveKeyWords> 用于存放反序列化后的Keywords集合
        public List<AveKeyWords> AllKeyWords;
        public bool CanRestore = true;
    }
}
