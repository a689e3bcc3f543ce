/*
 * Holds plain credential and host strings for two computers, labeled a and b, and a root
 * directory; the class has no logic.
 */
using Ralmeno.Common;
using System;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class HAPathUtility
    {
        public String  mComputer_a_user;
        public String mComputer_a_pwd;
        public String mCompute_a_domain;
        public String mComputer_b_user;
        public String mComputer_b_pwd;
        public String mComputer_b_host;
        public String mRootDir;
    }
}
