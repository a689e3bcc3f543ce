using System;
using System.Xml;

namespace WebPartCommon
{
    /// <summary>
    /// This class used to manipulate the XML
    /// </summary>
    public class XmlOperator
    {
        private XmlDocument mDoc;

        public XmlOperator()
        {
            mDoc = new XmlDocument();
        }
        /// <summary>
        /// This method used to load XML from String
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private XmlElement StringToXml(string str)
        {
            try
            {
                // Parse errors are swallowed, so on bad input the caller gets whatever root mDoc
                // then holds, possibly null.
                mDoc.LoadXml(str);
            }
            catch
            {
            }
            return mDoc.DocumentElement;
        }
    }
}
