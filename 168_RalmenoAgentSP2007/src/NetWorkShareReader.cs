/*
 * Holds the credentials for reading a network share, a shared static log and a public file stream.
 */
using System.IO;

using System.Security.Principal;
using System.Web;
using System.Security.Cryptography;
using Ralmeno.Common;
using System.Security.AccessControl;

namespace Ralmeno.AgentSP2007
{
	internal class NetWorkShareReader
	{
		private string mUserName;
		private string mPassword;
		private static EvtaBex mLog = null;
		public FileStream fs = null;
    }
}
