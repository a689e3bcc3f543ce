/*
 * Builds the text of outgoing request messages for a remote service as trees of AveMessageNode.
 * Every public builder has the same shape: a root node named by RequestConst.REQUEST holding one
 * client-webpart-request node with a class name, a method name and sometimes a session id, turned
 * into a string with ToString. Argument subtrees come from the private builders in the second half
 * of the file. Those builders read shared static state: the WebPartUtility.m_AgentId list, plus
 * login, farm and server details on ReportCenterMessage. That state must be filled before a
 * builder is called. Any exception inside a public builder is caught, and the empty string it
 * started with is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElsaRio
{
    //Encapsule the request message
    internal class RequestMessageWrapper
    {
        /// <summary>
        ///  Generate the network agent info request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetAgentRequestMessage(RequestType type, string className, string methodName)
        {
            // The result starts as the empty string and is only replaced once the whole tree has
            // been built. A failure anywhere in the chain therefore gives callers an empty string
            // rather than a partial message.
            string requestMessage = string.Empty;

            try
            {
                // Only the network-agent request type is sent without arguments. Every other
                // RequestType value takes the else branch and gets the farm-and-user argument.
                if (RequestType.NetworkAgentRequest.Equals(type))
                {
                    // The class name sent is RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX joined
                    // directly to className with no separator. For example, a className of "Foo"
                    // becomes that prefix immediately followed by "Foo".
                    requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)).ToString();
                }
                else
                {
                    // This argument node is typed as a farm-and-user DTO. Its two RemotingDto
                    // children carry the current login name and the farm name from
                    // ReportCenterMessage, so both must be set before this runs.
                    AveMessageNode Args =
                        new AveMessageNode("Argument").AddAttribute("type",
                            "com.ralmeno.zeus.rpc.dto.WebPartFarmAndUserInfoDto");

                    Args.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "spLoginUserName")
                        .AddAttribute("value", ReportCenterMessage.SPLoginName).AddAttribute("type", "String"));
                    Args.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName")
                    .AddAttribute("value", ReportCenterMessage.FarmName).AddAttribute("type", "String"));

                    // Same root and request node as the branch above, with one extra Arguments
                    // child that wraps the farm-and-user argument.
                    requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(
                                    new AveMessageNode("Arguments").AddSubNode(Args))).ToString();
                }
            }
            catch (Exception ex)
            {
                // Logs under message code "WebpartUtility000004" with the exception text, class
                // name and method name. The method then returns the empty string.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000004",
                    ex.ToString(), className, methodName);
            }

            return requestMessage;
        }

        /// <summary>
        /// Generate the site usage profiles info request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetSiteUsageProfilesMessage(RequestType type, string className, string methodName)
        {
            // If building fails, the empty string is returned and nothing is logged.
            string requestMessage = string.Empty;

            try
            {
                // Unlike the agent builders, className is used as given, with no prefix. A single
                // int argument with the literal value "12" is always sent, and the type parameter
                // plays no part in the output.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME, className)
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(
                                    new AveMessageNode(RequestConst.ARGUMENTS)
                                        .AddSubNode(
                                            new AveMessageNode(RequestConst.ARGUMENT)
                                                .AddAttribute(RequestConst.TYPE, "int")
                                                .AddAttribute(RequestConst.VALUE,
                                                    "12")))).ToString();
            }
            catch (Exception ex)
            {
            }
            return requestMessage;
        }

        /// <summary>
        /// Generate the search usage farm agent info request message.
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetSearchUsageFarmAgentRequestMessage(string className, string methodName,string sessionId)
        {
            // The session id is written as an attribute on the request node, so the server
            // receives it alongside the class and method names.
            string requestMessage = string.Empty;

            try
            {
                // The farm-and-user argument is built on every call, but it is only attached in
                // the get-all-farms branch below.
                AveMessageNode Args =
                        new AveMessageNode("Argument").AddAttribute("type",
                            "com.ralmeno.zeus.rpc.dto.WebPartFarmAndUserInfoDto");

                Args.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "spLoginUserName")
                    .AddAttribute("value", ReportCenterMessage.SPLoginName).AddAttribute("type", "String"));
                Args.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName")
                .AddAttribute("value", ReportCenterMessage.FarmName).AddAttribute("type", "String"));

                // The class name is used without a prefix here, as in the other session-based
                // search usage builders.
                AveMessageNode subRequestNode = new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                        .AddAttribute(RequestConst.CLASS_NAME, className)
                        .AddAttribute(RequestConst.METHOD_NAME, methodName)
                        .AddAttribute(RequestConst.SESSION_ID, sessionId);
                // The root is created empty and filled per method name. A methodName that matches
                // none of the branches leaves the root with no request node at all. The message is
                // then just the bare root element.
                AveMessageNode rootNode = new AveMessageNode(RequestConst.REQUEST);
                // The get-all-farms method is the only one that carries the login and farm-name
                // argument.
                if (methodName == RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_GET_ALL_FRAMS_METHODNAME)
                {
                    rootNode.AddSubNode(
                             subRequestNode
                            .AddSubNode(
                                     new AveMessageNode("Arguments")
                                    .AddSubNode(Args)));
                }
                else if (methodName == RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_INSERT_TERM_DATA_FOR_EXPORT_METHODNAME || methodName == RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_INSERT_SCOPE_DATA_FOR_EXPORT_METHODNAME)
                {
                    // Both export insert methods send an empty Arguments node, with no argument
                    // children.
                    rootNode.AddSubNode(
                             subRequestNode
                            .AddSubNode(
                                     new AveMessageNode("Arguments")
                                   ));
                }
                // ToString is called on the root itself, which was filled by the branches above,
                // rather than on a fluent chain.
                requestMessage = rootNode.ToString();
            }
            catch (Exception ex)
            {
                // This builder logs a formatted error string instead of a message code, and then
                // returns the empty string.
                WebPartUtility.m_Log.Error(string.Format("Generate seach usage farm agent request message error ,Reason :[{0}]", ex.ToString()));
            }
            return requestMessage;
        }

        /// <summary>
        /// Generate the license store info request message.
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetLicenseRequestMessage(string className, string methodName)
        {
            string requestMessage = string.Empty;

            try
            {
                // A minimal request: class and method name only, with no prefix and no arguments.
                // Any exception yields the empty string without logging.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME, className)
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)).ToString();
            }
            catch (Exception ex)
            {
            }
            return requestMessage;
        }

        /// <summary>
        ///  Generate the SharePoint IndexStatus info query request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetSharePointIndexStatusProviderMessage(RequestType type, string className, string methodName)
        {
            // The type parameter is not used. The output depends only on className, methodName and
            // the current contents of WebPartUtility.m_AgentId.
            string requestMessage = string.Empty;

            try
            {
                // The argument list is built from this thread's m_AgentId, so that list must be
                // filled before this is called.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(GetSharePointIndexStatusProviderArgumentsNode())).ToString();
            }
            catch (Exception ex)
            {
                // Logs under message code "WebpartUtility000005" and returns the empty string. An
                // exception thrown by the argument builder also lands here.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000005",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// Generate the SharePoint index crawling speed data request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetSharePointIndexDataValueMessage(RequestType type, string className, string methodName)
        {
            // The type parameter is not used. If m_AgentId holds fewer than two entries, the
            // Arguments node is sent empty.
            string requestMessage = string.Empty;

            try
            {
                // The argument list is built from this thread's m_AgentId, using the id and version
                // pair layout the crawling-speed builder expects.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(GetSharePointIndexCrawlingSpeedArgumentsNode())).ToString();
            }
            catch (Exception ex)
            {
                // Also catches an out-of-range index raised while the crawling-speed builder walks
                // the id and version pairs. That error is logged under "WebpartUtility000006" and
                // the empty string is returned.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000006",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }


        /// <summary>
        /// Generate the SharePoint Index agent detail request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetSharePointIndexAgentDetailMessage(RequestType type, string className, string methodName)
        {
            // The type parameter is not used. Each m_AgentId entry becomes its own top-level
            // argument, not an element of a list.
            string requestMessage = string.Empty;

            try
            {
                // The class name gets the server handler prefix, and the arguments come from
                // GetSharePointIndexAgentDetailArgumentsNode.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(GetSharePointIndexAgentDetailArgumentsNode())).ToString();
            }
            catch (Exception ex)
            {
                // Logs under "WebpartUtility000007" and returns the empty string.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000007",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// Generate the network detail request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetNetworkDetailMessage(RequestType type, string className, string methodName)
        {
            string requestMessage = string.Empty;

            try
            {
                // The argument layout is the same as for the index status request: one list
                // argument holding every m_AgentId entry as a string.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(GetNetworkDetailArgumentsNode())).ToString();
            }
            catch (Exception ex)
            {
                // Logs under "WebpartUtility000008" and returns the empty string.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000008",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// Generate the optioin and folder info request message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        internal static string GetExportToDataSheetOptionRequestMessage(RequestType type, string className, string methodName)
        {
            string requestMessage = string.Empty;

            try
            {
                // This is the only builder that prefixes className with the exporting-class prefix
                // instead of the server handler prefix. No arguments are sent, and any exception
                // yields the empty string without logging.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.REMOTING_DTO_CALASS_NAME_FOR_EXPORTING_CLASS_RREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)).ToString();
            }
            catch (Exception ex)
            {
            }
            return requestMessage;
        }

        /// <summary>
        /// Builds the export update request. The class name gets the server handler prefix, and the
        /// arguments come from GetNetworkExportToDateSheetRequesArgumentsNode. That builder splits
        /// m_AgentId into a leading list and two trailing values, and any exception returns the
        /// empty string unlogged.
        /// </summary>
        internal static string GetUpdateNetworkExportToDateSheetRequestMessage(RequestType type, string className, string methodName)
        {
            string requestMessage = string.Empty;

            try
            {
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME,
                                    string.Format("{0}{1}", RequestConst.SERVER_HANLDE_CLASS_NAME_PREFIX, className))
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddSubNode(GetNetworkExportToDateSheetRequesArgumentsNode())).ToString();
            }
            catch (Exception ex)
            {
            }
            return requestMessage;
        }

        /// <summary>
        /// Get the SharePointIndexCrawlingSpeedArgumentsNode.
        /// </summary>
        /// <returns></returns>
        private static AveMessageNode GetSharePointIndexCrawlingSpeedArgumentsNode()
        {
            // Reads m_AgentId as one agent id at index 0 followed by pairs of (value, version) at
            // indexes 1–2, 3–4, and so on.
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);

            // With fewer than two entries there is no pair to send. The Arguments node is then
            // returned with no children.
            if (WebPartUtility.m_AgentId.Count >= 2)
            {
                // The agent id at index 0 is repeated inside every DTO built in the loop below.
                string agentId = WebPartUtility.m_AgentId[0];
                AveMessageNode objAgentNode = new AveMessageNode(RequestConst.ARGUMENT)
                    .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);

                // The loop steps by two from index 1 and reads index i+1. It therefore needs an
                // odd count: one id plus whole pairs. For example, [A, x, "2010", y, "2007"] gives
                // two DTOs, (A, x, 2010) and (A, y, 2007).
                for (int i = 1; i < WebPartUtility.m_AgentId.Count; i = i + 2)
                {
                    // The attribute name for the pair's value depends on the version entry. "2010"
                    // selects the short-id constant, and any other text selects the short-name
                    // constant.
                    string id = (WebPartUtility.m_AgentId[i + 1] == "2010") ? RequestConst.SHARE_POINT_INDEX_SHORT_ID : RequestConst.SHARE_POINT_INDEX_SHORT_NAME;
                    // Only the two version texts can be sent. An entry equal to "2010" sends
                    // "2010", and every other entry, including unexpected values, sends "2007". It
                    // is typed as an integer on the wire.
                    string spversion = (WebPartUtility.m_AgentId[i + 1] == "2010") ? "" + 2010 + "" : "" + 2007 + "";
                    objAgentNode.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                        .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_DTO_TYPE_COM_RALMENO_ZEUS_RPC_DTO)
                        .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, RequestConst.AGENT_ID)
                            .AddAttribute(RequestConst.VALUE, agentId)
                            .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE))
                            .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, id)
                            .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[i])
                            .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE))
                            .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, RequestConst.SHARE_POINT_INDEX_SHORT_SPVERSION)
                            .AddAttribute(RequestConst.VALUE, spversion)
                            .AddAttribute(RequestConst.TYPE, RequestConst.INTEGTER_TYPE)));
                }

                // Every DTO sits inside a single list-typed argument. The Arguments node therefore
                // has exactly one child whenever the count check passes.
                argumentsNode.AddSubNode(objAgentNode);
            }

            // The Arguments node is returned to the caller, which attaches it under the request
            // node.
            return argumentsNode;
        }

        /// <summary>
        /// Get the SharePointIndexStatusProviderArgumentsNode.
        /// </summary>
        /// <returns></returns>
        private static AveMessageNode GetSharePointIndexStatusProviderArgumentsNode()
        {
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);

            // One list-typed argument collects every agent id as a string element, in list order.
            AveMessageNode objAgentNode = new AveMessageNode(RequestConst.ARGUMENT)
                .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);
            // This condition always holds because a count is never negative. The list argument is
            // therefore always added, and an empty m_AgentId sends one empty list.
            if (WebPartUtility.m_AgentId.Count >= 0)
            {
                for (int i = 0; i < WebPartUtility.m_AgentId.Count; i++)
                {
                    objAgentNode.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                        .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                        .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[i]));
                   
                }
                // The list is attached once, after the loop, so element order matches m_AgentId
                // order.
                argumentsNode.AddSubNode(objAgentNode);
            }


            return argumentsNode;
        }

        /// <summary>
        /// Get the GetSharePointIndexAgentDetailArgumentsNode.
        /// </summary>
        /// <returns></returns>
        private static AveMessageNode GetSharePointIndexAgentDetailArgumentsNode()
        {
            // Unlike the list-based builders, this one gives each id a separate Argument node. An
            // empty m_AgentId leaves Arguments with no children.
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);

            // The foreach walks m_AgentId in order and reads it directly. Changing the list while
            // it is being enumerated makes the enumerator throw.
            foreach (string id in WebPartUtility.m_AgentId)
            {
                argumentsNode.AddSubNode(
                    new AveMessageNode(RequestConst.ARGUMENT)
                        .AddAttribute(RequestConst.VALUE, id)
                        .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE));
            }

            // The caller attaches this node under the request node.
            return argumentsNode;
        }

        /// <summary>
        /// Get the GetNetworkDetailArgumentsNode.
        /// </summary>
        /// <returns></returns>
        private static AveMessageNode GetNetworkDetailArgumentsNode()
        {
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);

            // Same layout as the index status provider builder: one list argument whose string
            // elements are the m_AgentId entries.
            AveMessageNode objAgentNode = new AveMessageNode(RequestConst.ARGUMENT)
                .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);

            // Always true, so even an empty m_AgentId produces one empty list argument.
            if (WebPartUtility.m_AgentId.Count >= 0)
            {
                for (int i = 0; i < WebPartUtility.m_AgentId.Count; i++)
                {
                    objAgentNode.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                        .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                        .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[i]));
                }
                // Attached once after the loop, preserving the order of the list.
                argumentsNode.AddSubNode(objAgentNode);
            }


            return argumentsNode;
        }

        /// <summary>
        /// Treats m_AgentId as ids followed by two trailing values. All but the last two entries go
        /// into a list argument, and the last two follow as separate string arguments. For example,
        /// [a, b, c, d] gives a list [a, b], then c, then d.
        /// </summary>
        private static AveMessageNode GetNetworkExportToDateSheetRequesArgumentsNode()
        {
            // With fewer than two entries, this Arguments node is returned with no children.
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);

            AveMessageNode objAgentIDNode = new AveMessageNode(RequestConst.ARGUMENT)
                .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);

            // This is the same as Count >= 2. With exactly two entries, the loop adds nothing and
            // an empty list is still sent before the two values.
            if (WebPartUtility.m_AgentId.Count - 2 >= 0)
            {
                // The loop stops before the last two entries, which are sent separately below.
                for (int i = 0; i < WebPartUtility.m_AgentId.Count - 2; i++)
                {
                    objAgentIDNode.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                        .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                        .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[i]));
                }
                argumentsNode.AddSubNode(objAgentIDNode);

                // The second-to-last entry and the last entry are added as two more string-typed
                // arguments after the list, in that order.
                argumentsNode.AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                    .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                    .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[WebPartUtility.m_AgentId.Count - 2]))

                    .AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                    .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                    .AddAttribute(RequestConst.VALUE, WebPartUtility.m_AgentId[WebPartUtility.m_AgentId.Count - 1]));
            }

            // The node order (list, then the two trailing values) is the positional order the
            // receiving method gets.
            return argumentsNode;
        }

        /// <summary>
        /// Sends the search usage DTO as a single argument, together with the session id. The class
        /// name is used without a prefix. A null requestDto makes the argument builder throw; that
        /// error is logged under "WebpartUtility000006" and the empty string is returned.
        /// </summary>
        internal static string GetSearchUsageAspectRequestMessage(string className, string methodName, string sessionId,SearchUsageRequestDto requestDto)
        {
            string requestMessage = string.Empty;

            try
            {
                // Same request-node attributes as the time request below. Only the argument
                // subtree differs.
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                    .AddSubNode(
                        new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                            .AddAttribute(RequestConst.CLASS_NAME, className)
                            .AddAttribute(RequestConst.METHOD_NAME, methodName)
                            .AddAttribute(RequestConst.SESSION_ID, sessionId)
                            .AddSubNode(GetSearchUsageRequestArgumentsNode(requestDto))).ToString();
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000006",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// Flattens a SearchUsageRequestDto into one DTO-typed argument with one RemotingDto per
        /// field. Numeric fields are sent as their ToString text, typed int. Filtered is sent
        /// through bool ToString, which gives "True" or "False". The scope list comes from
        /// GetListNode.
        /// </summary>
        private static AveMessageNode GetSearchUsageRequestArgumentsNode(SearchUsageRequestDto requestDto)
        {
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS)
                .AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                                .AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.SearchUsageRequestDto")
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "agentId")
                                                .AddAttribute(RequestConst.VALUE, requestDto.AgentId)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME,"searchAspect")
                                                .AddAttribute(RequestConst.VALUE, requestDto.SearchAspect.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "from")
                                                .AddAttribute(RequestConst.VALUE, requestDto.From)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "to")
                                                .AddAttribute(RequestConst.VALUE, requestDto.To)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "sortBy")
                                                .AddAttribute(RequestConst.VALUE, requestDto.SortBy.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "showTop")
                                                .AddAttribute(RequestConst.VALUE, requestDto.ShowTop.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                            .AddAttribute(RequestConst.NAME, "searchScopeTop")
                                            .AddAttribute(RequestConst.VALUE, requestDto.SearchScopeTop.ToString())
                                            .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                            .AddAttribute(RequestConst.NAME, "filtered")
                                            .AddAttribute(RequestConst.VALUE, requestDto.Filtered.ToString())
                                            .AddAttribute(RequestConst.TYPE, "boolean"))
                                .AddSubNode(GetListNode(requestDto.SearchScopes, "searchScopes"))
                            );

            // Fields appear in a fixed order: agentId, searchAspect, from, to, sortBy, showTop,
            // searchScopeTop, filtered, then searchScopes.
            return argumentsNode;
        }

        /// <summary>
        /// Identical to the aspect request except for its argument builder, which appends two more
        /// arguments after the DTO.
        /// </summary>
        internal static string GetSearchUsageTimeRequestMessage(string className, string methodName, string sessionId, SearchUsageRequestDto requestDto)
        {
            string requestMessage = string.Empty;

            try
            {
                requestMessage = new AveMessageNode(RequestConst.REQUEST)
                    .AddSubNode(
                        new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                            .AddAttribute(RequestConst.CLASS_NAME, className)
                            .AddAttribute(RequestConst.METHOD_NAME, methodName)
                            .AddAttribute(RequestConst.SESSION_ID, sessionId)
                            .AddSubNode(GetSearchUsageTimeRequestArgumentsNode(requestDto))).ToString();
            }
            catch (Exception ex)
            {
                // Uses the same message code as the aspect and crawling-speed builders. The log
                // entry is told apart by the class and method names passed with it.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000006",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// The first argument matches GetSearchUsageRequestArgumentsNode field for field. Any
        /// change to the DTO layout has to be made in both builders.
        /// </summary>
        private static AveMessageNode GetSearchUsageTimeRequestArgumentsNode(SearchUsageRequestDto requestDto)
        {
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS)
                .AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                                .AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.SearchUsageRequestDto")
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "agentId")
                                                .AddAttribute(RequestConst.VALUE, requestDto.AgentId)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "searchAspect")
                                                .AddAttribute(RequestConst.VALUE, requestDto.SearchAspect.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "from")
                                                .AddAttribute(RequestConst.VALUE, requestDto.From)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "to")
                                                .AddAttribute(RequestConst.VALUE, requestDto.To)
                                                .AddAttribute(RequestConst.TYPE, "String"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "sortBy")
                                                .AddAttribute(RequestConst.VALUE, requestDto.SortBy.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                                .AddAttribute(RequestConst.NAME, "showTop")
                                                .AddAttribute(RequestConst.VALUE, requestDto.ShowTop.ToString())
                                                .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                            .AddAttribute(RequestConst.NAME, "searchScopeTop")
                                            .AddAttribute(RequestConst.VALUE, requestDto.SearchScopeTop.ToString())
                                            .AddAttribute(RequestConst.TYPE, "int"))
                                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                            .AddAttribute(RequestConst.NAME, "filtered")
                                            .AddAttribute(RequestConst.VALUE, requestDto.Filtered.ToString())
                                            .AddAttribute(RequestConst.TYPE, "boolean"))
                                .AddSubNode(GetListNode(requestDto.SearchScopes, "searchScopes")))
                 .AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                                .AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE)
                                .AddAttribute(RequestConst.VALUE, string.Empty))
                 .AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                                .AddAttribute(RequestConst.NAME, "webpart")
                                .AddAttribute(RequestConst.VALUE, "True")
                                .AddAttribute(RequestConst.TYPE, "boolean"));
            // The result has three arguments in order: the DTO, an empty string argument, and a
            // boolean argument named "webpart" with the fixed value "True".
            return argumentsNode;
        }

        /// <summary>
        /// Builds a named, list-typed RemotingDto with one String element per entry, in list order.
        /// </summary>
        private static AveMessageNode GetListNode(List<string> stringList, string argumentName)
        {
            AveMessageNode Node = new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                .AddAttribute(RequestConst.NAME, argumentName)
                .AddAttribute(RequestConst.TYPE, RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);
            // A null list is treated like an empty one: the named list node is still returned,
            // just with no elements.
            if (stringList != null)
                foreach (string s in stringList)
                {
                    Node.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.TYPE, "String")
                            .AddAttribute(RequestConst.VALUE, s));
                }
            // The caller attaches this node as one field of its DTO argument.
            return Node;
        }

        /// <summary>
        /// Builds the site usage request with the session id. A null requestParamdto sends only
        /// class, method and session id, and any other value adds the arguments built from it.
        /// Failures are logged under "WebpartUtility000006" and the empty string is returned.
        /// </summary>
        internal static string GetSiteUsageDataListMessage(RequestType type, string className, string methodName,SystemSiteUsageRequestParaDto requestParamdto,string sessionID)
        {
            string requestMessage = string.Empty;

            try
            {
                // The null check sits here because the argument builder reads requestParamdto
                // fields without checking for null.
                if (requestParamdto == null)
                {
                    requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME, className)
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddAttribute(RequestConst.SESSION_ID, sessionID)).ToString();
                }
                else
                {
                    // methodName is passed on as well, since the argument builder uses it to
                    // decide whether to add the farm-and-user argument.
                    requestMessage = new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                            new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                                .AddAttribute(RequestConst.CLASS_NAME, className)
                                .AddAttribute(RequestConst.METHOD_NAME, methodName)
                                .AddAttribute(RequestConst.SESSION_ID, sessionID)
                                .AddSubNode(GetSystemSiteUsageRequestArgumentsNode(requestParamdto, methodName))).ToString();
                }
                
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000006",
                    ex.ToString(), className, methodName);
            }
            return requestMessage;
        }

        /// <summary>
        /// Builds up to three arguments in this order: an optional isExportReportLocally boolean,
        /// the site usage DTO, and the farm-and-user argument. The last is only added for the
        /// "getSiteUsageData" method. If any field that has ToString called on it is null, the
        /// exception propagates to the caller's catch.
        /// </summary>
        private static AveMessageNode GetSystemSiteUsageRequestArgumentsNode(SystemSiteUsageRequestParaDto requestParamdto, string methodName)
        {
            // Built on every call but attached only at the end, and only for one method name.
            AveMessageNode farmNameNode = new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartFarmAndUserInfoDto");

            farmNameNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "spLoginUserName")
                .AddAttribute("value", ReportCenterMessage.SPLoginName).AddAttribute("type", "String"));
            farmNameNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName")
            .AddAttribute("value", ReportCenterMessage.FarmName).AddAttribute("type", "String"));
            AveMessageNode argumentsNode = new AveMessageNode(RequestConst.ARGUMENTS);
            // When isExportReportLocally is null, the argument is left out entirely. When present,
            // it comes before the DTO.
            if (requestParamdto.isExportReportLocally != null)
            {
                argumentsNode.AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)

                                   .AddAttribute("name", "isExportReportLocally").AddAttribute("value", requestParamdto.isExportReportLocally.ToString())
                                   .AddAttribute("type", "boolean"));
            }
            // Field values are written with ToString. The wire name "mode" carries userMode, and
            // "userProfileId" carries usernames, so the wire names do not always match the
            // property names.
            AveMessageNode objNode = new AveMessageNode(RequestConst.ARGUMENT)
                .AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.RCWebPartSiteUsageDto")
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitSitesAllTime")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitSitesAllTime.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitSitesRecent")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitSitesRecent.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitPagesAllTime")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitPagesAllTime.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitPagesRecent")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitPagesRecent.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topUsersAllTime")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topUsersAllTime.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topUsersRecent")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topUsersRecent.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitListsAllTime")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitListsAllTime.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitListsRecent")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitListsRecent.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitItemsAllTime")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitItemsAllTime.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "topHitItemsRecent")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.topHitItemsRecent.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "siteUsageType")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.siteUsageType.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "clearSession")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.clearSession.ToString())
                                .AddAttribute(RequestConst.TYPE, "boolean"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "intervalType")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.intervalType.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "intervalValue")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.intervalValue.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "mode")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.userMode.ToString())
                                .AddAttribute(RequestConst.TYPE, "int"))
                .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "userProfileId")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.usernames.ToString())
                                .AddAttribute(RequestConst.TYPE, "String"));

            // Any WebPartMode other than exactly "ONLY_SITE_COLLECTION" sends only a profileId
            // field. The comparison is an exact, case-sensitive string match.
            if (ReportCenterMessage.mServerInfo.WebPartMode != "ONLY_SITE_COLLECTION")
            {
                objNode.AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                                .AddAttribute(RequestConst.NAME, "profileId")
                                .AddAttribute(RequestConst.VALUE, requestParamdto.profileId.ToString())
                                .AddAttribute(RequestConst.TYPE, "String"));
                argumentsNode.AddSubNode(objNode);
            }
            else
            {
                // In site-collection-only mode, the DTO instead identifies its target by agent id,
                // mode, farm name, web application URL and site URL from ReportCenterMessage. The
                // title is always the empty string. The farm name here comes from GetFarmName(),
                // not the FarmName property used for the farm-and-user argument.
                objNode.AddSubNode(
                    new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                        .AddAttribute(RequestConst.NAME, "agentId")
                        .AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.AgentId)
                        .AddAttribute(RequestConst.TYPE, "String"))
                    .AddSubNode(
                        new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, "webPartMode")
                            .AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.WebPartMode)
                            .AddAttribute(RequestConst.TYPE, "String"))
                    .AddSubNode(
                        new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, "farmName")
                            .AddAttribute(RequestConst.VALUE, ReportCenterMessage.GetFarmName())
                            .AddAttribute(RequestConst.TYPE, "String"))
                    .AddSubNode(
                        new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, "webAppFullPath")
                            .AddAttribute(RequestConst.VALUE, ReportCenterMessage.WebAppUrl)
                            .AddAttribute(RequestConst.TYPE, "String"))
                    .AddSubNode(
                        new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, "fullpath")
                            .AddAttribute(RequestConst.VALUE, ReportCenterMessage.SiteUrl)
                            .AddAttribute(RequestConst.TYPE, "String"))
                    .AddSubNode(
                        new AveMessageNode(RequestConst.REMOTING_DTO_NAME)
                            .AddAttribute(RequestConst.NAME, "title")
                            .AddAttribute(RequestConst.VALUE, "")
                            .AddAttribute(RequestConst.TYPE, "String"));
                // Both branches attach the DTO, so it always follows the optional export flag.
                argumentsNode.AddSubNode(objNode);
            }

            // The method name is matched exactly, so the farm-and-user argument goes last only for
            // "getSiteUsageData".
            if (methodName == "getSiteUsageData")
            {
                argumentsNode.AddSubNode(farmNameNode);
            }

            // The completed Arguments node is returned for the caller to attach under the request
            // node.
            return argumentsNode;
        }
    }
}
