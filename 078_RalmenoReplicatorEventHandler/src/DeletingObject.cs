/*
 * Captures a snapshot of a SharePoint site collection, web, list, folder or item while its
 * deleting or moving event runs. Each constructor takes one kind of event properties and records
 * the time, a DeletingType, a name and an ID, plus whichever context object fits the case (web
 * application, site, web or list) and, for items and folders, the URL. Item events are split three
 * ways: no list item means a list, a folder means a folder, and anything else is a document or
 * plain list item. Folders and items also get TpGUID, read from the "ows_GUID" field or, when that
 * lookup throws, from MessageBuilder.GetItemTP_GUID using the content database connection.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator.EventHandler
{
    internal class DeletingObject
    {
        public SPWebApplication WebApp;
        public SPSite Site;
        public SPWeb Web;
        public SPList List;
        public string Url;
        public DateTime OccurTime;
        public string IsHiddenList;
        public string Name;
        public string ID;
        public List<string> ViewUrls;
        public SharePointType DeletingType;
        /// <summary>
        /// Stays empty unless the folder or item path fills it.
        /// </summary>
        public string TpGUID = string.Empty;

        public DeletingObject(SPWebEventProperties webEvent)
        {
            this.OccurTime = DateTime.Now;
            // Only these three event types set any fields beyond OccurTime; any other type leaves
            // Name and ID null and DeletingType at its default.
            switch (webEvent.EventType)
            {
                case SPEventReceiverType.WebDeleting:
                case SPEventReceiverType.WebMoving:
                    this.Site = webEvent.Web.Site;
                    this.Name = webEvent.Web.Name;
                    this.ID = webEvent.Web.ID.ToString();
                    this.DeletingType = SharePointType.Web;
                    break;
                case SPEventReceiverType.SiteDeleting:
                    this.WebApp = webEvent.Web.Site.WebApplication;
                    // A site collection is named by its server-relative URL, for example
                    // "/sites/team", rather than by a title.
                    this.Name = webEvent.Web.Site.ServerRelativeUrl;
                    this.ID = webEvent.Web.Site.ID.ToString();
                    this.DeletingType = SharePointType.Site;
                    break;
            }
        }
        public DeletingObject(SPListEventProperties listEvent)
        {
            this.OccurTime = DateTime.Now;
            this.DeletingType = SharePointType.List;
            // Name and ID come from the event's field, and that field's internal name is then used
            // to collect the list's view URLs into ViewUrls.
            this.Name = listEvent.Field.InternalName;
            this.ID = listEvent.Field.Id.ToString();
            this.Web = listEvent.Web; 
            MessageBuilder.GetAllChangedViewUrls(out this.ViewUrls, this.Name, listEvent.List.Views);
        }
        public DeletingObject(SPItemEventProperties itemEvent)
        {
            this.OccurTime = DateTime.Now;
            // No list item means the list itself is the target, so it is looked up by ListId and
            // its Hidden flag is stored as the string "True" or "False".
            if (itemEvent.ListItem == null)
            {
                this.DeletingType = SharePointType.List;
                this.Web=itemEvent.OpenWeb();
                this.Name=this.Web.Lists[itemEvent.ListId].Title;
                this.ID=this.Web.Lists[itemEvent.ListId].ID.ToString();
                this.IsHiddenList=this.Web.Lists[itemEvent.ListId].Hidden.ToString();
            }
            else
            {
                if (itemEvent.ListItem.Folder != null)
                {
                    try
                    {
                        // Indexing a field the item lacks throws ArgumentException, which triggers
                        // the database lookup through an SPSite opened by SiteId and disposed
                        // right after.
                        this.TpGUID=itemEvent.ListItem["ows_GUID"].ToString();
                    }
                    catch (ArgumentException)
                    {
                        using (SPSite s = new SPSite(itemEvent.SiteId))
                        {
                            this.TpGUID = MessageBuilder.GetItemTP_GUID(itemEvent.ListItem, s.ContentDatabase.DatabaseConnectionString, s.ID);
                        }
                    }
                    this.DeletingType = SharePointType.Folder;
                    this.Name = itemEvent.ListItem.Name;
                    this.ID = itemEvent.ListItem.Folder.UniqueId.ToString();
                    // Only the list reference is kept; the web it came from is disposed when the
                    // block ends.
                    using (SPWeb web = itemEvent.OpenWeb())
                    {
                        this.List = web.Lists[itemEvent.ListId];
                    }
                    this.Url = itemEvent.ListItem.Url;
                }
                else
                {
                    this.ID = itemEvent.ListItem.UniqueId.ToString();
                                            
                    try
                    {
                        this.TpGUID = itemEvent.ListItem["ows_GUID"].ToString();
                    }
                    catch (ArgumentException)
                    {

                        using (SPSite s = new SPSite(itemEvent.SiteId))
                        {
                            this.TpGUID = MessageBuilder.GetItemTP_GUID(itemEvent.ListItem, s.ContentDatabase.DatabaseConnectionString, s.ID);
                        }
                    }
                    // An item with a file is named by its file name; a plain list item has no such
                    // name, so its TpGUID doubles as Name.
                    if (itemEvent.ListItem.File != null)
                    {
                        this.Name = itemEvent.ListItem.Name;
                        this.DeletingType = SharePointType.DocumentItem;
                    }
                    else
                    {
                        this.Name = TpGUID;
                        this.DeletingType = SharePointType.ListItem;
                    }
                    using (SPWeb web = itemEvent.OpenWeb())
                    {
                        this.List = web.Lists[itemEvent.ListId];
                    }
                    this.Url = itemEvent.ListItem.Url;
                }
            }
        }
    }
}
