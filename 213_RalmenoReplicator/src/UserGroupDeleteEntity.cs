/*
 * Record for a deleted user or group in a site: site id, group id and title, user id, login and
 * title.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    public class UserGroupDeleteEntity
    {
        public Guid SiteID;
        public int GroupID;
        public string GroupTitle;
        /// <summary>
        /// A System.Type, not the ObjectType enum.
        /// </summary>
        public Type ObjectType;
        public int UserID;
        public string UserLongin;
        public string UserTitle;
    }
}
