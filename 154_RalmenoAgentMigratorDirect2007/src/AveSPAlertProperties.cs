/*
 * Declares three alert kinds and a plain data holder that keeps integer fields such as NotifyFreq
 * and EventType next to SPAlertFrequency, SPEventType and SPUser fields.
 */
using System;
using Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
    public enum AveSPAlertType
    {
        ListAlert,
	    ItemAlert,
		MyAlert
    }

    public class AveSPAlertProperties
    {
        public int NotifyFreq;
        public int EventType;
        public int UserId;
        public string UserEmail;
        /// <summary>
        /// A Guid field that is never set holds Guid.Empty.
        /// </summary>
        public System.Guid NewAlertId;
        public  SPAlertFrequency SPFrequency ;
        public  SPEventType SPEventType ;
        public  SPUser SPAlertUser ;
    }
}
