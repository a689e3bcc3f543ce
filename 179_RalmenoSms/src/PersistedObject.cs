/*
 * Base type holding a format version, type name, raw properties XML and a list of upgraded
 * properties.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace Ralmeno.Sms
{
    public class PersistedObject
	{
		public long FormatVersion;

		public string Type;

		public string RawPropertiesXml;

		public List<Property> UpgradedPersistedProperties;
	}
}
