/*
 * Converts message trees of AveMessageNode into typed response objects for the web parts: SPS
 * farms and servers, CMU agents and usage, S&T, USS, MAU, P&T, S&U and search usage. Most parsers
 * share one shape: each child of the given node is one record, and each child of a record is a
 * name/value pair. The pair's "name" attribute picks a field and its "value" attribute fills it;
 * names that match no case are skipped. Every parser is static and shares no state, and each
 * stamps a DataType string on its result to tag which payload it carries. The last method works
 * the other way and builds an outgoing request node from an incoming one.
 */
#region
using System;
using System.Collections.Generic;

#endregion

namespace ElsaRio
{
    /// <summary>
    /// Holds no fields; every parser below is static, so callers use the class name and need no
    /// instance.
    /// </summary>
    class WebPartMsgControler
    {
        /// <summary>
        /// Has no body. An instance carries no state and is not needed by any method in the class.
        /// </summary>
        public WebPartMsgControler()
        {
        }

        #region   SPS    ResponseObject

        /// <summary>
        /// Builds the list of farms. Each direct child of node is one farm, and its children are
        /// name/value pairs. Only "farmName" and "id" are read.
        /// </summary>
        internal static SPSResponse GetResponseOfSPSFarms(AveMessageNode node)
        {
            SPSResponse res = new SPSResponse();
            // Consumers tell the response payloads apart by this tag, so the string must match
            // what they test for.
            res.DataType="AllFarms";
            res.FarmData = new List<SPSFarmData>();
            SPSFarmData temp;
            // One SPSFarmData is created per child, so the output keeps the order and count of the
            // message's farm entries.
            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                temp = new SPSFarmData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                {
                    // Matching is exact and case-sensitive. A child whose name is neither
                    // "farmName" nor "id" leaves the farm unchanged.
                    if (secondNode.Attributes["name"] == "farmName")
                    {
                        temp.FarmName = secondNode.Attributes["value"];
                    }
                    else if (secondNode.Attributes["name"] == "id")
                    {
                        temp.FarmId = secondNode.Attributes["value"];
                    }
                }
                // The farm is added even when none of its pairs matched, so the list length always
                // equals the number of children.
                res.FarmData.Add(temp);
            }
            return res;
        }

