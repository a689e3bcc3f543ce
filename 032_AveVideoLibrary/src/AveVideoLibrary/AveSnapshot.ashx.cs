/*
 * HTTP handler that serves two kinds of response for a list identified by the List request GUID.
 * With op=playersize it writes script that sets the player height and width from the list's root
 * folder settings. With no op it streams an item's stored snapshot as JPEG bytes. The snapshot is
 * kept as text in the DesSnapshot field; RecoverSnapShot restores it and ConvertStringToStream
 * turns it into bytes. Each request path logs its exceptions instead of letting them escape.
 */
using System;
using System.Text;
using System.Web;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Ralmeno.FSDL.Common;

namespace AveVideoLibrary
{
    public class AveSnapshot : IHttpHandler
    {
        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// False tells ASP.NET not to reuse this instance for other requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            try
            {
                // The op value is compared in lower case, so "PlayerSize" also matches. Any other
                // op value writes nothing.
                if (context.Request.Params["op"] != null)
                {
                    string strOp = string.Empty;
                    strOp = context.Request.Params["op"].ToLower();
                    switch (strOp)
                    {
                        case "playersize":
                            ProcessPlayerSizeRequest(context);
                            break;
                    }
                    
                }
                else
                {
                    ProcessSnapshotRequest(context);
                }

            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.CriticalError, "AveSnapshot00057", new object[] { ex.ToString() });
            }
        }

        private void ProcessPlayerSizeRequest(HttpContext context)
        {
            try
            {
                context.Response.ContentType = HttpContentTypes.JS;
                context.Response.Cache.SetCacheability(System.Web.HttpCacheability.Public);
                context.Response.BufferOutput = false;
                Guid listGuid = new Guid(context.Request.Params["List"]);
                SPList currentList = SPContext.Current.Web.Lists.GetList(listGuid, true);
                // The defaults of 480 high by 600 wide apply when the list or its AVEPLAYERSIZE
                // property is missing.
                int playerHeight = 480;
                int playerWidth = 600;
                if (currentList != null && currentList.RootFolder.Properties["AVEPLAYERSIZE"] != null)
                {

                    var ps = new RalmeNo.FileShare.PlayerSettings(currentList.RootFolder.Properties["AVEPLAYERSIZE"].ToString());
                    playerHeight = ps.Height;
                    playerWidth = ps.Width;
                }
                StringBuilder strSetting = new StringBuilder();
                // Produces a script element that sets two global variables, for example var
                // videoWindowHeight=480;var videoWindowWidth=600;.
                strSetting.Append(@"<script>");
                strSetting.Append(@"var videoWindowHeight=" + playerHeight + ";");
                strSetting.Append(@"var videoWindowWidth=" + playerWidth + ";");
                strSetting.AppendLine(@"</script>");
                context.Response.Write(strSetting.ToString());

            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.CriticalError, "AveSnapshot00079", new object[] { ex.ToString() });
            }
        }

        private void ProcessSnapshotRequest(HttpContext context)
        {
           
	        try
	        { 
		        context.Response.ContentType= HttpContentTypes.JPG; 
                context.Response.Cache.SetCacheability(System.Web.HttpCacheability.Public);
                context.Response.BufferOutput = false;
 
                // A missing or malformed ID or List value throws here, and the catch below logs
                // it.
                int itemID = Convert.ToInt32(context.Request.Params["ID"]);
                Guid listGuid = new Guid(context.Request.Params["List"]);
                SPList currentList = SPContext.Current.Web.Lists.GetList(listGuid, true);
                SPListItem currentItem = currentList.GetItemById(itemID);

                // Without a stored snapshot, the response is a JPEG content type with an empty
                // body.
                if(currentItem["DesSnapshot"] != null)
		        {
                    System.Text.StringBuilder seializeSnapShot = new StringBuilder((string)currentItem["DesSnapshot"]);
                    using( Stream imageStream = ConvertStringToStream(seializeSnapShot)) 
			        {
                        // Copies in 16 KB chunks. BufferOutput was turned off above, so each chunk
                        // is sent as it is written.
                        byte[] bytBuffer = new byte [ 16384 ]; 
                        int intBytesRead = imageStream.Read( bytBuffer, 0, 16384 ); 
                        while ( intBytesRead > 0 ) 
				        { 
				   
			                context.Response.OutputStream.Write( bytBuffer, 0, intBytesRead ); 
                            intBytesRead = imageStream.Read( bytBuffer, 0, 16384 );
                        } 
		            } 
		        } 
	        } 
	        catch ( Exception ex ) 
	        { 
                mLog.Log(JallaZa.CriticalError, "AveSnapshot000100", new object[] { ex.ToString() });
	        } 
        }


        /// <summary>
        /// Restores the stored text, writes each character as one byte keeping only its low eight
        /// bits, and then rewinds the stream for reading. If recovery throws, null is returned, and
        /// the caller's Read call then fails into its logged catch.
        /// </summary>
        private Stream ConvertStringToStream(System.Text.StringBuilder source)
        {
            Stream resultSnapshot = null;
            try
            {
                source = RecoverSnapShot(source);
                resultSnapshot = new MemoryStream();
                for (int i = 0; i < source.Length; i++)
                {
                    resultSnapshot.WriteByte((byte)source[i]);
                }
                resultSnapshot.Position = 0;
            }
            catch
            {
            }
            return resultSnapshot;
        }

        /// <summary>
        /// The stored text is N kept characters, one separator character, a '|'-separated list of
        /// positions, a final '|', and then N. The first N characters are kept, and each listed
        /// position is set back to '\0'. Example: "abcd 1|3|4" ends with N=4, keeps "abcd", reads
        /// positions 1 and 3, and yields "a\0c\0".
        /// </summary>
        public static StringBuilder RecoverSnapShot(StringBuilder sourceBuilder)
        {
            StringBuilder source = new StringBuilder();

            try
            {
                string sourceStr = sourceBuilder.ToString();
                int lastIndex = sourceStr.LastIndexOf('|');
                string indexOfBlankOfFirstSort = sourceStr.Substring(lastIndex + 1);
                int indexOfBlank = Convert.ToInt32(indexOfBlankOfFirstSort);
                source.Append(sourceStr.Substring(0, indexOfBlank));
                // The slice runs from just after the separator up to and including the final '|',
                // which RemoveEmptyEntries then drops. A position at N or beyond throws, and the
                // exception is rethrown to the caller.
                string[] indexArray = sourceStr.Substring(indexOfBlank + 1, lastIndex - indexOfBlank).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string index in indexArray)
                {
                    int insertIndex = Convert.ToInt32(index);
                    source[insertIndex] = '\0';
                }
            }
            catch
            {
                throw;
            }
            return source;

        }
    }



}
