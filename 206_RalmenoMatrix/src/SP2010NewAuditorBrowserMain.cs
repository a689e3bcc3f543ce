/*
 * Creates the static logger named SP2010NewAuditorBrowser that the other classes read into their
 * own mLog fields.
 */
using System;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Matrix
{
    class SP2010NewAuditorBrowserMain
    {
        public static EvtaBex mLog = new EvtaBex("SP2010NewAuditorBrowser");

        private DateTime mDeadLine;
        private AveMQClient mClient;
    }
}
