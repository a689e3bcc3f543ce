/*
 * Shared constants and lookups for media handling. It provides MIME type strings for handler
 * responses, lazily built lists of file extensions grouped by the player that takes them, and
 * GetMediaType, which maps a type name to an image or video enum value.
 */
using System;
using System.Collections.Generic;

namespace AveVideoLibrary
{
    public class HttpContentTypes
    {
        public const string JPG = "image/jpeg";
        public const string TXT = "text/plain";
        public const string JS = "application/x-javascript";
    }

    public class AveVideoCommon
	{
        static List<string> mSilverLightTypes = null;
        /// <summary>
        /// Each list is built on first access, and later calls return the same instance, so any
        /// change a caller makes is seen by all callers.
        /// </summary>
        public static List<string> SilverLightTypes
        {
            get
            {
                if (mSilverLightTypes == null)
                {
                    mSilverLightTypes = new List<string>();
                    mSilverLightTypes.Add("wmv");
                    mSilverLightTypes.Add("wma");
                    mSilverLightTypes.Add("mp3");
                }
                return mSilverLightTypes;
            }
        }
        static List<string> mFlashTypes = null;
        public static List<string> FlashTypes
        {
            get
            {
                if (mFlashTypes == null)
                {
                    mFlashTypes = new List<string>();

                    mFlashTypes.Add("flv");
                    mFlashTypes.Add("aac");
                    mFlashTypes.Add("mp4");
                    mFlashTypes.Add("vp6");
                    mFlashTypes.Add("swf");
                }
                return mFlashTypes;
            }
        }
        static List<string> mWMPlayerTypes = null;

        public static List<string> WMPlayerTypes
        {
            get
            {
                if (mWMPlayerTypes == null)
                {
                    mWMPlayerTypes = new List<string>();
                    mWMPlayerTypes.Add("mpeg");
                    mWMPlayerTypes.Add("mpg");
                    mWMPlayerTypes.Add("avi");
                    mWMPlayerTypes.Add("wav");
                }
                return mWMPlayerTypes;
            }
        }

        static string[] mPictureTypesTmp = new string[] { };

        /// <summary>
        /// Tries AveImageType first and then AveVideoType, and otherwise returns
        /// AveUnknownMediaType.unknown. The result is boxed as object, so callers must test its
        /// type. Enum.Parse is case-sensitive here. A numeric string such as "7" parses as an
        /// AveImageType whatever its value, so numeric strings never reach the video branch.
        /// </summary>
        public static object GetMediaType(string multiMediaType)
        {
            object mediaType = AveUnknownMediaType.unknown;
            if (string.IsNullOrEmpty(multiMediaType))
            {
                return AveUnknownMediaType.unknown;
            }
            try
            {
                mediaType = (AveImageType)Enum.Parse(typeof(AveImageType), multiMediaType);
                return mediaType;
            }
            catch
            {
            }
            try
            {
                mediaType = (AveVideoType)Enum.Parse(typeof(AveVideoType), multiMediaType);
                return mediaType;
            }
            catch
            {
            }
            return mediaType;
            
        }
	}
}
