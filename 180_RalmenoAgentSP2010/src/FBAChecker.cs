/*
 * Implements ICheckExist, whose IsAlive returns an int for a username, and keeps an
 * SPWebApplication.
 */
namespace Ralmeno.AgentSP2010
{
    using System.Data.SqlClient;
    using Microsoft.SharePoint.Administration;

    public class FBAChecker : ICheckExist
    {
        private SPWebApplication mWebApp;
    }
}
