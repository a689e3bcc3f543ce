// Stand-in for Microsoft.SharePoint.SPFieldMultiColumn: the base of a custom column type whose value
// holds several parts.
using Microsoft.SharePoint.WebControls;

namespace Microsoft.SharePoint
{
    public class SPFieldMultiColumn : SPField
    {
        public SPFieldMultiColumn(SPFieldCollection fields, string fieldName) : base(fieldName)
        {
        }

        public SPFieldMultiColumn(SPFieldCollection fields, string typeName, string displayName) : base(displayName)
        {
        }

        public virtual BaseFieldControl FieldRenderingControl
        {
            get { return null; }
        }

        public virtual object GetFieldValue(string value)
        {
            return value;
        }

        public virtual string GetFieldValueAsText(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
