/*
 * Helper class for SQL mirroring. Its aliases describe table dumps as string-keyed dictionaries of
 * string rows. Its static master key password and endpoint name are shared by all instances.
 */
using System.Collections.Generic;

using Microsoft.Win32;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using TableDumpDocument = Dictionary<string, List<List<string>>>;
    using TableDumpRecord = Dictionary<string, List<string>>;
    using TableColumnCollection = Dictionary<string, string>;
    [AveVersion("$Revision: 127763 $")]
    public class SPDR2007SqlMirror
    {
        private static EvtaBex mLog;

        public static string masterKeyPassword;//定义主密钥密码字符串
        public static string sqlMirrorEndpointName;//定义数据库默认的端点名
    }
}
