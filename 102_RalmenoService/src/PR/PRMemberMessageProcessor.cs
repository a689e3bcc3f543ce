/*
 * Answers every request with an error reply naming PRMemberMessageProcessor and the request type,
 * and reports true for IsCloseNetwork. The nested ControlMessageHandler holds job and plan ids,
 * target and proxy endpoints and a session id behind read-only properties. It derives domain, user
 * name and password from the username and password children of AgentInfoXmlEle, through
 * AveFormat.DecryptFormatString2, on each read.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.ServiceProcess;

using Ralmeno.Common;
using AveNetwork20;
using Ralmeno.Service.Base;
using RalmenoLicense;
using AveCrypto98;
using System.Management;
using Microsoft.VisualBasic;


using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace Ralmeno.Service.PR
{
    public class PRMemberMessageProcessor : ISP2010AgentProcessor
    {
        private AveMessage mBrowserResponseMessage;
        private EvtaBex mLog;
        private ControlMessageHandler mMessageHandle = null;
        private AveMessage NativeResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // reqXml and network are not read; only the request type shapes the reply.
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
        /// Protected nested class whose properties are get-only, so its private fields change only
        /// from code inside it. AgentInfoXmlEle and BackupNodeXmlEle, however, are public fields
        /// that any holder can replace.
        /// </summary>
        protected class ControlMessageHandler
        {
            private EvtaBex mLog;
            private AveNetwork mInterNetwork;
            private string mJobId;
            private string mPlanId;
            /// <summary>
            /// Must hold an element with username and password children before AgentDomain,
            /// AgentUserName or AgentPassword is read; while it is null, each of them throws
            /// NullReferenceException.
            /// </summary>
            public XmlElement AgentInfoXmlEle = null;
            public XmlElement BackupNodeXmlEle = null;

            private string mTargetHost;
            /// <summary>
            /// Value-type fields default to 0 for the ports and to Guid.Empty for mSessionId, so
            /// the properties report those values until the fields are assigned.
            /// </summary>
            private int mTargetPort;
            private string mProxyHost;
            private int mProxyPort;
            private Guid mSessionId;

            /// <summary>
            /// Starts as string.Empty rather than null.
            /// </summary>
            private string mMetaData = string.Empty;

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
            public string TargetHost
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mTargetHost;
                }
            }
            public int TargetPort
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mTargetPort;
                }
            }
            public string ProxyHost
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mProxyHost;
                }
            }
            public int ProxyPort
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mProxyPort;
                }
            }
            public Guid SessionId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mSessionId;
                }
            }
            public string AgentDomain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Splits the decrypted username on the backslash and keeps the first part, so
                    // "DOMAIN\account" gives "DOMAIN". With no backslash, the whole text is
                    // returned.
                    return AveFormat.DecryptFormatString2(AgentInfoXmlEle.SelectSingleNode("username").InnerText).Split('\\')[0];
                }
            }
            public string AgentUserName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Second part of that split. Without a backslash the array has one element,
                    // and [1] throws IndexOutOfRangeException.
                    return AveFormat.DecryptFormatString2(AgentInfoXmlEle.SelectSingleNode("username").InnerText).Split('\\')[1];
                }
            }
            public string AgentPassword
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Decrypted again on every read.
                    return AveFormat.DecryptFormatString2(AgentInfoXmlEle.SelectSingleNode("password").InnerText);
                }
            }
        }
    }
}
