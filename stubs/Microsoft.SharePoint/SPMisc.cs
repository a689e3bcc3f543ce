// Stand-ins for small Microsoft.SharePoint types the connector names: permission levels and document
// templates.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.SharePoint
{
    public class SPRoleDefinition
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public SPBasePermissions BasePermissions { get; internal set; }
    }

    public class SPRoleDefinitionCollection : SPBaseCollection<SPRoleDefinition>
    {
        internal SPRoleDefinitionCollection(Func<IEnumerable<SPRoleDefinition>> source) : base(source)
        {
        }
    }

    public class SPDocTemplateCollection
    {
        /// <summary>The templates as SharePoint lists them: DocumentTemplate elements (DisplayName, Type, Default).</summary>
        public string SchemaXml
        {
            get { return "<DocumentTemplates><DocumentTemplate DisplayName=\"None\" Type=\"100\" /><DocumentTemplate DisplayName=\"Microsoft Office Word document\" Type=\"101\" Default=\"TRUE\" /></DocumentTemplates>"; }
        }
    }
}
