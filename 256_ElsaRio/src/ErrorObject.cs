/*
 * Wraps the message attribute (named by RequestConst.MESSAGE) of one error element; a missing
 * attribute gives an empty string.
 */
using System.Xml;

namespace ElsaRio
{
    public class ErrorObject
    {
        private string errorMessage;

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        public ErrorObject(XmlElement errorElement)
        {
            this.errorMessage = errorElement.GetAttribute(RequestConst.MESSAGE);
        }
    }
}
