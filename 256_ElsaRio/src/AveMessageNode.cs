/*
 * Holds a small tree of named nodes with string attributes and converts it to and from XML text.
 * Callers build a tree by chaining AddAttribute and AddSubNode, which return the same node.
 * ToXmlString, which ToString also uses, then serializes the node and its children recursively.
 * FromXmlString parses text back into a new tree the same way and returns null if any step fails.
 */
using System;
using System.Collections.Generic;


namespace ElsaRio
{
    internal class AveMessageNode
    {
        /// <summary>
        /// Keyed by attribute name, so a node holds at most one value per name. ToXmlString writes
        /// the attributes in the order the dictionary enumerates them.
        /// </summary>
        private Dictionary<string, string> mAttributes = new Dictionary<string, string>();
        private List<AveMessageNode> mChildNodes = new List<AveMessageNode>();
        private string mNodeName;
        
        public string NodeName
        {
            get
            {
                return mNodeName;
            }
            set
            {
                mNodeName = value;
            }
        }
        
        public Dictionary<string, string> Attributes
        {
            get { return mAttributes; }
        }

        public List<AveMessageNode> ChildNodes
        {
            get { return mChildNodes; }
        }

        public AveMessageNode()
        {
            mNodeName = "Request";
        }

        /// <summary>
        /// A null or empty name falls back to "Request", so a serialized element never has an empty
        /// tag name.
        /// </summary>
        public AveMessageNode(string nodeName)
        {
            mNodeName = string.IsNullOrEmpty(nodeName) ? "Request" : nodeName;
        }

        public AveMessageNode AddAttribute(string attributeName, string attributeValue)
        {
            // Dictionary.Add throws ArgumentException when the name is already present. To replace
            // a value, call RemoveAttribute first.
            mAttributes.Add(attributeName, attributeValue);
            return this;
        }

        public AveMessageNode RemoveAttribute(string attributeName)
        {
            // Removing a name that is not present does nothing, and the node is still returned for
            // chaining.
            mAttributes.Remove(attributeName);
            return this;
        }

        public bool HasAttribute(string attributeName)
        {
            return mAttributes.ContainsKey(attributeName);
        }

        public AveMessageNode AddSubNode(AveMessageNode subNode)
        {
            // The child is stored by reference, so later changes to it show up when the parent is
            // serialized.
            mChildNodes.Add(subNode);
            return this;
        }

        public override string ToString()
        {
            return ToXmlString();
        }

        /// <summary>
        /// Convert to xml string.
        /// </summary>
        /// <returns></returns>
        public string ToXmlString()
        {
            // Example: Request with a="1" and no children gives <Request a="1" />. With one child
            // Item it gives <Request a="1"><Item /></Request>. Names are written as given; values
            // are escaped, so a="R&D" is written as a="R&amp;D".
            string strXml = "<" + mNodeName;

            // add attributes.
            foreach (string name in mAttributes.Keys)
                strXml += " " + name + "=\"" + System.Security.SecurityElement.Escape(mAttributes[name]) + "\"";

            // add sub node.
            strXml += mChildNodes.Count > 0 ? ">" : " />";

            foreach (AveMessageNode subNode in mChildNodes)
                strXml += subNode.ToXmlString();

            // add end tag.
            strXml += mChildNodes.Count > 0 ? "</" + mNodeName + ">" : "";

            return strXml;
        }

        public void Clear()
        {
            // Resets the name to "AveMessage", not to the "Request" default that both constructors
            // use.
            mNodeName = "AveMessage";
            mChildNodes.Clear();
            mAttributes.Clear();
            GC.Collect();
        }

        public static AveMessageNode FromXmlString(string xmlString)
        {
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With a null resolver, LoadXml does not fetch external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlString);
                AveMessageNode msgDoc = new AveMessageNode(xmlDoc.DocumentElement.Name);
                foreach (System.Xml.XmlAttribute attribute in xmlDoc.DocumentElement.Attributes)
                {
                    msgDoc.AddAttribute(attribute.Name, attribute.Value);
                }

                // Each child is re-parsed from its OuterXml by a recursive call. A child node that
                // is not an element, such as text or a comment, fails the cast to XmlElement; the
                // catch then makes the whole call return null.
                foreach (System.Xml.XmlElement xmlSubNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    msgDoc.AddSubNode(AveMessageNode.FromXmlString(xmlSubNode.OuterXml));
                }

                return msgDoc;
            }
            catch
            {
                return null;
            }
        }
    }


}
