/*
 * Migration modes numbered from 1: StandardMigration is 1, CreateMetadata is 2 and
 * MigrateWithMetadataXML is 3.
 */
using Ralmeno.Common;


using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
	public enum MigrationFlag{StandardMigration = 1, CreateMetadata, MigrateWithMetadataXML};
}
