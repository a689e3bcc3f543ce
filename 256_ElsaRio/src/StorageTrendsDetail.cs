/*
 * Renders a web part that registers an empty header control during initialisation and writes two
 * placeholder divs plus a hidden input holding the web part's UniqueID. The remaining classes are
 * plain public-field containers for a response with resources, profile entries and per-URL line
 * chart point lists.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;

using JalnoRia;


namespace ElsaRio
{
    public class StorageTrendsDetail : GaldaLorWebPartBase
    {
        /// <summary>
        /// Created and placed in the page header in OnInit; its Text is not set in this class, so
        /// it renders nothing by default.
        /// </summary>
        LiteralControl mJsAddCssFiles;
        protected override void OnInit(System.EventArgs e)
        {
            mJsAddCssFiles = new LiteralControl();
            // Page.Header is null unless the page's head element has runat="server", in which case
            // this line throws. The control is added before base.OnInit runs.
            Page.Header.Controls.Add(mJsAddCssFiles);

            base.OnInit(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            writer.Write(" <div id=\"S_T_DetailBar\" style=\"background-color:white;\">");
            writer.Write("</div>");
            writer.Write("<div id=\"S_T_D_MyCalId\" style=\"position:absolute;z-index:2;\">");
            writer.Write("</div>");
            // The hidden input's fixed id lets page script look up this instance's server-side
            // UniqueID.
            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='S_T_DETAIL_WEBPART_ID'>");
        }
    }
    public class P_TResponse
    {
        public String DataType;
        /// <summary>
        /// Defaults to true, unlike IsDerby, which starts false; the list and dictionary fields
        /// start null until assigned.
        /// </summary>
        public Boolean Licenses = true;
        public Boolean IsDerby;
        public Dictionary<String, String> Resources;


        public List<P_TProfileData> Profiles;
        public List<P_TLineChartData> LCData;

        public ServerInfo NorreZoReportServer;
        public CurrentWebInfo WebPartCurrentInfo;
    }

    public class P_TProfileData
    {
        public String Name;
        public String ID;
    }

    public class P_TLineChartData
    {
        public String Url;
        public List<P_TLinePoint> Points;
    }
}
