// Stand-in for Microsoft.SharePoint.Administration.SPService and SPServiceCollection: the farm's services
// (the content and administration web services and the timer service).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPService : SPPersistedObject
    {
    }

    public class SPServiceCollection : SPBaseCollection<SPService>
    {
        internal SPServiceCollection(Func<IEnumerable<SPService>> source) : base(source)
        {
        }

        public T GetValue<T>() where T : SPService
        {
            return Source().OfType<T>().FirstOrDefault();
        }
    }
}
