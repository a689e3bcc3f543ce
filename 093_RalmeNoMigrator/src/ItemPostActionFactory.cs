/*
 * Abstract class caching two statics: the last list ID, which starts empty, and the last
 * ItemPostAction, which starts null.
 */
using System;
using Microsoft.SharePoint;
namespace RalmeNo.Migrator
{
    public abstract class ItemPostActionFactory
    {
        private static Guid mLastListID = Guid.Empty;
        private static ItemPostAction mLastItemPostAction = null;
    }
}
