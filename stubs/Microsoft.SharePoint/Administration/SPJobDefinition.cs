// Stand-in for Microsoft.SharePoint.Administration.SPJobDefinition and SPJobDefinitionCollection: a timer
// job of the farm; Delete() removes it and writes the farm back.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Administration
{
    public class SPJobDefinition : SPPersistedObject
    {
        public void Delete()
        {
            SPFarm.Local.timer.jobs.Remove(this);
            SPStandIn.Save();
        }
    }

    public class SPJobDefinitionCollection : SPBaseCollection<SPJobDefinition>
    {
        internal SPJobDefinitionCollection(Func<IEnumerable<SPJobDefinition>> source) : base(source)
        {
        }
    }
}
