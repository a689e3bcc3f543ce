/*
 * Serializable conflict settings: winner rules, a resolution type, flags choosing which parties
 * receive notification email, and the sender account plus SMTP host and port.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class ConflictOption
    {
        public List<ConflictWinnerRule> WinnerRules;
        public ConflictResolutionType ResolutionType;
        public bool EmailToUserColumn;
        public bool EmailToItemCreator;
        public bool EmailToItenLastModifier;
        public bool EmailToSiteAdmin;
        public bool EmailToSpecialAddress;
        public string SpecialEmailAddress;
        public bool MasterIsPriority;
        public string SenderuserColumn;
        public string SenderEmailAddress;
        public string SenderEmailPassword;
        public string SMTPHost;
        public int SMTPPort;
        public string SpecialAdress;
    }
}
