/*
 * Keeps milestone items in a SharePoint task list in step with the tasks that point at them. Each
 * task names its milestone in the "Milestone" choice field. Each milestone keeps an HTML list of
 * links to its tasks in "All Tasks", separated by "<b>;</b>"; that list is parsed as XML when
 * possible and handled as plain text otherwise. Item events are routed by content type to handlers
 * that edit the choice list, the link list or the tasks' Milestone values. Every change to a
 * milestone's links ends in UpdateMilestone, which recounts its summary fields and saves them with
 * SystemUpdate.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace Ralmeno.AgentSP2007
{

    /// <summary>
    /// Content type names and field display names that every lookup in the receiver matches
    /// against, so renaming a column in the list means changing the matching constant here.
    /// </summary>
    public class TaskConstances
    {
        public const string MilestoneContentType = "Milestone";
        public const string TaskContentType = "Task";
        public const string MilestoneField = "Milestone";
        public const string MilestoneTasksField = "All Tasks";
        public const string MilestoneProgressField = "Percent Complete";
        public const string TaskStatusField = "Status";
        public const string TaskUserField = "Assigned To";
        public const string MilestoneUserCountField = "Resources";
        public const string TaskStartField = "Start Date";
        public const string MilestoneDurationField = "Milestone Duration";
        public const string MilestoneTaskCountField = "Number of Tasks";
        public const string MilestoneDetailField = "Detail";
    }

    public class AveMilestoneEventReceiver : SPItemEventReceiver
    {
        /// <summary>
        /// The item of the event being handled, set first by each override; helpers such as
        /// AddMilestoneName and UpdateMilestone read its fields and parent list, so no helper may
        /// run before an override has set it.
        /// </summary>
        private SPListItem mItem;

        #region override function

        public override void ItemAdded(SPItemEventProperties properties)
        {
            base.ItemAdded(properties);

            mItem = properties.ListItem;

            // The milestone test is an exact, case-sensitive match, while the task test below
            // ignores case and uses whatever task content type the list actually has; a milestone
            // is handled first and returns so it is never also treated as a task.
            if (mItem.ContentType.Name == TaskConstances.MilestoneContentType)
            {
                DoAddMilestone();
                return;
            }

            if (mItem.ContentType.Name.Equals(GetTaskContentTypeName(mItem.ParentList), StringComparison.OrdinalIgnoreCase))
            {
                DoAddTask();
            }
        }

        /// <summary>
        /// The milestone and task checks mirror ItemAdded, but the base handler runs after the work
        /// here instead of before.
        /// </summary>
        public override void ItemUpdated(SPItemEventProperties properties)
        {
            mItem = properties.ListItem;

            if (mItem.ContentType.Name == TaskConstances.MilestoneContentType)
            {
                DoUpdateMilestone();
            }
            else if (mItem.ContentType.Name.Equals(GetTaskContentTypeName(mItem.ParentList), StringComparison.OrdinalIgnoreCase))
            {
                DoUpdateTask();
            }

            base.ItemUpdated(properties);
        }

        /// <summary>
        /// Runs before the item is removed, so the task still has its Milestone value and the
        /// milestone still has its link list; nothing is done when the event carries no list item.
        /// </summary>
        public override void ItemDeleting(SPItemEventProperties properties)
        {
            mItem = properties.ListItem;

            if (mItem != null)
            {
                if (mItem.ContentType.Name == TaskConstances.MilestoneContentType)
                {
                    DoDeleteMilestone();
                }
                else if (mItem.ContentType.Name.Equals(GetTaskContentTypeName(mItem.ParentList), StringComparison.OrdinalIgnoreCase))
                {
                    DoDeleteTask();
                }

                base.ItemDeleting(properties);
            }
        }

        #endregion

        #region get content type name

        /// <summary>
        /// Resolves the name of the list's task content type so that renamed or derived task types
        /// are still recognised as tasks.
        /// </summary>
        private string GetTaskContentTypeName(SPList list)
        {
            // BestMatch returns the list content type closest to the given ID, or Empty when none
            // matches, in which case the plain "Task" name is used.
            SPContentTypeId ctId = list.ContentTypes.BestMatch(new SPContentTypeId("0x0108"));
            if (ctId == SPContentTypeId.Empty)
            {
                return TaskConstances.TaskContentType;
            }

            SPContentType ct = list.ContentTypes[ctId];
            if (ct != null)
            {
                return ct.Name;
            }
            return TaskConstances.TaskContentType;
        }
        #endregion
        
        #region do event
        #region add event

        /// <summary>
        /// A new task is linked only when the list has a Milestone field, the task names a
        /// milestone, and an item of the milestone content type with that name exists; otherwise
        /// nothing happens.
        /// </summary>
        private void DoAddTask()
        {
            if (mItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                string milestoneName = mItem[TaskConstances.MilestoneField] as string;
                if (!string.IsNullOrEmpty(milestoneName))
                {
                    SPListItem milestone = GetItemByName(mItem.ParentList, milestoneName, TaskConstances.MilestoneContentType);
                    if (milestone != null)
                    {
                        AddTaskForMilestone(mItem, milestone);
                    }
                }
            }
        }

        /// <summary>
        /// A new milestone only becomes selectable: its name is added to the tasks' Milestone
        /// choices, and it starts with no links.
        /// </summary>
        private void DoAddMilestone()
        {
            AddMilestoneName(mItem.Name);
        }
        #endregion

        #region delete event

        private void DoDeleteTask()
        {
            if (mItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                string milestoneName = mItem[TaskConstances.MilestoneField] as string;
                if (!string.IsNullOrEmpty(milestoneName))
                {
                    SPListItem milestone = GetItemByName(mItem.ParentList, milestoneName, TaskConstances.MilestoneContentType);
                    if (milestone != null)
                    {
                        RemoveTaskForMilestone(mItem, milestone);
                    }
                }
            }
        }

        /// <summary>
        /// The choice is removed before the linked tasks are cleared; the IDs are still readable
        /// because the milestone's own link list has not been deleted yet.
        /// </summary>
        private void DoDeleteMilestone()
        {
            RemoveMilestoneName(mItem.Name);
            
            List<int> taskIDs = GetSubTaskIDs(mItem);
            if (taskIDs != null && taskIDs.Count > 0)
            {
                SPListItem task;
                foreach (int id in taskIDs)
                {
                    task = mItem.ParentList.GetItemById(id);
                    if (task != null)
                    {
                        // Setting the task's Milestone to null detaches it, saved with
                        // SystemUpdate in ChangeTaskMilestone.
                        ChangeTaskMilestone(task, null);
                    }
                }
            }
        }
        #endregion

        #region update event

        /// <summary>
        /// Handles both a changed milestone choice and changes to other task fields: the link list
        /// is rebuilt only when the task is missing from the named milestone, otherwise that
        /// milestone is simply recounted.
        /// </summary>
        private void DoUpdateTask()
        {
            if (mItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                string milestoneName = mItem[TaskConstances.MilestoneField] as string;
                SPListItem milestone = GetItemByName(mItem.ParentList, milestoneName, TaskConstances.MilestoneContentType);
                if (milestone != null)
                {
                    List<int> taskIDs = GetSubTaskIDs(milestone);
                    if (taskIDs == null || !taskIDs.Contains(mItem.ID))
                    {
                        // Removing the task from every milestone first ensures it appears in at
                        // most one link list before it is added to the new one.
                        DeleteTaskFromAllMilestone(mItem);
                        AddTaskForMilestone(mItem, milestone);
                    }
                    else
                    {
                        UpdateMilestone(milestone);
                    }
                }
                else
                {
                    // A blank or unknown milestone name detaches the task from every milestone
                    // that lists it.
                    DeleteTaskFromAllMilestone(mItem);
                }
            }
        }

        /// <summary>
        /// Detects a rename by comparing the milestone's current name with the Milestone value on
        /// its first linked task, because the old name is not otherwise kept.
        /// </summary>
        private void DoUpdateMilestone()
        {
            List<int> taskIDs = GetSubTaskIDs(mItem);
            string previousName = null;
            // With no linked tasks there is nothing to compare, so the current name is just
            // ensured in the choice list.
            if (taskIDs == null || taskIDs.Count == 0)
            {
                AddMilestoneName(mItem.Name);
                return;
            }

            SPListItem task = mItem.ParentList.GetItemById(taskIDs[0]);
            previousName = GetMilestoneName(task);

            if (string.IsNullOrEmpty(previousName))
            {
                AddMilestoneName(mItem.Name);
            }
            else if (!previousName.Equals(mItem.Name))
            {
                RemoveMilestoneName(previousName); //remove previous name
                AddMilestoneName(mItem.Name); //update to new one
            }
            else
            {
                // Same name as before: the choices and tasks are already correct, so nothing more
                // is done.
                return;
            }

            // Each linked task is pointed at the new name so it keeps matching the milestone by
            // name, which GetItemByName relies on.
            foreach (int id in taskIDs)
            {
                task = mItem.ParentList.GetItemById(id);
                if (task != null)
                {
                    ChangeTaskMilestone(task, mItem.Name);
                }
            }
        }
        #endregion
        #endregion

        #region NEW EVENT HANDLER
        #region Add and delete milestone event
        
        /// <summary>
        /// Edits the Milestone choice field as found on the current item's fields; nothing happens
        /// when that field is missing or is not a choice field.
        /// </summary>
        private void AddMilestoneName(string name)
        {
            if (mItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                SPFieldChoice field = mItem.Fields.GetField(TaskConstances.MilestoneField) as SPFieldChoice;
                if (field != null)
                {
                    // Removing before adding keeps the name from appearing twice and moves it to
                    // the end of the choices.
                    field.Choices.Remove(name);
                    field.Choices.Add(name);
                    field.Update();
                }
            }
        }

        private void RemoveMilestoneName(string name)
        {
            if (mItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                SPFieldChoice field = mItem.Fields.GetField(TaskConstances.MilestoneField) as SPFieldChoice;
                if (field != null)
                {
                    field.Choices.Remove(name);
                    field.Update();
                }
            }
        }
        #endregion

        #region add task to milestone
        /// <summary>
        /// add task for milestone
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="milestoneItem"></param>
        private void AddTaskForMilestone(SPListItem taskItem, SPListItem milestoneItem)
        {
            // AddTaskToMilestone only sets the link field in memory; UpdateMilestone recounts from
            // that value and saves the milestone.
            if (AddTaskToMilestone(taskItem, milestoneItem))
            {
                UpdateMilestone(milestoneItem);
            }
        }
        
        /// <summary>
        /// add task for milestone, so that the milestone will have a new sub-task
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="milestoneItem"></param>
        /// <returns></returns>
        private bool AddTaskToMilestone(SPListItem taskItem, SPListItem milestoneItem)
        {
            // Returns false, so the milestone is not recounted, when the milestone has no "All
            // Tasks" field.
            if (milestoneItem.Fields.ContainsField(TaskConstances.MilestoneTasksField))
            {
                string previousTasks = milestoneItem[TaskConstances.MilestoneTasksField] as string;
                previousTasks = DeleteBeginHtml(previousTasks);

                if (string.IsNullOrEmpty(previousTasks))
                {
                    // An empty list starts as an empty root element so the XML path can append the
                    // first link.
                    previousTasks = @"<div />";
                }

                XmlDocument xml = new XmlDocument();
                try
                {
                    xml.LoadXml(previousTasks);
                }
                catch
                {
                    // Text that is not well-formed XML is extended as plain text: a separator is
                    // added unless the text already ends with one, then an anchor with the
                    // HTML-encoded task name.
                    StringBuilder sb = new StringBuilder();
                    if (!previousTasks.EndsWith("<b>;</b>"))
                    {
                        sb.Append("<b>;</b>");
                    }
                    sb.Append(@"<a href=");
                    sb.Append(@"""");
                    sb.Append(GetTaskURL(taskItem));
                    sb.Append(@"""");
                    sb.Append(@">");
                    sb.Append(SPHttpUtility.HtmlEncode(taskItem.Name));
                    sb.Append(@"</a>");

                    milestoneItem[TaskConstances.MilestoneTasksField] = previousTasks + sb.ToString();
                    return true;
                }


                // InnerText escapes the task name, so names with markup characters still give
                // well-formed XML.
                XmlElement element = xml.CreateElement("a");
                element.SetAttribute("href", GetTaskURL(taskItem));
                element.InnerText = taskItem.Name;
                // The separator is added only when the root already has content, so the first link
                // has no leading "<b>;</b>".
                if (!string.IsNullOrEmpty(xml.DocumentElement.InnerXml))
                {
                    xml.DocumentElement.InnerXml += "<b>;</b>";
                }

                xml.DocumentElement.InnerXml += string.Format("{0}", element.OuterXml);
                // Writing OuterXml keeps the root element, so the next read can parse the list
                // again.
                milestoneItem[TaskConstances.MilestoneTasksField] = xml.OuterXml;
                return true;
            }
            return false;
        }

        /// <summary>
        /// get the task URL with site name
        /// </summary>
        /// <param name="taskItem"></param>
        /// <returns></returns>
        private string GetTaskURL(SPListItem taskItem)
        {
            // Builds an absolute display-form link from the web URL, the list's root folder and
            // the item ID, with spaces replaced by %20; a folder "Lists/My Tasks" and ID 7 end in
            // "Lists/My%20Tasks/DispForm.aspx?ID=7".
            return string.Format("{0}/{1}/DispForm.aspx?ID={2}", taskItem.Web.Url, taskItem.ParentList.RootFolder.Url, taskItem.ID).Replace(" ", "%20");
        }

        /// <summary>
        /// get the task URL without site name
        /// </summary>
        /// <param name="taskItem"></param>
        /// <returns></returns>
        private string GetTaskURLWithoutSite(SPListItem taskItem)
        {
            // Same link shape as GetTaskURL, but built from the list's ParentWebUrl instead of the
            // absolute web URL.
            return string.Format("{0}/{1}/DispForm.aspx?ID={2}", taskItem.ParentList.ParentWebUrl,
                taskItem.ParentList.RootFolder.Url, taskItem.ID).Replace(" ", "%20");
        }
        #endregion

        #region delete task for milestone
        /// <summary>
        /// delete task for milestone
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="milestoneItem"></param>
        private void RemoveTaskForMilestone(SPListItem taskItem, SPListItem milestoneItem)
        {
            // Recounts and saves the milestone only when a link was actually removed.
            if (RemoveTaskFromMilestone(taskItem, milestoneItem))
            {
                UpdateMilestone(milestoneItem);
            }
        }

        /// <summary>
        /// delete a task for milestone, so that the milestone will have less sub-task
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="milestoneItem"></param>
        /// <returns>true if the task had been assigned to the milestone, otherwise false</returns>
        private bool RemoveTaskFromMilestone(SPListItem taskItem, SPListItem milestoneItem)
        {
            // An empty or missing link list means the task cannot be listed, so false is returned;
            // text that fails to parse as XML is retried by plain string matching.
            if (milestoneItem.Fields.ContainsField(TaskConstances.MilestoneTasksField))
            {
                string previousTasks = milestoneItem[TaskConstances.MilestoneTasksField] as string;
                previousTasks = DeleteBeginHtml(previousTasks);

                if (string.IsNullOrEmpty(previousTasks))
                {
                    return false;
                }

                XmlDocument doc = new XmlDocument();

                try
                {
                    doc.LoadXml(previousTasks);
                    if (RemoveTaskByXml(doc, taskItem, milestoneItem))
                    {
                        return true;
                    }
                }
                catch
                {
                    if (RemoveTaskByString(previousTasks, taskItem, milestoneItem))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// remove task to milestone by string
        /// </summary>
        /// <param name="previousTasks"></param>
        /// <param name="taskItem"></param>
        /// <param name="milestoneItem"></param>
        /// <returns>false if the task was not found in the milestone</returns>
        private bool RemoveTaskByString(string previousTasks, SPListItem taskItem, SPListItem milestoneItem)
        {
            // Matches the exact anchor text that would have been written for this task, using the
            // site-relative URL when task and milestone share a site collection and the absolute
            // URL otherwise.
            StringBuilder sb = new StringBuilder();
            string localCreateURL = string.Empty;
            string foreignCreateURL = string.Empty;
            string targetURL = string.Empty;
            
            if (taskItem.Web.Site.Url.Equals(milestoneItem.Web.Site.Url, StringComparison.OrdinalIgnoreCase))
            {
                targetURL = GetTaskURLWithoutSite(taskItem);
            }
            else
            {
                targetURL = GetTaskURL(taskItem);
            }
            
            string after = string.Empty;

            sb.Append(@"<a href=");
            sb.Append(@"""");
            sb.Append(targetURL);
            sb.Append(@"""");
            sb.Append(@">");
            sb.Append(SPHttpUtility.HtmlEncode(taskItem.Name));
            sb.Append(@"</a>");

            localCreateURL = sb.ToString();
            sb.Append(@"<b>;</b>");
            foreignCreateURL = sb.ToString();

            // Removing the anchor together with its trailing separator is tried first; when that
            // pattern is absent, the bare anchor is removed instead, which covers a link at the
            // end of the list. Replace removes every occurrence, not only the first.
            after = previousTasks.Replace(foreignCreateURL, "");
            if (after.Equals(previousTasks))
            {
                after = previousTasks.Replace(localCreateURL, "");
                if (after.Equals(previousTasks))
                {
                    return false;
                }
            }

            // A trailing separator left behind after removing the last link is trimmed, for
            // example "A<b>;</b>B" without B becomes "A".
            if(after.EndsWith("<b>;</b>"))
            {
                after = after.Substring(0, after.Length - "<b>;</b>".Length);
            }

            milestoneItem[TaskConstances.MilestoneTasksField] = after;
            return true;
        }

        /// <summary>
        /// remove task for milestone by xml operator
        /// </summary>
        /// <param name="doc">xml doc</param>
        /// <param name="taskItem">remove the task item</param>
        /// <param name="milestoneItem">the milestone item</param>
        /// <returns>if true, update milestone; else do no update</returns>
        private bool RemoveTaskByXml(XmlDocument doc, SPListItem taskItem, SPListItem milestoneItem)
        {
            // Removes only the first link that matches the task, together with the "<b>" separator
            // that directly follows it.
            XmlElement root = doc.DocumentElement;
            ArrayList removeElementList = new ArrayList();

            // The child count is taken once, but no node is removed inside the loop because
            // removals are collected and applied afterwards.
            for (int count = root.ChildNodes.Count, i = 0; i < count; i++)
            {
                XmlElement taskElement = root.ChildNodes[i] as XmlElement;
                if (CheckTaskInElement(taskItem, taskElement))
                {
                    removeElementList.Add(taskElement);

                    //if the element is the last one, not  consider "<b>"
                    if (taskElement.Equals(root.LastChild))
                    {
                        break;
                    }

                    //get the next element
                    XmlElement nextElement = taskElement.NextSibling as XmlElement;
                    // A match with no following "<b>" element keeps its neighbours; only the link
                    // itself is removed.
                    if (nextElement == null || !nextElement.Name.Equals("B", StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }

                    //add "<b>" to the removeElementList
                    removeElementList.Add(nextElement);
                    break;
                }
            }

            foreach (XmlElement element in removeElementList)
            {
                root.RemoveChild(element);
            }

            // Removing the last link leaves the separator before it at the end; for "<div><a
            // href=A>1</a><b>;</b><a href=B>2</a></div>" without B this trims to "<div><a
            // href=A>1</a></div>". The check is made whether or not a link matched.
            if (root.ChildNodes.Count != 0 && root.LastChild.Name.Equals("B", StringComparison.OrdinalIgnoreCase))
            {
                root.RemoveChild(root.LastChild);
            }

            // The field is written only when a link matched, and it is not saved here;
            // RemoveTaskForMilestone saves it through UpdateMilestone.
            if (removeElementList.Count != 0)
            {
                milestoneItem[TaskConstances.MilestoneTasksField] = doc.OuterXml;
                return true;
            }
            return false;
        }

        /// <summary>
        /// check if the task item in element
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="taskElement"></param>
        /// <returns></returns>
        private bool CheckTaskInElement(SPListItem taskItem, XmlElement taskElement)
        {
            // Non-element children such as text nodes arrive here as null and never match.
            if (taskElement == null)
            {
                return false;
            }

            string taskURL = taskElement.GetAttribute("href");
            // EndsWith lets a stored href match whether it is the full absolute URL or only the
            // trailing site-relative part, and the comparison ignores case.
            if (!string.IsNullOrEmpty(taskURL) && GetTaskURL(taskItem).EndsWith(taskURL, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// delete begin html: <div ...></div>
        /// </summary>
        /// <param name="previousTasks"></param>
        /// <returns></returns>
        private string DeleteBeginHtml(string previousTasks)
        {
            // Strips one outer wrapper by keeping the text between the first '>' and the last
            // "</div>". The wrapper is kept when the character two past that '>' is 'a', meaning
            // the content starts with an anchor. So "<div class=\"x\"><div><a
            // ...>T</a></div></div>" becomes "<div><a ...>T</a></div>", while "<div><a
            // ...>T</a></div>" is returned unchanged.
            if (!string.IsNullOrEmpty(previousTasks))
            {
                int firstIndex = previousTasks.IndexOf('>');
                int lastIndex = previousTasks.LastIndexOf(@"</div>", StringComparison.CurrentCultureIgnoreCase);
                if (lastIndex > firstIndex && previousTasks[firstIndex + 2] != 'a')
                {
                    return previousTasks.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
                }
            }
            return previousTasks;
        }

        #region update milestone
        /// <summary>
        /// update milestone from its tasks
        /// </summary>
        /// <param name="item">milestone item</param>
        private void UpdateMilestone(SPListItem item)
        {
            List<int> taskIDs = GetSubTaskIDs(item);

            // taskCount holds one counter for each entry of taskStatus at the same index; a task
            // whose status is not in the list adds to totalTask but to no counter.
            int[] taskCount = new int[] { 0, 0, 0, 0, 0, 0 };
            List<string> taskStatus = new List<string> { "Pending", "In Process", "Issue", "On Hold", "Completed", "Cancelled" };
            List<int> assignedUserIDs = new List<int>();
            List<int> assignedGroupIDs = new List<int>();

            // The earliest start date begins at the current time, so only tasks starting earlier
            // move it; with no dated tasks the duration is one day.
            DateTime firstDate = DateTime.Now;
            int totalDate = 0;
            int workDate = 0;
            int totalTask = 0;

            double percent = 0;

            if (taskIDs != null && taskIDs.Count > 0)
            {
                totalTask = taskIDs.Count;

                foreach (int id in taskIDs)
                {
                    // Tasks are fetched from the current item's list, so the milestone and its
                    // tasks must be in the same list as the item that raised the event.
                    SPListItem task = mItem.ParentList.GetItemById(id);
                    if (task != null)
                    {
                        //add status
                        if (task.Fields.ContainsField(TaskConstances.TaskStatusField))
                        {
                            string status = task[TaskConstances.TaskStatusField] as string;
                            int index = taskStatus.IndexOf(status);
                            if (index >= 0)
                            {
                                taskCount[index]++;
                            }
                        }

                        //add assigned users
                        if (task.Fields.ContainsField(TaskConstances.TaskUserField)
                            && task.Fields.GetField(TaskConstances.TaskUserField).Type == SPFieldType.User)
                        {
                            string taskUser = task[TaskConstances.TaskUserField] as string;

                            if (!string.IsNullOrEmpty(taskUser))
                            {
                                // A value that resolves to no user is counted as a group; users
                                // and groups are each counted once by lookup ID however many tasks
                                // they appear on.
                                SPFieldUserValue users = new SPFieldUserValue(item.ParentList.ParentWeb, taskUser);
                                
                                if (users.User == null)
                                {
                                    if (!assignedGroupIDs.Contains(users.LookupId))
                                    {
                                        assignedGroupIDs.Add(users.LookupId);
                                    }
                                }
                                else if (!assignedUserIDs.Contains(users.LookupId))
                                {
                                    assignedUserIDs.Add(users.LookupId);
                                }
                            }
                        }

                        //set begin date as MIN(All Start Date)
                        if (task.Fields.ContainsField(TaskConstances.TaskStartField)
                            && task.Fields.GetField(TaskConstances.TaskStartField).Type == SPFieldType.DateTime)
                        {
                            if (task[TaskConstances.TaskStartField] != null)
                            {

                                DateTime taskDate = (DateTime)task[TaskConstances.TaskStartField];
                                if (taskDate < firstDate)
                                {
                                    firstDate = taskDate;
                                }
                            }
                        }
                    }
                }

                //count percent					
                percent = (double)taskCount[4] / (double)totalTask;

                //count date
                DateTime lastDate = DateTime.Now;
                // Duration counts calendar days from the earliest start to today, both ends
                // included: a start three days ago gives 4 days.
                totalDate = lastDate.Date.Subtract(firstDate.Date).Days + 1;
                workDate = GetWorkDate(firstDate, totalDate);
            }

            // Summary texts use GetString, for example "2 users, 1 group" and "10 days (8 business
            // days)"; every field is written only if the milestone has it.
            UpdateData(item, TaskConstances.MilestoneUserCountField, string.Format("{0}, {1}", GetString(assignedUserIDs.Count, "user"), GetString(assignedGroupIDs.Count, "group")));
            UpdateData(item, TaskConstances.MilestoneDurationField, string.Format("{0} ({1})", GetString(totalDate, "day"), GetString(workDate, "business day")));
            UpdateData(item, TaskConstances.MilestoneProgressField, percent);
            UpdateData(item, TaskConstances.MilestoneTaskCountField, totalTask);

            string detail = GetMilestoneDetail(taskStatus, taskCount, totalTask);
            UpdateData(item, TaskConstances.MilestoneDetailField, detail);
            // SystemUpdate saves the recounted fields and any link-list change made in memory by
            // the callers.
            item.SystemUpdate();
        }

        /// <summary>
        /// combine z number and x into z xs, such as 3 tasks,0 task
        /// </summary>
        /// <param name="totalDate"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        private string GetString(int totalDate, string s)
        {
            // The plural "s" is added only for 2 or more, so both 0 and 1 stay singular: "0 day",
            // "1 task", "3 tasks".
            return string.Format("{0} {1}{2}", totalDate, s, totalDate < 2 ? "" : "s");
        }

        /// <summary>
        /// compute work days
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="totalDate"></param>
        /// <returns></returns>
        private int GetWorkDate(DateTime startDate, int totalDate)
        {
            // Counts Monday to Friday in totalDate days starting at startDate. Whole weeks give 5
            // each, and the leftover days are counted as if the week began on Monday, less the
            // weekdays before the start. Example: 10 days from a Wednesday gives 5 (one week) +
            // GetWorkDateBeginMonday(3 + 2) = 5, minus 2 = 8.
            int dateBeiginSunday = totalDate / 7 * 5;
            int dateLast = totalDate % 7;
            // Converts DayOfWeek (Sunday 0) to a Monday-based index: Monday 0, Wednesday 2, Sunday
            // 6.
            int weekDayBeginMonday = ((int)startDate.DayOfWeek + 6) % 7;
            return dateBeiginSunday + GetWorkDateBeginMonday(dateLast + weekDayBeginMonday) - Math.Min(weekDayBeginMonday, 5);
        }

        /// <summary>
        /// if week day begins from Monday compute work days
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        private int GetWorkDateBeginMonday(int days)
        {
            // Up to 5 days from Monday are all weekdays; a 6th day adds Saturday and a 7th or
            // later day adds Sunday, so 1 and 2 days are subtracted; 7 gives 5 and 12 gives 10.
            if (days < 6)
            {
                return days;
            }
            else if (days == 6)
            {
                return days - 1;
            }
            else
            {
                return days - 2;
            }
        }

        /// <summary>
        /// update the data of a milestone
        /// </summary>
        /// <param name="item">milestone item</param>
        /// <param name="fieldName">the field name of milestone</param>
        /// <param name="value">the value of field</param>
        private void UpdateData(SPListItem item, string fieldName, object value)
        {
            // Fields the milestone does not have are skipped silently, so a list may use only some
            // of the summary columns.
            if (item.Fields.ContainsField(fieldName))
            {
                item[fieldName] = value;
            }
        }

        /// <summary>
        /// get the detail of the status of tasks
        /// </summary>
        /// <param name="taskStatus">6 task status: Pending, In Process, Issue, On Hold, Completed, Cancelled</param>
        /// <param name="tasks">the number of tasks, every status has a task count</param>
        /// <param name="count">total task count</param>
        /// <returns>detail</returns>
        private string GetMilestoneDetail(List<string> taskStatus, int[] tasks, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tasks.Length && i < taskStatus.Count; i++)
            {
                // Each percentage is based on all tasks, including those with an unlisted status,
                // and is 0 when there are no tasks, which avoids dividing by zero; 3 of 4 gives
                // "75.00% (3 Tasks)".
                double percent = count == 0 ? 0 : (double)(tasks[i] * 100) / count;
                sb.AppendFormat("<b>{0}:</b>\t{1:N2}% ({2} Tasks)<br>\n", taskStatus[i], percent, tasks[i]);
            }
            return sb.ToString();
        }

        private double GetFormatNumber(double input)
        {
            return Math.Round(input, 2);
        }

        /// <summary>
        /// delete the task from milestone
        /// </summary>
        /// <param name="item">task item</param>
        private void DeleteTaskFromAllMilestone(SPListItem item)
        {
            // Scans every item in the list and removes the task from each milestone whose link
            // list contains its ID, recounting each one that changed.
            foreach (SPListItem milestone in item.ParentList.Items)
            {
                if (milestone.ContentType.Name.Equals(TaskConstances.MilestoneContentType, StringComparison.CurrentCultureIgnoreCase))
                {
                    List<int> ids = GetSubTaskIDs(milestone);
                    if (ids != null && ids.Contains(item.ID))
                    {
                        RemoveTaskForMilestone(item, milestone);
                    }
                }
            }
        }
        #endregion

        #region get method

        /// <summary>
        /// get subTask IDs of a milestone
        /// </summary>
        /// <param name="item">milestone item</param>
        /// <returns>a list of task IDs</returns>
        private List<int> GetSubTaskIDs(SPListItem item)
        {
            // Returns null when the field is missing or empty after unwrapping, and otherwise a
            // list that may be empty; callers check for both.
            if (item.Fields.ContainsField(TaskConstances.MilestoneTasksField))
            {
                string subTasks = item[TaskConstances.MilestoneTasksField] as string;
                subTasks = DeleteBeginHtml(subTasks);
                if (string.IsNullOrEmpty(subTasks))
                {
                    return null;
                }

                List<int> tasks = new List<int>();
                XmlDocument xml = new XmlDocument();

                try
                {
                    xml.LoadXml(subTasks);
                }
                catch
                {
                    GetTaskIdByString(subTasks, item.ParentList, tasks);
                    return tasks;
                }

                // Reads IDs from every anchor element anywhere in the document, not only direct
                // children of the root.
                XmlNodeList taskElements = xml.GetElementsByTagName("a");
                foreach (XmlElement element in taskElements)
                {
                    if (CheckTaskElement(element, item.ParentList, tasks))
                    {
                        // When CheckTaskElement corrects a renamed task's link text, the corrected
                        // XML is saved to the milestone at once.
                        item[TaskConstances.MilestoneTasksField] = xml.OuterXml;
                        item.SystemUpdate();
                    }
                }
                return tasks;
            }
            return null;
        }

        /// <summary>
        /// if xml is error, get task ID by string
        /// </summary>
        /// <param name="subTasks"></param>
        /// <param name="list"></param>
        /// <param name="tasks"></param>
        private void GetTaskIdByString(string subTasks, SPList list, List<int> tasks)
        {
            // Fallback for text that is not XML: each piece after "a href" that starts with "="
            // and contains "DispForm.aspx?ID" gives the ID between the last "ID=" and the first
            // "\">".
            string[] hrefs = subTasks.Split(new string[] { "a href" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string href in hrefs)
            {
                if (href.StartsWith(@"=") && href.Contains("DispForm.aspx?ID"))
                {
                    int left = href.LastIndexOf("ID=") + 3;
                    int count = href.IndexOf("\">") - left;
                    int id;
                    if (int.TryParse(href.Substring(left, count), out id))
                    {
                        // An ID whose lookup throws is skipped, so links to deleted tasks are left
                        // out of the result.
                        try
                        {
                            SPListItem task = list.GetItemById(id);
                            if (task != null)
                            {
                                tasks.Add(id);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region util method

        /// <summary>
        /// check the task element is right, if not modify it, and return fix
        /// </summary>
        /// <param name="taskElement"></param>
        /// <param name="list"></param>
        /// <param name="tasks"></param>
        /// <returns>if return true, update the items</returns>
        private bool CheckTaskElement(XmlElement taskElement, SPList list, List<int> tasks)
        {
            string taskName = taskElement.InnerText;
            string taskURL = taskElement.GetAttribute("href");

            int id;
            // The ID is everything after the last "ID=" in the href; a link whose trailing text is
            // not an integer, or whose lookup throws, is ignored.
            if (int.TryParse(taskURL.Substring(taskURL.LastIndexOf("ID=") + 3), out id))
            {
                try
                {
                    SPListItem task = list.GetItemById(id);
                    if (task != null)
                    {
                        tasks.Add(id);
                        // A renamed task gets its new name written into the link text, and true
                        // tells the caller to save the milestone.
                        if (!task.Name.Equals(taskName))
                        {
                            taskElement.InnerText = task.Name;
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// get the milestone name which includes task
        /// </summary>
        /// <param name="taskItem"></param>
        /// <returns></returns>
        private string GetMilestoneName(SPListItem taskItem)
        {
            if (taskItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                return taskItem[TaskConstances.MilestoneField] as string;
            }
            return null;
        }

        /// <summary>
        /// get a item in a list by a name
        /// </summary>
        /// <param name="list"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        private SPListItem GetItemByName(SPList list, string itemName, string contentTypeName)
        {
            // Scans all list items and returns the first whose content type and name both match,
            // ignoring case; a null or empty name gives null without scanning.
            if (!string.IsNullOrEmpty(itemName))
            {
                foreach (SPListItem item in list.Items)
                {
                    if (item.ContentType.Name.Equals(contentTypeName, StringComparison.CurrentCultureIgnoreCase) && item.Name.Equals(itemName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// modify milestone name of a task
        /// </summary>
        /// <param name="taskItem"></param>
        /// <param name="milestoneName"></param>
        private void ChangeTaskMilestone(SPListItem taskItem, string milestoneName)
        {
            // Passing null clears the task's milestone; SystemUpdate saves the task.
            if (taskItem.Fields.ContainsField(TaskConstances.MilestoneField))
            {
                taskItem[TaskConstances.MilestoneField] = milestoneName;
                taskItem.SystemUpdate();
            }
        }
        #endregion
        #endregion
    }
}
