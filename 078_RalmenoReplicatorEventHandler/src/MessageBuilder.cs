/*
 * Builds XML event messages that describe SharePoint item, folder, list-field and web changes, and
 * places them on the shared MessageControl.MsgQueue. Each Process method resets mLevel, creates
 * the root Event element, then appends one Item child per level of the path: web application,
 * site, web, list, folders and finally the item or view, each tagged with the running mLevel.
 * "Ing" events store a DeletingObject snapshot in the static mBeforeDelete dictionary. The later
 * deleted or moved event rebuilds its path from that snapshot, because the object can no longer be
 * read. PutMessage filters each finished message through CheckTrashMessage and caps the queue
 * length.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint;
using System.Xml;

using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;
using System.Threading;
using System.Data;

namespace Ralmeno.Replicator.EventHandler
{
    public class MessageBuilder
    {
        /// <summary>
        /// Returned by GetItemTP_GUID in place of a GUID when the database lookup fails for an item
        /// in a survey list, so the message carries this marker in its tpGuid attribute.
        /// </summary>
        public const string SurveyItem = "NeedFindTpGuidForSurveyItem";

        /// <summary>
        /// Shared by every instance and guarded by locking on the dictionary itself. Keys are list
        /// id plus item id for items, list id plus field name for fields, and web id for webs. The
        /// Process*IngEvent methods create it lazily, and readers return early while it is still
        /// null.
        /// </summary>
        private static Dictionary<string, DeletingObject> mBeforeDelete;

        /// <summary>
        /// Set by BuildNormalItemEvent and BuildNullItemEvent from the site being processed, then
        /// read by BuildItemNode when the item GUID has to be fetched from the content database.
        /// </summary>
        private string mDBConStr = string.Empty;
        private Guid mSiteId = Guid.Empty;
        /// <summary>
        /// The level of current add node
        /// </summary>
        private int mLevel;

        #region Event summary

        /// <summary>
        /// Gets the event summary.
        /// </summary>
        /// <param name="eventXml">The event XML.</param>
        /// <returns></returns>
        private string GetEventSummary(string eventXml)
        {
            // Turns a finished message into one log line by reading the root attributes and
            // joining the displayName of the Item children into a path.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(eventXml);

            XmlElement eventElement = doc.DocumentElement;
            string eventType = eventElement.GetAttribute("operationType");
            string username = eventElement.GetAttribute("UserDisplayName");
            string userloginname = eventElement.GetAttribute("UserLoginName");

            StringBuilder fullPath = new StringBuilder();
            //get all the traversal name of each level below the WebApp
            //ex, Site/Web1/Web2/ListName/Folder0/Folder1/FolderN or ItemName
            foreach (XmlElement itemElement in eventElement.ChildNodes)
            {
                // Children with type 2 are left out of the path. Type 100 is appended bare and
                // every other type gets a leading "/". For example, children typed 100 "A", 2 "B"
                // and 7 "C" give "A/C".
                if (!itemElement.GetAttribute("type").Equals("2", StringComparison.OrdinalIgnoreCase))
                {
                    if (itemElement.GetAttribute("type").Equals("100", StringComparison.OrdinalIgnoreCase))
                    {
                        fullPath.Append(itemElement.GetAttribute("displayName"));
                    }
                    else
                    {
                        fullPath.Append(@"/");
                        fullPath.Append(itemElement.GetAttribute("displayName"));
                    }
                }
            }
            // PutMessage logs this text at Info level before enqueuing.
            return string.Format("Event Details  OperationType: {0} ,UserDisplayName: {1}, UserLoginName: {2} FullPath: {3}", eventType, username, userloginname, fullPath.ToString());
        }
        #endregion

        /// <summary>
        /// Users the name info.
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        /// <param name="UserDisplayName">Display name of the user.</param>
        /// <param name="UserLoginName">Name of the user login.</param>
        public void AppendUserNameInfo(XmlDocument xDoc, string UserDisplayName, string UserLoginName)
        {
            // Writes to the root Event element. Callers run this last, just before PutMessage, so
            // that the summary and the receiver both see the user who raised the event.
            xDoc.DocumentElement.SetAttribute("UserDisplayName", UserDisplayName);
            xDoc.DocumentElement.SetAttribute("UserLoginName", UserLoginName);
        }

        /// <summary>
        /// Checks the trash message.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <returns></returns>
        private bool CheckTrashMessage(string msg)
        {
            // Returns true when the message should go on. WebDeleted and WebMoved always pass, and
            // other operations pass only while EventConfig.IsInValidProcess is true.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(msg);
                // A missing operationType attribute makes Attributes[...] null, and the resulting
                // exception lands in the catch below.
                string eventType = doc.DocumentElement.Attributes["operationType"].Value;
                if (string.Equals(eventType, "WebDeleted", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(eventType, "WebMoved", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else
                {
                    if (!EventConfig.IsInValidProcess)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                EventTracer.Debug("CheckTrashMessage error" + e.ToString());
                // A message that cannot be parsed is treated as accepted, so the method returns
                // true.
                return true;
            }
        }

        /// <summary>
        /// Puts the message.
        /// </summary>
        /// <param name="Message">The message.</param>
        public void PutMessage(string Message)
        {
            // There are three outcomes: rejected by CheckTrashMessage, accepted while
            // MessageControl.Instance is null (dropped silently), or accepted and enqueued.
            if (CheckTrashMessage(Message))
            {
                if (MessageControl.Instance == null)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            EventTracer.Info(GetEventSummary(Message));
            EventTracer.Debug("Message is being put in queue:" + Message);
            // The lock serializes writers on the shared linked list, because many event receiver
            // calls can reach here at the same time.
            lock (MessageControl.MsgQueue)
            {
                // Once 10240 messages are waiting, each new message is dropped and the older
                // queued ones are kept. AddLast keeps arrival order at the tail.
                if (MessageControl.MsgQueue.Count < 10240)
                {
                    MessageControl.MsgQueue.AddLast(Message);
                }
                else
                {
                    EventTracer.Warning("Message Queue has reach 10240, discard this message");
                }
            }
        }

        #region document event
        /// <summary>
        /// Processes the item event.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="operationType">Type of the operation.</param>
        public void ProcessItemEvent(SPItemEventProperties property, SPEventReceiverType operationType)
        {
            EventTracer.IndetifyFirstFunction();

            EventTracer.EnterFunction("ProcessItemEvent");

            // Ordinary item events are never marked as fake.
            this.BuildNormalItemEvent(property, operationType, false);

            EventTracer.LeaveFunction("ProcessItemEvent");
        }

        /// <summary>
        /// Processes the file move event.
        /// </summary>
        /// <param name="property">The property.</param>
        public void ProcessFileMoveEvent(SPItemEventProperties property, SPEventReceiverType operationType)
        {
            EventTracer.IndetifyFirstFunction();

            EventTracer.EnterFunction("ProcessFileMoveEvent");

            // Any other receiver type reaching this method is ignored.
            if (operationType != SPEventReceiverType.ItemFileMoved && operationType != SPEventReceiverType.ItemFileMoving)
            {
                return;
            }

            if (property.ListItem == null)
            {
                return;
            }

            // Only non-folder items take the split path. Folder moves are handled like any other
            // item event.
            if (property.ListItem.Folder == null)
            {

                if (operationType == SPEventReceiverType.ItemFileMoving)
                {
                    // Before the move, only a snapshot of the item at its old location is stored,
                    // keyed by list id and item id.
                    this.ProcessItemIngEvent(property, operationType);
                }
                else
                {

                    EventTracer.Debug("operation is ItemFileMoved,will add a fake deleted event.");

                    // After the move, two fake messages are sent in this order. The deleted
                    // message is built from the stored snapshot of the old location, and the
                    // updated message is built from the item at its new location.
                    this.BuildDeletedItemEvent(property, SPEventReceiverType.ItemDeleted, true);
                    this.BuildNormalItemEvent(property, SPEventReceiverType.ItemUpdated, true);

                }
            }
            else
            {
                this.ProcessItemEvent(property, operationType);
            }

            EventTracer.LeaveFunction("ProcessFileMoveEvent");
        }
        #endregion

        #region List event
        /// <summary>
        /// Processes the list event.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="operationType">Type of the operation.</param>
        public void ProcessListEvent(SPListEventProperties property, SPEventReceiverType operationType)
        {
            EventTracer.IndetifyFirstFunction();

            EventTracer.EnterFunction("ProcessListEvent");
            //for the purpose for re constructing url
            mLevel = 0;

            // FieldName is what ties this event to the snapshot kept by ProcessListIngEvent, so an
            // event without one cannot be handled.
            SPList changedList = property.List;
            string changedFieldName = property.FieldName;

            //in some case we are unable to get the correct field id
            if (string.IsNullOrEmpty(changedFieldName))
            {
                EventTracer.Warning("Can not got the valid field id");
                return;
            }

            SPWeb changedWeb = property.Web;

            SPSite site = changedWeb.Site;

            SPWebApplication application = site.WebApplication;

            //create a xmldocument to hold basic node
            XmlDocument doc = new XmlDocument();


            // Only list events pass the real list base type. Every other root node gets
            // "UnInterested" through the shorter overload.
            BuildRootEventNode(operationType.ToString(), DateTime.UtcNow.Ticks.ToString(), doc, false, changedList.BaseType.ToString());

            BuildWebAppNode(application, doc);

            BuildSiteNode(site, doc);

            BuildWebNode(changedWeb, doc);

            this.BuildListNode(changedList, doc);



            //The first list event handling will delete the field
            //We can not get the correct change field view url
            //so we have to store the view url in the first list event 
            //for below dealing
            List<string> allChangedViewUrls;
            string fieldId;
            //Get the list view(the changed field are in this list view)
            try
            {
                SPField changedField = property.Field;
                // This collects the server-relative URLs of every view that shows the changed
                // field. Reading property.Field or the views can throw once the field is gone,
                // which sends control to the catch.
                MessageBuilder.GetAllChangedViewUrls(out allChangedViewUrls, changedFieldName, changedList.Views);
            }
            catch
            {

                // The key must match ProcessListIngEvent exactly: the list id string directly
                // followed by the field name. The entry is only read here, not removed, and ages
                // out through RemoveTimeOutDeletingObject.
                fieldId = property.ListId.ToString() + property.FieldName;
                DeletingObject deletingObject = null;
                if (mBeforeDelete != null)
                {
                    lock (mBeforeDelete)
                    {
                        mBeforeDelete.TryGetValue(fieldId, out deletingObject);
                    }
                }
                if (deletingObject != null)
                {
                    allChangedViewUrls = deletingObject.ViewUrls;
                }
                else
                {
                    EventTracer.Error("Can not find the deleting with the field " + property.FieldName);
                    return;
                }
            }

            //The level come from this::BuildListNode,all subsequence level will
            //base this value
            int baseLevel = mLevel;

            // One message is sent per affected view. Each one is a fresh copy of the shared path
            // down to the list, so view nodes from earlier iterations do not pile up. mLevel is
            // reset so every copy numbers its folders from the list level.
            if (allChangedViewUrls.Count > 0)
            {
                foreach (string viewUrl in allChangedViewUrls)
                {
                    mLevel = baseLevel;
                    XmlDocument cloneDoc = new XmlDocument();
                    cloneDoc.LoadXml(doc.OuterXml);

                    this.BuildListViewEvent(changedWeb, changedList, viewUrl, cloneDoc);
                    AppendUserNameInfo(cloneDoc, property.UserDisplayName, property.UserLoginName);
                    PutMessage(cloneDoc.OuterXml);
                }
            }
            else
            {
                // With no view showing the field, a single message is sent that carries only the
                // path down to the list.
                AppendUserNameInfo(doc, property.UserDisplayName, property.UserLoginName);
                PutMessage(doc.OuterXml);
            }

            changedWeb.Dispose();

            site.Dispose();

            EventTracer.LeaveFunction("ProcessListEvent");
        }


        #endregion

        #region Web event
        /// <summary>
        /// Processes the web event.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="operationType">Type of the operation.</param>
        public void ProcessWebEvent(SPWebEventProperties property, SPEventReceiverType operationType)
        {
            //for the purpose for re constructing url
            mLevel = 0;

            // The web object is read first. When it is null, the web no longer exists and no
            // message is built.
            SPWeb changedWeb = property.Web;

            //Web has been deleted
            if (changedWeb == null)
            {
                if (mBeforeDelete == null)
                {
                    return;
                }
                lock (mBeforeDelete)
                {
                    // The snapshot stored by ProcessWebIngEvent under this web id is discarded,
                    // and nothing is enqueued.
                    if (mBeforeDelete.ContainsKey(property.WebId.ToString()))
                    {
                        mBeforeDelete.Remove(property.WebId.ToString());
                        return;
                    }
                }
                return;
            }

            SPSite site = changedWeb.Site;

            SPWebApplication application = site.WebApplication;

            //create a xmldocument to hold basic node
            XmlDocument doc = new XmlDocument();

            // Web events stop at the web node, with no list or folder levels below it.
            BuildRootEventNode(operationType.ToString(), DateTime.UtcNow.Ticks.ToString(), doc, false);

            BuildWebAppNode(application, doc);

            BuildSiteNode(site, doc);

            BuildWebNode(changedWeb, doc);

            // Disposal happens before AppendUserNameInfo, which is safe because that call only
            // reads values from property.
            changedWeb.Dispose();

            site.Dispose();
            AppendUserNameInfo(doc, property.UserDisplayName, property.UserLoginName);
            PutMessage(doc.OuterXml);
        }


        public void ProcessWebDelete(SPWebEventProperties property, SPEventReceiverType operationType)
        {
            SPWeb changedWeb = property.Web;
            // When the web is gone, a separate SPSite is opened from SiteId, and only that one is
            // disposed below. Otherwise the site belongs to the web supplied by the event.
            SPSite site = changedWeb != null ? changedWeb.Site : new SPSite(property.SiteId);
            SPWebApplication application = site.WebApplication;
            string time = DateTime.UtcNow.Ticks.ToString();
            XmlDocument doc = new XmlDocument();
            BuildRootEventNode(operationType.ToString(), time, doc, false);
            BuildWebAppNode(application, doc);
            BuildSiteNode(site, doc);
            // The web node is written by hand rather than through BuildWebNode, because the web
            // may no longer be readable. Its level is the literal "3" instead of coming from
            // mLevel.
            XmlElement element = doc.DocumentElement.AppendChild(doc.CreateElement("Item")) as XmlElement;

            element.SetAttribute("type", ((int)SharePointType.Web).ToString());
            element.SetAttribute("level", "3");

            // The URLs, ids, user names and EventTime (equal to the root handleTime) are placed on
            // the web node itself, so the message describes the web without opening it.
            element.SetAttribute("FullUrl", property.FullUrl);
            element.SetAttribute("ServerRelativeUrl", property.ServerRelativeUrl);
            element.SetAttribute("WebId", property.WebId.ToString());
            element.SetAttribute("SiteId", property.SiteId.ToString());
            element.SetAttribute("AppID", application.Id.ToString());

            element.SetAttribute("UserLoginName", property.UserLoginName);
            element.SetAttribute("UserDisplayName", property.UserDisplayName);
            element.SetAttribute("EventTime", time);

            if (operationType == SPEventReceiverType.WebMoved)
            {
                // Only moves carry the new location.
                element.SetAttribute("NewServerRelativeUrl", property.NewServerRelativeUrl);
            }

            if (changedWeb == null)
            {
                site.Dispose();
            }

            PutMessage(doc.OuterXml);
        }

        #endregion

        #region IngEvents Process
        public void ProcessItemIngEvent(SPItemEventProperties property, SPEventReceiverType operationType)
        {
            //for the purpose for re constructing url
            mLevel = 0;

            // Each of the three Ing handlers creates the dictionary on first use, removes
            // snapshots older than two seconds, and then adds its own snapshot.
            if (mBeforeDelete == null)
            {
                mBeforeDelete = new Dictionary<string, DeletingObject>();
            }
            RemoveTimeOutDeletingObject();
            DeletingObject deletingObject = new DeletingObject(property);
            string id;
            // The list id and item id are joined without a separator. BuildDeletedItemEvent
            // rebuilds the same string to find this entry.
            id = property.ListId.ToString() + property.ListItemId.ToString();
            lock (mBeforeDelete)
            {
                // Dictionary.Add throws if the same key is still present, for example when a
                // second Ing event for the same item arrives within the two-second window.
                mBeforeDelete.Add(id, deletingObject);
            }
        }

        public void ProcessListIngEvent(SPListEventProperties property, SPEventReceiverType operationType)
        {
            //for the purpose for re constructing url
            mLevel = 0;

            if (mBeforeDelete == null)
            {
                mBeforeDelete = new Dictionary<string, DeletingObject>();
            }
            RemoveTimeOutDeletingObject();
            string id;
            DeletingObject deletingObject;

            // This is the same key that ProcessListEvent looks up when the changed field can no
            // longer be read.
            id = property.ListId.ToString() + property.FieldName.ToString();
            deletingObject = new DeletingObject(property);

            lock (mBeforeDelete)
            {
                mBeforeDelete.Add(id, deletingObject);
            }
        }

        public void ProcessWebIngEvent(SPWebEventProperties property, SPEventReceiverType operationType)
        {
            //for the purpose for re constructing url
            mLevel = 0;

            if (mBeforeDelete == null)
            {
                mBeforeDelete = new Dictionary<string, DeletingObject>();
            }
            RemoveTimeOutDeletingObject();
            string id;
            DeletingObject deletingObject;

            // ProcessWebEvent removes the entry under this key when the web is found to be gone.
            id = property.WebId.ToString();
            deletingObject = new DeletingObject(property);

            lock (mBeforeDelete)
            {
                mBeforeDelete.Add(id, deletingObject);
            }
        }
        #endregion


        #region Build event
        /// <summary>
        /// Builds the normal item event.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="operationType">Type of the operation.</param>
        public void BuildNormalItemEvent(SPItemEventProperties property, SPEventReceiverType operationType, bool isFake)
        {

            EventTracer.EnterFunction("BuildNormalItemEvent");

            mLevel = 0;


            SPListItem item = property.ListItem;

            SPList changedList = null;


            // A missing item on anything other than ItemAdded means the object is already deleted,
            // so the message is rebuilt from the stored snapshot.
            if (item == null && operationType != SPEventReceiverType.ItemAdded)
            {
                EventTracer.Debug("folder or list or item is be deleted.");
                this.BuildDeletedItemEvent(property, operationType, isFake);
                EventTracer.LeaveFunction("BuildNormalItemEvent");
                return;
            }

            // A missing item on ItemAdded, or an update to a folder outside a discussion board, is
            // described from URLs by BuildNullItemEvent instead of from the item.
            if (item == null || (operationType == SPEventReceiverType.ItemUpdated && item.Folder != null && item.ParentList.BaseTemplate != SPListTemplateType.DiscussionBoard))
            {
                this.BuildNullItemEvent(property, operationType, isFake);
                EventTracer.LeaveFunction("BuildNormalItemEvent");
                return;
            }

            changedList = item.ParentList;
            SPWeb changedWeb = changedList.ParentWeb;

            SPSite site = changedWeb.Site;

            SPWebApplication application = site.WebApplication;

            // These values are saved for BuildItemNode, which falls back to the content database
            // when the item's GUID field cannot be read.
            mDBConStr = site.ContentDatabase.DatabaseConnectionString;

            mSiteId = site.ID;

            //create a xmldocument to hold basic node
            XmlDocument doc = new XmlDocument();

            BuildRootEventNode(operationType.ToString(), DateTime.UtcNow.Ticks.ToString(), doc, isFake);

            BuildWebAppNode(application, doc);

            BuildSiteNode(site, doc);

            BuildWebNode(changedWeb, doc);

            BuildListNode(changedList, doc);

            // A supposedFolderNumber of 0 means the folder walk runs once with no retries.
            BuildFolderNode(changedWeb, item.Url, changedList.RootFolder, doc, 0);

            // When the item is itself a folder, its node already came from the folder walk,
            // because GetFolder on its URL exists. Only non-folder items need their own node.
            if (item.Folder == null)
            {
                BuildItemNode(item, doc);
            }

            if (operationType == SPEventReceiverType.ItemCheckedOut)
            {
                try
                {
                    // The check-out time is written in XML date format on the root. If it cannot
                    // be read, the message is still sent without it.
                    doc.DocumentElement.SetAttribute("checkOutDate", XmlConvert.ToString(item.File.CheckedOutDate));
                }
                catch (Exception)
                {
                    EventTracer.Warning("Get the check out date of file {" + item.Url + "} error.");
                }
            }

            changedWeb.Dispose();

            site.Dispose();

            AppendUserNameInfo(doc, property.UserDisplayName, property.UserLoginName);
            PutMessage(doc.OuterXml);

            EventTracer.LeaveFunction("BuildNormalItemEvent");
        }

        private void BuildDeletedItemEvent(SPItemEventProperties property, SPEventReceiverType operationType, bool isFake)
        {
            mLevel = 0;


            EventTracer.EnterFunction("BuildDeletedItemEvent");

            Object id = property.ListId;

            // This key is rebuilt in the same form ProcessItemIngEvent used: list id followed by
            // item id.
            string beforeDeletedId = id + property.ListItemId.ToString();

            SPWebApplication webapp;
            SPSite site = null;
            SPWeb web = null;

            if (mBeforeDelete == null)
            {
                EventTracer.Debug("Can find deleting value for " + operationType.ToString() + ",this message will not be processed!");
                EventTracer.LeaveFunction("BuildDeletedItemEvent");
                return;
            }

            // The whole message is built while holding the lock. The entry is left in place and
            // expires later through RemoveTimeOutDeletingObject.
            lock (mBeforeDelete)
            {
                if (mBeforeDelete.ContainsKey(beforeDeletedId))
                {
                    XmlDocument doc = new XmlDocument();

                    BuildRootEventNode(operationType.ToString(), DateTime.UtcNow.Ticks.ToString(), doc, isFake);

                    DeletingObject deletingObject = mBeforeDelete[beforeDeletedId];

                    // For items, documents and folders, the path is rebuilt from the snapshot's
                    // list and URL, and the deleted object is then added as one extra node at the
                    // next level.
                    if (deletingObject.DeletingType == SharePointType.ListItem || deletingObject.DeletingType == SharePointType.DocumentItem || deletingObject.DeletingType == SharePointType.Folder)
                    {
                        SPList list = deletingObject.List;

                        web = list.ParentWeb;

                        site = web.Site;

                        webapp = site.WebApplication;

                        BuildWebAppNode(webapp, doc);

                        BuildSiteNode(site, doc);

                        BuildWebNode(web, doc);

                        BuildListNode(list, doc);

                        BuildFolderNode(web, deletingObject.Url, list.RootFolder, doc, 0);

                        if (deletingObject.DeletingType == SharePointType.ListItem || deletingObject.DeletingType == SharePointType.DocumentItem)
                        {
                            mLevel++;
                            BuildSingleNode(deletingObject.Name, deletingObject.TpGUID, deletingObject.ID, ((int)deletingObject.DeletingType).ToString(), doc);
                        }
                        else if (deletingObject.DeletingType == SharePointType.Folder)
                        {
                            mLevel++;
                            BuildSingleNode(deletingObject.Name, deletingObject.TpGUID, deletingObject.ID, ((int)SharePointType.Folder).ToString(), doc);
                        }
                    }
                    else if (deletingObject.DeletingType == SharePointType.List)
                    {
                        // A list snapshot reached through an ItemDeleted operation is rejected.
                        // Other operations get a path down to the web plus a list node rebuilt
                        // from the snapshot.
                        if (operationType == SPEventReceiverType.ItemDeleted)
                        {
                            EventTracer.Warning("Now list does not support deletion.");
                            EventTracer.LeaveFunction("BuildDeletedItemEvent");
                            return;
                        }

                        web = deletingObject.Web;

                        site = web.Site;

                        webapp = site.WebApplication;

                        BuildWebAppNode(webapp, doc);

                        BuildSiteNode(site, doc);

                        BuildWebNode(web, doc);

                        mLevel++;
                        BuildSingleNode(deletingObject.Name, deletingObject.TpGUID, deletingObject.ID, ((int)SharePointType.List).ToString(), doc);
                        // isHiddenList comes from the snapshot, because the list can no longer be
                        // read.
                        doc.DocumentElement.SetAttribute("isHiddenList", deletingObject.IsHiddenList);
                    }
                    if (web != null)
                    {
                        web.Dispose();
                    }

                    if (site != null)
                    {
                        site.Dispose();
                    }
                    AppendUserNameInfo(doc, property.UserDisplayName, property.UserLoginName);
                    // For a snapshot of any other DeletingType, web and site stay null and a
                    // message holding only the root Event element is still enqueued.
                    PutMessage(doc.OuterXml);
                }
                else
                {
                    EventTracer.Debug("Can find deleting value for " + operationType.ToString() + ",this message will not be processed!");
                }
            }
            EventTracer.LeaveFunction("BuildDeletedItemEvent");
        }


        private void BuildNullItemEvent(SPItemEventProperties property, SPEventReceiverType operationType, bool isFake)
        {
            EventTracer.EnterFunction("BuildNullItemEvent");
            mLevel = 0;

            // The web is opened from the event properties, because no list item is available to
            // reach it through.
            SPWeb web = property.OpenWeb();

            SPList list = web.Lists[property.ListId];

            SPSite site = web.Site;

            SPWebApplication application = site.WebApplication;

            mDBConStr = site.ContentDatabase.DatabaseConnectionString;

            mSiteId = site.ID;

            XmlDocument doc = new XmlDocument();

            string itemUrl = property.AfterUrl;

            BuildRootEventNode(operationType.ToString(), DateTime.UtcNow.Ticks.ToString(), doc, isFake);

            BuildWebAppNode(application, doc);

            BuildSiteNode(site, doc);

            BuildWebNode(web, doc);

            BuildListNode(list, doc);
            if (!string.IsNullOrEmpty(itemUrl))
            {
                EventTracer.Debug("BuildNullItemEvent ->itemUrl:" + itemUrl + "\n curlist.RootUrl:" + list.RootFolder.ServerRelativeUrl);

                string realItemUrl = string.Empty;

                // The list root prefix is stripped along with the slash after it. For example,
                // with root "/s/Docs" and AfterUrl "/s/Docs/F1/a.txt", the result is "F1/a.txt",
                // which gives the segments ["F1", "a.txt"].
                if (itemUrl.StartsWith(list.RootFolder.ServerRelativeUrl, StringComparison.OrdinalIgnoreCase))
                {
                    realItemUrl = itemUrl.Substring(list.RootFolder.ServerRelativeUrl.Length + 1);
                }
                else
                {
                    // The fallback strips the web-relative root folder URL instead. For example,
                    // "Docs/F1/a.txt" minus "Docs/" gives the same "F1/a.txt".
                    realItemUrl = itemUrl.Substring(list.RootFolder.Url.Length + 1);
                }

                //split the url by '/' to got the folder list
                string[] allFolders = realItemUrl.Split('/');

                if (operationType == SPEventReceiverType.ItemAdded)
                {
                    // When AfterUrl is not a folder, the last segment is taken to be a file, so
                    // one fewer folder is expected than there are segments.
                    if (!web.GetFolder(property.AfterUrl).Exists)
                    {

                        BuildFolderNode(web, itemUrl, list.RootFolder, doc, allFolders.Length - 1);
                        //It may not find the item,because when copy then list,who found this event
                        // before file has be copyed to list.
                        int findFileTimes = 0;
                        //retry 9 times,each 100ms,maximum 0.9s
                        while (true)
                        {
                            findFileTimes++;
                            SPFile file = web.GetFile(property.AfterUrl);
                            if (file != null && file.Exists)
                            {
                                BuildItemNode(file.Item, doc);
                                break;
                            }
                            else
                            {
                                // The file is looked up at most ten times with nine 100 ms pauses
                                // between attempts. After that, a placeholder document node is
                                // added using the last URL segment as its name, an empty tpGuid
                                // and a new random guid.
                                if (findFileTimes > 9)
                                {
                                    mLevel++;
                                    BuildSingleNode(allFolders[allFolders.Length - 1], string.Empty, Guid.NewGuid().ToString(), ((int)SharePointType.DocumentItem).ToString(), doc);

                                    break;
                                }

                                Thread.Sleep(100);
                            }
                        }
                    }
                    else
                    {
                        //When add a excel att in list DispForm.aspx,it will extract the att excel's
                        //item name as the folder name(when server language and client language are consistent)
                        //The SPFile obj will be null

                        BuildFolderNode(web, itemUrl, list.RootFolder, doc, allFolders.Length);
                    }
                }
                else
                {
                    // Every segment is expected to be a folder here. The expected count only
                    // controls how long BuildFolderNode keeps retrying.
                    BuildFolderNode(web, itemUrl, list.RootFolder, doc, allFolders.Length);
                }
            }

            web.Dispose();

            site.Dispose();

            AppendUserNameInfo(doc, property.UserDisplayName, property.UserLoginName);
            PutMessage(doc.OuterXml);

            EventTracer.LeaveFunction("BuildNullItemEvent");
        }

        private void BuildListViewEvent(SPWeb changedWeb, SPList changedList, string viewUrl, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildListViewEvent");
            // mLevel is saved here and restored at the end, so the folder and view nodes do not
            // change the level the caller continues from.
            int baseLevel = mLevel;

            // Passing -1 means the walk from the view URL up to the list root runs once with no
            // retries.
            BuildFolderNode(changedWeb, viewUrl, changedList.RootFolder, doc, -1);

            SPFile viewFile = changedWeb.GetFile(viewUrl);
            mLevel++;
            // The view's .aspx file is emitted as a document node with an empty tpGuid, identified
            // by the file's UniqueId.
            BuildSingleNode(viewFile.Name, string.Empty, viewFile.UniqueId.ToString(),
                        ((int)SharePointType.DocumentItem).ToString(), doc);
            mLevel = baseLevel;
            EventTracer.LeaveFunction("BuildListViewEvent");
        }

        private void BuildRootEventNode(string operationType, string handleTime, XmlDocument doc, bool isFake)
        {
            this.BuildRootEventNode(operationType, handleTime, doc, isFake, "UnInterested");
        }

        private void BuildRootEventNode(string operationType, string handleTime, XmlDocument doc, bool isFake, string listBaseType)
        {
            // This must be the first node appended, because every later builder adds its Item
            // children to doc.DocumentElement.
            XmlElement element = doc.AppendChild(doc.CreateElement("Event")) as XmlElement;
            element.SetAttribute("operationType", operationType);
            element.SetAttribute("handleTime", handleTime);
            element.SetAttribute("isFakeEvent", isFake.ToString());
            element.SetAttribute("listBaseType", listBaseType);

            // The operation name is compared as text. Both file-move operations get Priority 0 and
            // all others get 1.
            if (operationType.Equals("ItemFileMoving", StringComparison.OrdinalIgnoreCase) ||
                operationType.Equals("ItemFileMoved", StringComparison.OrdinalIgnoreCase))
            {
                element.SetAttribute("Priority", "0");
            }
            else
            {
                element.SetAttribute("Priority", "1");
            }
        }

        private void BuildWebAppNode(SPWebApplication application, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildWebAppNode");
            // After a reset, the web application is level 1, the site 2, the web 3, the list 4,
            // and folders and the item follow from 5 upward.
            mLevel++;

            // The default-zone URL is used as the name, so the same web application is named the
            // same way whatever zone the event came through.
            this.BuildSingleNode(application.GetResponseUri(SPUrlZone.Default).ToString(),
                                string.Empty,
                                application.Id.ToString(),
                                ((int)SharePointType.WebApplication).ToString(),
                                doc);

            EventTracer.LeaveFunction("BuildWebAppNode");
        }

        private void BuildSiteNode(SPSite site, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildSiteNode");
            mLevel++;

            // The site URL is also mapped to the default zone for the same reason.
            this.BuildSingleNode(this.GetDefaultZoneSiteUrl(site),
                                string.Empty,
                                site.ID.ToString(),
                                ((int)SharePointType.Site).ToString(),
                                doc);

            EventTracer.LeaveFunction("BuildSiteNode");
        }

        private void BuildWebNode(SPWeb web, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildWebNode");
            mLevel++;

            if (web.IsRootWeb)
            {
                // A root web is named "." and every other web by its path relative to the site.
                // The web's Language is written as LCD.
                this.BuildSingleNode(@".", string.Empty, web.ID.ToString(), ((int)SharePointType.Web).ToString(), doc, web.Language);
            }
            else
            {
                SPSite parentSite = new SPSite(web.Site.ID);
                try
                {
                    string wCommand = string.Empty;

                    // A trailing slash is added before cutting, so for example site "/s/a" and web
                    // "/s/a/sub/x" give "sub/x", and a root site "/" with web "/team" gives
                    // "team".
                    if (!parentSite.ServerRelativeUrl[parentSite.ServerRelativeUrl.Length - 1].Equals('/'))
                    {
                        wCommand = parentSite.ServerRelativeUrl + "/";
                    }
                    else
                    {
                        wCommand = parentSite.ServerRelativeUrl;
                    }

                    string relativeUrl = web.ServerRelativeUrl.Substring(wCommand.Length);

                    this.BuildSingleNode(relativeUrl, string.Empty, web.ID.ToString(), ((int)SharePointType.Web).ToString(), doc, web.Language);
                }
                finally
                {
                    if (parentSite != null)
                    {
                        parentSite.Dispose();
                    }
                }
            }
            EventTracer.LeaveFunction("BuildWebNode");
        }

        private void BuildListNode(SPList list, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildListNode");
            mLevel++;

            SharePointType listType = SharePointType.List;

            // Document libraries are tagged DocList and every other base type List.
            if (list.BaseType == SPBaseType.DocumentLibrary)
            {
                listType = SharePointType.DocList;
            }

            this.BuildSingleNode(list.Title, string.Empty, list.ID.ToString(), ((int)listType).ToString(), doc);
            // The hidden flag is set on the root Event element, not on the list's Item node.
            doc.DocumentElement.SetAttribute("isHiddenList", list.Hidden.ToString());
            EventTracer.LeaveFunction("BuildListNode");
        }

        private void BuildFolderNode(SPFolder folder, XmlDocument doc)
        {
            mLevel++;

            string tp_guid = string.Empty;

            if (folder.Item != null)
            {
                // A folder with a backing list item takes its GUID from "ows_GUID". A folder
                // without one gets an empty tpGuid.
                tp_guid = folder.Item["ows_GUID"].ToString();
            }

            this.BuildSingleNode(folder.Name, tp_guid, folder.UniqueId.ToString(), ((int)SharePointType.Folder).ToString(), doc);

        }

        //The supposedFolderNumber means the number of folder should be get from url,if it is -1 
        //means do not consider.
        private void BuildFolderNode(SPWeb web, string itemUrl, SPFolder listRootFolder, XmlDocument doc, int supposedFolderNumber)
        {
            EventTracer.EnterFunction("BuildFolderNode");

            // The folders are collected from the deepest one upward, then emitted in reverse so
            // the levels increase from the list root down.
            List<SPFolder> allFolders = new List<SPFolder>();

            int retryTimes = -1;

            do
            {
                allFolders.Clear();

                retryTimes++;
                if (retryTimes > 0)
                {
                    Thread.Sleep(100);
                }

                // GetFolder on a file URL returns a folder that does not exist, so the loop climbs
                // parents until it reaches an existing folder.
                SPFolder tempFolder = web.GetFolder(itemUrl);

                while (tempFolder.Exists != true)
                {
                    tempFolder = tempFolder.ParentFolder;
                }

                // The climb stops at the list root, matched by UniqueId when the root exists or by
                // URL otherwise, or at a folder with an empty name. The root itself is never
                // added.
                if (listRootFolder.Exists)
                {
                    while (tempFolder.UniqueId != listRootFolder.UniqueId && !string.IsNullOrEmpty(tempFolder.Name))
                    {
                        allFolders.Add(tempFolder);
                        tempFolder = tempFolder.ParentFolder;
                    }
                }
                else
                {
                    while (!tempFolder.ServerRelativeUrl.Equals(listRootFolder.ServerRelativeUrl, StringComparison.OrdinalIgnoreCase)
                        && !string.IsNullOrEmpty(tempFolder.Name))
                    {
                        allFolders.Add(tempFolder);
                        tempFolder = tempFolder.ParentFolder;
                    }
                }


            }
            while (allFolders.Count < supposedFolderNumber && retryTimes < 10);

            for (int i = allFolders.Count - 1; i > -1; i--)
            {
                BuildFolderNode(allFolders[i], doc);
            }

            EventTracer.LeaveFunction("BuildFolderNode");
        }

        private void BuildItemNode(SPListItem item, XmlDocument doc)
        {
            EventTracer.EnterFunction("BuildItemNode");

            string tp_guid = string.Empty;
            try
            {
                // The GUID field is read first. If that fails, the content database is queried
                // using mDBConStr and mSiteId.
                tp_guid = item["ows_GUID"].ToString();
            }
            catch (Exception e)
            {
                EventTracer.Warning("Failed to get item [" + item.Url + "] tp_guid by field, will try get it by db.");
                tp_guid = MessageBuilder.GetItemTP_GUID(item, mDBConStr, mSiteId).ToString();
                // The original field-read exception is rethrown only if the database lookup
                // returned an empty string.
                if (string.IsNullOrEmpty(tp_guid))
                {
                    throw e;
                }
            }

            mLevel++;
            // Items with a file become document nodes that carry fileLength. All others become
            // list item nodes.
            if (item.File != null)
            {
                this.BuildSingleNode(item.Name, tp_guid, item.UniqueId.ToString(), ((int)SharePointType.DocumentItem).ToString(),
                    doc, item.File.Length);

            }
            else
            {
                this.BuildSingleNode(item.Name, tp_guid, item.UniqueId.ToString(), ((int)SharePointType.ListItem).ToString(), doc);
            }

            EventTracer.LeaveFunction("BuildItemNode");
        }

        /// <summary>
        /// Gets the item TP_ GUID.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="dbConnectionString">The db connection string.</param>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public static string GetItemTP_GUID(SPListItem item, string dbConnectionString, Guid siteId)
        {
            // Without a connection string, the lookup throws at once instead of querying.
            if (string.IsNullOrEmpty(dbConnectionString))
            {
                EventTracer.Error("Get db connection string error!");
                throw new Exception("Get item tp_guid failed,because db connect string is null!");
            }

            Guid itemUniqueId = Guid.Empty;
            string sqlstr = string.Empty;

            try
            {
                Guid listId = item.ParentList.ID;
                int itemId = item.ID;
                // This parameterized query looks up the item by list, item id and site, plus the
                // delete-transaction condition. The GUID from the first row returned is used.
                sqlstr = @"SELECT tp_guid FROM AllUserData WHERE tp_ListId=@ListId AND tp_ID=@ItemId AND tp_SiteId=@SiteId AND tp_DeleteTransactionId=0x";
                using (SqlConnection sqlConn = new SqlConnection(dbConnectionString))
                {
                    sqlConn.Open();
                    using (SqlCommand sqlCommand = new SqlCommand(sqlstr, sqlConn))
                    {
                        sqlCommand.CommandTimeout = 3600;
                        sqlCommand.Parameters.AddWithValue("@ListId", listId);
                        sqlCommand.Parameters.AddWithValue("@ItemId", itemId);
                        sqlCommand.Parameters.AddWithValue("@SiteId", siteId);
                        using (SqlDataReader theReader = sqlCommand.ExecuteReader())
                        {
                            while (theReader.Read())
                            {
                                itemUniqueId = theReader.GetGuid(0);
                                return itemUniqueId.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in the query leads here. Survey lists get the SurveyItem marker
                // instead of an exception, and every other list logs the SQL and rethrows.
                if (item.ParentList.BaseTemplate == SPListTemplateType.Survey)
                {
                    EventTracer.Warning("Find survey item tp_Guid from DB failed,will try again in listener.");
                    return SurveyItem;
                }
                else
                {
                    EventTracer.Error("Find item [" + item.Url + "] tp_guid from db error:" + e.ToString());
                    EventTracer.Debug("Sqlstr:" + sqlstr);
                    throw e;
                }
            }
            // When no row matches, the string form of Guid.Empty is returned.
            EventTracer.Error("GetItemTP_GUID can not find item [" + item.Url + "] tp_guid from db.");
            return itemUniqueId.ToString();
        }

        private void BuildSingleNode(string displayName, string tpGuid, string guid, string type, XmlDocument doc)
        {
            // Each overload appends a flat Item child under the root and stamps it with the
            // current mLevel. Callers increment mLevel first.
            XmlElement element = doc.DocumentElement.AppendChild(doc.CreateElement("Item")) as XmlElement;


            element.SetAttribute("displayName", displayName);
            element.SetAttribute("tpGuid", tpGuid);
            element.SetAttribute("guid", guid);
            element.SetAttribute("type", type);

            element.SetAttribute("level", mLevel.ToString());
        }

        private void BuildSingleNode(string displayName, string tpGuid, string guid, string type, XmlDocument doc, uint webLCD)
        {
            XmlElement element = doc.DocumentElement.AppendChild(doc.CreateElement("Item")) as XmlElement;

            element.SetAttribute("displayName", displayName);
            element.SetAttribute("tpGuid", tpGuid);
            element.SetAttribute("guid", guid);
            element.SetAttribute("type", type);

            element.SetAttribute("level", mLevel.ToString());
            // This overload also records the web's language identifier.
            element.SetAttribute("LCD", webLCD.ToString());
        }

        private void BuildSingleNode(string displayName, string tpGuid, string guid, string type, XmlDocument doc,
            long fileLength)
        {
            XmlElement element = doc.DocumentElement.AppendChild(doc.CreateElement("Item")) as XmlElement;

            element.SetAttribute("displayName", displayName);
            element.SetAttribute("tpGuid", tpGuid);
            element.SetAttribute("guid", guid);
            element.SetAttribute("type", type);

            element.SetAttribute("level", mLevel.ToString());
            // This overload also records the file size in bytes.
            element.SetAttribute("fileLength", fileLength.ToString());
        }

        #endregion

        /// <summary>
        /// Gets all changed view URLS.
        /// </summary>
        /// <param name="urls">The urls of the views that contain the changed field.</param>
        /// <param name="changedFieldInternalName">Name of the changed field internal.</param>
        /// <param name="viewCollection">The view collection.</param>
        public static void GetAllChangedViewUrls(out List<string> urls, string changedFieldInternalName, SPViewCollection viewCollection)
        {
            // Each view is added at most once, because the inner loop breaks on the first match.
            // Field names are compared with exact, case-sensitive equality, and an empty view
            // collection yields an empty list.
            urls = new List<string>();
            foreach (SPView view in viewCollection)
            {
                foreach (string fieldName in view.ViewFields)
                {
                    if (fieldName == changedFieldInternalName)
                    {
                        urls.Add(view.ServerRelativeUrl);
                        break;
                    }
                }
            }
        }

        #region Delete time out deleting object
        private static void RemoveTimeOutDeletingObject()
        {
            EventTracer.EnterFunction("RemoveTimeOutDeletingObject");

            // Expired keys are gathered first and removed afterwards, because changing a
            // Dictionary while enumerating its keys throws.
            List<string> removeKeys = new List<string>();
            DeletingObject deletingObject;
            DateTime timeOutTime;
            lock (mBeforeDelete)
            {
                foreach (string key in mBeforeDelete.Keys)
                {
                    deletingObject = mBeforeDelete[key];
                    // A snapshot taken at time t is removed once the local clock passes t plus two
                    // seconds. This bounds how long an Ing event waits for the matching event that
                    // follows it.
                    timeOutTime = deletingObject.OccurTime.AddSeconds(2);
                    if (timeOutTime < DateTime.Now)
                    {
                        removeKeys.Add(key);
                    }
                }

                foreach (string removeKey in removeKeys)
                {
                    mBeforeDelete.Remove(removeKey);
                }
            }

            EventTracer.Debug("Current BeforeDeleted Queue Length:" + mBeforeDelete.Count);
            EventTracer.LeaveFunction("RemoveTimeOutDeletingObject");
        }
        #endregion

        private string GetDefaultZoneSiteUrl(SPSite site)
        {
            string defaultZone = string.Empty;
            string currentZone = string.Empty;
            string destSiteUrl = string.Empty;
            try
            {
                // A site already reached through the default zone keeps its URL unchanged.
                if (site.Zone == SPUrlZone.Default)
                {
                    destSiteUrl = site.Url;
                }
                else
                {
                    currentZone = site.WebApplication.GetResponseUri(site.Zone).ToString();
                    // Both zone URLs lose a trailing slash before the swap. For example, prefix
                    // "P1/" becomes "P1", so a site at "P1/sites/a" becomes "P2/sites/a" when the
                    // default zone is "P2/".
                    currentZone = currentZone.EndsWith(@"/") ? currentZone.Remove(currentZone.Length - 1, 1) : currentZone;

                    defaultZone =
                        site.WebApplication.GetResponseUri(SPUrlZone.Default).ToString();

                    defaultZone = defaultZone.EndsWith(@"/") ? defaultZone.Remove(defaultZone.Length - 1, 1) : defaultZone;

                    destSiteUrl = site.Url.Replace(currentZone, defaultZone);
                }
            }
            catch (Exception e)
            {
                EventTracer.Warning("\r\nGetDefaultZoneSiteUrl Error\r\n" + e.ToString());
                // If any zone lookup fails, the site's own URL is used unchanged.
                destSiteUrl = site.Url;
            }
            return destSiteUrl;
        }
    }
}
