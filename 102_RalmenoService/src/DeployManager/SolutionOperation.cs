/*
 * Solution operations numbered explicitly from 0 to 7, with UnKnown set to -1.
 */
namespace Ralmeno.Service.DeployManager
{
	using Ralmeno.Common;
	using System.Data.OleDb;
	using Microsoft.Win32;

	public enum SolutionOperation
	{
		UnKnown = -1,
		Retract = 0,
		Delete = 1,
		Deploy = 2,
		Add = 3,
		SaveAsFile = 4,
		CopyToCenter = 5,
		GetFileFromMedia = 6,
		GetFileFromDisk = 7,
	}
}
