/*
 * Message carrying a job's list of FallbackItem entries, plus the request text, agent and error,
 * and inheriting the session and sender fields from HAMessage.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class FallbackMessage:HAMessage
    {
        public List<FallbackItem> mItems;
        public string mJobId;
        public string mErrorMessage;
        public string mFallbackRequest;
        public SPAgentInfo mAgentInfo;
    }
}
