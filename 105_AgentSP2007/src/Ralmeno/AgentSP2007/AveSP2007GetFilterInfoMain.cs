/*
 * Holds a static logger, a temp-folder property and three fixed GUID strings for a feature, a
 * solution and federated search, and defines a key/value pair type.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using Microsoft.SharePoint;
namespace Ralmeno.AgentSP2007
{
	internal class AveSP2007GetFilterInfoMain
	{
        private static Ralmeno.Common.EvtaBex mLog;
        protected static string RealTempFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        private const string ENDUSERFEATUREID = "b2e92f11-7f65-41d1-acec-ba051b4182da";
        private const string ENDUSERSOLUTIONID = "05de0e90-612c-48c8-9cab-2fd1c3aa88cb";
        private const string FEDERATEDSEARCHID = "37b9de4e-246f-41e1-8b78-717e2ad1becc";
    }
    /// <summary>
    /// Pairs a string key with a string value; both are null in a default instance.
    /// </summary>
    public struct VirtualServerInfo
    {
		public string mValue;

		public string mKey;
    }
}
