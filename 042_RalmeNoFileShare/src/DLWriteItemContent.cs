/*
 * Uploads one file's content as an object to a cloudfiles-style storage service.
 * DLWriteItemContent builds the object URI from a storage URL, container name and item name, and
 * sets up a chunked PUT whose Content-Type comes from the item name's extension.
 * DLGenerateRequestByType uses DLRequestFactory to wrap an HttpWebRequest in a
 * DLCloudFilesRequest, adds the auth token, applies the DLWriteItemContent and hands back the
 * request stream for the body. The request is kept in a field, so ReturnResponse reads the
 * response of the last DLSubmit, and the caller writes the body in between. MetaInfoUnit holds a
 * name, a string value and a Type.
 */
using System;
using System.Net;
using com.mosso.cloudfiles.domain;
using com.mosso.cloudfiles.domain.request.Interfaces;
using com.mosso.cloudfiles.domain.response.Interfaces;
using com.mosso.cloudfiles.domain.request;
using System.IO;
using Microsoft.SharePoint.Utilities;
namespace RalmeNo.FileShare
{
    /// <summary>
    /// Describes one upload target. DLSubmit first calls CreateUri to address the request and then
    /// Apply to configure it. The three values are set only in the constructor, so an instance
    /// always points at the same object; a different item needs a new instance.
    /// </summary>
    public class DLWriteItemContent:IAddToWebRequest
    {
        /// <summary>
        /// Base of the object URI. It is used verbatim and a "/" is always appended after it, so a
        /// storage URL ending in "/" gives a doubled slash before the container segment.
        /// </summary>
        private string mStorageUrl = string.Empty;
        /// <summary>
        /// Container name; CreateUri encodes it as its own path segment.
        /// </summary>
        private string mContainerName = string.Empty;
        /// <summary>
        /// Item name. CreateUri uses it as the last path segment, and ContentType uses it to pick
        /// the MIME type, so it affects both where the object goes and how it is labelled.
        /// </summary>
        private string mRemoteStorageItemName = string.Empty;
        private string mAuthToken = string.Empty;

        /// <summary>
        /// Nothing is checked here; bad values only fail later. A null storage URL concatenates as
        /// an empty string, so CreateUri would build a relative string like "/docs/a.txt", which
        /// the Uri(string) constructor rejects with UriFormatException.
        /// </summary>
        public DLWriteItemContent(string storageUrl, string containerName, string remoteStorageItemName)
        {

            mStorageUrl = storageUrl;
            mContainerName = containerName;
            mRemoteStorageItemName = remoteStorageItemName;
        }

        public Uri CreateUri()
        {
            // Layout is storageUrl/container/item, with each name encoded on its own by
            // SPHttpUtility.UrlKeyValueEncode. Any "+" in the encoder's output is then turned into
            // "%20", so if a space is encoded as "+", "my file.txt" ends up as "my%20file.txt" in
            // the path. Both names go through the same two steps, so container and item are
            // escaped alike.
            string sUri = mStorageUrl + "/" + SPHttpUtility.UrlKeyValueEncode(mContainerName).Replace("+", "%20") + "/" + SPHttpUtility.UrlKeyValueEncode(mRemoteStorageItemName).Replace("+", "%20");

            // Parsing happens here, so an empty or relative storage URL throws UriFormatException
            // inside DLSubmit before any request object exists.
            var uri = new Uri(sUri);
            return uri;
        }

        /// <summary>
        /// DLSubmit calls this after it adds X-Auth-Token and before it calls GetRequestStream.
        /// Every property must be set by then, because HttpWebRequest refuses header and property
        /// changes once the request stream has been taken. Each call adds the headers again, so
        /// applying twice to the same request gives repeated header values.
        /// </summary>
        public void Apply(ICloudFilesRequest request)
        {
            // The method must be set before the stream is opened. HttpWebRequest throws
            // ProtocolViolationException when a request stream is asked for on a GET or HEAD
            // request.
            request.Method = "PUT";
            // Content-Type is chosen from the item name alone. The bytes later written to the
            // stream are never inspected.
            request.ContentType = ContentType();
            request.Headers.Add("Pragma","no-cache");
            request.Headers.Add("Translate","f");
            // In the cloudfiles object API, headers with the X-Object-Meta- prefix are stored as
            // metadata on the uploaded object. Each object written through this class gets this
            // header with the same fixed value.
            request.Headers.Add("X-Object-Meta-PIN", "1234");
            // Chunked transfer encoding means no Content-Length is needed before the body is
            // written. The caller can stream data of any length into what DLSubmit returns, and
            // the body ends when that stream is closed.
            request.SendChunked = true;
        }

