/*
 * Pairs a VSSDriverLib requestor, created with each wrapper, with a needDifferentialRestore flag.
 */
using Ralmeno.Common;
using Ralmeno.VCSPFarm.GeneralUtility;
using Ralmeno.DocAVe.Platform.IndexA;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Internal.CryptoUtility;
using Ralmeno.DocAVe.Common;
using Ralmeno.DocAVe.Platform.Headnode;
using Ralmeno.DocAVe.ContainerProcess.Archiver.Sql;
using Ralmeno.DocAVe.ContainerProcess.Archiver;

using VSSDriverLib;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 117300 $")]
    public class VSSWrapper
    {
        /// <summary>
        /// Built by the field initializer, so the requestor exists before any constructor body
        /// runs.
        /// </summary>
        VSSDriverLib.VSSRequestorClass mRequestor = new VSSDriverLib.VSSRequestorClass();
        /// <summary>
        /// Starts true for each new wrapper.
        /// </summary>
        bool needDifferentialRestore = true;

    }
}
