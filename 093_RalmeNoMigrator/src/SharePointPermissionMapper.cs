using System;
using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    public class SharePointPermissionMapper
    {
        /// <summary>
        /// We will init level name and permission string in this dict. Below is the table:
        /// Permission Level                             : Permission String 
        /// Full Control                                  : FullMask  
        /// Design                                        : ManagePermissions,Open,AddListItems,CancelCheckout,EditListItems,DeleteListItems,ViewListItems,ManagePersonalViews,ApproveItems,OpenItems,ViewVersions,ViewItems
        /// Edit                                          :AddListItems,CancelCheckout,EditListItems,DeleteListItems,ViewListItems,Open,ApproveItems,OpenItems,ViewVersions,ViewItems
        /// Contribute                                    : AddListItems,EditListItems,DeleteListItems,ViewListItems,Open,ManagePersonalViews,CancelCheckout,ViewVersions,ViewItems,OpenItems
        /// Read                                          : ViewListItems,Open,OpenItems,ViewVersions,ViewItems
        /// Restricted Read                               : Open
        /// </summary>
        private Dictionary<string, SharePointPermissionLevel> mPermissions;
        /// <summary>
        /// Starts false and records whether mPermissions has been filled. FullMask in the table
        /// above already covers every permission bit, so it needs no list of individual rights.
        /// </summary>
        private bool mIsPermissionInit = false;
    }
}