        /// <summary>
        /// Names without a dot skip the lookup. Only names with a dot go to MimeType.
        /// </summary>
        private string ContentType()
        {
            // Null, empty or dot-free names such as "README" or "Makefile" get the generic binary
            // type straight away.
            if (string.IsNullOrEmpty(mRemoteStorageItemName) || mRemoteStorageItemName.IndexOf(".") < 0)
            {
                return "application/octet-stream";
            }
            else
                return MimeType(mRemoteStorageItemName);
        }
        /// <summary>
        /// Maps a file name to a MIME type by its last extension, compared in lower case. For
        /// example "Photo.JPG" becomes ".jpg" and then "image/jpeg". "backup.tar.gz" becomes ".gz"
        /// and then "application/x-gzip", so only the final extension counts.
        /// </summary>
        private string MimeType(string filename)
        {
            // Path.GetExtension returns the text from the last dot, dot included, as long as no
            // directory separator follows it. A name ending in "." gives "". On .NET Framework it
            // throws ArgumentException when the name contains characters invalid in paths, and
            // that exception would escape from Apply.
            string ext = Path.GetExtension(filename).ToLower();
            string mimetype;
            // Each case is an exact match on the lower-cased extension with its leading dot.
            // Several keys share one type, and the cases that name "application/octet-stream" give
            // the same result as the default branch.
            switch (ext)
            {
                case ".3dm": mimetype = ("x-world/x-3dmf"); break;
                case ".3dmf": mimetype = ("x-world/x-3dmf"); break;
                case ".a": mimetype = ("application/octet-stream"); break;
                case ".aab": mimetype = ("application/x-authorware-bin"); break;
                case ".aam": mimetype = ("application/x-authorware-map"); break;
                case ".aas": mimetype = ("application/x-authorware-seg"); break;
                case ".abc": mimetype = ("text/vnd.abc"); break;
                case ".acgi": mimetype = ("text/html"); break;
                case ".afl": mimetype = ("video/animaflex"); break;
                case ".ai": mimetype = ("application/postscript"); break;
                case ".aif": mimetype = ("audio/aiff"); break;
                case ".aifc": mimetype = ("audio/aiff"); break;
                case ".aiff": mimetype = ("audio/aiff"); break;
                case ".aim": mimetype = ("application/x-aim"); break;
                case ".aip": mimetype = ("text/x-audiosoft-intra"); break;
                case ".ani": mimetype = ("application/x-navi-animation"); break;
                case ".aos": mimetype = ("application/x-nokia-9000-communicator-add-on-software"); break;
                case ".aps": mimetype = ("application/mime"); break;
                case ".arc": mimetype = ("application/octet-stream"); break;
                case ".arj": mimetype = ("application/arj"); break;
                case ".art": mimetype = ("image/x-jg"); break;
                case ".asf": mimetype = ("video/x-ms-asf"); break;
                case ".asm": mimetype = ("text/x-asm"); break;
                case ".asp": mimetype = ("text/asp"); break;
                case ".asx": mimetype = ("video/x-ms-asf"); break;
                case ".au": mimetype = ("audio/basic"); break;
                case ".avi": mimetype = ("video/avi"); break;
                case ".avs": mimetype = ("video/avs-video"); break;
                case ".bcpio": mimetype = ("application/x-bcpio"); break;
                case ".bin": mimetype = ("application/octet-stream"); break;
                case ".bm": mimetype = ("image/bmp"); break;
                case ".bmp": mimetype = ("image/bmp"); break;
                case ".boo": mimetype = ("application/book"); break;
                case ".book": mimetype = ("application/book"); break;
                case ".boz": mimetype = ("application/x-bzip2"); break;
                case ".bsh": mimetype = ("application/x-bsh"); break;
                case ".bz": mimetype = ("application/x-bzip"); break;
                case ".bz2": mimetype = ("application/x-bzip2"); break;
                case ".c": mimetype = ("text/plain"); break;
                // Keys may hold characters other than letters and digits. GetExtension keeps
                // everything after the last dot, so "main.c++" yields ".c++" and matches here.
                case ".c++": mimetype = ("text/plain"); break;
                case ".cat": mimetype = ("application/vnd.ms-pki.seccat"); break;
                case ".cc": mimetype = ("text/plain"); break;
                case ".ccad": mimetype = ("application/clariscad"); break;
                case ".cco": mimetype = ("application/x-cocoa"); break;
                case ".cdf": mimetype = ("application/cdf"); break;
                case ".cer": mimetype = ("application/pkix-cert"); break;
                case ".cha": mimetype = ("application/x-chat"); break;
                case ".chat": mimetype = ("application/x-chat"); break;
                case ".class": mimetype = ("application/java"); break;
                case ".com": mimetype = ("application/octet-stream"); break;
                case ".conf": mimetype = ("text/plain"); break;
                case ".cpio": mimetype = ("application/x-cpio"); break;
                case ".cpp": mimetype = ("text/x-c"); break;
                case ".cpt": mimetype = ("application/x-cpt"); break;
                case ".crl": mimetype = ("application/pkcs-crl"); break;
                case ".crt": mimetype = ("application/pkix-cert"); break;
                case ".csh": mimetype = ("application/x-csh"); break;
                case ".css": mimetype = ("text/css"); break;
                case ".cxx": mimetype = ("text/plain"); break;
                case ".dcr": mimetype = ("application/x-director"); break;
                case ".deepv": mimetype = ("application/x-deepv"); break;
                case ".def": mimetype = ("text/plain"); break;
                case ".der": mimetype = ("application/x-x509-ca-cert"); break;
                case ".dif": mimetype = ("video/x-dv"); break;
                case ".dir": mimetype = ("application/x-director"); break;
                case ".dl": mimetype = ("video/dl"); break;
                case ".doc": mimetype = ("application/msword"); break;
                case ".dot": mimetype = ("application/msword"); break;
                case ".dp": mimetype = ("application/commonground"); break;
                case ".drw": mimetype = ("application/drafting"); break;
                case ".dump": mimetype = ("application/octet-stream"); break;
                case ".dv": mimetype = ("video/x-dv"); break;
                case ".dvi": mimetype = ("application/x-dvi"); break;
                case ".dwf": mimetype = ("model/vnd.dwf"); break;
                case ".dwg": mimetype = ("image/vnd.dwg"); break;
                case ".dxf": mimetype = ("image/vnd.dwg"); break;
                case ".dxr": mimetype = ("application/x-director"); break;
                case ".el": mimetype = ("text/x-script.elisp"); break;
                case ".elc": mimetype = ("application/x-elc"); break;
                case ".env": mimetype = ("application/x-envoy"); break;
                case ".eps": mimetype = ("application/postscript"); break;
                case ".es": mimetype = ("application/x-esrehber"); break;
                case ".etx": mimetype = ("text/x-setext"); break;
                case ".evy": mimetype = ("application/envoy"); break;
                case ".exe": mimetype = ("application/octet-stream"); break;
                case ".f": mimetype = ("text/plain"); break;
                case ".f77": mimetype = ("text/x-fortran"); break;
                case ".f90": mimetype = ("text/plain"); break;
                case ".fdf": mimetype = ("application/vnd.fdf"); break;
                case ".fif": mimetype = ("image/fif"); break;
                case ".fli": mimetype = ("video/fli"); break;
                case ".flo": mimetype = ("image/florian"); break;
                case ".flx": mimetype = ("text/vnd.fmi.flexstor"); break;
                case ".fmf": mimetype = ("video/x-atomic3d-feature"); break;
                case ".for": mimetype = ("text/x-fortran"); break;
                case ".fpx": mimetype = ("image/vnd.fpx"); break;
                case ".frl": mimetype = ("application/freeloader"); break;
                case ".funk": mimetype = ("audio/make"); break;
                case ".g": mimetype = ("text/plain"); break;
                case ".g3": mimetype = ("image/g3fax"); break;
                case ".gif": mimetype = ("image/gif"); break;
                case ".gl": mimetype = ("video/gl"); break;
                case ".gsd": mimetype = ("audio/x-gsm"); break;
                case ".gsm": mimetype = ("audio/x-gsm"); break;
                case ".gsp": mimetype = ("application/x-gsp"); break;
                case ".gss": mimetype = ("application/x-gss"); break;
                case ".gtar": mimetype = ("application/x-gtar"); break;
                case ".gz": mimetype = ("application/x-gzip"); break;
                case ".gzip": mimetype = ("application/x-gzip"); break;
                case ".h": mimetype = ("text/plain"); break;
                case ".hdf": mimetype = ("application/x-hdf"); break;
                case ".help": mimetype = ("application/x-helpfile"); break;
                case ".hgl": mimetype = ("application/vnd.hp-hpgl"); break;
                case ".hh": mimetype = ("text/plain"); break;
                case ".hlb": mimetype = ("text/x-script"); break;
                case ".hlp": mimetype = ("application/hlp"); break;
                case ".hpg": mimetype = ("application/vnd.hp-hpgl"); break;
                case ".hpgl": mimetype = ("application/vnd.hp-hpgl"); break;
                case ".hqx": mimetype = ("application/binhex"); break;
                case ".hta": mimetype = ("application/hta"); break;
                case ".htc": mimetype = ("text/x-component"); break;
                case ".htm": mimetype = ("text/html"); break;
                case ".html": mimetype = ("text/html"); break;
                case ".htmls": mimetype = ("text/html"); break;
                case ".htt": mimetype = ("text/webviewhtml"); break;
                case ".htx": mimetype = ("text/html"); break;
                case ".ice": mimetype = ("x-conference/x-cooltalk"); break;
                case ".ico": mimetype = ("image/x-icon"); break;
                case ".idc": mimetype = ("text/plain"); break;
                case ".ief": mimetype = ("image/ief"); break;
                case ".iefs": mimetype = ("image/ief"); break;
                case ".iges": mimetype = ("application/iges"); break;
                case ".igs": mimetype = ("application/iges"); break;
                case ".ima": mimetype = ("application/x-ima"); break;
                case ".imap": mimetype = ("application/x-httpd-imap"); break;
                case ".inf": mimetype = ("application/inf"); break;
                case ".ins": mimetype = ("application/x-internett-signup"); break;
                case ".ip": mimetype = ("application/x-ip2"); break;
                case ".isu": mimetype = ("video/x-isvideo"); break;
                case ".it": mimetype = ("audio/it"); break;
                case ".iv": mimetype = ("application/x-inventor"); break;
                case ".ivr": mimetype = ("i-world/i-vrml"); break;
                case ".ivy": mimetype = ("application/x-livescreen"); break;
                case ".jam": mimetype = ("audio/x-jam"); break;
                case ".jav": mimetype = ("text/plain"); break;
                case ".java": mimetype = ("text/plain"); break;
                case ".jcm": mimetype = ("application/x-java-commerce"); break;
                case ".jfif": mimetype = ("image/jpeg"); break;
                // Matches only when the name ends in ".jfif-tbnl". A file named "x.tbnl" yields
                // ".tbnl" and falls to the default.
                case ".jfif-tbnl": mimetype = ("image/jpeg"); break;
                case ".jpe": mimetype = ("image/jpeg"); break;
                case ".jpeg": mimetype = ("image/jpeg"); break;
                case ".jpg": mimetype = ("image/jpeg"); break;
                case ".jps": mimetype = ("image/x-jps"); break;
                case ".js": mimetype = ("application/x-javascript"); break;
                case ".jut": mimetype = ("image/jutvision"); break;
                case ".kar": mimetype = ("audio/midi"); break;
                case ".ksh": mimetype = ("application/x-ksh"); break;
                case ".la": mimetype = ("audio/nspaudio"); break;
                case ".lam": mimetype = ("audio/x-liveaudio"); break;
                case ".latex": mimetype = ("application/x-latex"); break;
                case ".lha": mimetype = ("application/octet-stream"); break;
                case ".lhx": mimetype = ("application/octet-stream"); break;
                case ".list": mimetype = ("text/plain"); break;
                case ".lma": mimetype = ("audio/nspaudio"); break;
                case ".log": mimetype = ("text/plain"); break;
                case ".lsp": mimetype = ("application/x-lisp"); break;
                case ".lst": mimetype = ("text/plain"); break;
                case ".lsx": mimetype = ("text/x-la-asf"); break;
                case ".ltx": mimetype = ("application/x-latex"); break;
                case ".lzh": mimetype = ("application/octet-stream"); break;
                case ".lzx": mimetype = ("application/octet-stream"); break;
                case ".m": mimetype = ("text/plain"); break;
                case ".m1v": mimetype = ("video/mpeg"); break;
                case ".m2a": mimetype = ("audio/mpeg"); break;
                case ".m2v": mimetype = ("video/mpeg"); break;
                case ".m3u": mimetype = ("audio/x-mpequrl"); break;
                case ".man": mimetype = ("application/x-troff-man"); break;
                case ".map": mimetype = ("application/x-navimap"); break;
                case ".mar": mimetype = ("text/plain"); break;
                case ".mbd": mimetype = ("application/mbedlet"); break;
                // The "$" is part of the key, so only a name ending in ".mc$" reaches this branch.
                case ".mc$": mimetype = ("application/x-magic-cap-package-1.0"); break;
                case ".mcd": mimetype = ("application/mcad"); break;
                case ".mcf": mimetype = ("text/mcf"); break;
                case ".mcp": mimetype = ("application/netmc"); break;
                case ".me": mimetype = ("application/x-troff-me"); break;
                case ".mht": mimetype = ("message/rfc822"); break;
                case ".mhtml": mimetype = ("message/rfc822"); break;
                case ".mid": mimetype = ("audio/midi"); break;
                case ".midi": mimetype = ("audio/midi"); break;
                case ".mif": mimetype = ("application/x-mif"); break;
                case ".mime": mimetype = ("message/rfc822"); break;
                case ".mjf": mimetype = ("audio/x-vnd.audioexplosion.mjuicemediafile"); break;
                case ".mjpg": mimetype = ("video/x-motion-jpeg"); break;
                case ".mm": mimetype = ("application/base64"); break;
                case ".mme": mimetype = ("application/base64"); break;
                case ".mod": mimetype = ("audio/mod"); break;
                case ".moov": mimetype = ("video/quicktime"); break;
                case ".mov": mimetype = ("video/quicktime"); break;
                case ".movie": mimetype = ("video/x-sgi-movie"); break;
                case ".mp2": mimetype = ("audio/mpeg"); break;
                case ".mp3": mimetype = ("audio/mpeg"); break;
                case ".mpa": mimetype = ("audio/mpeg"); break;
                case ".mpc": mimetype = ("application/x-project"); break;
                case ".mpe": mimetype = ("video/mpeg"); break;
                case ".mpeg": mimetype = ("video/mpeg"); break;
                case ".mpg": mimetype = ("video/mpeg"); break;
                case ".mpga": mimetype = ("audio/mpeg"); break;
                case ".mpp": mimetype = ("application/vnd.ms-project"); break;
                case ".mpt": mimetype = ("application/vnd.ms-project"); break;
                case ".mpv": mimetype = ("application/vnd.ms-project"); break;
                case ".mpx": mimetype = ("application/vnd.ms-project"); break;
                case ".mrc": mimetype = ("application/marc"); break;
                case ".ms": mimetype = ("application/x-troff-ms"); break;
                case ".mv": mimetype = ("video/x-sgi-movie"); break;
                case ".my": mimetype = ("audio/make"); break;
                case ".mzz": mimetype = ("application/x-vnd.audioexplosion.mzz"); break;
                case ".nap": mimetype = ("image/naplps"); break;
                case ".naplps": mimetype = ("image/naplps"); break;
                case ".nc": mimetype = ("application/x-netcdf"); break;
                case ".ncm": mimetype = ("application/vnd.nokia.configuration-message"); break;
                case ".nif": mimetype = ("image/x-niff"); break;
                case ".niff": mimetype = ("image/x-niff"); break;
                case ".nix": mimetype = ("application/x-mix-transfer"); break;
                case ".nsc": mimetype = ("application/x-conference"); break;
                case ".nvd": mimetype = ("application/x-navidoc"); break;
                case ".o": mimetype = ("application/octet-stream"); break;
                case ".oda": mimetype = ("application/oda"); break;
                case ".omc": mimetype = ("application/x-omc"); break;
                case ".omcd": mimetype = ("application/x-omcdatamaker"); break;
                case ".omcr": mimetype = ("application/x-omcregerator"); break;
                case ".p": mimetype = ("text/x-pascal"); break;
                case ".p10": mimetype = ("application/pkcs10"); break;
                case ".p12": mimetype = ("application/pkcs-12"); break;
                case ".p7a": mimetype = ("application/x-pkcs7-signature"); break;
                case ".p7c": mimetype = ("application/pkcs7-mime"); break;
                case ".p7m": mimetype = ("application/pkcs7-mime"); break;
                case ".p7r": mimetype = ("application/x-pkcs7-certreqresp"); break;
                case ".p7s": mimetype = ("application/pkcs7-signature"); break;
                case ".part": mimetype = ("application/pro_eng"); break;
                case ".pas": mimetype = ("text/pascal"); break;
                case ".pbm": mimetype = ("image/x-portable-bitmap"); break;
                case ".pcl": mimetype = ("application/vnd.hp-pcl"); break;
                case ".pct": mimetype = ("image/x-pict"); break;
                case ".pcx": mimetype = ("image/x-pcx"); break;
                case ".pdb": mimetype = ("chemical/x-pdb"); break;
                case ".pdf": mimetype = ("application/pdf"); break;
                case ".pfunk": mimetype = ("audio/make"); break;
                case ".pgm": mimetype = ("image/x-portable-greymap"); break;
                case ".pic": mimetype = ("image/pict"); break;
                case ".pict": mimetype = ("image/pict"); break;
                case ".pkg": mimetype = ("application/x-newton-compatible-pkg"); break;
                case ".pko": mimetype = ("application/vnd.ms-pki.pko"); break;
                case ".pl": mimetype = ("text/plain"); break;
                case ".plx": mimetype = ("application/x-pixclscript"); break;
                case ".pm": mimetype = ("image/x-xpixmap"); break;
                case ".pm4": mimetype = ("application/x-pagemaker"); break;
                case ".pm5": mimetype = ("application/x-pagemaker"); break;
                case ".png": mimetype = ("image/png"); break;
                case ".pnm": mimetype = ("application/x-portable-anymap"); break;
                case ".pot": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".pov": mimetype = ("model/x-pov"); break;
                case ".ppa": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".ppm": mimetype = ("image/x-portable-pixmap"); break;
                case ".pps": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".ppt": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".ppz": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".pre": mimetype = ("application/x-freelance"); break;
                case ".prt": mimetype = ("application/pro_eng"); break;
                case ".ps": mimetype = ("application/postscript"); break;
                case ".psd": mimetype = ("application/octet-stream"); break;
                case ".pvu": mimetype = ("paleovu/x-pv"); break;
                case ".pwz": mimetype = ("application/vnd.ms-powerpoint"); break;
                case ".py": mimetype = ("text/x-script.phyton"); break;
                case ".pyc": mimetype = ("applicaiton/x-bytecode.python"); break;
                case ".qcp": mimetype = ("audio/vnd.qcelp"); break;
                case ".qd3": mimetype = ("x-world/x-3dmf"); break;
                case ".qd3d": mimetype = ("x-world/x-3dmf"); break;
                case ".qif": mimetype = ("image/x-quicktime"); break;
                case ".qt": mimetype = ("video/quicktime"); break;
                case ".qtc": mimetype = ("video/x-qtc"); break;
                case ".qti": mimetype = ("image/x-quicktime"); break;
                case ".qtif": mimetype = ("image/x-quicktime"); break;
                case ".ra": mimetype = ("audio/x-pn-realaudio"); break;
                case ".ram": mimetype = ("audio/x-pn-realaudio"); break;
                case ".ras": mimetype = ("application/x-cmu-raster"); break;
                case ".rast": mimetype = ("image/cmu-raster"); break;
                case ".rexx": mimetype = ("text/x-script.rexx"); break;
                case ".rf": mimetype = ("image/vnd.rn-realflash"); break;
                case ".rgb": mimetype = ("image/x-rgb"); break;
                case ".rm": mimetype = ("application/vnd.rn-realmedia"); break;
                case ".rmi": mimetype = ("audio/mid"); break;
                case ".rmm": mimetype = ("audio/x-pn-realaudio"); break;
                case ".rmp": mimetype = ("audio/x-pn-realaudio"); break;
                case ".rng": mimetype = ("application/ringing-tones"); break;
                case ".rnx": mimetype = ("application/vnd.rn-realplayer"); break;
                case ".roff": mimetype = ("application/x-troff"); break;
                case ".rp": mimetype = ("image/vnd.rn-realpix"); break;
                case ".rpm": mimetype = ("audio/x-pn-realaudio-plugin"); break;
                case ".rt": mimetype = ("text/richtext"); break;
                case ".rtf": mimetype = ("text/richtext"); break;
                case ".rtx": mimetype = ("text/richtext"); break;
                case ".rv": mimetype = ("video/vnd.rn-realvideo"); break;
                case ".s": mimetype = ("text/x-asm"); break;
                case ".s3m": mimetype = ("audio/s3m"); break;
                case ".saveme": mimetype = ("application/octet-stream"); break;
                case ".sbk": mimetype = ("application/x-tbook"); break;
                case ".scm": mimetype = ("application/x-lotusscreencam"); break;
                case ".sdml": mimetype = ("text/plain"); break;
                case ".sdp": mimetype = ("application/sdp"); break;
                case ".sdr": mimetype = ("application/sounder"); break;
                case ".sea": mimetype = ("application/sea"); break;
                case ".set": mimetype = ("application/set"); break;
                case ".sgm": mimetype = ("text/sgml"); break;
                case ".sgml": mimetype = ("text/sgml"); break;
                case ".sh": mimetype = ("application/x-sh"); break;
                case ".shar": mimetype = ("application/x-shar"); break;
                case ".shtml": mimetype = ("text/html"); break;
                case ".sid": mimetype = ("audio/x-psid"); break;
                case ".sit": mimetype = ("application/x-sit"); break;
                case ".skd": mimetype = ("application/x-koan"); break;
                case ".skm": mimetype = ("application/x-koan"); break;
                case ".skp": mimetype = ("application/x-koan"); break;
                case ".skt": mimetype = ("application/x-koan"); break;
                case ".sl": mimetype = ("application/x-seelogo"); break;
                case ".smi": mimetype = ("application/smil"); break;
                case ".smil": mimetype = ("application/smil"); break;
                case ".snd": mimetype = ("audio/basic"); break;
                case ".sol": mimetype = ("application/solids"); break;
                case ".spc": mimetype = ("text/x-speech"); break;
                case ".spl": mimetype = ("application/futuresplash"); break;
                case ".spr": mimetype = ("application/x-sprite"); break;
                case ".sprite": mimetype = ("application/x-sprite"); break;
                case ".src": mimetype = ("application/x-wais-source"); break;
                case ".ssi": mimetype = ("text/x-server-parsed-html"); break;
                case ".ssm": mimetype = ("application/streamingmedia"); break;
                case ".sst": mimetype = ("application/vnd.ms-pki.certstore"); break;
                case ".step": mimetype = ("application/step"); break;
                case ".stl": mimetype = ("application/sla"); break;
                case ".stp": mimetype = ("application/step"); break;
                case ".sv4cpio": mimetype = ("application/x-sv4cpio"); break;
                case ".sv4crc": mimetype = ("application/x-sv4crc"); break;
                case ".svf": mimetype = ("image/vnd.dwg"); break;
                case ".svr": mimetype = ("application/x-world"); break;
                case ".swf": mimetype = ("application/x-shockwave-flash"); break;
                case ".t": mimetype = ("application/x-troff"); break;
                case ".talk": mimetype = ("text/x-speech"); break;
                case ".tar": mimetype = ("application/x-tar"); break;
                case ".tbk": mimetype = ("application/toolbook"); break;
                case ".tcl": mimetype = ("application/x-tcl"); break;
                case ".tcsh": mimetype = ("text/x-script.tcsh"); break;
                case ".tex": mimetype = ("application/x-tex"); break;
                case ".texi": mimetype = ("application/x-texinfo"); break;
                case ".texinfo": mimetype = ("application/x-texinfo"); break;
                case ".text": mimetype = ("text/plain"); break;
                case ".tgz": mimetype = ("application/x-compressed"); break;
                case ".tif": mimetype = ("image/tiff"); break;
                case ".tiff": mimetype = ("image/tiff"); break;
                case ".tr": mimetype = ("application/x-troff"); break;
                case ".tsi": mimetype = ("audio/tsp-audio"); break;
                case ".tsp": mimetype = ("application/dsptype"); break;
                case ".tsv": mimetype = ("text/tab-separated-values"); break;
                case ".turbot": mimetype = ("image/florian"); break;
                case ".txt": mimetype = ("text/plain"); break;
                case ".uil": mimetype = ("text/x-uil"); break;
                case ".uni": mimetype = ("text/uri-list"); break;
                case ".unis": mimetype = ("text/uri-list"); break;
                case ".unv": mimetype = ("application/i-deas"); break;
                case ".uri": mimetype = ("text/uri-list"); break;
                case ".uris": mimetype = ("text/uri-list"); break;
                case ".ustar": mimetype = ("application/x-ustar"); break;
                case ".uu": mimetype = ("application/octet-stream"); break;
                case ".uue": mimetype = ("text/x-uuencode"); break;
                case ".vcd": mimetype = ("application/x-cdlink"); break;
                case ".vcs": mimetype = ("text/x-vcalendar"); break;
                case ".vda": mimetype = ("application/vda"); break;
                case ".vdo": mimetype = ("video/vdo"); break;
                case ".vew": mimetype = ("application/groupwise"); break;
                case ".viv": mimetype = ("video/vivo"); break;
                case ".vivo": mimetype = ("video/vivo"); break;
                case ".vmd": mimetype = ("application/vocaltec-media-desc"); break;
                case ".vmf": mimetype = ("application/vocaltec-media-file"); break;
                case ".voc": mimetype = ("audio/voc"); break;
                case ".vos": mimetype = ("video/vosaic"); break;
                case ".vox": mimetype = ("audio/voxware"); break;
                case ".vqe": mimetype = ("audio/x-twinvq-plugin"); break;
                case ".vqf": mimetype = ("audio/x-twinvq"); break;
                case ".vql": mimetype = ("audio/x-twinvq-plugin"); break;
                case ".vrml": mimetype = ("application/x-vrml"); break;
                case ".vrt": mimetype = ("x-world/x-vrt"); break;
                case ".vsd": mimetype = ("application/x-visio"); break;
                case ".vst": mimetype = ("application/x-visio"); break;
                case ".vsw": mimetype = ("application/x-visio"); break;
                case ".w60": mimetype = ("application/wordperfect6.0"); break;
                case ".w61": mimetype = ("application/wordperfect6.1"); break;
                case ".w6w": mimetype = ("application/msword"); break;
                case ".wav": mimetype = ("audio/wav"); break;
                case ".wb1": mimetype = ("application/x-qpro"); break;
                case ".wbmp": mimetype = ("image/vnd.wap.wbmp"); break;
                case ".web": mimetype = ("application/vnd.xara"); break;
                case ".wiz": mimetype = ("application/msword"); break;
                case ".wk1": mimetype = ("application/x-123"); break;
                case ".wmf": mimetype = ("windows/metafile"); break;
                case ".wml": mimetype = ("text/vnd.wap.wml"); break;
                case ".wmlc": mimetype = ("application/vnd.wap.wmlc"); break;
                case ".wmls": mimetype = ("text/vnd.wap.wmlscript"); break;
                case ".wmlsc": mimetype = ("application/vnd.wap.wmlscriptc"); break;
                case ".word": mimetype = ("application/msword"); break;
                case ".wp": mimetype = ("application/wordperfect"); break;
                case ".wp5": mimetype = ("application/wordperfect"); break;
                case ".wp6": mimetype = ("application/wordperfect"); break;
                case ".wpd": mimetype = ("application/wordperfect"); break;
                case ".wq1": mimetype = ("application/x-lotus"); break;
                case ".wri": mimetype = ("application/mswrite"); break;
                case ".wrl": mimetype = ("application/x-world"); break;
                case ".wrz": mimetype = ("x-world/x-vrml"); break;
                case ".wsc": mimetype = ("text/scriplet"); break;
                case ".wsrc": mimetype = ("application/x-wais-source"); break;
                case ".wtk": mimetype = ("application/x-wintalk"); break;
                case ".xbm": mimetype = ("image/x-xbitmap"); break;
                case ".xdr": mimetype = ("video/x-amt-demorun"); break;
                case ".xgz": mimetype = ("xgl/drawing"); break;
                case ".xif": mimetype = ("image/vnd.xiff"); break;
                case ".xl": mimetype = ("application/excel"); break;
                case ".xla": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlb": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlc": mimetype = ("application/vnd.ms-excel"); break;
                case ".xld": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlk": mimetype = ("application/vnd.ms-excel"); break;
                case ".xll": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlm": mimetype = ("application/vnd.ms-excel"); break;
                case ".xls": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlt": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlv": mimetype = ("application/vnd.ms-excel"); break;
                case ".xlw": mimetype = ("application/vnd.ms-excel"); break;
                case ".xm": mimetype = ("audio/xm"); break;
                case ".xml": mimetype = ("application/xml"); break;
                case ".xmz": mimetype = ("xgl/movie"); break;
                case ".xpix": mimetype = ("application/x-vnd.ls-xpix"); break;
                case ".xpm": mimetype = ("image/xpm"); break;
                // Reached only by names ending in ".x-png"; "image.png" matches the ".png" case
                // instead.
                case ".x-png": mimetype = ("image/png"); break;
                case ".xsr": mimetype = ("video/x-amt-showrun"); break;
                case ".xwd": mimetype = ("image/x-xwd"); break;
                case ".xyz": mimetype = ("chemical/x-pdb"); break;
                case ".z": mimetype = ("application/x-compressed"); break;
                case ".zip": mimetype = ("application/zip"); break;
                case ".zoo": mimetype = ("application/octet-stream"); break;
                case ".zsh": mimetype = ("text/x-script.zsh"); break;
                // Catches every extension not listed above, including the empty string
                // GetExtension returns for names like "v1.0/README" or "file.".
                default: mimetype = ("application/octet-stream"); break;
            }
            // Every branch, the default included, assigns mimetype, so the result is never null
            // and the Content-Type header always gets a value.
            return mimetype;
        }

    }

