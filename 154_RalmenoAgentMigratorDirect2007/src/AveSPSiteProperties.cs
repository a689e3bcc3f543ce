/*
 * Internal data holder for site-level settings, every field prefixed LM: owner and secondary
 * contact details, quotas, timestamps, title, template, language and a hashtable of event lists.
 */
using System;
using System.Collections;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPSiteProperties
	{
		public string LMSiteURL;
		public Guid LMSiteID;
		public string LMSiteOwnerName;
		public string LMSiteOwnerTitle;
		public string LMSiteOwnerEmail;
		public string LMSiteSecondaryContact;
		public string LMSiteSecondaryTitle;
		public string LMSiteSecondaryEmail;
		public string LMCommandText;
		public DateTime LMModifyTime;
		public DateTime LMTimeCreated;
		/// <summary>
		/// LMQuotaTemplateID and LMProvisionConfig are 16-bit shorts with a maximum of 32,767,
		/// while the disk quota and warning are 64-bit longs.
		/// </summary>
		public short LMQuotaTemplateID;
		public long LMDiskQuota;
		public int LMUserQuota;
		public long LMDiskWarning;
		public bool LMEmailEnabled;
		public string LMTitle;
		public string LMDescription;
		public int LMWebTemplate;
		public short LMProvisionConfig;
		public int LMLanguage;
		public Hashtable LMEventLists;
	}
}
