// Stand-in for Microsoft.SharePoint.Administration.SPSolution and SPSolutionCollection: the solution
// packages added to the farm, found by id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPSolution : SPPersistedObject
    {
    }

    public class SPSolutionCollection : SPBaseCollection<SPSolution>
    {
        internal SPSolutionCollection(Func<IEnumerable<SPSolution>> source) : base(source)
        {
        }

        public SPSolution this[Guid id]
        {
            get { return Source().FirstOrDefault(s => s.Id == id); }
        }
    }
}