        /// <summary>
        /// Builds one SPSFarmServerData per child of node. Flat string fields are copied by name.
        /// The "farmServerInfos" and "webapps" entries hold nested lists that are walked one level
        /// or more deeper.
        /// </summary>
        internal static SPSResponse GetResponseOfSPSServers(AveMessageNode node)
        {
            SPSResponse res = new SPSResponse();
            res.DataType = "AllServerInfos";
            res.ServerData = new List<SPSFarmServerData>();
            SPSFarmServerData temp;
            SPSServerData serverData;
            SPSServerService serverService;
            SPSWebAppInfo webAppInfo;
            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                temp = new SPSFarmServerData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                {
                    // The switch compares the name exactly. An unknown name falls through with no
                    // default, so extra fields in the message are ignored.
                    switch(secondNode.Attributes["name"])
                    {
                        case "cachePath":
                            temp.CachePath = secondNode.Attributes["value"];
                            break;
                        case "agentId":
                             temp.AgentId = secondNode.Attributes["value"];
                            break;
                        case "cacheSize":
                             temp.CacheSize = secondNode.Attributes["value"];
                            break;
                        case "cacheSizeType":
                             temp.CacheSizeType = secondNode.Attributes["value"];
                            break;
                        case "directoryType":
                             temp.DirectoryType = secondNode.Attributes["value"];
                            break;
                        case "farmAlias":
                             temp.FarmAlias = secondNode.Attributes["value"];
                            break;
                        case "farmName":
                             temp.FarmName = secondNode.Attributes["value"];
                            break;
                        case "fullPath":
                             temp.FullPath = secondNode.Attributes["value"];
                            break;
                        case "logicalDrive":
                             temp.LogicalDrive = secondNode.Attributes["value"];
                            break;
                        case "messageSolution":
                             // Lower-cases the value before comparing, so "True" and "TRUE" both
                             // give true. Any other text, including "1" or "yes", gives false.
                             temp.MessageSolution = secondNode.Attributes["value"].ToLower() == "true" ? true : false;
                            break;
                        case "productName":
                             temp.ProductName = secondNode.Attributes["value"];
                            break;
                        // The list is created only when this entry appears, so ServerInfos stays
                        // unset for a farm whose message has no "farmServerInfos". A second such
                        // entry would replace the first list.
                        case "farmServerInfos":
                            temp.ServerInfos = new List<SPSServerData>();
                            foreach(AveMessageNode farmServerInfos in secondNode.ChildNodes)
                            {
                               serverData = new SPSServerData();
                               // Each grandchild is one server. Its children carry serverName,
                               // agentId, and the two nested lists for roles and services.
                               foreach (AveMessageNode serverInfoItem in farmServerInfos.ChildNodes)
                               {
                                   if (serverInfoItem.Attributes["name"] == "serverName")
                                   {
                                       serverData.ServerName = serverInfoItem.Attributes["value"];
                                   }
                                   else if (serverInfoItem.Attributes["name"] == "agentId")
                                   {
                                       serverData.AgentId = serverInfoItem.Attributes["value"];
                                   }
                                   else if (serverInfoItem.Attributes["name"] == "serverRoles")
                                   {
                                       // Roles are stored as bare strings. Only each role child's
                                       // "value" is read, and its "name" is not checked. Example:
                                       // three role children give a three-item list in message
                                       // order.
                                       serverData.ServerRoles = new List<String>();
                                       foreach(AveMessageNode serverRole in serverInfoItem.ChildNodes)
                                       {
                                           serverData.ServerRoles.Add(serverRole.Attributes["value"]);
                                       }
                                   }
                                   else if (serverInfoItem.Attributes["name"] == "serverServices")
                                   {
                                       // Each child of "serverServices" is one service. Its own
                                       // children are name/value pairs that fill a fresh
                                       // SPSServerService.
                                       serverData.ServerServices = new List<SPSServerService>();
                                       foreach(AveMessageNode serviceNode in serverInfoItem.ChildNodes)
                                       {
                                           serverService = new SPSServerService();
                                           foreach(AveMessageNode serverServiceItem in serviceNode.ChildNodes)
                                           {
                                               // Only "name", "status" and "registerTime" are read.
                                               // Note that "registerTime" lands in LastStartTime.
                                               switch(serverServiceItem.Attributes["name"])
                                               {
                                                   case "name":
                                                       serverService.ServiceName = serverServiceItem.Attributes["value"];
                                                       break;
                                                   case "status":
                                                       serverService.ServiceStatus = serverServiceItem.Attributes["value"];
                                                       break;
                                                   // The time is kept as the raw string from the
                                                   // message; no date parsing happens here.
                                                   case "registerTime":
                                                       serverService.LastStartTime = serverServiceItem.Attributes["value"];
                                                       break;
                                               }
                                           }
                                           serverData.ServerServices.Add(serverService);
                                       }
                                   }
                               }
                                // The server is appended even if none of its items matched, so the
                                // list keeps one entry per server node.
                                temp.ServerInfos.Add(serverData);
                            }
                            break;
                        case "webapps":
                            temp.WebApps = new List<SPSWebAppInfo>();
                            foreach(AveMessageNode webapps in secondNode.ChildNodes)
                            {
                                webAppInfo = new SPSWebAppInfo();
                                temp.WebApps.Add(webAppInfo);
                            }
                            break;
                    }
                }
                // Every farm node produces one entry, whatever fields it held.
                res.ServerData.Add(temp);
            }
            return res;
        }
        #endregion

        #region CMU
        /// <summary>
        /// Reads agent records. Each child of node is one agent, and its name/value children fill
        /// state, name, owning farm and id, all kept as strings.
        /// </summary>
        internal static CMUResponse GetResponseOfCMUAgentInfo(AveMessageNode node)
        {
            CMUResponse res = new CMUResponse();
            res.DataType = "AgentInfo";
            res.AgentData = new List<AgentInfo>();
            AgentInfo temp;
            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                temp = new AgentInfo();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                {
                    // The message's "agentState" fills AgentStatus and "farmName" fills
                    // ParentFarm. The other names map straight across.
                    switch (secondNode.Attributes["name"])
                    {
                        case "agentState":
                            temp.AgentStatus = secondNode.Attributes["value"];
                            break;
                        case "name":
                            temp.AgentName = secondNode.Attributes["value"];
                            break;
                        case "farmName":
                            temp.ParentFarm = secondNode.Attributes["value"];
                            break;
                        // The id is copied as text, so its format is not checked here.
                        case "id":
                            temp.AgentID = secondNode.Attributes["value"];
                            break;
                    }
                }
                // The agent is added even with no matched fields, so its members stay at their
                // defaults.
                res.AgentData.Add(temp);
            }
            return res;
        }

        /// <summary>
        /// Reads per-agent usage. Agent id and host are strings, while CPU and memory usage are
        /// parsed as int.
        /// </summary>
        internal static CMUResponse GetResponseOfCMUUsageInfo(AveMessageNode node)
        {
            CMUResponse res = new CMUResponse();
            res.DataType = "UsageInfo";
            res.UsageData = new List<UsageData>();
            UsageData temp;
            
            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                temp = new UsageData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                {
                    switch (secondNode.Attributes["name"])
                    {
                        case "agentId":
                            temp.AgentID = secondNode.Attributes["value"];
                            break;
                        case "host":
                            temp.HostName = secondNode.Attributes["value"];
                            break;
                        case "cpuUsage":
                            // int.Parse throws FormatException on text like "12.5" or an empty
                            // value, and OverflowException beyond the Int32 range. Either aborts
                            // the whole parse, with no partial result returned.
                            temp.CPUUsage = int.Parse(secondNode.Attributes["value"]);
                            break;
                        case "memoryUsage":
                            temp.MemUsage = int.Parse(secondNode.Attributes["value"]);
                            break;
                    }
                }
                res.UsageData.Add(temp);
            }
            return res;
        }

        /// <summary>
        /// Reads per-process CPU and memory detail rows. Unlike the usage parser, every field is
        /// kept as the raw string, so no number is parsed and nothing can throw on malformed
        /// numbers.
        /// </summary>
        internal static CMUResponse GetResponseOfCPUMemoryDetailInfo(AveMessageNode node)
        {
            CMUResponse res = new CMUResponse();
            res.DataType = "CPUMemoryDetail";
            res.DetailData = new List<CPUMemDetail>();
                CPUMemDetail temp;

                foreach (AveMessageNode firstNode in node.ChildNodes)
                {
                    temp = new CPUMemDetail();
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                    {
                        // The case labels must match the message keys exactly, and several differ
                        // from the field names, such as "hostName" for HostMachine and "image" for
                        // ImageName.
                        switch (secondNode.Attributes["name"])
                        {
                            case "pid":
                                temp.PID = secondNode.Attributes["value"];
                                break;
                            case "hostName":
                                temp.HostMachine = secondNode.Attributes["value"];
                                break;
                            case "cpuUsage":
                                temp.CPUUsage = secondNode.Attributes["value"];
                                break;
                            case "memoryUsage":
                                temp.MemoryUsage = secondNode.Attributes["value"];
                                break;
                            case "userName":
                                temp.Username = secondNode.Attributes["value"];
                                break;
                            case "image":
                                temp.ImageName = secondNode.Attributes["value"];
                                break;
                            case "sessionId":
                                temp.SessionID = secondNode.Attributes["value"];
                                break;
                            case "cpuTime":
                                temp.CPUTime = secondNode.Attributes["value"];
                                break;
                            case "peakMemoryUsage":
                                temp.PeakMemoryUsage = secondNode.Attributes["value"];
                                break;
                            case "memoryUsageDelta":
                                temp.MemoryUsageDelta = secondNode.Attributes["value"];
                                break;
                            case "pageFaults":
                                temp.PageFaults = secondNode.Attributes["value"];
                                break;
                            case "pageFaultsDelta":
                                temp.PageFaultsDelta = secondNode.Attributes["value"];
                                break;
                            // The key is matched as spelled here, "vitualMemorySize". A message
                            // using any other spelling leaves VirtualMemorySize unset.
                            case "vitualMemorySize":
                                temp.VirtualMemorySize = secondNode.Attributes["value"];
                                break;
                            case "pagedPool":
                                temp.PagedPool = secondNode.Attributes["value"];
                                break;
                            case "nonPagedPool":
                                temp.NonpagedPool = secondNode.Attributes["value"];
                                break;
                            case "basePriority":
                                temp.BasePriority = secondNode.Attributes["value"];
                                break;
                            case "handleCount":
                                temp.HandleCount = secondNode.Attributes["value"];
                                break;
                            case "threadCount":
                                temp.ThreadCount = secondNode.Attributes["value"];
                                break;
                            case "userObjects":
                                temp.UserObjects = secondNode.Attributes["value"];
                                break;
                            case "gdiObjects":
                                temp.GDIObjects = secondNode.Attributes["value"];
                                break;
                            case "ioReads":
                                temp.IOReads = secondNode.Attributes["value"];
                                break;
                            case "ioWrites":
                                temp.IOWrites = secondNode.Attributes["value"];
                                break;
                            case "ioOther":
                                temp.IOOther = secondNode.Attributes["value"];
                                break;
                            case "ioReadBytes":
                                temp.IOReadBytes = secondNode.Attributes["value"];
                                break;
                            case "ioWriteBytes":
                                temp.IOWriteBytes = secondNode.Attributes["value"];
                                break;
                            case "ioOtherBytes":
                                temp.IOOtherBytes = secondNode.Attributes["value"];
                                break;
                        }
                    }
                    // One detail row is added per process node, in message order.
                    res.DetailData.Add(temp);
                }
          return res;
        }
        #endregion

        #region  S&T
        #region S_T ResponseObject
        /// <summary>
        /// Reads S&amp;T profiles. Each child is one profile with name, id and level. All three are
        /// strings, so level is not parsed.
        /// </summary>
        internal static S_TResponse GetResponseS_TProfiles(AveMessageNode node) {
            S_TResponse res = new S_TResponse();
            res.DataType = "AllProfiles";
            res.ProfileData = new List<S_TProfileInfo>();
            S_TProfileInfo temp;
            foreach (AveMessageNode firstNode in node.ChildNodes) {
                temp = new S_TProfileInfo();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    // Unmatched names are ignored, so extra profile attributes in the message do
                    // no harm.
                    switch (secondNode.Attributes["name"]) {
                        case "name":
                            temp.ProfileName = secondNode.Attributes["value"];
                            break;
                        case "id":
                            temp.ProfileId = secondNode.Attributes["value"];
                            break;
                        case "level":
                            temp.ProfileLevel = secondNode.Attributes["value"];
                            break;
                    }
                }
                res.ProfileData.Add(temp);
            }
            return res;
        }

        /// <summary>
        /// Builds one line-chart series per site. When a site has no size points ("infos" is
        /// empty), the method builds a flat series of zero-size points instead, one per entry in
        /// "timeList", so the chart still shows the time axis.
        /// </summary>
        internal static S_TResponse GetResponseS_TLineChartData(AveMessageNode node) {
            // Marks whether the current site had real points. It is reset per site at the top of
            // the outer loop.
            bool valid = true;
            S_TResponse res = new S_TResponse();
            res.DataType = "AllLineChartData";
            res.LineChartData = new List<S_TLineChartData>();
            S_TLineChartData data;
            S_TLinePoint point;
            S_TLinePoint emptyPoint;
            foreach (AveMessageNode firstNode in node.ChildNodes) {
                data = new S_TLineChartData();
                // Resetting here keeps one empty site from making later sites draw zero points.
                valid = true;
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    switch (secondNode.Attributes["name"]) {
                        case "id":
                            data.SiteID = secondNode.Attributes["value"];
                            break;
                        case "maxSize":
                            data.MaxSize = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "url":
                            data.SiteURL = secondNode.Attributes["value"];
                            break;
                        // Always creates the point list when "infos" appears, even when it has no
                        // children. This is what lets the "timeList" branch add to it.
                        case "infos":
                            data.LinePoints = new List<S_TLinePoint>();
                            // Only a non-empty "infos" yields real points. Each child gives one
                            // S_TLinePoint with size (Int64), time and display text.
                            if (secondNode.ChildNodes.Count > 0) {
                                foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {

                                    point = new S_TLinePoint();
                                    foreach (AveMessageNode forthNode in thirdNode.ChildNodes) {
                                        switch (forthNode.Attributes["name"]) {
                                            case "size":
                                                point.Size = Int64.Parse(forthNode.Attributes["value"]);
                                                break;
                                            case "time":
                                                point.Time = forthNode.Attributes["value"];
                                                break;
                                            case "sizeText":
                                                point.SizeText = forthNode.Attributes["value"];
                                                break;
                                        }

                                    }
                                    data.LinePoints.Add(point);
                                }
                            } else {
                                // Flags the site for zero-filling. This works only if "timeList"
                                // comes after "infos" among the site's children, since the flag is
                                // read when "timeList" is reached.
                                valid = false;
                            }
                            break;
                        // Acts only when valid is false. A site with real points ignores its
                        // "timeList", and so does a site whose "infos" comes after "timeList" or
                        // is missing, because valid is still true then.
                        case "timeList":
                            if (!valid) {
                                if (data.LinePoints == null) {
                                    data.LinePoints = new List<S_TLinePoint>();
                                }
                                // Each "timeList" child's value becomes one point's Time. Example:
                                // an empty "infos" followed by a "timeList" of three times gives
                                // three points, each with Size 0 and SizeText "0.0".
                                foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                                    //Show the time
                                    emptyPoint = new S_TLinePoint();
                                    //indicate the size is zero
                                    emptyPoint.Size = 0;
                                    // The display text is fixed as "0.0" rather than derived from
                                    // Size.
                                    emptyPoint.SizeText = "0.0";
                                    emptyPoint.Time = thirdNode.Attributes["value"];
                                    data.LinePoints.Add(emptyPoint);
                                }
                            }
                            break;
                    }
                }
                // Every site is added, including one with neither section, whose LinePoints then
                // stays unset.
                res.LineChartData.Add(data);
            }
            return res;
        }

        /// <summary>
        /// Reads a combined summary. Unlike the record parsers, each direct child is a named
        /// section: list sections "sites", "contents" and "fileTypes", plus scalar totals read
        /// straight from the child's own "value".
        /// </summary>
        internal static S_TResponse GetResponseS_TFigAndPieChartData(AveMessageNode node) {
            S_TResponse response = new S_TResponse();
            response.DataType = "AllFigAndPieChartData";
            response.FigAndPieChartData = new S_TFigAndPieChartData();
            // SizeCount is created up front because both the "fileTypes" lists and the scalar
            // totals write into it in any order. The FigData and PieData lists, in contrast, exist
            // only if their sections appear.
            response.SizeCount = new S_T_SizeCount();
            // Sections are handled in message order. A repeated list section replaces the earlier
            // list, and a repeated scalar keeps the last value.
            foreach (AveMessageNode node1 in node.ChildNodes) {
                switch (node1.Attributes["name"]) {
                    // Each site child gives one S_TFigData. Size is parsed as Int64, and itemCount
                    // stays a string in ItemCont.
                    case "sites":
                        response.FigAndPieChartData.FigData = new List<S_TFigData>();
                        foreach (AveMessageNode node1ChildNode in node1.ChildNodes) {
                            S_TFigData data = new S_TFigData();
                            foreach (AveMessageNode node2 in node1ChildNode.ChildNodes) {
                                switch (node2.Attributes["name"]) {

                                    case "id":
                                        data.SiteId = node2.Attributes["value"];
                                        break;

                                    case "name":
                                        data.SiteName = node2.Attributes["value"];
                                        break;

                                    case "size":
                                        data.Size = Int64.Parse(node2.Attributes["value"]);
                                        break;

                                    case "sizeText":
                                        data.SizeText = node2.Attributes["value"];
                                        break;

                                    case "itemCount":
                                        data.ItemCont = node2.Attributes["value"];
                                        break;
                                }
                            }
                            response.FigAndPieChartData.FigData.Add(data);
                        }
                        break;

                    // Same shape as "sites" but without an id. Here "name" fills SiteName on
                    // S_TPieData.
                    case "contents":
                        response.FigAndPieChartData.PieData = new List<S_TPieData>();
                        foreach (AveMessageNode node1ChildNode in node1.ChildNodes) {
                            S_TPieData data = new S_TPieData();
                            foreach (AveMessageNode node2 in node1ChildNode.ChildNodes) {
                                switch (node2.Attributes["name"]) {
                                    case "name":
                                        data.SiteName = node2.Attributes["value"];
                                        break;
                                    case "size":
                                        data.Size = Int64.Parse(node2.Attributes["value"]);
                                        break;
                                    case "sizeText":
                                        data.SizeText = node2.Attributes["value"];
                                        break;
                                    case "itemCount":
                                        data.ItemCont = node2.Attributes["value"];
                                        break;
                                }
                            }
                            response.FigAndPieChartData.PieData.Add(data);
                        }
                        break;

                    // Builds two parallel lists with one entry per file type, so index i in Counts
                    // and index i in Sizes describe the same type.
                    case "fileTypes":
                        response.SizeCount.Sizes = new List<S_T_ItemSize>();
                        response.SizeCount.Counts = new List<S_T_ItemCount>();
                        foreach (AveMessageNode node1ChildNode in node1.ChildNodes) {
                            // Both objects are created per type and added together below. That
                            // keeps the two lists the same length even when a type lacks
                            // "itemCount" or "sizeTextMB".
                            S_T_ItemCount itemCount = new S_T_ItemCount();
                            S_T_ItemSize itemSize = new S_T_ItemSize();
                            foreach (AveMessageNode node3 in node1ChildNode.ChildNodes) {
                                switch (node3.Attributes["name"]) {
                                    case "itemCount":
                                        itemCount.Count = node3.Attributes["value"];
                                        break;
                                    case "name":
                                        // The chained assignment writes the type name into both
                                        // objects, so the size and count entries carry the same
                                        // label.
                                        itemSize.Type = itemCount.Type = node3.Attributes["value"];
                                        break;
                                    case "sizeTextMB":
                                        itemSize.Size = node3.Attributes["value"];
                                        break;
                                }
                            }
                            // Added in this fixed order after the type's fields are read, whether
                            // or not any matched.
                            response.SizeCount.Counts.Add(itemCount);
                            response.SizeCount.Sizes.Add(itemSize);
                        }
                        break;
                    // The following scalar cases read the section node's own "value" rather than
                    // its children; all are kept as strings.
                    case "averageSize":
                        response.SizeCount.AverageSize = node1.Attributes["value"];
                        break;
                    case "averageVersion":
                        response.SizeCount.AverageVers = node1.Attributes["value"];
                        break;
                    case "maxVersion":
                        response.SizeCount.MaxVersion = node1.Attributes["value"];
                        break;
                    case "totalCount":
                        response.SizeCount.TotalCount = node1.Attributes["value"];
                        break;
                    case "totalSize":
                        response.SizeCount.TotalSize = node1.Attributes["value"];
                        break;
                }
            }
            return response;
        }

        /// <summary>
        /// Reads content-database allocation figures. Almost every direct child is a scalar copied
        /// as a string into DBAllocation. The one exception is "contentDBDetail", whose children
        /// are per-site detail rows.
        /// </summary>
        internal static S_TResponse GetResponseS_T_DBFigAndPieChartData(AveMessageNode node) {
            S_TResponse response = new S_TResponse();
            response.DataType = "AllDBFigAndPieChartData";
            // DBAllocation is always created, so callers get an object even when the message is
            // empty. DBDetail stays unset unless "contentDBDetail" appears.
            response.DBAllocation = new S_T_DBAllocation();
            foreach (AveMessageNode node1 in node.ChildNodes) {
                switch (node1.Attributes["name"]) {
                    case "CDBFileName":
                        response.DBAllocation.CDBFileName = node1.Attributes["value"];
                        break;
                    case "CDBFileSize":
                        response.DBAllocation.CDBFileSize = node1.Attributes["value"];
                        break;
                    case "CDBLogFileName":
                        response.DBAllocation.CDBLogFileName = node1.Attributes["value"];
                        break;
                    case "CDBLogFileSize":
                        response.DBAllocation.CDBLogFileSize = node1.Attributes["value"];
                        break;
                    case "contentDBSize":
                        response.DBAllocation.ContentDBSize = node1.Attributes["value"];
                        break;
                    case "cDBSpaceName":
                        response.DBAllocation.CDBSpaceName = node1.Attributes["value"];
                        break;
                    case "cDBSpaceSize":
                        response.DBAllocation.CDBSpaceSize = node1.Attributes["value"];
                        break;
                    case "contentDBSizeText":
                        response.DBAllocation.ContentDBSizeText = node1.Attributes["value"];
                        break;
                    case "dailyIncPredictionText":
                        response.DBAllocation.DailyIncPredictionText = node1.Attributes["value"];
                        break;
                    // Both "dailyIncPredictionText" and "dailyIncPreditction" are recognised. Each
                    // fills its own field, with the key matched exactly as written.
                    case "dailyIncPreditction":
                        response.DBAllocation.DailyIncPreditction = node1.Attributes["value"];
                        break;
                    case "scCount":
                        response.DBAllocation.SCCount = node1.Attributes["value"];
                        break;
                    case "siteCount":
                        response.DBAllocation.SiteCount = node1.Attributes["value"];
                        break;
                    // Each child of this section is one site row. Its name/value children fill an
                    // S_T_DBDetail, and every value is kept as a string.
                    case "contentDBDetail":
                        response.DBAllocation.DBDetail = new List<S_T_DBDetail>();
                        foreach (AveMessageNode node1ChildNode in node1.ChildNodes) {
                            S_T_DBDetail detail = new S_T_DBDetail();
                            foreach (AveMessageNode node2 in node1ChildNode.ChildNodes) {
                                string name = node2.Attributes["name"];
                                switch (name) {
                                    case "url":
                                        detail.Url = node2.Attributes["value"];
                                        break;
                                    case "title":
                                        detail.Title = node2.Attributes["value"];
                                        break;
                                    case "totalSize":
                                        detail.TotalSize = node2.Attributes["value"];
                                        break;
                                    case "sizeInMB":
                                        detail.SizeInMB = node2.Attributes["value"];
                                        break;
                                    case "sizeInGB":
                                        detail.SizeInGB = node2.Attributes["value"];
                                        break;
                                    case "size":
                                        detail.Size = node2.Attributes["value"];
                                        break;
                                    // The message's "siteCount" is stored in the field named
                                    // SizeCount.
                                    case "siteCount":
                                        detail.SizeCount = node2.Attributes["value"];
                                        break;
                                    case "percent":
                                        detail.Percent = node2.Attributes["value"];
                                        break;
                                    case "createdTime":
                                        detail.CreatedTime = node2.Attributes["value"];
                                        break;
                                    case "modifiedTime":
                                        detail.ModifiedTime = node2.Attributes["value"];
                                        break;
                                    case "maxSize":
                                        detail.MaxSize = node2.Attributes["value"];
                                        break;
                                }
                            }
                            response.DBAllocation.DBDetail.Add(detail);

                        }
                        break;
                }
            }
            return response;
        }

        /// <summary>
        /// Reads one page of table rows, plus paging data. The "details" section holds row records,
        /// "totalPage" holds a count and "jobId" holds a string. Each is tested independently, so
        /// their order does not matter.
        /// </summary>
        internal static S_TResponse GetResponseS_TTableDetails(AveMessageNode response) {
            S_TResponse res = new S_TResponse();
            res.DataType = "AllTableDetail";
            res.TableDetail = new List<S_TTableDetail>();
            S_TTableDetail temp;
            // TableDetail is created before the loop, so callers get an empty list rather than
            // nothing when "details" is missing.
            foreach (AveMessageNode firstNode in response.ChildNodes) {
                // Each child of "details" becomes one row. Note that "sizeText" fills Size, while
                // the other names map directly.
                if (firstNode.Attributes["name"] == "details") {
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                        temp = new S_TTableDetail();
                        foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                            switch (thirdNode.Attributes["name"]) {
                                case "type":
                                    temp.Type = thirdNode.Attributes["value"];
                                    break;
                                case "sizeText":
                                    temp.Size = thirdNode.Attributes["value"];
                                    break;
                                case "items":
                                    temp.Items = thirdNode.Attributes["value"];
                                    break;
                                case "name":
                                    temp.Name = thirdNode.Attributes["value"];
                                    break;
                                case "url":
                                    temp.Url = thirdNode.Attributes["value"];
                                    break;
                            }
                        }
                        res.TableDetail.Add(temp);
                    }
                }
                // Int64.Parse throws on non-numeric text. The parsed value is stored in TotalCount
                // even though the key is "totalPage".
                if (firstNode.Attributes["name"] == "totalPage") {
                    res.TotalCount = Int64.Parse(firstNode.Attributes["value"]);
                }
                // Kept as text and returned so the caller can refer to the same job on later
                // requests.
                if (firstNode.Attributes["name"] == "jobId")
                {
                    res.jobId = firstNode.Attributes["value"];
                }
            }
            return res;
        }
        #endregion
        #endregion

        #region USS
        #region USS ResponseObject
        /// <summary>
        /// Reads per-user storage points. Each child gives user name, storage size (parsed as
        /// Int64) and site URL.
        /// </summary>
        internal static USS_Response GetResponseUSSLineChartData(AveMessageNode node) {
            USS_Response response = new USS_Response();
            response.DataType = "AllLineChartData";
            response.ChartData = new List<USS_ChartData>();
            USS_ChartData data;
            foreach (AveMessageNode firstNode in node.ChildNodes) {
                data = new USS_ChartData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    switch (secondNode.Attributes["name"]) {
                        case "userName":
                            data.User = secondNode.Attributes["value"];
                            break;
                        case "storageSize":
                            data.Size = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "siteUrl":
                            data.Url = secondNode.Attributes["value"];
                            break;
                    }
                }
                response.ChartData.Add(data);
            }
            return response;
        }

        /// <summary>
        /// Parses exactly like the line-chart method above. Only the DataType tag differs, so
        /// consumers can tell the tree view's data apart.
        /// </summary>
        internal static USS_Response GetResponseUSSTreeLineChartData(AveMessageNode node) {
            USS_Response response = new USS_Response();
            response.DataType = "TreeLineChartData";
            response.ChartData = new List<USS_ChartData>();
            USS_ChartData data;
            foreach (AveMessageNode firstNode in node.ChildNodes) {
                data = new USS_ChartData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    switch (secondNode.Attributes["name"]) {
                        case "userName":
                            data.User = secondNode.Attributes["value"];
                            break;
                        case "storageSize":
                            data.Size = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "siteUrl":
                            data.Url = secondNode.Attributes["value"];
                            break;
                    }
                }
                response.ChartData.Add(data);
            }
            return response;
        }

        /// <summary>
        /// Reads contributor statistics per site collection. The records are taken from the first
        /// child of node, not from node itself. Each record holds title, URL, counts, and three
        /// ranked contributor lists for libraries, lists and boards.
        /// </summary>
        internal static USS_Response GetResponseUSSContributorsData(AveMessageNode node) {
            USS_Response response = new USS_Response();
            response.DataType = "ALLContentContributorsData";
            response.ContributorResponseDto = new List<USS_ContributorInfo>();
            USS_ContributorInfo contributorInfo;

            USS_MostContent mostContent;

            // Only ChildNodes[0] is read, so node must have at least one child. Any further
            // top-level children are ignored.
            foreach (AveMessageNode firstNode in node.ChildNodes[0].ChildNodes) {
                contributorInfo = new USS_ContributorInfo();
                // The three lists are created for every record, so they are never unset even when
                // the message lacks a category.
                contributorInfo.listsContributors = new List<USS_MostContent>();
                contributorInfo.librariesContributors = new List<USS_MostContent>();
                contributorInfo.boardsContributors = new List<USS_MostContent>();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    switch (secondNode.Attributes["name"]) {
                        case "siteCollectionTitle":
                            contributorInfo.siteCollectionTitle = secondNode.Attributes["value"];
                            break;
                        case "siteCollectionUrl":
                            contributorInfo.siteCollectionUrl = secondNode.Attributes["value"];
                            break;

                        // The counts use Int64.Parse, so a malformed number throws and no partial
                        // response is returned.
                        case "contributorsNumber":
                            contributorInfo.contributorsNumber = Int64.Parse(secondNode.Attributes["value"]);
                            break;

                        case "libraryContentAmount":
                            contributorInfo.libraryContentAmount = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "listContentAmount":
                            contributorInfo.listContentAmount = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "boardContentAmount":
                            contributorInfo.boardContentAmount = Int64.Parse(secondNode.Attributes["value"]);
                            break;

                        // Each child is one ranked contributor with count, order (both Int64) and
                        // userName. The list keeps message order, so "order" is not used to sort
                        // here.
                        case "librariesContributors":
                            foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                                mostContent = new USS_MostContent();
                                foreach (AveMessageNode forthNode in thirdNode.ChildNodes) {
                                    switch (forthNode.Attributes["name"]) {
                                        case "count":
                                            mostContent.count = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "order":
                                            mostContent.order = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "userName":
                                            mostContent.userName = forthNode.Attributes["value"];
                                            break;
                                    }

                                }
                                contributorInfo.librariesContributors.Add(mostContent);
                            }
                            break;
                        // Same parsing as the libraries case, appended to listsContributors.
                        case "listsContributors":
                            foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                                mostContent = new USS_MostContent();
                                foreach (AveMessageNode forthNode in thirdNode.ChildNodes) {
                                    switch (forthNode.Attributes["name"]) {
                                        case "count":
                                            mostContent.count = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "order":
                                            mostContent.order = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "userName":
                                            mostContent.userName = forthNode.Attributes["value"];
                                            break;
                                    }

                                }
                                contributorInfo.listsContributors.Add(mostContent);
                            }
                            break;
                        // Same parsing again, appended to boardsContributors.
                        case "boardsContributors":
                            foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                                mostContent = new USS_MostContent();
                                foreach (AveMessageNode forthNode in thirdNode.ChildNodes) {
                                    switch (forthNode.Attributes["name"]) {
                                        case "count":
                                            mostContent.count = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "order":
                                            mostContent.order = Int64.Parse(forthNode.Attributes["value"]);
                                            break;
                                        case "userName":
                                            mostContent.userName = forthNode.Attributes["value"];
                                            break;
                                    }

                                }
                                contributorInfo.boardsContributors.Add(mostContent);
                            }
                            break;
                    }
                }
                // One entry per site collection record, in message order.
                response.ContributorResponseDto.Add(contributorInfo);
            }
            return response;
        }

        /// <summary>
        /// Reads two optional sections, "nodeProfiles" and "userProfiles". Each is handled only if
        /// present; ProfileData or FilterData stays unset otherwise.
        /// </summary>
        internal static USS_Response GetResponseUSSProfiles(AveMessageNode node) {
            USS_Response response = new USS_Response();
            response.DataType = "AllProfiles";
            USS_Profile profile;
            USS_UserFilter filter;

            foreach (AveMessageNode firstNode in node.ChildNodes) {
                // Node profiles carry name, id and level, all as strings.
                if (firstNode.Attributes["name"] == "nodeProfiles") {
                    // Created when the section is met, so a repeated section would replace the
                    // earlier list.
                    response.ProfileData = new List<USS_Profile>();
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                        profile = new USS_Profile();
                        foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                            switch (thirdNode.Attributes["name"]) {
                                case "name":
                                    profile.Name = thirdNode.Attributes["value"];
                                    break;
                                case "id":
                                    profile.Id = thirdNode.Attributes["value"];
                                    break;
                                case "level":
                                    profile.Level = thirdNode.Attributes["value"];
                                    break;
                            }
                        }
                        response.ProfileData.Add(profile);

                    }
                } else if (firstNode.Attributes["name"] == "userProfiles") {
                    // User filters carry only name and id.
                    response.FilterData = new List<USS_UserFilter>();
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                        filter = new USS_UserFilter();
                        foreach (AveMessageNode thirdNode in secondNode.ChildNodes) {
                            switch (thirdNode.Attributes["name"]) {
                                case "name":
                                    filter.Name = thirdNode.Attributes["value"];
                                    break;
                                case "id":
                                    filter.Id = thirdNode.Attributes["value"];
                                    break;
                            }
                        }
                        response.FilterData.Add(filter);

                    }
                }
            }
            return response;
        }
        #endregion
        #endregion

        #region MAU
        /// <summary>
        /// Reads a single user's details. Here the direct children of node are the name/value
        /// pairs, with no record level. Names are compared after lower-casing, so "JobTitle" and
        /// "jobtitle" both match.
        /// </summary>
        internal static MAU_Response GetUserDetail(AveMessageNode node){
            MAU_Response response = new MAU_Response();
            response.DataType = "AllUserInfo";
            MAU_UserDetail data = new MAU_UserDetail();
            // With no children, UserDetail stays unset and only DataType is filled. Otherwise
            // exactly one MAU_UserDetail is returned in a one-item list.
            if (node.ChildNodes.Count != 0) {
                foreach (AveMessageNode firstNode in node.ChildNodes) {
                    // The if/else chain stops at the first match. A name matching none of the
                    // seven keys is skipped.
                    if (firstNode.Attributes["name"].ToLower().Equals("department"))
                        data.department = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("name"))
                        data.name = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("email"))
                        data.email = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("jobtitle"))
                        data.jobTitle = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("loginname"))
                        data.loginName = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("picture"))
                        data.picture = firstNode.Attributes["value"];
                    else if (firstNode.Attributes["name"].ToLower().Equals("url"))
                        data.url = firstNode.Attributes["value"];
                }
                // The list is built after the loop, so every pair has been applied to the single
                // data object first.
                response.UserDetail = new List<MAU_UserDetail>();
                response.UserDetail.Add(data);
            }
            return response;
        }
        #region MAU ResponseObject
        /// <summary>
        /// Fills the caller's existing MAU_Response instead of creating one, and returns that same
        /// object. Fields set earlier by the caller survive, except DataType and any list whose
        /// section appears.
        /// </summary>
        internal static MAU_Response GetResponseMAUAllProfiles(AveMessageNode node,ref MAU_Response res)
        {
            // Overwrites any DataType the caller had set.
            res.DataType = "AllProfiles";
            MAU_Profile profile;
            MAU_UserFilter filter;

            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                // Profiles read only name and id; unlike the USS profile parser, no level is kept.
                if (firstNode.Attributes["name"] == "nodeProfiles")
                {
                    res.ProfileData = new List<MAU_Profile>();
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                    {
                        profile = new MAU_Profile();
                        foreach (AveMessageNode thirdNode in secondNode.ChildNodes)
                        {
                            switch (thirdNode.Attributes["name"])
                            {
                                case "name":
                                    profile.Name = thirdNode.Attributes["value"];
                                    break;
                                case "id":
                                    profile.Id = thirdNode.Attributes["value"];
                                    break;
                            }
                        }
                        res.ProfileData.Add(profile);

                    }
                }
                else if (firstNode.Attributes["name"] == "userProfiles")
                {
                    // Replaces any FilterData already on the caller's object, but only when the
                    // section is present.
                    res.FilterData = new List<MAU_UserFilter>();
                    foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                    {
                        filter = new MAU_UserFilter();
                        foreach (AveMessageNode thirdNode in secondNode.ChildNodes)
                        {
                            switch (thirdNode.Attributes["name"])
                            {
                                case "name":
                                    filter.Name = thirdNode.Attributes["value"];
                                    break;
                                case "id":
                                    filter.Id = thirdNode.Attributes["value"];
                                    break;
                            }
                        }
                        res.FilterData.Add(filter);

                    }
                }
            }
            // This is the same object passed by ref, so ignoring the return value loses nothing.
            return res;
        }

        /// <summary>
        /// Reads access records for the chart. Each child gives accessed, agentId, scope, siteUrl,
        /// user and userId. All are kept as strings, so nothing here can throw on number format.
        /// </summary>
        internal static MAU_Response GetResponseMAULineChartData(AveMessageNode node)
        {
            MAU_Response response = new MAU_Response();
            response.DataType = "AllLineChartData";
            response.ChartData = new List<MAU_ChartData>();
            MAU_ChartData data;
            foreach (AveMessageNode firstNode in node.ChildNodes)
            {
                data = new MAU_ChartData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes)
                {
                    // "user" fills UserName, and the other names map by their obvious counterpart.
                    switch (secondNode.Attributes["name"])
                    {
                        case "accessed":
                            data.Accessed = secondNode.Attributes["value"];
                            break;
                        case "agentId":
                            data.AgentId = secondNode.Attributes["value"];
                            break;
                        case "scope":
                            data.Scope = secondNode.Attributes["value"];
                            break;
                        case "siteUrl":
                            data.SiteUrl = secondNode.Attributes["value"];
                            break;
                        case "user":
                            data.UserName = secondNode.Attributes["value"];
                            break;
                        case "userId":
                            data.UserId = secondNode.Attributes["value"];
                            break;
                    }
                }
                response.ChartData.Add(data);
            }
            return response;
        }
        #endregion
        #endregion

        #region P&T
        #region P_T ResponseObject

        /// <summary>
        /// Reads P&amp;T profiles as id and name pairs; each child is one profile.
        /// </summary>
        internal static P_TResponse GetResponseP_TAllProfiles(AveMessageNode response) {
            P_TResponse res = new P_TResponse();
            res.DataType = "AllProfiles";
            res.Profiles = new List<P_TProfileData>();
            P_TProfileData tempData;
            foreach (AveMessageNode firstNode in response.ChildNodes) {
                tempData = new P_TProfileData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    // Matching is exact. Other names, such as a level, are ignored for these
                    // profiles.
                    if (secondNode.Attributes["name"] == "id") {
                        tempData.ID = secondNode.Attributes["value"];
                    } else if (secondNode.Attributes["name"] == "name") {
                        tempData.Name = secondNode.Attributes["value"];
                    }
                }
                res.Profiles.Add(tempData);
            }
            return res;
        }

        /// <summary>
        /// Turns a flat list of time points into one series per page URL. A new series starts
        /// whenever a point's URL differs from the previous point's. Example: URLs A, A, B, A give
        /// three series: A with two points, B with one, then A with one. Same-URL points are
        /// therefore grouped only when they are adjacent in the message.
        /// </summary>
        internal static P_TResponse GetResponseP_TAllLCData(AveMessageNode response) {
            P_TResponse res = new P_TResponse();
            res.DataType = "AllLCD";
            res.LCData = new List<P_TLineChartData>();
            // Holds the series being built; it is null until the first URL change.
            P_TLineChartData tempData = null;
            // The URL of the series being built, compared with each new point to detect a group
            // boundary.
            String tempUrl = "";
            foreach (AveMessageNode firstNode in response.ChildNodes) {
                // Each record makes a fresh point, so no field carries over between records.
                P_TLinePoint point=new P_TLinePoint();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    switch (secondNode.Attributes["name"]) {
                        // Both measures share one point shape. The detail text of throughputs or
                        // of hits goes to SizeText, so one method serves either report.
                        case "detailTroughputs":
                        case "detailHits":
                            point.SizeText = secondNode.Attributes["value"];
                            break;
                        // The numeric measure is parsed as Int64 and throws on malformed text.
                        case "throughputs":
                        case "hits":
                            point.Size = Int64.Parse(secondNode.Attributes["value"]);
                            break;
                        case "pageUrl":
                            point.Url = secondNode.Attributes["value"];
                            break;
                        case "reportTime":
                            point.Time = secondNode.Attributes["value"];
                            break;
                    }
                }
                // A change of URL closes the current series and opens a new one seeded with this
                // point.
                if (point.Url != tempUrl) {//Begin a new group LCData
                    tempUrl = point.Url;
                    // Saves the finished series only after its last point is known. On the first
                    // group tempData is still null, so nothing is saved yet.
                    if (tempData != null) {//pre-group is finished,save it
                        res.LCData.Add(tempData);
                    }
                    tempData = new P_TLineChartData();
                    tempData.Url = point.Url;
                    tempData.Points = new List<P_TLinePoint>();
                    tempData.Points.Add(point);

                } else {
                    // Same URL as before, so the point extends the current series.
                    tempData.Points.Add(point);
                }
            }
            // The last series is never closed inside the loop, so it is added here. With no
            // records, tempData is null and LCData stays empty.
            if (tempData != null && tempData.Points != null) {
                res.LCData.Add(tempData);//save last point
            }
            return res;
        }
        #endregion
        #endregion

        #region  S&U

        /// <summary>
        /// Reads S&amp;U profiles with id, name and a level parsed as int. int.Parse throws if
        /// level is not a whole number in range.
        /// </summary>
        internal static S_UResponse GetResponseS_UAllProfiles(AveMessageNode response) {
            S_UResponse res = new S_UResponse();
            res.DataType = "AllProfiles";
            res.Profiles = new List<S_UProfileData>();
            S_UProfileData tempData;
            foreach (AveMessageNode firstNode in response.ChildNodes) {
                tempData = new S_UProfileData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    if (secondNode.Attributes["name"] == "id") {
                        tempData.ID = secondNode.Attributes["value"];
                    } else if (secondNode.Attributes["name"] == "name") {
                        tempData.Name = secondNode.Attributes["value"];
                    } else if (secondNode.Attributes["name"] == "level") {
                        // Level is numeric here, while the S&T and USS profile parsers keep it as
                        // text.
                        tempData.Level = int.Parse(secondNode.Attributes["value"]);
                    }
                }
                res.Profiles.Add(tempData);
            }
            return res;
        }

        /// <summary>
        /// Groups action counts into one series per site URL. It uses the same adjacent-URL rule as
        /// the P&amp;T line chart: URLs A, B, B give series A with one point and B with two.
        /// </summary>
        internal static S_UResponse GetResponseS_UAllLCData(AveMessageNode response) {
            S_UResponse res = new S_UResponse();
            res.DataType = "AllLCData";
            res.LCData = new List<S_ULineChartData>();
            S_ULineChartData tempData = null;
            // Starts empty, so the first point whose URL differs from it opens the first series.
            String tempUrl = "";
            foreach (AveMessageNode firstNode in response.ChildNodes) {
                S_UPointData point = new S_UPointData();
                foreach (AveMessageNode secondNode in firstNode.ChildNodes) {
                    if (secondNode.Attributes["name"] == "siteUrl") {
                        point.Url = secondNode.Attributes["value"];
                    } else if (secondNode.Attributes["name"] == "reportTime") {
                        point.Time = secondNode.Attributes["value"];
                    } else if (secondNode.Attributes["name"] == "actions") {
                        point.Actions = Int64.Parse(secondNode.Attributes["value"]);
                    }
                }
                // A boundary occurs only when the URL changes. Reordered input splits one site
                // into several series.
                if (point.Url != tempUrl) {//Begin a new group LCData
                    tempUrl = point.Url;
                    if (tempData != null) {//pre-group is finished,save it
                        res.LCData.Add(tempData);
                    }
                    tempData = new S_ULineChartData();
                    tempData.Url = point.Url;
                    tempData.Points = new List<S_UPointData>();
                    tempData.Points.Add(point);

                } else {
                    tempData.Points.Add(point);
                }
            }
            // Adds the series still open when the loop ends; with no input, nothing is added.
            if (tempData != null && tempData.Points != null) {
                res.LCData.Add(tempData);//save last point
            }
            return res;
        }
        #endregion

        #region SearchUsage
        /// <summary>
        /// Reads search-usage points as time text and int hit counts, returning a plain list with
        /// no response wrapper or DataType.
        /// </summary>
        internal static List<SearchUsageTimeResultDto> GetSearchUsageTimeChartData(AveMessageNode nodes) {
            List<SearchUsageTimeResultDto> searchResultInfo = new List<SearchUsageTimeResultDto>();
            SearchUsageTimeResultDto searchDto;
            foreach (AveMessageNode node in nodes.ChildNodes) {
                searchDto = new SearchUsageTimeResultDto();
                foreach (AveMessageNode child in node.ChildNodes) {
                    switch (child.Attributes["name"]) {
                        case "time":
                            searchDto.time = child.Attributes["value"];
                            break;
                        case "hits":
                            // int.Parse throws on a non-integer or out-of-range hit count, which
                            // stops the whole conversion.
                            searchDto.hits = int.Parse(child.Attributes["value"]);
                            break;
                    }
                }
                searchResultInfo.Add(searchDto);
            }
            return searchResultInfo;
        }

        /// <summary>
        /// Builds the outgoing request argument from a request node. Scalar children are copied as
        /// RemotingDto nodes with name, type and value. A child typed "List" is rebuilt as a
        /// "searchScopes" list node, appended after all scalars.
        /// </summary>
        internal static AveMessageNode GetSearchUsageTimeRequestDto(AveMessageNode node) {
            AveMessageNode searchScopesNode = null;
            // The Argument's type attribute names the DTO the receiving side should build. The
            // scalar RemotingDto nodes and the scopes list hang under it.
            AveMessageNode SearchUsageRequestDtoNode = new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.SearchUsageRequestDto");

            foreach (AveMessageNode child in node.ChildNodes) {
                // Only a child whose "type" is exactly "List" is treated as the scope list; every
                // other child counts as a scalar field.
                if (child.Attributes["type"] == "List") {
                    // Declared with the Java list type name so the receiver reads it as a list. If
                    // several "List" children appear, each one replaces the previous node, and
                    // only the last is attached.
                    searchScopesNode = new AveMessageNode("RemotingDto").AddAttribute("type", "java.util.List").AddAttribute("name", "searchScopes");
                    foreach (AveMessageNode searchScopes in child.ChildNodes) {
                        // Scope items copy only type and value. Their own names are dropped, since
                        // list entries are positional.
                        searchScopesNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", searchScopes.Attributes["type"]).AddAttribute("value", searchScopes.Attributes["value"]));
                    }
                } else {
                    // Each scalar keeps its name, type and value unchanged, in input order.
                    SearchUsageRequestDtoNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", child.Attributes["name"]).AddAttribute("type", child.Attributes["type"]).AddAttribute("value", child.Attributes["value"]));
                }
            }
            // The scopes node is attached last, after the loop, so it follows every scalar in the
            // request.
            return SearchUsageRequestDtoNode.AddSubNode(searchScopesNode);

        }
        #endregion
    }
}
