// Stand-in for Microsoft.SharePoint.WebControls.BaseFieldControl: the control that shows one column of
// the current list item (SPContext.Current) on a form.
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public class BaseFieldControl : CompositeControl
    {
        public string FieldName { get; set; }

        /// <summary>The column FieldName names in the current item's list; null without one.</summary>
        public SPField Field
        {
            get
            {
                SPContext context = SPContext.Current;
                SPList list = context == null ? null : context.List;
                return list == null || FieldName == null || !list.Fields.ContainsField(FieldName) ? null : list.Fields.GetField(FieldName);
            }
        }

        protected virtual string DefaultTemplateName
        {
            get { return null; }
        }
    }
}
