/*
 * Carries one apply-rule report entry: trickle-down and success flags, both false by default, new
 * and old option lists that start empty, and the item's full path, which is null until set.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class AuditorApplyRuleReportDetails
    {
        public bool mIsTrickleDown = false;
        public bool mIsSuccessfull = false;
        public List<String> mAuditorOptions = new List<String>();
        public List<String> mOldOption = new List<String>();
        public String mItemFullPath = null;
    }
}
