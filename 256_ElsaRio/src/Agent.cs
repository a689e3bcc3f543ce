/*
 * Builds agent records from XML returned by the server. The constructor scans the child elements
 * of an agent node. It copies the value attribute of those whose name attribute is "name",
 * "farmName" or "id" into the matching properties. ActionType keeps its default of "1" unless a
 * caller sets it.
 */
using System.Xml;

namespace ElsaRio
{
    /// <summary>
    /// The class is the data object wraper class
    /// It is used to save the temp agent object retrieved from server
    /// </summary>
    public class Agent
    {
        private string m_AgentName;
        private string m_AgentId;
        private string m_ParentFarm;
        public string AgentName
        {
            get { return m_AgentName; }
            set { m_AgentName = value; }
        }
        public string AgentId
        {
            get { return m_AgentId; }
            set { m_AgentId = value; }
        }
        public string ParentFarm
        {
            get { return m_ParentFarm; }
            set { m_ParentFarm = value; }
        }
        public string ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }
        private string m_ActionType = "1";
        /// <summary>
        /// A null node, or one without children, leaves all three strings null. Matching is exact
        /// and case-sensitive, so an element with any other name is ignored, and a repeated name
        /// overwrites the earlier value. Every child must be an element, since the loop casts each
        /// one to XmlElement.
        /// </summary>
        public Agent(XmlNode agentElement)
        {
            if (agentElement != null)
            {
                if(agentElement.ChildNodes!=null && agentElement.ChildNodes.Count!=0)
                {
                    {
                        foreach (XmlElement element in agentElement.ChildNodes)
                        {
                            if (element.GetAttribute("name") == "name")
                            {
                                m_AgentName = element.GetAttribute("value");
                            }
                            else if (element.GetAttribute("name") == "farmName")
                            {
                                m_ParentFarm = element.GetAttribute("value");
                            }
                            else if (element.GetAttribute("name") == "id")
                            {
                                m_AgentId = element.GetAttribute("value");
                            }
                        }
                    }
                }
            }
        }
    }
}
