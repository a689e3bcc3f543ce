/*
 * Holds a SQL query that reports, for each workflow, its name, list, internal name, status, task
 * counts and start and completion dates. It also keeps the column names Name, ID and Status, a
 * site URL and one static instance reference.
 */
using Ralmeno.Common;
using IxveTor.SiteRefferrers;
using Microsoft.SharePoint;
using System;

namespace IxveTor.WorkflowLevel
{
    public class RCSPWorkflowInstance
    {
        public static EvtaBex mLog;
        private static readonly string[] mColumns = new string[3]
        {
  "Name",
  "ID",
  "Status"
        };
        /// <summary>
        /// WorkflowStatus comes from the task subquery when AllowMultiple is 0, with Started shown
        /// as In Progress, and from Workflows.Status when it is 1. Any other value gives NULL. A
        /// task counts as completed when bit 31 of PCStatus is set. The dates are the earliest
        /// start and the latest close for each workflow.
        /// </summary>
        private static readonly string WORKFLOW_SUMMARY_SQL = @"SELECT
	WC.Title WorkflowName, 
	WL.ListId workflowList, 
	WC.InternalName WorkflowId,		--InternalName like {CB1F64A7-9C27-447C-B376-BA65F273CB52}, is that ID?		
	CASE
		WHEN WL.AllowMultiple = 0 THEN
			TASKS.TaskStatus
		WHEN WL.AllowMultiple = 1 THEN
			WS2.Status --in multiple instance allowed, the status of each workflow instance is interpreted by WS2.Status, not the outcome in WorkflowTemplate.Xoml??
	END WorkflowStatus, 
	NumberOfTasks,
	NumberOfTasksCompleted, 
	StartDate,
	CompletionDate 
FROM dbo.Workflows WS2
LEFT JOIN dbo.WorkflowCategories WC ON WS2.WorkflowCategoryId = WC.WorkflowCategoryId 
LEFT JOIN dbo.WorkflowLists WL on WS2.WorkflowListId = WL.WorkflowListId
LEFT JOIN 
(
	SELECT 
		COUNT(WS.workflow_Id) NumberOfTasks, SUM(CASE WHEN WS.PCStatus & POWER(2, 31) = POWER(2, 31) THEN 1 ELSE 0 END) NumberOfTasksCompleted, 
		WS.workflow_Id,
	    CASE
			WHEN WS.Status = 'Started' THEN 'In Progress' --Cancelled, In Progress or Completed
	        WHEN WS.Status = 'Completed' THEN 'Completed' ELSE WS.Status
		END TaskStatus
	FROM dbo.WorkflowStatuses WS                              --dbo.WorkflowStatuses represents status for workflow task
	LEFT JOIN dbo.Tasks TASKS ON WS.OriginalWorkflowId = TASKS.Workflow_Id
	GROUP BY WS.workflow_Id, WS.Status
)
TASKS ON WS2.Id = TASKS.Workflow_Id
LEFT JOIN 
(
	SELECT 
		MIN(WSITE.StartDate) StartDate, 
		MAX(WSITE.CloseDate) CompletionDate, 
		WSITE.workflow_Id 
	FROM dbo.WorkflowsInSiteCollections WSITE GROUP BY WSITE.Workflow_Id            
)
RE ON WS2.Id = RE.Workflow_Id;";
        private string mSiteUrl;
        /// <summary>
        /// Static, so one reference is shared by every caller in the process.
        /// </summary>
        private static RCSPWorkflowInstance sInstance;
    }
}