    /// <summary>
    /// Sends one upload at a time. DLSubmit builds and opens the request, the caller writes the
    /// body into the returned stream, and ReturnResponse then collects the outcome. The request is
    /// held in a field between those calls, so one instance cannot run overlapping uploads: a
    /// second DLSubmit replaces the first request.
    /// </summary>
    public class DLGenerateRequestByType : GenerateRequestByType
    {
        /// <summary>
        /// Fixed at construction, so every request this class makes is a DLCloudFilesRequest with
        /// its keep-alive and timeout settings.
        /// </summary>
        private readonly IRequestFactory mFactory;
        /// <summary>
        /// Set by DLSubmit and read by ReturnResponse. It stays null until the first DLSubmit, and
        /// each later DLSubmit overwrites it.
        /// </summary>
        private ICloudFilesRequest mCfrequest;
        public DLGenerateRequestByType()
        {
            // Only the factory is set up here; no request exists until DLSubmit runs.
            mFactory = new DLRequestFactory();
        }

        /// <summary>
        /// Takes any IAddToWebRequest. The steps run in a fixed order: build the URI, create the
        /// request, add the token, apply the type's settings, and finally open the body stream. The
        /// stream is returned to the caller, who writes the content and owns closing it.
        /// </summary>
        public Stream DLSubmit(IAddToWebRequest requesttype, string authtoken)
        {
            // CreateUri runs first, so a malformed storage URL fails here and mCfrequest is left
            // holding the previous request, or null.
            mCfrequest = mFactory.Create(requesttype.CreateUri());
            // The token is added before Apply, so Apply's own headers are added after it. Both
            // must come before GetRequestStream, which locks the headers.
            mCfrequest.Headers.Add("X-Auth-Token", authtoken);
            // Sets the method, content type, extra headers and chunked mode. With
            // DLWriteItemContent this makes it a PUT, which GetRequestStream needs because GET and
            // HEAD requests cannot have a body.
            requesttype.Apply(mCfrequest);
            // For HttpWebRequest, this call connects and sends the request line and headers.
            // Connection and DNS errors therefore show up here as WebException. The stream is
            // normally closed before the response is requested, which for a chunked body sends the
            // final chunk.
            return mCfrequest.GetRequestStream();
        }
        /// <summary>
        /// 最后调用这里生成返回值
        /// </summary>
        /// <returns></returns>
        public ICloudFilesResponse ReturnResponse()
        {
            // Works only after DLSubmit has stored a request and the body has been written into
            // its stream. The response belongs to the most recent DLSubmit on this instance.
            try
            {
                // ResponseFactory from the cloudfiles library turns the stored request into an
                // ICloudFilesResponse, so the server's status and headers are read here and not in
                // DLSubmit.
                ICloudFilesResponse response = new ResponseFactory().Create(mCfrequest);
                return response;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the whole ToString
                // of the original, with its type, message and stack trace. It sets no
                // InnerException, so callers cannot catch WebException or read its response; they
                // only get the text.
                throw new Exception(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Implements IRequestFactory so DLGenerateRequestByType can make DLCloudFilesRequest objects.
    /// That gives every upload request keep-alive and the long timeout set in that class's
    /// constructor.
    /// </summary>
    public class DLRequestFactory : IRequestFactory

    {
        public DLRequestFactory()
        {
        }

        public ICloudFilesRequest Create(Uri uri)
        {
            // WebRequest.Create picks the request type by URI scheme. The cast works for http and
            // https, but another scheme such as file gives a different WebRequest subtype, and the
            // cast throws InvalidCastException.
            return new DLCloudFilesRequest((HttpWebRequest)WebRequest.Create(uri));
        }


        public ICloudFilesRequest Create(Uri uri, ProxyCredentials creds)
        {


            // Builds the request the same way as Create(Uri), a DLCloudFilesRequest around a new
            // HttpWebRequest for uri.
            return new DLCloudFilesRequest((HttpWebRequest)WebRequest.Create(uri));
        }
    }

    /// <summary>
    /// A CloudFilesRequest that changes connection settings on the HttpWebRequest it wraps. The
    /// base constructor runs before this body, so the two values set here win over any the base
    /// sets for the same properties.
    /// </summary>
    public class DLCloudFilesRequest : CloudFilesRequest
    {
        /// <summary>
        /// The same HttpWebRequest given to the base class, kept so the constructor can set
        /// properties on it directly.
        /// </summary>
        private readonly HttpWebRequest mHttpWebRequest;
        public DLCloudFilesRequest(HttpWebRequest request)
            : base(request)
        {
            mHttpWebRequest = request;
            // Keeps the TCP connection open after the response, so later requests to the same host
            // can reuse it.
            mHttpWebRequest.KeepAlive = true;
            // HttpWebRequest.Timeout is in milliseconds and covers GetRequestStream and
            // GetResponse. Writing to the request stream is governed by ReadWriteTimeout, which is
            // left at its default here.
            mHttpWebRequest.Timeout = 2147483646;


        }
    }

    /// <summary>
    /// A plain holder with public fields and no behaviour: a name, a value kept as a string, and a
    /// Type.
    /// </summary>
    public class MetaInfoUnit
    {
        /// <summary>
        /// Starts as an empty string, not null, so it can be concatenated or compared without a
        /// null check.
        /// </summary>
        public string Name = string.Empty;
        public string Value = string.Empty;
        /// <summary>
        /// Reference field with no initializer, so it is null until assigned.
        /// </summary>
        public Type Type;
    }
}
