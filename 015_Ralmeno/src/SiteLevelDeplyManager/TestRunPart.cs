/*
 * Holds working state for a test run: an XmlDocument with elements and nodes for lookups,
 * features, web parts, field types and a header. It also keeps collections keyed by GUID or string
 * that gather features, web parts, fields, field types, lists and lookup fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.AgentSiteLevelDeployManager;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.Common;
using Ralmeno.AgentSP2010;
using System.Collections;

namespace Ralmeno.SiteLevelDeplyManager
{
    class TestRunPart
    {
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);       // Log object
        ContentReader reader;
        private XmlDocument xd;
        private XmlElement xLookUp;
        private XmlElement xFeature;
        private XmlElement xWebpart;
        private XmlElement xFieldType;
        private XmlElement xHeader;
        private XmlNode lookUpNode;
        private XmlNode featureNode;
        private XmlNode webpartNode;
        private XmlNode fieldTypeNode;
        private XmlNode rootNode;
        private ArrayList mAllItems;
        private List<Guid> featureSerialization;
        private Dictionary<Guid, List<string>> mAllFeatures;
        private SPLimitedWebPartManager vManager;
        private Dictionary<string, List<string>> mAllWebParts;
        private List<Guid> mAllFields;
        private Dictionary<string, List<string>> mAllFieldTypes;
        private List<Guid> mAllLists;
        private Dictionary<Guid, LookUpField> mLookUpFields;

        /// <summary>
        /// Static and without an initializer, so it is shared by every instance and stays null
        /// until assigned.
        /// </summary>
        public static List<string> defaultFieldType;
    }

}
