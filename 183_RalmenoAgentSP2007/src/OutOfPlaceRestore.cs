using System.Collections.Generic;
using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// OutOfPlaceRestore provide the feature to help restore out-of-place.
    /// </summary>
    public class OutOfPlaceRestore
    {
        /// <summary>
        /// the destination virtual server name
        /// </summary>
        /// <remarks>such as 203.0.113.10</remarks>
        private string mDestVSPath;
        
        /// <summary>
        /// the destination site path 
        /// </summary>
        private string mDestSitePath;         //the destination Site path

        /// <summary>
        /// the destination web path
        /// </summary>
        private string mDestWebPath;          //the destination Web path

        /// <summary>
        /// the destination list path
        /// </summary>
        private string mDestListPath;         //the destination List path

        /// <summary>
        /// the destination folder path
        /// </summary>
        private string mDestFolderPath;       //the destination folder path

        /// <summary>
        /// the site path
        /// </summary>
        private string mSitePath;

        /// <summary>
        /// the list path
        /// </summary>
        private string mListPath;
        /// <summary>
        /// Private like the other path strings. Only mListPathLength is public, so outside code can
        /// set that length without touching these paths.
        /// </summary>
        private string  mListRootFolderPath;

        /// <summary>
        /// length of list path
        /// </summary>
        public int mListPathLength;

        /// <summary>
        /// This is an untyped ArrayList. Entries come back as object and must be cast to their real
        /// type when read.
        /// </summary>
        private ArrayList SourcePathList;
    }
}
