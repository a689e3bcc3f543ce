/*
 * Declares two classes: one holds a static log field, and the other holds an XML document, a root
 * element, a list, user and app-pool collection elements, and the element names as strings.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Xml;
using Microsoft.Win32;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.VCSPFarm;
using Ralmeno.Sms;
using System.Security;

namespace Ralmeno.SPDRHA.SPDR2010Discover
{
    [AveVersionAttribute("$Revision: 111409 $")]
    class SPDRDiscover
    {
        /// <summary>
        /// Static, so a single value is shared by the whole class.
        /// </summary>
        static EvtaBex mLog;
    }

    public class SPDRFarmDiscover
    {
        XmlDocument mDoc;
        XmlElement mRoot;
        List<TypeIds> mList;
        XmlElement mUserColletion;
        XmlElement mIISAppPoolCollection;
        /// <summary>
        /// These instance field initializers run for each new object before any constructor body.
        /// </summary>
        string mRootEleString = "Root";
        string mTypeEleString = "Type";
        string mObjectEleString = "Object";
        string mDataEleString = "Data";
        string mUsersString = "Users";
        string mFarmUserString = "FarmUsers";
        string mAppPoolsString = "AppPools";
        string mFarmAppPoolString = "FarmAppPools";
        string mServiceUsersString = "ServiceUsers";
    }
}
