/*
 * Plain data holder for one web's settings: identity, authorship, security, appearance, template,
 * regional, access-request and email values.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPWebProperties
	{
		public bool HasUniquePerm;
		public string Author;
		public string Title;		
		public DateTime TimeCreated;	
		public string Description;
		/// <summary>
		/// ACL and MetaInfo are raw byte arrays and stay null until assigned.
		/// </summary>
		public byte[] ACL;
		public int AnonymousPermMask;
		public byte[] MetaInfo;
		public string DefTheme;
		public string AlternateCSSUrl;
		public string CustomJSUrl;
		public int WebTemplate;
		public int Language;
		public int Locale;
		/// <summary>
		/// TimeZone, CalendarType and ProvisionConfig are 16-bit shorts, unlike the int Language
		/// and Locale fields.
		/// </summary>
		public short TimeZone;
		public bool Time24;
		public short CalendarType;
		public short ProvisionConfig;
		public string RequestAccessEmail;
		public bool EmailEnabled;
		public Guid WebID;
		public string WebUrl;
		public string PermissonXML;
	}
}
