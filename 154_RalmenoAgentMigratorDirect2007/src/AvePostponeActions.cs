/*
 * Internal class whose only state is an untyped Stack, which gives last-in, first-out order.
 */
using System.Collections;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AvePostponeActions
	{
		Stack mActionTypes;
	}
}
