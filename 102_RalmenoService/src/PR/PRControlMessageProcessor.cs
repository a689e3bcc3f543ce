/*
 * Answers every request with an error reply naming PRControlMessageProcessor and the request type,
 * and reports true for IsCloseNetwork. Its nested ServerMessageHandler exposes job, plan,
 * work-directory and agent details as read-only properties. Plain strings come straight from
 * private fields. Agent name, host, port and type are read on demand from the control and member
 * agent XML elements. The username and password children pass through
 * AveFormat.DecryptFormatString2 on each read.
 */
using System;
using System.Xml;
using System.ServiceProcess;
using System.Security.Principal;


using Ralmeno.Common;
using AveNetwork20;

using AveCrypto98;
using Ralmeno.Service.Base;
using RalmenoLicense;

using System.Runtime.CompilerServices;

using System.Net.Security;
using System.Web.Services.Protocols;
using System.Xml.XPath;
using Ralmeno.Service.SPBase;
using System.Security.Cryptography.X509Certificates;

namespace Ralmeno.Service.PR
{
    public class PRControlMessageProcessor : ISP2010AgentProcessor
    {
        private EvtaBex mLog;

        /// <summary>
        /// Protected so that a subclass can assign the handler; it starts null.
        /// </summary>
        protected ServerMessageHandler mMessageHandle = null;
        private int mBrowserPort;
        private int mBrowserPid;
        private string mUser;
        private string mBrowserUser;
        private string mDomain;
        private string mPassword;
        private string mErrorMessage;
        private AveMessage mMessageReceived;
        private AveNetwork mNetwork;
        private AveMessage mPRBrowseMessageReceived;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // Only reqType is used: it becomes the first argument as text and appears again in the
            // message.
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Protected nested class, so only PRControlMessageProcessor and its subclasses can name
        /// it. Every property is read-only, so the backing fields can be set only by code inside
        /// this class.
        /// </summary>
        protected class ServerMessageHandler
        {
            private EvtaBex mLog;
            private AveNetwork mInterNetwork;
            private string mRespondsType;

            /// <summary>
            /// RequestName returns an empty string until code in this class assigns the field.
            /// </summary>
            private string mRequestName = "";

            private string mJobId;
            private string mPlanId;
            private string mRestoreJobId;
            private string mJobWorkDir;
            private string mRestoreJobWorkDir;
            private string mFarmWorkDir;

            private XmlElement mBackupPlanInfoXMLEle = null;
            private XmlElement mRestorePlanInfoXMLEle = null;

            private XmlElement mControlAgentInfoXMLEle = null;
            private XmlElement mMemberAgentInfoXMLEle = null;
            private XmlElement mBackupNodeXMLEle = null;
            private XmlElement mAgentInfoListXMLEle = null;
            private XmlElement mBackupCatalogXMLEle;
            private XmlElement mWholeRequestEle;

            /// <summary>
            /// Returns the stored element itself, not a copy, so changes made through it also
            /// change what the handler sees.
            /// </summary>
            public XmlElement WholeRequestMessageEle
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mWholeRequestEle;
                }
            }
            public string RequestName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mRequestName;
                }
            }
            /// <summary>
            /// JobId, PlanId, RestoreJobId and the work directories return their fields as stored;
            /// they stay null until code in this class assigns them.
            /// </summary>
            public string JobId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mJobId;
                }
            }
            public string PlanId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mPlanId;
                }
            }
            public string RestoreJobId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mRestoreJobId;
                }
            }
            public string JobWorkDir
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mJobWorkDir;
                }
            }
            public string RestoreJobWorkDir
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mRestoreJobWorkDir;
                }
            }
            public string FarmWorkDir
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mFarmWorkDir;
                }
            }
            /// <summary>
            /// Returns the control agent element itself, whereas ControlAgentInfoXML returns its
            /// markup as a string.
            /// </summary>
            public XmlElement ContorlAgentInfoXmlEle
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mControlAgentInfoXMLEle;
                }
            }

            public string ControlAgentInfoXML
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // OuterXml includes the element's own tag and attributes as well as its
                    // children. It throws NullReferenceException while the element is null, which
                    // is its starting value.
                    return mControlAgentInfoXMLEle.OuterXml;
                }
            }

            public string RespondsType
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mRespondsType;
                }
            }
            public XmlElement BackupNodeXmlEle
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mBackupNodeXMLEle;
                }
            }
            public string AgentInfoListXML
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Same pattern for mAgentInfoListXMLEle: it is null until assigned, and
                    // reading this property first throws NullReferenceException.
                    return mAgentInfoListXMLEle.OuterXml;
                }
            }
            public string ControlAgentDomain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Decrypts the username child and keeps the text before the first backslash,
                    // so a decrypted "DOMAIN\account" gives "DOMAIN". Without a username child,
                    // SelectSingleNode returns null and InnerText throws.
                    return AveFormat.DecryptFormatString2(mControlAgentInfoXMLEle.SelectSingleNode("username").InnerText).Split('\\')[0];
                }
            }

            public string ControlAgentUserName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Takes the second part of the same split, so "DOMAIN\account" gives
                    // "account". Text with no backslash yields a one-element array, and [1] throws
                    // IndexOutOfRangeException. Text with two backslashes keeps only the part
                    // between them.
                    return AveFormat.DecryptFormatString2(mControlAgentInfoXMLEle.SelectSingleNode("username").InnerText).Split('\\')[1];
                }
            }

            public string ControlAgentPassword
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Decrypts on every read; the plain password is not cached in the handler.
                    return AveFormat.DecryptFormatString2(mControlAgentInfoXMLEle.SelectSingleNode("password").InnerText);
                }
            }
            public string ControlAgentName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mControlAgentInfoXMLEle.SelectSingleNode("name").InnerText;
                }
            }
            public string ControlAgentFullName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Joins the host and port children with a colon, so "srv01" and "14004" give
                    // "srv01:14004". The port stays text here, unlike in MemberAgentPort.
                    return mControlAgentInfoXMLEle.SelectSingleNode("host").InnerText + ":" + mControlAgentInfoXMLEle.SelectSingleNode("port").InnerText;
                }
            }
            public string MemberAgentInfoXML
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mMemberAgentInfoXMLEle.OuterXml;
                }
            }
            public string MemberAgentType
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Reads the type attribute of the member element. Attributes["type"] is null
                    // when the attribute is missing, and InnerText then throws
                    // NullReferenceException.
                    return mMemberAgentInfoXMLEle.Attributes["type"].InnerText;
                }
            }
            public string MemberAgentName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mMemberAgentInfoXMLEle.SelectSingleNode("name").InnerText;
                }
            }
            public string MemberAgentHost
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mMemberAgentInfoXMLEle.SelectSingleNode("host").InnerText;
                }
            }
            public int MemberAgentPort
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Parses the port child as an int, so "14004" gives 14004. Empty or
                    // non-numeric text throws FormatException, and values beyond the int range
                    // throw OverflowException.
                    return int.Parse(mMemberAgentInfoXMLEle.SelectSingleNode("port").InnerText);
                }
            }
            public string MemberAgentHostFullName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // String form of the member agent's host and port, such as "srv02:14004", read
                    // fresh from the element each time.
                    return mMemberAgentInfoXMLEle.SelectSingleNode("host").InnerText + ":" + mMemberAgentInfoXMLEle.SelectSingleNode("port").InnerText;
                }
            }
        }
    }
}
