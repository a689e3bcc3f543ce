using System.Xml;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// RestoreItemReader Reader of content.xml
    /// </summary>
    [AveVersion("$Revision: 103707 $")]
    public class RestoreItemReader
    {
        /// <summary>
        /// Static, so every reader instance writes through one logger.
        /// </summary>
        private static EvtaBex mLog;
        /// <summary>
        /// Two inputs are involved: this stream works on the index.dat file, while xdoc holds the
        /// content.xml named in the class summary.
        /// </summary>
        private RestoreStream reader;  //use to read the index.dat file and do some operation on the file
        /// <summary>
        /// xml document
        /// </summary>
        private XmlDocument xdoc;

        //used to determine the information which you passed is Item or Folder or something else
        //this is very important for restore server to create restore request
        //if the Item level is 0, it may be SharePoint: or StubRealTime feature which doesn't need to record
        /// <summary>
        /// Default:-1  lastLevel of node had accessed.
        /// </summary>
        private int lastLevel = -1;

        /// <summary>
        /// used to store items which we cannot stop to read before read to &lt;/Items&gt;
        /// after read to &lt;/Items&gt; we can add them to query to wait agent recover
        /// </summary>
        private Stack<RestoreItem> mRemainItems;  //store remain <Item></Item> when reader is stoped but still can't read to </Items>
        /// <summary>
        /// Keeps the reader's position between a stop and the closing &lt;/Items&gt;, so items read
        /// before the stop are not lost.
        /// </summary>
        private RestoreItem mLastRestoreItem;     //store last item when reader is stopped

    }
}
