/*
 * Defines EventFileMovedJob, a JobBase holding one EventTask and a list of integer record values.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Ralmeno.Common;
using Ralmeno.DataTransfer;





using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator
{
    public class EventFileMovedJob : JobBase
    {
        private EventTask tempStack;

        private List<int> mInsertRecord;
    }
}
