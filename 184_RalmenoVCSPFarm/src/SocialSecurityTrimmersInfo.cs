/*
 * Holds social security trimmer entries, each an integer key with its trimmer strings; the list
 * starts null.
 */
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    public class SocialSecurityTrimmersInfo
    {
        public class SocialSecurityTrimmerKeyValue {
            public int Key;
            public string [] TrimmerStrings = null;
        }
        private List<SocialSecurityTrimmerKeyValue> list = null;
    }
}
