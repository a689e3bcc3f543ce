/*
 * Renders a five-star rating widget for the current list item and records each signed-in user's
 * vote through an ASP.NET client callback. Render draws the stars from the item's V3Rating value
 * and writes script whose rate(n) sends n to the server. ASP.NET calls RaiseCallbackEvent, which
 * stores n in ratePoint, and then GetCallbackResult, which reads it. GetCallbackResult merges the
 * vote into the per-user XML held in the item's RatingInfo field, recomputes the average and saves
 * both fields through SetRatingInfo. The reply is either "E" plus a message or "average&text", and
 * the client Completed function tells these apart by the first character.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Meetings;
using RalmeNo.FileShare;
namespace AveRatingFieldControl
{
    public class AveRateWebControl : BaseFieldControl, ICallbackEventHandler
    {
        public AveRateWebControl()
        {

        }

        /// <summary>
        /// Fifteen star snippets, one for each position and state (white, black, half). Each div dN
        /// calls rate(N) when clicked and shows the localized click-to-rate tooltip. These are
        /// instance field initializers, so the resource lookups run again for every control
        /// instance.
        /// </summary>
        private string WHITE1 = "<div id=\"d1\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(1)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(1);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star1\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\"></div>";
        private string WHITE2 = "<div id=\"d2\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(2)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(2);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star2\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\"></div>";
        private string WHITE3 = "<div id=\"d3\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(3)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(3);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star3\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\"></div>";
        private string WHITE4 = "<div id=\"d4\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(4)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(4);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star4\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\"></div>";
        private string WHITE5 = "<div id=\"d5\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(5)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(5);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star5\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\"></div>";

        private string BLACK1 = "<div id=\"d1\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(1)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(1);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star1\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>";
        private string BLACK2 = "<div id=\"d2\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(2)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(2);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star2\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>";
        private string BLACK3 = "<div id=\"d3\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(3)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(3);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star3\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>";
        private string BLACK4 = "<div id=\"d4\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(4)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(4);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star4\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>";
        private string BLACK5 = "<div id=\"d5\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(5)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(5);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star5\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>";

        private string HALF1 = "<div id=\"d1\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(1)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(1);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star1\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\"></div>";
        private string HALF2 = "<div id=\"d2\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(2)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(2);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star2\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\"></div>";
        private string HALF3 = "<div id=\"d3\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(3)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(3);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star3\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\"></div>";
        private string HALF4 = "<div id=\"d4\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(4)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(4);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star4\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\"></div>";
        private string HALF5 = "<div id=\"d5\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(5)\" onmouseover=\"resetTitle('" +
            FSDLResourceManager.GetString("VDL_ClickToRate") + "'); ratingOver(5);\" title=\"" + FSDLResourceManager.GetString("VDL_ClickToRate") + "\"><img id=\"star5\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\"></div>";

        private string ThankyouText = FSDLResourceManager.GetString("VDL_AfterRate");
        
		
        /// <summary>
        /// Names the rendering template for the base control. Render below writes its own markup
        /// and does not call base.Render.
        /// </summary>
        protected override string DefaultTemplateName
        {
            get { return "AveRateField"; }
        }

        /// <summary>
        /// Render this field control.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            // Builds the JavaScript call that sends the client-side variable num as the callback
            // argument and passes the server's reply string to the Completed function.
            string eventRefrence = Page.ClientScript.GetCallbackEventReference(
                                        this, "num","Completed", null
                );

            output.Write(@"<script src=""/_layouts/RalmeNoSPMediaConnector/AveRating.js""></script>");            
            //Write thankyou div
            output.Write(@"<div id=""tp"" style=""display:none; background-color:ivory; margin-left:-80px;margin-top:-92px; width: 150px; height: 90px;border: solid 1px gray;""></div>");
            output.Write(@"<script>");
            // Creates one tooltip object for the tooltip div written above and defines rate(num),
            // whose body is the callback call. The parameter name here must match the "num" passed
            // to GetCallbackEventReference.
            output.Write(@"var t = null; if(t==null){t = new ToolTip('tp', false);} function rate(num){" + eventRefrence + ";}");
            // Completed treats a reply that starts with E as an error and shows the rest in an
            // alert. Otherwise it splits the reply on '&', shows the second part in the tooltip
            // and passes the first part to setNewRate. This format is produced by
            // GetCallbackResult.
            output.Write(@"function Completed(newRate){if(newRate.charAt(0)=='E'){resetTitle('" + FSDLResourceManager.GetString("VDL_ClickToRate") +"'); alert(newRate.substring(1));}else{var arr = newRate.split('&'); var titleText=arr[1]; t.Show(event,arr[1]); setNewRate(arr[0]); document.activeElement.title='';}}");
            output.Write(@"</script>");
            double rating = 0;
            try
            {
                rating = Convert.ToDouble(SPContext.Current.ListItem["V3Rating"]);
            }
            catch
            {
            }

            output.Write(@"<div style=""float:left;width:80px;height:16px;"" id=""rate"" onmouseout=""formatRating(); t.Hide(event)"">");
            StringBuilder sb1 = new StringBuilder();
            // Buckets use half-star steps. A rating in (k-1, k-0.5] shows k-1 black stars and a
            // half star at position k, and a rating in (k-0.5, k] shows k black stars. For
            // example, 3.2 falls in (3, 3.5] and gives three black stars, a half fourth and a
            // white fifth, while 3.6 gives four black stars.
            if (rating == 0)
            {
                sb1.Append(WHITE1);
                sb1.Append(WHITE2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 0 && rating <= 0.5)
            {
                sb1.Append(HALF1);
                sb1.Append(WHITE2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 0.5 && rating <= 1)
            {
                sb1.Append(BLACK1);
                sb1.Append(WHITE2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 1 && rating <= 1.5)
            {
                sb1.Append(BLACK1);
                sb1.Append(HALF2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 1.5 && rating <= 2)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 2 && rating <= 2.5)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(HALF3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 2.5 && rating <= 3)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(BLACK3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            else if (rating > 3 && rating <= 3.5)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(BLACK3);
                sb1.Append(HALF4);
                sb1.Append(WHITE5);
            }
            else if (rating > 3.5 && rating <= 4)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(BLACK3);
                sb1.Append(BLACK4);
                sb1.Append(WHITE5);
            }
            else if (rating > 4 && rating <= 4.5)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(BLACK3);
                sb1.Append(BLACK4);
                sb1.Append(HALF5);
            }
            else if (rating > 4.5 && rating <= 5)
            {
                sb1.Append(BLACK1);
                sb1.Append(BLACK2);
                sb1.Append(BLACK3);
                sb1.Append(BLACK4);
                sb1.Append(BLACK5);
            }
            else
            {
                // Reached for negative values, values above 5, and NaN, since every comparison
                // with NaN is false; all five stars are white.
                sb1.Append(WHITE1);
                sb1.Append(WHITE2);
                sb1.Append(WHITE3);
                sb1.Append(WHITE4);
                sb1.Append(WHITE5);
            }
            
            output.Write(sb1.ToString());

            output.Write(@"</div>");
            // Written after the star div, so the star elements already exist when setNewRate
            // receives the stored rating.
            output.Write(@"<script>setNewRate("+rating+")</script>");
        }
        /// <summary>
        /// Create all your controls here for rendering.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Without a bound field, the base template controls are not created at all.
            if (Field == null)
                return;

            base.CreateChildControls();
        }

        /// <summary>
        /// Per-instance callback state: ratePoint carries the argument from RaiseCallbackEvent to
        /// GetCallbackResult, and the two numbers hold the vote count and average just computed.
        /// </summary>
        int mTotalRates;
        double mAverageRate;
        string ratePoint = string.Empty;
        public string GetCallbackResult()
        {
            SPListItem curListItem = SPContext.Current.ListItem;
            Hashtable ratingInfoTable = GetRatingInfo(curListItem);
            // The stored table is read before the anonymous check. Anonymous users get an error
            // reply and nothing is saved.
            if (SPContext.Current.Web.CurrentUser == null)
            {
                return "E" + FSDLResourceManager.GetString("VDL_AnonymousCannotRate");
            }
            int point;
            // Only whole numbers from 1 to 5 are accepted. An empty ratePoint, as when
            // RaiseCallbackEvent has not run, also gets this error reply.
            if (!int.TryParse(ratePoint, out point) || point < 1 || point > 5)
            {
                return "E" + FSDLResourceManager.GetString("VDL_ClickToRate");
            }
            string loginName = SPContext.Current.Web.CurrentUser.LoginName;
            // Votes are keyed by login name, so a user who votes again replaces their earlier vote
            // instead of adding another.
            ratingInfoTable[loginName] = point.ToString();
            // The table now holds at least the current user's entry, so the division below never
            // divides by zero. Example: stored votes 4 and 2 plus a new 5 give a total of 11 over
            // 3 entries, an average of 3.666…, and reply text showing 3.67 with a count of 3.
            double totalRate = 0;
            foreach (DictionaryEntry info in ratingInfoTable)
            {
                totalRate += Convert.ToDouble(info.Value);
            }
            mTotalRates = ratingInfoTable.Count;
            mAverageRate = totalRate / ratingInfoTable.Count;
            try
            {
                SetRatingInfo(ratingInfoTable, curListItem, mAverageRate);
            }
            catch (Exception ex)
            {
                // A save failure becomes an error reply, so the client shows an alert instead of
                // updating the stars.
                return "E" + ex.Message;
            }
            // The part before '&' is the full-precision average for setNewRate. The part after it
            // is the localized message filled with the two-decimal average and the vote count.
            return mAverageRate.ToString() + "&" + string.Format(FSDLResourceManager.GetString("VDL_AfterRate"), mAverageRate.ToString("0.00"), mTotalRates);
        }


        /// <summary>
        /// ASP.NET calls this on the same instance before GetCallbackResult. It only stores the raw
        /// argument and leaves validation to GetCallbackResult.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            ratePoint = eventArgument;
        }

        /// <summary>
        /// Parses the RatingInfo XML and copies each Rating element's User and Rate attributes into
        /// a table keyed by user. A null field gives an empty table. On any failure, such as
        /// malformed XML, a missing attribute, or a duplicate User that makes Hashtable.Add throw,
        /// it returns the entries added before the failure.
        /// </summary>
        private Hashtable GetRatingInfo(SPListItem item)
        {
            Hashtable ratingInfoTable = new Hashtable();
            try
            {
                if (item["RatingInfo"] == null)
                {
                    return ratingInfoTable;
                }
                string ratingInfo = item["RatingInfo"].ToString();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(ratingInfo);
                XmlNodeList nodes = doc.GetElementsByTagName("Rating");
                foreach (XmlNode node in nodes)
                {
                    ratingInfoTable.Add(node.Attributes["User"].Value, node.Attributes["Rate"].Value);
                }
                return ratingInfoTable;
            }
            catch
            {
                return ratingInfoTable;
            }
        }


        /// <summary>
        /// Writes the table back as a Ratings element with one Rating child per user, and stores
        /// the average in V3Rating.
        /// </summary>
        private void SetRatingInfo(Hashtable ratingInfo, SPListItem item, double average)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement firstElement = doc.CreateElement("Ratings");
                doc.AppendChild(firstElement);
                foreach (DictionaryEntry pair in ratingInfo)
                {
                    XmlElement elementRating = doc.CreateElement("Rating");
                    elementRating.SetAttribute("User", pair.Key.ToString());
                    elementRating.SetAttribute("Rate", pair.Value.ToString());
                    firstElement.AppendChild(elementRating);
                }
                bool updateSuccess = true;
                // First tries the write as the current user. SystemUpdate(false) saves without
                // creating a new item version.
                try
                {
                    item["RatingInfo"] = doc.OuterXml;
                    item["V3Rating"] = average;
                    item.SystemUpdate(false);
                }
                catch
                {
                    updateSuccess = false;
                }

                SPSecurity.CodeToRunElevated secureCode = null;
                // If that write fails, the same values are written again under elevated
                // privileges. The site and web are reopened inside the delegate because only
                // objects created there carry the elevated identity. The item is then found again
                // by list ID and item ID.
                if (!updateSuccess)
                {

                    if (secureCode == null)
                    {
                        secureCode = delegate()
                        {
                            using (SPSite site = new SPSite(item.ParentList.ParentWeb.Site.Url))
                            {
                                using (SPWeb web = site.OpenWeb(item.ParentList.ParentWeb.ServerRelativeUrl))
                                {
                                    // Lets SharePoint accept this update without the form digest
                                    // check it would otherwise apply.
                                    web.AllowUnsafeUpdates = true;
                                    SPList list = web.Lists[item.ParentList.ID];
                                    SPListItem listItem = list.GetItemById(item.ID);
                                    listItem["RatingInfo"] = doc.OuterXml;
                                    listItem["V3Rating"] = average;
                                    listItem.SystemUpdate(false);

                                }
                            }
                        };
                    }
                    // Exceptions from the elevated write propagate out of this method to
                    // GetCallbackResult, which turns them into an error reply.
                    SPSecurity.RunWithElevatedPrivileges(secureCode);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
