/*
 * Plain request data: paging, user, type, path, name and location, all kept as text without
 * parsing.
 */
using System;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class RequestNode
    {
        public String currentPage;
        public String nodesPerPage;
        public String userName;
        public String typeId;
        public String fullPath;

        public String name;
        public String location;
    }
}
