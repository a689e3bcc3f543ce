/*
 * Extends LLItem with one private constant, the field name "Body", and uses LLItem's protected
 * static logger.
 */
#region Using

using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

using Timer = System.Windows.Forms.Timer;
using Microsoft.SharePoint.WebControls;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLTopic : LLItem
    {
        /// <summary>
        /// Private const, fixed at compile time and visible only inside this class; a
        /// case-sensitive match against it accepts only "Body" exactly.
        /// </summary>
        private const string mBodyField = "Body";
    }
}
