/*
 * Defines a multi-column list field that is edited and displayed through AveRateWebControl and
 * whose stored value is handled as text. Reads pass the raw string through unchanged. Text output
 * parses the value into its sub-values and joins the non-empty ones with commas.
 */
using System.Text;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;
using System.Web.UI.WebControls;
using RalmeNo.FileShare;

namespace AveRatingFieldControl
{
    public class AveRateField : SPFieldMultiColumn
    {
        public AveRateField(SPFieldCollection fields, string fieldName)
			: base(fields, fieldName)
		{
		}

		public AveRateField(SPFieldCollection fields, string typeName, string displayName)
			: base(fields, typeName, displayName)
		{
		}

        /// <summary>
        /// A new control is created on each get and bound to this field by internal name, so the
        /// control can find its column in the current item.
        /// </summary>
        public override BaseFieldControl FieldRenderingControl
        {
            get
            {
                BaseFieldControl fieldControl = new AveRateWebControl();
                fieldControl.FieldName = InternalName;
                return fieldControl;
            }
        }

        /// <summary>
        /// Null or empty text maps to null. Any other text is returned as the same string and is
        /// not wrapped in an SPFieldMultiColumnValue.
        /// </summary>
        public override object GetFieldValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Accepts null, an SPFieldMultiColumnValue, a string or any other object. Other objects
        /// are converted with ToString and then parsed as a multi-column value.
        /// </summary>
        public override string GetFieldValueAsText(object value)
        {
            SPFieldMultiColumnValue fieldValue;
            if (value == null)
            {
                return string.Empty;
            }
            else if (value is SPFieldMultiColumnValue)
            {
                fieldValue = (SPFieldMultiColumnValue)value;
            }
            else
            {
                if (!(value is string))
                {
                    value = value.ToString();
                }
                fieldValue = new SPFieldMultiColumnValue(((string)value));
            }

            string separator = ", ";
            StringBuilder builder = new StringBuilder(0xff);
            // Empty sub-values are skipped, and the separator goes only between values that are
            // written: sub-values "3", "" and "12" give "3, 12".
            for (int i = 0; i < fieldValue.Count; i++)
            {
                string lineFormat = fieldValue[i];
                if (string.IsNullOrEmpty(lineFormat))
                {
                    continue;
                }
                if (builder.Length > 0)
                {
                    builder.Append(separator);
                }
                builder.Append(lineFormat);
            }

            return builder.ToString();
        }
    }
}
