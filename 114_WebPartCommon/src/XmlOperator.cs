/*
 * Holds one XmlDocument and turns XML text into its root element; StringToXml swallows parse
 * errors and returns whatever root the document then holds.
 */
using System.Web;
using System.Xml;

namespace WebPartCommon
{
    public class XmlOperator
    {
        #region Member Variables
        private XmlDocument mDoc; 
        #endregion
        #region Constructor
        public XmlOperator()
        {
            mDoc = new XmlDocument();
        } 
        #endregion
        #region Method
        private XmlElement StringToXml(string str)
        {
            try
            {
                mDoc.LoadXml(str);
            }
            catch
            {
            }
            return mDoc.DocumentElement;
        } 
        #endregion
    }
}
