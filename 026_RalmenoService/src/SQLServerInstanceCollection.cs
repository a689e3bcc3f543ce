using System;
using System.Collections;
using Microsoft.Win32;

namespace Ralmeno.Service
{
    ///<summary>
    /// The SQL Server instances installed on this machine, by name.
    ///</summary>
    public class SQLServerInstanceCollection
    {
        public SortedList instances = new SortedList();

        public void Initialize()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL");
            if (key == null)
                return;
            foreach (string name in key.GetValueNames())
            {
                instances[name] = key.GetValue(name);
            }
        }
    }
}
