/*
 * Item base class derived from AveSPObject; its protected fields are visible to subclasses such as
 * AveSPFile.
 */
using System;
using System.Collections;
using Microsoft.SharePoint;

namespace Ralmeno.AgentMigratorDirect2007
{
    public class AveSPItem: AveSPObject
	{
		protected Hashtable ItemSQLFields;
		protected Hashtable ItemMetaData;
		protected bool IsListItem;
		protected DateTime ModifiedTime;
		protected int docVersion;
		protected int vUIVersionInSP03;
	}
}
