/*
 * Defines EventCheckOutJob, a JobBase holding the check-out user's login, id, title, email and
 * notes, along with a UI version number and a check-out time.
 */
using System;

using Ralmeno.DataTransfer;


using Microsoft.SharePoint;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class EventCheckOutJob : JobBase
    {
        private string mCheckOutUserLogin;

        private int mCheckOutUserId;

        private string mCheckOutUserTitle;

        private string mCheckOutUserEmail;

        private string mCheckOutUserNotes;

        private int mUIVersion;

        private DateTime mCheckOutTime;
    }
}
