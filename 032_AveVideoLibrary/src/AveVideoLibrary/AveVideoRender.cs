/*
 * Declares three enums that group media by file extension: AveVideoType for audio, video and
 * document extensions, AveImageType for picture formats, and AveUnknownMediaType with a single
 * unknown member. Member names are lowercase, matching how extensions are spelled.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using RalmeNo.FileShare;

namespace AveVideoLibrary
{
    public enum AveVideoType
    {
        wmv = 0,
        wma,
        mp3,
        flv,
        aac,
        mp4,
        vp6,
        avi,
        asf,
        ape,
        aiff,
        au,
        cd,
        dat,
        dvd,
        divx,
        mpeg,
        mpg, 
        mov,
        mid,
        ogg,
        ra,
        rm,
        rmvb,
        qt,
        svcd,
        vcd,
        vqf,
        wav,
        pdf
    }

    /// <summary>
    /// Numbering starts again at zero, so a bare integer value cannot tell an AveImageType member
    /// from an AveVideoType member.
    /// </summary>
    public enum AveImageType
    {
        bmp = 0,
        emf,
        exif,
        gif,
        icon,
        jpeg,
        jpg,
        png,
        tiff,
        ico,
        wmf        
    }

    public enum AveUnknownMediaType
    {
        unknown=0
    }
}
