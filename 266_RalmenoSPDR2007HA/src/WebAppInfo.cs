/*
 * Describes one web application: URL, name, Guid, status, web version, a TypeIds value and its
 * ContentDBInfo children. AdminWebappInfo derives from it.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Sms;
using Ralmeno.Common;
using System.Management;

namespace Ralmeno.SPDR2007HA
{
    public class WebAppInfo
    {
        public string Url;
        public string Name;
        public Guid Id;
        /// <summary>
        /// childDB has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<ContentDBInfo> childDB;
        public int Status;
        public string WebVersion;
        public TypeIds TypeId;

       #region Variable Name
        private static EvtaBex mLog = EvtaBex.Instance;
        #endregion
    }
}
