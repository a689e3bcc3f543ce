/*
 * Declares restore calls for a virtual server: initialize, select an area, create areas and
 * listings, look up listings, add users and remove an area.
 */
using System;

namespace Ralmeno.AgentMigratorDirect2003
{
	public interface ISPSRestore
	{
        void Initialize(System.Guid vsId);
        int SetAreaById(System.Guid aId);
        /// <summary>
        /// The id is passed by ref so that the call can hand back the area it resolved alongside
        /// its int result.
        /// </summary>
        int SetAreaByPath(string aPath, ref System.Guid aId);
        System.Guid CreateArea(string aPath,string webname,string aTemplate);
        System.Guid FindAreaListing(string title);
        System.Guid CreateAreaListing(string title, string description, int itemtype, string theUrl);
        int AddUser(System.Guid aId, string Login, string Email, string Title, string Notes);
        bool VirtualServerIsPortal(System.Guid vsId);
        void RemoveAveArea();
    }
}
