/*
 * Internal processor whose per-instance state is a set of mapping hashtables, an ArrayList of
 * field structs, scope and source list title strings, and a needGetStructs flag that is true in
 * every new instance.
 */
using System.Collections;
using Ralmeno.Common;
using System.Data.Common;
using System.Xml.XPath;
using Microsoft.SharePoint;
using System.Data.OleDb;
#pragma warning disable 219

namespace Ralmeno.AgentMigratorDirect2007
{
	class AveSPFieldMappingProcessor
	{
		private Hashtable mConfigMappingFields;
		private ArrayList mConfigFieldStructs;
		private Hashtable mValueMappings;
		private Hashtable mFieldValueMapping;
	    string scope;
		string srcListTitle;
		bool needGetStructs=true;
	}
}
