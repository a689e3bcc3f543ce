/*
 * Exposes deployment job and agent details held in XML elements as read-only values. The solution
 * job id and request type come from child elements of mSolutionJobInfoXMLEle. Agent names and
 * host:port strings come from the source and destination agent elements. Each public element field
 * must be filled before its matching properties are read, because each property dereferences its
 * element directly.
 */
using System.Xml;
using System.Xml.XPath;
using System.Runtime.CompilerServices;

using Ralmeno.Common;
using AveNetwork20;

namespace Ralmeno.Service.DeployManager
{
    public class DeploymentManagerMessageHandler
    {
        private EvtaBex mLog;
        private AveNetwork mInterNetwork;
        private string mRespondsType;

        public XmlElement mSourceAgentInfoXMLEle = null;
        public XmlElement mDestinationAgentInfoXMLEle = null;
        private XmlElement mAgentInfoListXMLEle = null;
        public XmlElement mSolutionJobInfoXMLEle = null;

        /// <summary>
        /// Get-only auto-property, so it can be assigned only inside a constructor of this class.
        /// </summary>
        public string FarmWorkDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string RespondsType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mRespondsType;
            }
        }

        public string AgentInfoListXML
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws NullReferenceException while mAgentInfoListXMLEle is null, which is its
                // starting value.
                return mAgentInfoListXMLEle.OuterXml;
            }
        }

        public XmlElement SolutionJobInfoXML
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSolutionJobInfoXMLEle;
            }
        }
        public string SolutionJobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                // SelectSingleNode("jobid") matches only a direct child with that name. If the
                // child is absent, the null result makes InnerText throw NullReferenceException.
                return mSolutionJobInfoXMLEle.SelectSingleNode("jobid").InnerText;
            }
        }
        public string SolutionRequestType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return mSolutionJobInfoXMLEle.SelectSingleNode("requestType").InnerText;
            }
        }

        public string JobWorkDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string SourceAgentFullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Joins the host and port children with a colon, so host "srv01" and port "14004"
                // give "srv01:14004".
                return mSourceAgentInfoXMLEle.SelectSingleNode("host").InnerText + ":" + mSourceAgentInfoXMLEle.SelectSingleNode("port").InnerText;
            }
        }
        public string SourceAgentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mSourceAgentInfoXMLEle.SelectSingleNode("name").InnerText;
            }
        }
        public string DestinationAgentFullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Built the same way from the destination element; reading either part fails if
                // that child is missing.
                return mDestinationAgentInfoXMLEle.SelectSingleNode("host").InnerText + ":" + mDestinationAgentInfoXMLEle.SelectSingleNode("port").InnerText;
            }
        }
        public string DestinationAgentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mDestinationAgentInfoXMLEle.SelectSingleNode("name").InnerText;
            }
        }
    }
}
