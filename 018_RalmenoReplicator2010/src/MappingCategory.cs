/*
 * Partial class with a static log and a static field holding a MappingCategory instance that all
 * code in the type shares.
 */
using System.Collections.Generic;
using System.Collections;
using Microsoft.SharePoint;
using Ralmeno.Utilities.Providers;
using Ralmeno.Tools;
using System.Data.Common;
using System.CodeDom.Compiler;
using Ralmeno.Replicator2010;
using Ralmeno.Replicator2010.DataAccessLayer;
using Ralmeno.Licensing2010;

namespace Ralmeno.Replicator2010
{
    [Ralmeno.Common.AveVersion("$Revision: 117715 $")]
    public partial class MappingCategory
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private static MappingCategory mMappingCategory;

        /// <summary>
        /// A private iterator: nothing in mCategory is read until the first MoveNext, and items
        /// come back in the order mCategory enumerates them.
        /// </summary>
        IEnumerator<object> GetEnumerator()
        {
            foreach (object item in mCategory)
                yield return item;
            yield break;
        }
    }
}
