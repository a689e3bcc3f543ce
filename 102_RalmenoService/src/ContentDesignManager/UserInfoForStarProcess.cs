/*
 * Holds a user name, password and domain name as public fields.
 */
namespace Ralmeno.Service.ContentDesignManager
{
	public class UserInfoForStarProcess
	{
		public string UserName;
		public string PassWord;
		public string DomainName;
	}
}
