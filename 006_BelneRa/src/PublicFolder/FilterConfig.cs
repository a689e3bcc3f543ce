/*
 * Holds only static settings: every field is static, so one value of each is shared program-wide,
 * with numbers at zero and flags false until assigned.
 */
using System;

namespace BelneRa.PublicFolder
{
    public class FilterConfig
    {
        public static Int32 PreNumForFolder;
        public static Int32 PreLevelForFolder;
        public static Int32 PreLengthForFolder;
        public static bool PreInvalidForFolder;
        public static Double PreSizeForItem;
        public static bool PreInvalidForItem;
        public static Int32 PreLengthForItem;
        public static Int32 PreNumForAttachment;
        public static Double PreSizeForAttachement;
        public static bool ScanHidden;
        public static bool ShouldShow;
        public static bool GetAttachmentInfo;
    }
}
