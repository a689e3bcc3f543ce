/*
 * Holds the state of a file share browser. Each instance has a queue client, a crypto helper, and
 * session, message, error and type strings. One log is shared by all instances. Five fixed GUID
 * strings, named for features and solutions, complete the state.
 */
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    class FileShareBrowser
    {
        private static EvtaBex mLog;
        private AveMQClient mClient;
        private AveCrypto mCrypto;
        private string mSessionId;
        private string mMessage;
        private string errMsg;
        private string mType;

        private const string FSDLFEATUREID = "4B4D59EA-D376-4f4a-B7CF-130A5EB26F50";
        private const string FSDLSOLUTIONID = "A00F996E-DF3A-4963-939F-C3292F971B0F";
        private const string VDLFEATUREID = "E7A14D5A-37E3-42e4-B5F2-1D774E3D37CB";
        private const string VDLWEBPARTFEATUREID = "EBD2Ef2F-5C85-49B1-BFE7-CA7477CBBE5E";
        private const string VDLSOLUTIONID = "2C18B99E-711B-450e-9E44-3C40363C1468";
    }
}
