/*
 * Groups shared media definitions. These are three static string lists and a string array for
 * sorting file types, enums of media and image extensions with fixed numeric values, and constants
 * for HTTP content-type strings.
 */
using System.Collections.Generic;

namespace AveVideoLibrary
{
    public enum AveUnknownMediaType
    {
        unknown = 0    //0
    }
    public class AveVideoCommon
    {
        /// <summary>
        /// These collections are static, so every user of AveVideoCommon in the process sees the
        /// same lists.
        /// </summary>
        private static List<string> mSilverLightTypes;
        private static List<string> mFlashTypes;
        private static List<string> mWMPlayerTypes;
        private static string[] mPictureTypesTmp;
    }

    /// <summary>
    /// Each member carries an explicit value from 0 to 29, so a stored number stays tied to the
    /// same name even if members are reordered.
    /// </summary>
    public enum AveVideoType
    {
        wmv = 0,
        wma = 1,
        mp3 = 2,
        flv = 3,
        aac = 4,
        mp4 = 5,
        vp6 = 6,
        avi = 7,
        asf = 8,
        ape = 9,
        aiff = 10,   //10
        au = 11,
        cd = 12,
        dat = 13,
        dvd = 14,
        divx = 15,
        mpeg = 16,
        mpg = 17,
        mov = 18,
        mid = 19,
        ogg = 20,    //20
        ra = 21,
        rm = 22,
        rmvb = 23,
        qt = 24,
        svcd = 25,
        vcd = 26,
        vqf = 27,
        wav = 28,
        pdf = 29
    }

    /// <summary>
    /// Both spellings appear as separate members: jpeg and jpg are 5 and 6, and icon and ico are 4
    /// and 9. A lookup by extension name therefore finds either form.
    /// </summary>
    public enum AveImageType
    {
        bmp = 0,
        emf = 1,
        exif = 2,
        gif = 3,
        icon = 4,
        jpeg = 5,
        jpg = 6,
        png = 7,
        tiff = 8,
        ico = 9,
        wmf = 10
    }
    
    public class HttpContentTypes
    {
        /// <summary>
        /// JPG maps to image/jpeg, the single MIME type used for both jpeg and jpg files.
        /// </summary>
        public const string JPG = "image/jpeg";
        public const string TXT = "text/plain";
        public const string JS = "application/x-javascript";
    }
}
