/*
 * Lists the local SQL Server instances from the registry into a list sorted by instance name.
 * Initialize maps each instance name to its registry folder and reads edition, version and path
 * from that folder's Setup key.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralmeno.Common;
using Microsoft.Win32;

namespace DocAveAgentInfo
{
	internal class AveGetAgentInfo
	{
		private static EvtaBex mLog;
	}

	public class SQLServerInstance
	{
		public string instance;
		public string edition;
		public string version;
		public string location;
		public string path;
		public bool isCluster;
		public string cluster;
	}

	public class SQLServerInstanceCollection
	{
		public SortedList instances;

		/// <summary>
		/// Lists the SQL Server instances installed on this machine, by instance name, from the
		/// registry SQL Server setup writes.
		/// </summary>
		public void Initialize()
		{
			instances = new SortedList();
			// If this key is absent, instances is left as an empty list, not null.
			using (RegistryKey names = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
			{
				if (names == null)
				{
					return;
				}
				foreach (string name in names.GetValueNames())
				{
					SQLServerInstance instance = new SQLServerInstance();
					instance.instance = name;
					// A missing Setup key still adds the instance, with only its name set.
					using (RegistryKey setup = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\" + names.GetValue(name) + @"\Setup"))
					{
						if (setup != null)
						{
							instance.edition = (string)setup.GetValue("Edition");
							instance.version = (string)setup.GetValue("Version");
							instance.path = (string)setup.GetValue("SQLPath");
						}
					}
					// The indexer overwrites an entry with the same name instead of throwing, as
					// Add would.
					instances[name] = instance;
				}
			}
		}
	}
}
