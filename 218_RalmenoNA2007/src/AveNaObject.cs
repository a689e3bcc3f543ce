/*
 * Common base for source and destination objects, carrying their restore and item options, a GUID
 * id, a SQL connection and the isNewCreated flag.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    // Summary description for NaObject.
    [AveVersion("$Revision: 103708 $")]    
    public class AveNaObject
    {
        public AveRestoreOption mRestoreOption;
        public AveItemOption mItemOption;

        public bool isNewCreated = false;

        protected Guid mId;
        protected AveSqlConnection mConnection;

        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static int CURRENT_USER_ID;

        public virtual AveSqlConnection Connection
        {
            get { return mConnection; }
        }

        /// <summary>
        /// Throws unless a subclass overrides it.
        /// </summary>
        public virtual string ServerRelativeUrl
        {
            get { throw new Exception("not supported operation"); }
        }
    }
}
