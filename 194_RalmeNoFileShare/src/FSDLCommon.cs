/*
 * Gathers shared constants and static data for the file-share and video libraries. These are an
 * MHT template, two numeric list base types, a buffer size, the deployment path lists for each
 * library kind, the recognized video extensions, a suffix list and a GlobalConfig instance. Every
 * field is static, so all callers see the same arrays and list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public partial class FSDLCommon
    {
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");

        /// <summary>
        /// Because the value is const, the concatenation becomes one string at compile time. It
        /// holds MIME header lines ending in \n only, followed by an empty HTML document with no
        /// body text.
        /// </summary>
        public const string MHT_FILE_CONTENT = "From:\"\"\n" +
            "Subject:\n" +
            "Dateat, 21 Nov 2009 11:31:01 +0800\n" +
            "MIME-Version:1.0\n" +
            "Content-Type:text/html;\n" +
            "Content-Transfer-Encoding:\n" +
            "Content-Location:\n" +
            "X-MimeOLE:\n" +
            "<HTML><HEAD></HEAD><BODY></BODY></HTML>";

        public const int LIST_BASETYPE_FSDL = 30000;
        public const int LIST_BASETYPE_VDL = 32888;
        /// <summary>
        /// 65536 bytes, that is 64 KiB.
        /// </summary>
        public const int BUFFER_SIZE = 65536;
        /// <summary>
        /// Has 19 entries: the 2007 template folder, lists and features folders for five numeric
        /// locale codes, five 2010 folders, then the XML file and the 2007 and 2010 assembly
        /// entries. The array is public and not readonly, so an edit made by any caller is seen
        /// everywhere.
        /// </summary>
        public static string[] FSDL_FEATURE_PATHS = {
            DIRECTORY_TEMPLATE_FEATURE_FOR_2007,
            DIRECTORY_1033_LISTS_FEATURE_FOR_2007,
            DIRECTORY_2052_LISTS_FEATURE_FOR_2007,
            DIRECTORY_1028_LISTS_FEATURE_FOR_2007,
            DIRECTORY_1041_LISTS_FEATURE_FOR_2007,
            DIRECTORY_3076_LISTS_FEATURE_FOR_2007,
            DIRECTORY_1033_FEATURES_FAETURE_FOR_2007,
            DIRECTORY_2052_FEATURES_FAETURE_FOR_2007,
            DIRECTORY_1028_FEATURES_FAETURE_FOR_2007,
            DIRECTORY_1041_FEATURES_FAETURE_FOR_2007,
            DIRECTORY_3076_FEATURES_FAETURE_FOR_2007,
            DIRECTORY_1033_FSDL_FOR_2010,
            DIRECTORY_2052_FSDL_FOR_2010,
            DIRECTORY_1028_FSDL_FOR_2010,
            DIRECTORY_1041_FSDL_FOR_2010,
            DIRECTORY_3076_FSDL_FOR_2010,
            FILE_XML_FOR_2007,
            DIRECTORY_ASSEMBLIES_FOR_2007,
            DIRECTORY_ASSEMBLIES_FOR_2010};

        /// <summary>
        /// Follows the layout of FSDL_FEATURE_PATHS for the video library, with one extra 2010
        /// staple entry at the end, 20 in all.
        /// </summary>
        public static string[] VDL_FEATURE_PATHS = {
            DIRECTORY_VIDEODRIVERLIBRARY_TEMPLATE_FOR_2007,
            DIRECTORY_1033_LISTS_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_2052_LISTS_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1028_LISTS_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1041_LISTS_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_3076_LISTS_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1033_FEATURES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_2052_FEATURES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1028_FEATURES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1041_FEATURES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_3076_FEATURES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_1033_VDL_FOR_2010,
            DIRECTORY_2052_VDL_FOR_2010,
            DIRECTORY_1028_VDL_FOR_2010,
            DIRECTORY_1041_VDL_FOR_2010,
            DIRECTORY_3076_VDL_FOR_2010,
            FILE_XML_VDL_FOR_2007,
            DIRECTORY_ASSEMBLIES_VIDEODRIVERLIBRARY_FOR_2007,
            DIRECTORY_ASSEMBLIES_VIDEODRIVERLIBRARY_FOR_2010,
            DIRECTORY_VDL_FEATURE_STAPLE_FOR_2010};

        /// <summary>
        /// Holds 27 lowercase, dot-prefixed extensions. Contains uses case-sensitive ordinal
        /// equality, so ".AVI" misses and ".avi" matches, and callers must lowercase first.
        /// readonly fixes the list reference, not its contents.
        /// </summary>
        public static readonly List<string> VideoExtention = new List<string>() {".avi", ".mpg", ".mov", ".hdv", ".mp4", ".flv", ".3gp", ".asf", ".mkv", ".m4v", ".ts", ".dat", ".rm", ".mpeg", ".wmv", ".m1v", ".m2v", ".mpeg1", ".mpeg2", ".mpe", ".m2t", ".mts", ".m2ts", ".webm", ".vob", ".rmvb", ".mxf"};
        private static string[] mSuffixForCorrect = { ".url", ".aspx", ".dwp", ".webpart" };
        /// <summary>
        /// Every GlobalConfig reads host and port from one shared static instance, so this copy
        /// reports the same values as any other.
        /// </summary>
        private static GlobalConfig mGlobalConfig = new GlobalConfig();
    }

}
