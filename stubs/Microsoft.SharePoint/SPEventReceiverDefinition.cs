// Stand-in for Microsoft.SharePoint.SPEventReceiverDefinition and SPEventReceiverDefinitionCollection: an
// event receiver registered on a web (EventReceiver elements of a Web); Delete() removes it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPEventReceiverDefinition
    {
        internal Guid id;
        internal string assembly;
        internal string className;
        internal string type;
        internal SPWeb web;

        public Guid Id
        {
            get { return id; }
        }

        public string Assembly
        {
            get { return assembly; }
        }

        public string Class
        {
            get { return className; }
        }

        public void Delete()
        {
            web.receivers.Remove(this);
            SPStandIn.Save();
        }
    }

    public class SPEventReceiverDefinitionCollection : SPBaseCollection<SPEventReceiverDefinition>
    {
        internal SPEventReceiverDefinitionCollection(Func<IEnumerable<SPEventReceiverDefinition>> source) : base(source)
        {
        }

        public SPEventReceiverDefinition this[Guid eventReceiverId]
        {
            get
            {
                SPEventReceiverDefinition definition = Source().FirstOrDefault(d => d.id == eventReceiverId);
                if (definition == null)
                    throw new ArgumentException("Event receiver " + eventReceiverId + " cannot be found.");
                return definition;
            }
        }
    }
}
