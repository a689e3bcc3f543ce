/*
 * Wraps a non-generic Queue with minimum and maximum size limits and a static logger.
 */
using System.Collections.Generic;
using System.Collections;

using Ralmeno.Common;

namespace Ralmeno.DataTransfer
{
    [AveVersion("$Revision: 104264 $")]
    public class DataBlockQueue
    {
        private static EvtaBex mLog;
        private Queue queue;
        private int minSize;
        private int maxSize;
    }
}
