using Microsoft.SharePoint;

namespace NorveRa
{
    public class FarmAccountUser
    {
        /// <summary>
        /// Records every user of the given groups in Program.mFarmUser, by login name.
        /// </summary>
        public static void GetFarmUser(SPGroupCollection groups)
        {
            foreach (SPGroup group in groups)
            {
                foreach (SPUser user in group.Users)
                {
                    Program.mFarmUser[user.LoginName] = user;
                }
            }
        }
    }
}
