/*
 * Keeps one private dictionary from a string key to a list of strings; the field is not
 * initialized here, so it stays null until assigned.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using System.Web;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class ExistFoldersInSpecifiedList
    {
        private Dictionary<string, List<string>> mExistListFolders;

    }
}
