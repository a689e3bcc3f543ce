/*
 * Supplies the backup and restore mapping subclasses with shared short name constants and two
 * abstract logging hooks.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using System;

namespace Ralmeno.AgentSP2007.WrapperHelperClass
{
    public  abstract class AveSPListIDMapping
    {
        protected const string MAPPING = "m";
        protected const string WEB = "w";
        protected const string ISROOTWEB = "r";
        protected const string ISROOTWEBVALUE = "1";
        protected const string WEBRELATIVEURL = "u";
        /// <summary>
        /// WEBID and LISTID share "i", and WEBDESCID and LISTDESCID share "di", so the string alone
        /// does not show which one is meant.
        /// </summary>
        protected const string WEBID = "i";//id
        protected const string WEBDESCRELATIVEURL = "du";
        protected const string WEBDESCID = "di";
        protected const string LIST = "l";
        protected const string LISTID = "i";
        protected const string LISTTITLE = "t";
        protected const string LISTDESCID = "di";
        protected const string LISTDESCTITLE = "dt";//dt==DesTitle
        protected const string ROOTWEBFLAG = ".";

        /// <summary>
        /// Both subclasses in this document forward these calls to optional events.
        /// </summary>
        protected abstract void Warn(string info, Exception e);
        protected abstract void Info(string info);

    }
}
