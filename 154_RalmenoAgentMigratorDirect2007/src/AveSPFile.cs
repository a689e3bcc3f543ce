/*
 * AveSPItem subclass that holds separate source and destination file property sets, references to
 * the SharePoint site, web, list, folder and file, the list's base template type and two
 * hashtables.
 */
using Ralmeno.Common;
using System.Collections;
using System.Web.UI;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;

namespace Ralmeno.AgentMigratorDirect2007
{
    public class AveSPFile: AveSPItem
	{
        AveSPFileProperties mSrcProperties;
		AveSPFileProperties mDstProperties;
		
		SPSite mSite;
		SPWeb mWeb;
		SPList mList;
		SPListTemplateType mListBaseTemplate;
		SPFolder mFolder;
		SPFile mFile;

		Hashtable mDocItemData;
		Hashtable mAspxPageFilter;

	}
}
