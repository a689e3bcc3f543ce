using System;
using System.Reflection;
using System.Diagnostics;

namespace RalmeNo.RelpaceUrl2007
{
    partial class ReplaceFilesUrl
    {
        /// <summary>
        ///  Replace the word file hyperlink.
        /// </summary>
        private bool ReplaceWord(string fileName, string dirName)
        {
            Microsoft.Office.Interop.Word.Document document = null;
            object missing = Missing.Value;
            object wordFileName = mWordFileName;
            string contentURL = string.Empty;
            bool isValue = false;

            try
            {
                document = wp.Documents.Open(ref wordFileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                Microsoft.Office.Interop.Word.Hyperlinks links = document.Hyperlinks;
                for (int linkCount = 1; linkCount <= links.Count; linkCount++)
                {
                    Object item = linkCount;

                    Microsoft.Office.Interop.Word.Hyperlink link = links.Item(ref item);

                    //The hyperlink address and its text.
                    if (ReplaceWordLink(link.Address, out contentURL))
                    {
                        isValue = true;
                        link.Address = contentURL;
                    }
                    if (ReplaceWordLink(link.TextToDisplay, out contentURL))
                    {
                        isValue = true;
                        link.TextToDisplay = contentURL;
                    }
                }
                document.Save();
                return isValue;
            }
            catch (Exception exception)
            {
                mWriteErrorReport("(" + mTempUrl + dirName + "/" + fileName + ")" + exception.ToString());
                mLog.WriteEntry("Exception:" + exception.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + exception.StackTrace, EventLogEntryType.Error);
                mFailedFilesCount++;

                return false;
            }
            finally
            {
                if (document != null)
                {
                    document.Close(ref missing, ref missing, ref missing);
                    document = null;
                }

                if (isValue)
                {
                    mChangedFilesCount += 1;
                    mWriteReport(
                        "ID:" + mCurrentFileCount + "\r\nFile: " + mTempUrl
                        + dirName + "/" + fileName
                        );
                    mCurrentFileCount += 1;

                    mWriteReport("----------------------------------------------\r\n");
                }
            }
        }

        /// <summary>
        ///  Replace the URL of one hyperlink value; true when it changed beyond letter case.
        /// </summary>
        private bool ReplaceWordLink(string url, out string contentURL)
        {
            int iReturn = mForArea ? mReplaceUrlForArea.Replace(url, out contentURL, true) : mReplaceUrl.ReplaceContentUrl(url, out contentURL, true);
            return iReturn >= 0 && !string.Equals(url, contentURL, StringComparison.OrdinalIgnoreCase);
        }
    }
}
