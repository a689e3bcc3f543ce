/*
 * Declares static state for the worker program: the Logger, configuration, report, timer, last job
 * time, an XML document, several flags and a dictionary keyed by string.
 */
using System;
using System.Collections.Generic;
namespace NorlaVex
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Ralmeno.Common;
    using Win32;

    class QuickPlaceWorkerMain
    {
        public static EvtaBex Logger;

        private static QuickPlaceConfig mConfig;
        private static QuickPlaceReport mReport;
        private static HiPerfTimer timer;

        private static DateTime mLastJobTime;
        private static XmlDocument mDoc;
        /// <summary>
        /// These public static fields can be changed by any code. The flags start false and
        /// mPlaceDBDictionary starts null, so the dictionary must be assigned before use.
        /// </summary>
        public static bool mIsMultiple = false;
        public static bool mMultilpleIsAlreadyChecked = false;
        public static bool m_IsMultipleRoom = false;
        public static bool m_IsMultiplePlace = false;
        public static Dictionary<string, int> mPlaceDBDictionary = null;
    }
}
