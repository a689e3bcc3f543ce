using System;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using System.Xml;
using System.IO;
using System.Text;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace WelsaLix
{
    /// <summary>
    /// Implementing ICallbackEventHandler lets ASP.NET route the page's client callbacks to
    /// RaiseCallbackEvent and then send back the string from GetCallbackResult.
    /// </summary>
    public class CustomWebPart2 : System.Web.UI.WebControls.WebParts.WebPart, ICallbackEventHandler
    {
        /// <summary>
        /// Table titles; each string is also the key TableHead switches on, so callers must pass
        /// these same constants. The six titles line up with the bar digits 1 to 6 used by the
        /// chart labels and by RaiseCallbackEvent.
        /// </summary>
        private const string RUNINGTITLE = "Running Job Information";
        private const string SCHEDULEDTITLE = "Scheduled Job Information";
        private const string COMPLETEDTITLE = "Job Completed Information";
        private const string COMPLETEDWITHERRORTITLE = "Job Completed With Error Information";
        /// <summary>
        /// Used for bar 5, the one labelled Skipped, whose count ChartJobRun reads from the
        /// pendingNum attribute.
        /// </summary>
        private const string PEDINGTITLE = "Job Skipped Information";
        private const string FAILEDTITLE = "Job Failed Information";

        /// <summary>
        /// Header cells for running backup jobs: seven columns, matching the seven cells GetXml's
        /// type 1 branch yields per row, since the plan id becomes a hidden input rather than a
        /// cell. TableHead spans the title row across 7 columns for it.
        /// </summary>
        private const string RUNINGTABLETEMPLATE = "<td>Site&nbsp;Name</td>"
                                                + "<td>Plan&nbsp;Name</td>"
                                                + "<td>Job&nbsp;ID</td>"
                                                + "<td>Progress</td>"
                                                + "<td>Backup&nbsp;Level</td>"
                                                + "<td>Backup&nbsp;Type</td>"
                                                + "<td>Detail</td>";

        /// <summary>
        /// Five header cells for scheduled backup jobs, matching site, plan, start time, level and
        /// type as GetXml's type 2 branch emits them.
        /// </summary>
        private const string SCHEDULEDTABLETEMPLATE = "<td>Site&nbsp;Name</td>"
                                                + "<td>Plan&nbsp;Name</td>"
                                                + "<td>Started&nbsp;Time</td>"
                                                + "<td>Backup&nbsp;Level</td>"
                                                + "<td>Backup&nbsp;Type</td>";

        /// <summary>
        /// Seven header cells shared by the completed, completed-with-error, skipped and failed
        /// backup tables; GetXml's default branch emits its cells in this same order.
        /// </summary>
        private const string COMPLETEDGTABLETEMPLATE = "<td>Plan&nbsp;Name</td>"
                                                + "<td>Job&nbsp;ID</td>"
                                                + "<td>Backup&nbsp;Level</td>"
                                                + "<td>Backup&nbsp;Type</td>"
                                                + "<td>Started&nbsp;Time</td>"
                                                + "<td>Completed&nbsp;Time</td>"
                                                + "<td>Job&nbsp;Detail</td>";

        /// <summary>
        /// Restore variant of the running header: six cells, without Backup Level, because GetXml
        /// adds no cell for a missing backupLevel on restore rows.
        /// </summary>
        private const string RUNINGTABLETEMPLATERESTORE = "<td>Site&nbsp;Name</td>"
                                                + "<td>Plan&nbsp;Name</td>"
                                                + "<td>Job&nbsp;ID</td>"
                                                + "<td>Progress</td>"
                                                + "<td>Restore&nbsp;Type</td>"
                                                + "<td>Detail</td>";

        /// <summary>
        /// Four restore cells for scheduled jobs; TableHead still spans the title row across 5
        /// columns here.
        /// </summary>
        private const string SCHEDULEDTABLETEMPLATERESTORE = "<td>Site&nbsp;Name</td>"
                                                + "<td>Plan&nbsp;Name</td>"
                                                + "<td>Started&nbsp;Time</td>"
                                                + "<td>Restore&nbsp;Type</td>";

        /// <summary>
        /// Six restore cells for the four finished-job tables, again without Backup Level.
        /// </summary>
        private const string COMPLETEDGTABLETEMPLATERESTORE = "<td>Plan&nbsp;Name</td>"
                                                + "<td>Job&nbsp;ID</td>"
                                                + "<td>Restore&nbsp;Type</td>"
                                                + "<td>Started&nbsp;Time</td>"
                                                + "<td>Completed&nbsp;Time</td>"
                                                + "<td>Job&nbsp;Detail</td>";
        /// <summary>
        /// Result of the current callback. RaiseCallbackEvent writes it and GetCallbackResult
        /// returns it; ASP.NET calls those two in that order on the same instance. An argument that
        /// matches no branch leaves it unset.
        /// </summary>
        private string strCallResult;
        /// <summary>
        /// Writes one script block straight to Page.Response: drag support for the job-detail box,
        /// an HTML escaper, the handler that fills and positions that box, and the handler that
        /// refills a count list when its unit changes. The script relies on document.all,
        /// currentStyle and style.posLeft, which are not part of the standard DOM.
        /// </summary>
        public void WriteJavascript()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script language='javascript'>");
            // dragObject holds the element being dragged between mousedown and mouseup; mouseMove
            // moves an element only while it is set.
            sb.AppendLine("var dragObject  = null;");
            sb.AppendLine("var iMouseDown  = false;");

            // Turns a NaN from parseInt into 0, so a non-numeric border width such as 'medium'
            // adds nothing in getPosition.
            sb.AppendLine("Number.prototype.NaN0=function(){return isNaN(this)?0:this;}");

            sb.AppendLine("var curTarget   = null;");
            // Returns page coordinates: pageX and pageY when the event supplies them, otherwise
            // client coordinates plus the body's scroll offset minus its client offset.
            sb.AppendLine("function mouseCoords(ev){");
            sb.AppendLine("if(ev.pageX || ev.pageY){");
            sb.AppendLine("return {x:ev.pageX, y:ev.pageY};");
            sb.AppendLine("}");
            sb.AppendLine("return {");
            sb.AppendLine("x:ev.clientX + document.body.scrollLeft - document.body.clientLeft,");
            sb.AppendLine("y:ev.clientY + document.body.scrollTop  - document.body.clientTop");
            sb.AppendLine("};");
            sb.AppendLine("  }");

            // Sums offsetLeft and offsetTop up the offsetParent chain, adding each element's
            // border width, to get the element's position on the page.
            sb.AppendLine("function getPosition(e){");
            sb.AppendLine("var left = 0;");
            sb.AppendLine("var top  = 0;");

            sb.AppendLine("while (e.offsetParent){");
            sb.AppendLine("left += e.offsetLeft + (e.currentStyle?(parseInt(e.currentStyle.borderLeftWidth)).NaN0():0);");
            sb.AppendLine("top  += e.offsetTop  + (e.currentStyle?(parseInt(e.currentStyle.borderTopWidth)).NaN0():0);");
            sb.AppendLine("e     = e.offsetParent;");
            sb.AppendLine("}");

            // The loop stops at the element without an offsetParent, so that element's own offset
            // and border are added once more here.
            sb.AppendLine("left += e.offsetLeft + (e.currentStyle?(parseInt(e.currentStyle.borderLeftWidth)).NaN0():0);");
            sb.AppendLine("top  += e.offsetTop  + (e.currentStyle?(parseInt(e.currentStyle.borderTopWidth)).NaN0():0);");
            sb.AppendLine("return {x:left, y:top};");
            sb.AppendLine("}");

            // Distance from the element's top-left corner to the pointer. It is kept during a drag
            // so the element keeps the same grab point instead of jumping its corner under the
            // cursor.
            sb.AppendLine("function getMouseOffset(target, ev){");
            sb.AppendLine("ev = ev || window.event;");

            sb.AppendLine("var docPos    = getPosition(target);");
            sb.AppendLine("var mousePos  = mouseCoords(ev);");
            sb.AppendLine("return {x:mousePos.x - docPos.x, y:mousePos.y - docPos.y};");
            sb.AppendLine("}");

            // Gives the element a mousedown handler that marks it as the drag object and records
            // the grab offset; mouseMove and mouseUp do the rest. A null element is ignored.
            sb.AppendLine("function makeDraggable(item){");
            sb.AppendLine("if(!item) return;");
            sb.AppendLine("var	ev         = ev || window.event;");

            sb.AppendLine("item.onmousedown = function(ev){");
            // mouseOffset is assigned without var, so it is a global that mouseMove reads later.
            sb.AppendLine("dragObject  = this;");
            sb.AppendLine("mouseOffset = getMouseOffset(this, ev);		");
            sb.AppendLine("return false;");
            sb.AppendLine("}");
            sb.AppendLine("}");

            // Makes the detail box draggable once the page has loaded; the attachEvent call in the
            // callback script adds a second onload handler alongside this one instead of replacing
            // it.
            sb.AppendLine("window.onload = function (){");
            sb.AppendLine("makeDraggable(document.getElementById('Div_detail'));");
            sb.AppendLine("}");

            sb.AppendLine("document.onmousedown = mouseDown;");
            // Cancelling mousedown on elements that have their own handler or a DragObj attribute
            // stops the browser from starting a text selection when a drag begins.
            sb.AppendLine("function mouseDown(ev){");
            sb.AppendLine("ev         = ev || window.event;");

            sb.AppendLine("var target = ev.target || ev.srcElement;");

            sb.AppendLine("if(target.onmousedown || target.getAttribute('DragObj')){");
            sb.AppendLine("return false;");
            sb.AppendLine("}");
            sb.AppendLine("}");

            sb.AppendLine("document.onmousemove = mouseMove;");
            sb.AppendLine("function mouseMove(ev){");
            sb.AppendLine("ev         = ev || window.event;");

            sb.AppendLine("var target   = ev.target || ev.srcElement;");
            sb.AppendLine("var mousePos = mouseCoords(ev);");

            // While dragging, the element switches to absolute positioning and is placed so the
            // grab offset is kept: top is the pointer's y minus the recorded y offset, left
            // likewise.
            sb.AppendLine("if(dragObject){");
            sb.AppendLine("dragObject.style.position = 'absolute';");
            sb.AppendLine("dragObject.style.top      = mousePos.y - mouseOffset.y;");
            sb.AppendLine("dragObject.style.left     = mousePos.x - mouseOffset.x;");
            sb.AppendLine("}");

            sb.AppendLine("lMouseState = iMouseDown;");
            // Returning false while an element is being dragged suppresses the default mousemove
            // action, such as extending a selection.
            sb.AppendLine("if(curTarget || dragObject) return false;");

            sb.AppendLine("}");

            sb.AppendLine("document.onmouseup   = mouseUp;");
            // Ends a drag. If the dragged element names a drop target in its droptarget attribute
            // and the pointer is inside that target's box, the element is removed, after the
            // target's timeout when the target has a newSrc. The drag state is cleared in every
            // case.
            sb.AppendLine("function mouseUp(ev){");

            sb.AppendLine("if(dragObject){");
            sb.AppendLine("ev           = ev || window.event;");
            sb.AppendLine("var mousePos = mouseCoords(ev);");

            sb.AppendLine("var dT = dragObject.getAttribute('droptarget');");
            sb.AppendLine("if(dT){");
            sb.AppendLine("var targObj = document.getElementById(dT);");
            sb.AppendLine("var objPos  = getPosition(targObj);");

            sb.AppendLine("if((mousePos.x > objPos.x) && (mousePos.y > objPos.y) ");
            sb.AppendLine("&& (mousePos.x<(objPos.x+parseInt(targObj.offsetWidth)))");
            sb.AppendLine("&& (mousePos.y<(objPos.y+parseInt(targObj.offsetHeight)))){");

            sb.AppendLine("var nSrc = targObj.getAttribute('newSrc');");

            sb.AppendLine("if(nSrc){");
            sb.AppendLine("dragObject.src = nSrc;");
            sb.AppendLine("setTimeout(function(){");
            sb.AppendLine("if(!dragObject || !dragObject.parentNode) return;");
            sb.AppendLine("dragObject.parentNode.removeChild(dragObject);");

            sb.AppendLine("dragObject = null;");
            // The delay comes from the target's timeout attribute; parseInt of a missing attribute
            // gives NaN, which setTimeout treats as 0.
            sb.AppendLine("}, parseInt(targObj.getAttribute('timeout')));");
            sb.AppendLine("} else {");
            sb.AppendLine("dragObject.parentNode.removeChild(dragObject);");
            sb.AppendLine("}");
            sb.AppendLine("}");
            sb.AppendLine("}");

            sb.AppendLine("}");
            sb.AppendLine("dragObject = null;");
            sb.AppendLine("iMouseDown = false;");

            sb.AppendLine("}");

            // Div_JobDetail_Click clears this when the detail box is clicked; the next body_Click
            // call then only sets it back to true and returns without touching the box.
            sb.AppendLine("var moveDiv = true;");

            // Escapes &, <, >, double and single quotes so text from the hidden inputs can go into
            // innerHTML as plain text. & is replaced first; replacing it later would escape the
            // ampersands of the entities just produced.
            sb.AppendLine("function encodeDetailText(s){return String(s).replace(/&/g,'&amp;').replace(/</g,'&lt;').replace(/>/g,'&gt;').replace(/\"/g,'&quot;').replace(/'/g,'&#39;');}");

            // Fills and shows the job-detail box for one table row. tempDetailID is a base id such
            // as details2; the row's message, plan id and job id are read from the hidden inputs
            // details2, details2_PlanID and details2_JobID that TableBody wrote.
            sb.AppendLine("function body_Click(evt,tempDetailID)");
            sb.AppendLine("{");
            sb.AppendLine("if(!moveDiv)");
            sb.AppendLine("{");
            sb.AppendLine("moveDiv = true;");
            sb.AppendLine("return;");
            sb.AppendLine("}");
            // The box opens 200 px left of and 30 px below the click point, in window coordinates.
            sb.AppendLine("var x	= evt.clientX-200;");
            sb.AppendLine("var y = evt.clientY+30;");

            sb.AppendLine("tempMessage =  document.all[tempDetailID].value");

            // The detail text is cut at each 'message:'. The loop starts at 1, skipping whatever
            // precedes the first marker, and each later piece is cut at 'time:' into detail and
            // time. 'message:Startedtime:T1message:Donetime:T2' gives two rows, (Started, T1) and
            // (Done, T2); text after a second 'time:' in one piece is dropped.
            sb.AppendLine("var detailMessage = tempMessage.split('message:')");
            sb.AppendLine("var allmessageHtml =\"\"");
            sb.AppendLine("allmessageHtml  =  \"<table border='0' id='runJobTab' class='runJobTable' align='center'><tr class='rth'><td width='40'>&nbsp;</td><td width='300'><nobr>Detail</nobr></td><td width='120'>Time</td></tr>\"");
            sb.AppendLine("for(i=1;i<detailMessage.length;i++)");
            sb.AppendLine("{");
            sb.AppendLine("var timeMessage = detailMessage[i].split('time:')");
            sb.AppendLine("allmessageHtml = allmessageHtml+\"<tr class='rbd'><td width='40'></td><td width='300'><nobr>\"+encodeDetailText(timeMessage[0])+\"</nobr></td><td width='120'>\"+encodeDetailText(timeMessage[1])+\"</td></tr>\"");

            sb.AppendLine("}");
            sb.AppendLine("allmessageHtml = allmessageHtml + \"</table>\"");
            sb.AppendLine("var detail = document.getElementById('Div_detail');");
            sb.AppendLine("tempPlanID = tempDetailID+\"_PlanID\"");
            sb.AppendLine("tempJobID = tempDetailID+\"_JobID\"");
            // Plan and job ids are escaped before going into innerHTML; allmessageHtml already
            // holds escaped cell text.
            sb.AppendLine("document.all['showPlanId'].innerHTML=encodeDetailText(document.all[tempPlanID].value)");
            sb.AppendLine("document.all['showJobId'].innerHTML=encodeDetailText(document.all[tempJobID].value)");
            sb.AppendLine("document.all['showJobMsg'].innerHTML=allmessageHtml");
            // posLeft and posTop take plain numbers, so no 'px' suffix is added.
            sb.AppendLine("detail.style.posLeft= x;");
            sb.AppendLine("detail.style.posTop= y;");
            sb.AppendLine("detail.style.display = 'block';");
            sb.AppendLine("return x+'  '+y;");

            sb.AppendLine("}");

            // Hides the detail box. The click coordinates only build the returned string, which
            // the onclick attribute does not use.
            sb.AppendLine("function close_Click(evt)");
            sb.AppendLine("{");
            sb.AppendLine("var x	= evt.clientX;");
            sb.AppendLine("var y = evt.clientY;");
            sb.AppendLine("var detail = document.getElementById('Div_detail');");
            sb.AppendLine("detail.style.display = 'none';	");
            sb.AppendLine("return x+'  '+y;");
            sb.AppendLine("}");

            sb.AppendLine("function Div_JobDetail_Click(event)");
            sb.AppendLine("{");
            sb.AppendLine("	moveDiv = false;	");
            sb.AppendLine("}");
            // Removes every option of the given select, walking from the end so a removal never
            // shifts an index still to be visited. Starting at length, one past the last index,
            // does nothing harmful because remove ignores an index out of range.
            sb.AppendLine("            function SelectItemClear(ChangeSelectID)");
            sb.AppendLine("{");
            sb.AppendLine("   var clearSelectObject=document.all(ChangeSelectID)");
            sb.AppendLine("   for(i=clearSelectObject.options.length;i>=0;i--)");
            sb.AppendLine("	{");
            sb.AppendLine("		clearSelectObject.remove(i)");
            sb.AppendLine("	}");
            sb.AppendLine("}");
            // Refills the count list to match the unit chosen in the other select: 1 to 23 for
            // hours (h), 1 to 30 for days (d), 1 to 4 for weeks (w), 1 to 12 for months (m). Any
            // other unit leaves the list empty. Option text and value are both the number, which
            // CreateStrToXml later multiplies by the unit length.
            sb.AppendLine("function ChangeSelectItme(ChangeSelectID,ActiveSelectID)");
            sb.AppendLine("{");
            sb.AppendLine("      SelectItemClear(ChangeSelectID)");
            sb.AppendLine("   var changeSelectObject=document.all(ChangeSelectID);");
            sb.AppendLine("   if (document.all(ActiveSelectID).value==\"h\")");
            sb.AppendLine("    {  ");
            sb.AppendLine("        for(i=1 ;i<=23;i++)");
            sb.AppendLine("        {       ");
            sb.AppendLine("            changeSelectObject.options[changeSelectObject.options.length] = new Option(i,i); ");
            sb.AppendLine("        }");
            sb.AppendLine("     }");
            sb.AppendLine("     else if (document.all(ActiveSelectID).value==\"d\")");
            sb.AppendLine("     {");
            sb.AppendLine("      for(i=1 ;i<=30;i++)");
            sb.AppendLine("        {");
            sb.AppendLine("            changeSelectObject.options[changeSelectObject.options.length] = new Option(i,i); ");
            sb.AppendLine("        }");
            sb.AppendLine("     }");
            sb.AppendLine("     else if (document.all(ActiveSelectID).value==\"w\")");
            sb.AppendLine("     {");
            sb.AppendLine("       for(i=1 ;i<=4;i++)");
            sb.AppendLine("       {");
            sb.AppendLine("           changeSelectObject.options[changeSelectObject.options.length] = new Option(i,i); ");
            sb.AppendLine("        }");
            sb.AppendLine("    }");
            sb.AppendLine("     else if (document.all(ActiveSelectID).value==\"m\")");
            sb.AppendLine("     {");
            sb.AppendLine("       for(i=1 ;i<=12;i++)");
            sb.AppendLine("        {");
            sb.AppendLine("             changeSelectObject.options[changeSelectObject.options.length] = new Option(i,i); ");
            sb.AppendLine("         }");
            sb.AppendLine("     }");
            sb.AppendLine("}");

            sb.AppendLine("</script>");
            // Written directly to Page.Response, not to the HtmlTextWriter that RenderContents
            // receives.
            this.Page.Response.Write(sb.ToString());
        }
        /// <summary>
        /// Writes the two scripts and then the markup: plan filter, two chart control rows, the
        /// chart panels, hidden state fields, the pager, the job table and the hidden detail box.
        /// The ids here are the names the callback script from OnLoad and the handlers from
        /// WriteJavascript look up, so renaming one means renaming it in both places.
        /// </summary>
        public void WebPartBody()
        {
            WriteJavascript();
            WriteChart();
            StringBuilder sb = new StringBuilder();
            // Declares the v and o prefixes and binds their elements to the VML behavior; without
            // these two lines the v:group, v:rect and v:line elements that the chart script
            // creates are not drawn.
            sb.AppendLine("<html xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\"></html>");
            sb.AppendLine("<style>	v\\:* { BEHAVIOR: URL(#default#VML) }	o\\:* { BEHAVIOR: URL(#default#VML) }</style>");
            sb.AppendLine("<link href=\"/_layouts/DashBoardJS/WelsaLix.css\" media=\"screen\" rel=\"stylesheet\" type=\"text/css\" />");

            sb.AppendLine("<div class=\"DashboardMain\">");
            sb.AppendLine("<table border=\"0\" width=\"100%\">");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td class=\"D_Title\" colspan=\"2\"></td>");
            sb.AppendLine("</tr>");

            sb.AppendLine("<tr align=\"center\">");
            sb.AppendLine("<td class=\"D_first\" colspan=\"2\">");
            // Both radios share the id and name Ralmeno_all_plans, so document.all returns them as
            // a collection that GetJobChartRunning and GetJobChartCompleted loop over to find the
            // checked one. Choosing All Plans disables the site list again.
            sb.AppendLine("<input type=\"radio\" id=\"Ralmeno_all_plans\" name=\"Ralmeno_all_plans\" value=\"allplans\" checked=\"checked\" onclick=\"Ralmeno_all_plans_select.disabled=true\" />");
            sb.AppendLine("<label class=\"D_label\">All&nbsp;Plans</label>&nbsp;&nbsp;&nbsp;");
            // Passes the literal 'GetSitesUrl', which RaiseCallbackEvent matches by prefix and
            // answers with a new select listing site collection URLs.
            sb.AppendLine("<input type=\"radio\"  id=\"Ralmeno_all_plans\" name=\"Ralmeno_all_plans\" value=\"siteurl\" onclick=\"javascript:GetSitesUrl('GetSitesUrl')\"/>");
            sb.AppendLine("<label class=\"D_label\">Plans&nbsp;related&nbsp;to&nbsp;this&nbsp;site:");
            // Placeholder list; SelectShow replaces the whole element with the select the server
            // builds.
            sb.AppendLine("<select  id=\"Ralmeno_all_plans_select\" name=\"Ralmeno_all_plans_select\" ><option value=\"0\">Select&nbsp;One</option></select>");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");

            sb.AppendLine("<tr>");
            sb.AppendLine("<td class=\"D_sec1\">");
            sb.AppendLine("<span class=\"secFont\">Jobs&nbsp;completed&nbsp;in&nbsp;the&nbsp;last</span>");
            sb.AppendLine("</td>");
            sb.AppendLine("<td class=\"D_sec1\">");
            sb.AppendLine("<span class=\"secFont\">Running&nbsp;jobs&nbsp;and&nbsp;scheduled&nbsp;jobs&nbsp;for&nbsp;the&nbsp;next</span>");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");

            sb.AppendLine("<tr>");
            sb.AppendLine("<td class=\"D_sec2\" >");
            // The initial options 1 to 12 fit the preselected Months unit; ChangeSelectItme
            // rebuilds the list when the unit changes.
            sb.AppendLine("		<select  id=\"Ralmeno_completed_num_select\" >");
            sb.AppendLine("			<option value=\"1\">&nbsp;1&nbsp;</option>");
            sb.AppendLine("			<option value=\"2\">&nbsp;2&nbsp;</option>");
            sb.AppendLine("			<option value=\"3\">&nbsp;3&nbsp;</option>");
            sb.AppendLine("			<option value=\"4\">&nbsp;4&nbsp;</option>");
            sb.AppendLine("			<option value=\"5\">&nbsp;5&nbsp;</option>");
            sb.AppendLine("			<option value=\"6\">&nbsp;6&nbsp;</option>");
            sb.AppendLine("			<option value=\"7\">&nbsp;7&nbsp;</option>");
            sb.AppendLine("			<option value=\"8\">&nbsp;8&nbsp;</option>");
            sb.AppendLine("			<option value=\"9\">&nbsp;9&nbsp;</option>");
            sb.AppendLine("			<option value=\"10\">&nbsp;10&nbsp;</option>");
            sb.AppendLine("			<option value=\"11\">&nbsp;11&nbsp;</option>");
            sb.AppendLine("			<option value=\"12\">&nbsp;12&nbsp;</option>");
            sb.AppendLine("		</select>");
            // The unit codes h, d, w and m are the values CreateStrToXml converts into
            // milliseconds.
            sb.AppendLine("		<select id=\"Ralmeno_completed_time_select\" onchange=\"javascirpt:ChangeSelectItme('Ralmeno_completed_num_select','Ralmeno_completed_time_select')\">");
            sb.AppendLine("			<option value=\"h\">&nbsp;Hours&nbsp;</option>");
            sb.AppendLine("			<option value=\"d\">&nbsp;Days&nbsp;</option>");
            sb.AppendLine("			<option value=\"w\">&nbsp;Weeks&nbsp;</option>");
            sb.AppendLine("			<option value=\"m\" selected=true>&nbsp;Months&nbsp;</option>");
            sb.AppendLine("		</select>");

            // The value backup or restore travels in the chart argument; RaiseCallbackEvent and
            // CreateStrToXml treat anything other than 'backup' as restore.
            sb.AppendLine("		<input type=\"radio\" id=\"Ralmeno_completed_radio\" name=\"Ralmeno_completed_radio\" value=\"backup\"  checked=\"checked\" />");
            sb.AppendLine("		<label class=\"brLabel\">Backup</label>");
            sb.AppendLine("		<input type=\"radio\"  id=\"Ralmeno_completed_radio\" name=\"Ralmeno_completed_radio\" value=\"restore\" />");
            sb.AppendLine("		<label class=\"brLabel\">Restore</label>");
            // The literal 'ralmenocompletedjob' becomes the first field of the chart argument and
            // is the prefix RaiseCallbackEvent routes on.
            sb.AppendLine("      <input class=\"brbutton\" type=\"button\"  value=\"Show Chart\" onclick=\"javascript:GetJobChartCompleted('ralmenocompletedjob');\">");

            sb.AppendLine("</td>");
            sb.AppendLine("<td class=\"D_sec2\" >");
            sb.AppendLine("<select id=\"Ralmeno_running_num_select\" >");
            sb.AppendLine("			<option value=\"1\">&nbsp;1&nbsp;</option>");
            sb.AppendLine("			<option value=\"2\">&nbsp;2&nbsp;</option>");
            sb.AppendLine("			<option value=\"3\">&nbsp;3&nbsp;</option>");
            sb.AppendLine("			<option value=\"4\">&nbsp;4&nbsp;</option>");
            sb.AppendLine("			<option value=\"5\">&nbsp;5&nbsp;</option>");
            sb.AppendLine("			<option value=\"6\">&nbsp;6&nbsp;</option>");
            sb.AppendLine("			<option value=\"7\">&nbsp;7&nbsp;</option>");
            sb.AppendLine("			<option value=\"8\">&nbsp;8&nbsp;</option>");
            sb.AppendLine("			<option value=\"9\">&nbsp;9&nbsp;</option>");
            sb.AppendLine("			<option value=\"10\">&nbsp;10&nbsp;</option>");
            sb.AppendLine("			<option value=\"11\">&nbsp;11&nbsp;</option>");
            sb.AppendLine("			<option value=\"12\">&nbsp;12&nbsp;</option>");
            sb.AppendLine("		</select>");
            sb.AppendLine("		<select id=\"Ralmeno_running_time_select\" onchange=\"javascirpt:ChangeSelectItme('Ralmeno_running_num_select','Ralmeno_running_time_select')\">");
            sb.AppendLine("			<option value=\"h\">&nbsp;Hours&nbsp;</option>");
            sb.AppendLine("			<option value=\"d\">&nbsp;Days&nbsp;</option>");
            sb.AppendLine("			<option value=\"w\">&nbsp;Weeks&nbsp;</option>");
            sb.AppendLine("			<option value=\"m\" selected=true>&nbsp;Months&nbsp;</option>");
            sb.AppendLine("		</select>");
            sb.AppendLine("		<input type=\"radio\"  id=\"Ralmeno_running_radio\"  name=\"Ralmeno_running_radio\" value=\"backup\" checked=\"checked\" />");
            sb.AppendLine("		<label class=\"brLabel\">Backup</label>");
            sb.AppendLine("		<input type=\"radio\"  id=\"Ralmeno_running_radio\"  name=\"Ralmeno_running_radio\" value=\"restore\"/>");
            sb.AppendLine("		<label class=\"brLabel\">Restore</label>");
            // 'ralmenorunningjob' selects the running and scheduled count request on the server,
            // answered as two numbers.
            sb.AppendLine("      <input type=\"button\" class=\"brbutton\" value=\"Show Chart\" onclick=\"javascript:GetJobChartRunning('ralmenorunningjob');\">");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");

            sb.AppendLine("<tr >");
            sb.AppendLine("<td class=\"D_img\">");
            sb.AppendLine("	<table align='center' border=\"0\" width=\"100%\">");
            sb.AppendLine("			<tr>");
            sb.AppendLine("				<td></td>");
            sb.AppendLine("<td><div style=\"padding:10px;\" align='center' >");
            // chartPanel1 here receives the four-bar completed chart and chartPanel in the right
            // column the two-bar running chart; CompletedShow and RunningShow target them by these
            // ids.
            sb.AppendLine("<span align='center' id=\"chartPanel1\"></span>");
            sb.AppendLine("</div></td>");
            sb.AppendLine("			</tr>");
            sb.AppendLine("		</table>");
            // Hidden state kept between callbacks: the last argument of each chart, the digit of
            // the bar whose table is shown, and the six bar counts. The pager reads these to
            // rebuild a table request, and DisplayTableRunning reads the counts to work out the
            // page total.
            sb.AppendLine("<input type=\"hidden\" id=\"runningSaveChart\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"completedSaveChart\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"tablePageIndex\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"leftNum1\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"leftNum2\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"rightNum3\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"rightNum4\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"rightNum5\" />");
            sb.AppendLine("<input type=\"hidden\" id=\"rightNum6\" />");
            sb.AppendLine("</td>");

            sb.AppendLine("<td class=\"D_img\">");
            sb.AppendLine("		<table align='center' border=\"0\" width=\"100%\">");
            sb.AppendLine("			<tr>");
            sb.AppendLine("				<td></td>");
            sb.AppendLine("				<td ><div></div></td>");
            sb.AppendLine("<td ><div style=\"padding:10px;\" align='center' >");
            sb.AppendLine("<span id=\"chartPanel\"></span>");
            sb.AppendLine("</div></td>");
            sb.AppendLine("			</tr>");
            sb.AppendLine("		</table>");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("</table>");

            sb.AppendLine("<table>");
            sb.AppendLine("<tr><td width='85%'>&nbsp;</td>");
            sb.AppendLine("<td align='right'>");
            // Pager controls; the page number box and the page total label are updated by the
            // PageGoTo functions and by DisplayTableRunning.
            sb.AppendLine("<img src=\"/_layouts/images/WelsaLix/RalmeNo_First.png\" id=\"RalmeNo_First\"onclick=\"JavaScript:PageGoToFirst();\" /> ");
            sb.AppendLine("<img src=\"/_layouts/images/WelsaLix/RalmeNo_Before.png\" id=\"RalmeNo_Before\" onclick=\"javascript:PageGoToBefore();\" />");
            sb.AppendLine("<input type=\"text\" id=\"RalmeNo_all_CurrentPage_Num\" style=\"WIDTH: 18px\" value=\"0\" />Of Pages<label id=\"RalmeNo_All_Page_Sum\">0</label>");
            sb.AppendLine("<img src=\"/_layouts/images/WelsaLix/RalmeNo_Next.png\" id=\"RalmeNo_Next\" onclick=\"javascript:PageGoToNext();\" />");
            sb.AppendLine("<img src=\"/_layouts/images/WelsaLix/RalmeNo_Last.png\" id=\"RalmeNo_Last\" onclick=\"javascript:PageGoToLast();\" />");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<div class=\"bottomTable\" id=\"RalmenoRunningTable\" >");
            // The initial table is the running-jobs backup header with no rows; TableJobRun
            // accepts a null node and then skips the body lookup.
            XmlNode runTable = null;
            sb.AppendLine(TableJobRun(runTable, RUNINGTITLE, false));
            sb.AppendLine("</div>");

            sb.AppendLine("</div>");

            // The element has two id attributes; HTML parsing keeps the first, Div_detail, which
            // makeDraggable, body_Click and close_Click look up. It starts hidden and is shown by
            // body_Click.
            sb.AppendLine("<div id =\'Div_detail\' class=\"style1\" id=\"showJobDetail\" align=\"left\"  onclick=\"Div_JobDetail_Click()\" style=\"z-index=4; position:absolute; display:none;\">");
            sb.AppendLine("		<div style=\"margin:10px;width:100%;\">");
            sb.AppendLine("		    <div class=\"showTitle\" >Job&nbsp;Detail</div>");
            sb.AppendLine("			    <div class=\"spL\" id=\"jobPlanInfo\" style=\"display:block\">Plan&nbsp;ID:</div>");
            sb.AppendLine("              <div class=\"spR\" id=\"showPlanId\"></div>");
            sb.AppendLine("			    <div class=\"spL\" id=\"jobIdDiv\">Job&nbsp;ID:</div>");
            sb.AppendLine("              <div class=\"spR\" id=\"showJobId\"></div>");
            sb.AppendLine("			    <div class=\"spL\" style=\"absolute:left;margin-left:10px;\">Message:</div>");
            // Placeholder content; body_Click replaces it with rows built from the row's hidden
            // detail text.
            sb.AppendLine("			    <div class=\"spR\" id=\"showJobMsg\" style=\"right:10px;padding-left:16px;\">");
            sb.AppendLine("				    <table border=\"0\" id=\"runJobTab\" class=\"runJobTable\" align=\"center\">");
            sb.AppendLine("					    <tr class=\"rth\"><td width=\"40\">&nbsp;</td><td width=\"300\"><nobr>Detail</nobr></td><td width=\"120\">Time</td></tr>");
            sb.AppendLine("					    <tr class=\"rbd\"><td width=\"40\"></td><td width=\"200\"><nobr>http://www.baidu.com</nobr></td><td width=\"120\">data</td></tr>");
            sb.AppendLine("				    </table>");
            sb.AppendLine("			    </div>");
            sb.AppendLine("		    </div>");
            sb.AppendLine("			<div style=\"width:100%;height:24px;\">");
            sb.AppendLine("			    <div id=\"singleReportType\" class=\"sForm\">");
            sb.AppendLine("			    </div>");
            sb.AppendLine("		        <div class=\"sBtu\">");
            // The mouse handlers on the button only swap CSS classes to show hover and pressed
            // states.
            sb.AppendLine("				    <button class=\"mout\" onmouseover=\"this.className='mover'\" onmouseout=\"this.className='mout'\" onmousedown=\"this.className='mdown'\" onmouseup=\"this.className='mup'\" title=\"Close\" onclick=\"close_Click(event);\" id=\"Div_Click\" name=\"null\">Close</button>");
            sb.AppendLine("			    </div>");
            sb.AppendLine("			</div>");
            sb.AppendLine("</div>");


            Page.Response.Write(sb.ToString());
        }
        /// <summary>
        /// Builds the two header rows of a job table: a title row spanning the table and a row of
        /// column names. The title selects the column set and isRestore picks the variant without
        /// Backup Level. colspan starts at 6 and is changed per case, so a restore Running table
        /// keeps 6 for its six columns while a backup Running table uses 7. An unknown title gives
        /// an empty title cell and an empty header row.
        /// </summary>
        public String TableHead(string title, bool isRestore)
        {
            String titlename = string.Empty;
            String temptabletempalte = string.Empty;

            String templetecolspan = "6";

            if (isRestore)
            {
                switch (title)
                {
                    case RUNINGTITLE:
                        titlename = RUNINGTITLE;
                        temptabletempalte = RUNINGTABLETEMPLATERESTORE;
                        break;

                    case SCHEDULEDTITLE:
                        titlename = SCHEDULEDTITLE;
                        temptabletempalte = SCHEDULEDTABLETEMPLATERESTORE;
                        templetecolspan = "5";
                        break;

                    case COMPLETEDTITLE:
                        titlename = COMPLETEDTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATERESTORE;
                        break;

                    case COMPLETEDWITHERRORTITLE:
                        titlename = COMPLETEDWITHERRORTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATERESTORE;
                        break;

                    case PEDINGTITLE:
                        titlename = PEDINGTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATERESTORE;
                        break;

                    case FAILEDTITLE:
                        titlename = FAILEDTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATERESTORE;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (title)
                {
                    case RUNINGTITLE:
                        titlename = RUNINGTITLE;
                        temptabletempalte = RUNINGTABLETEMPLATE;
                        templetecolspan = "7";
                        break;
                   
                    case SCHEDULEDTITLE:
                        titlename = SCHEDULEDTITLE;
                        temptabletempalte = SCHEDULEDTABLETEMPLATE;
                        templetecolspan = "5";
                        break;
                    
                    case COMPLETEDTITLE:
                        titlename = COMPLETEDTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATE;
                        templetecolspan = "7";
                        break;
                    
                    case COMPLETEDWITHERRORTITLE:
                        titlename = COMPLETEDWITHERRORTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATE;
                        templetecolspan = "7";
                        break;
                    
                    case PEDINGTITLE:
                        titlename = PEDINGTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATE;
                        templetecolspan = "7";
                        break;
                    
                    case FAILEDTITLE:
                        titlename = FAILEDTITLE;
                        temptabletempalte = COMPLETEDGTABLETEMPLATE;
                        templetecolspan = "7";
                        break;
                    default:
                        break;
                }
            }

            StringBuilder outputMessage = new StringBuilder();
            outputMessage.AppendLine("<tr class=\"TitleLine\" width=\"100%\">");
            // titlename is always one of the title constants or empty, so it is inserted without
            // encoding.
            outputMessage.AppendLine("	<td  colspan=\"" + templetecolspan + "\">" + titlename + "</td>");
            outputMessage.AppendLine("</tr>");
            outputMessage.AppendLine("<tr class=\"TitleLine_sec\" width=\"100%\">");
            outputMessage.AppendLine(temptabletempalte);
            outputMessage.AppendLine("</tr>");
            return outputMessage.ToString();
        }
        /// <summary>
        /// Shortens a time of the form 'text (suffix)'. Only the part before the first '(' is kept;
        /// its last character is dropped and the rest is parsed as a DateTime. The result is
        /// printed in the server's current culture inside &lt;C&gt;. Values without '(' pass
        /// through, escaped for XML. Any failure returns '...', including a '(' at position 0, where
        /// Substring gets length -1.
        /// </summary>
        private string FormatTime(string date)
        {
            try
            {
                string output = String.Empty;
                if (date.Contains("("))
                {
                    String[] strTempDate = date.Split('(');
                    String strTmepDateTime = strTempDate[0].Substring(0, strTempDate[0].Length - 1).Trim();
                    // Convert.ToDateTime parses with the server's current culture; text it cannot
                    // parse throws and ends in the catch below.
                    DateTime dtime = System.Convert.ToDateTime(strTmepDateTime);
                    // The date goes back inside its own C element; GetXml wraps it in another C,
                    // and TableBody reads that cell through InnerText, which flattens the nesting
                    // to the date text.
                    output = "<C>" + dtime.ToString() + "</C>";
                }
                else
                {
                    // Escaping keeps characters such as & and < from breaking the XML that GetXml
                    // assembles by string concatenation.
                    output = System.Security.SecurityElement.Escape(date);
                }
                return output;
            }
            catch (Exception)
            {
                return "...";
            }
        }

        /// <summary>
        /// Turns each Items child of the Content node into a table row and each C child into a
        /// cell, using the text markers GetXml puts at the start of a value to decide how a cell is
        /// drawn. A null node yields an empty string, so the table shows only its header. Cell text
        /// is HTML-encoded here because InnerText has already undone the XML escaping done in
        /// GetXml.
        /// </summary>
        public string TableBody(System.Xml.XmlNode body)
        {
            StringBuilder sb = new StringBuilder();
            if (body != null)
            {
                // detailnum numbers the hidden inputs details{n}, details{n}_PlanID and
                // details{n}_JobID that body_Click reads. Numbering restarts on every call. This
                // works because each callback replaces the innerHTML of RalmenoRunningTable, so
                // only one table is present at a time.
                int detailnum = 0;
                foreach (XmlNode itemrun in body.ChildNodes)
                {
                    sb.AppendLine("<tr class=\"D_cont\">");
                    foreach (XmlNode item in itemrun)
                    {
                        // Site names arrive comma-joined and each goes on its own line in one
                        // cell. The PlanID and JobID checks below must stay ahead of the plain
                        // RalmeNo_detail check, because that marker is a prefix of both; in the
                        // other order every id would be handled as detail text.
                        if (item.InnerText.StartsWith("Ralmeno_SiteName"))
                        {
                            WriteLogToFile(item.InnerText);
                            string tempsitename = item.InnerText.Replace("Ralmeno_SiteName", "");
                            string[] sitename = tempsitename.Split(',');
                            sb.AppendLine("<td>");
                            for (int i = 0; i < sitename.Length; i++)
                            {
                                sb.AppendLine(System.Web.HttpUtility.HtmlEncode(sitename[i]) + "<br>");
                            }
                            sb.AppendLine("</td>");
                        }
                        else if (item.InnerText.StartsWith("RalmeNo_detail_PlanID"))
                        {
                            // A plan id starts a new detail number and produces no visible cell,
                            // only the hidden input body_Click reads. GetXml emits the plan id
                            // before the job id and the detail in every row, so those two pick up
                            // the number set here.
                            detailnum += 1;
                            String tempPlanID = item.InnerText.Replace("RalmeNo_detail_PlanID", "");
                            sb.AppendLine("<input type=\"hidden\" id=\"details" + detailnum + "_PlanID\" value=\"" + System.Web.HttpUtility.HtmlEncode(tempPlanID) + "\" />");
                        }
                        else if (item.InnerText.StartsWith("RalmeNo_detail_JobID"))
                        {
                            String tempJobID = item.InnerText.Replace("RalmeNo_detail_JobID", "");
                            String encodedJobID = System.Web.HttpUtility.HtmlEncode(tempJobID);
                            // The job id is shown in the cell and also stored in a hidden input
                            // for the detail box.
                            sb.AppendLine("<td><input type=\"hidden\" id=\"details" + detailnum + "_JobID\" value=\"" + encodedJobID + "\" />" + encodedJobID + "</td>");
                        }
                        else if (item.InnerText.StartsWith("RalmeNo_detail"))
                        {
                            // The quote characters, the literal text &quot; and the
                            // brace-and-bracket separators are stripped, joining the records into
                            // one run of text that body_Click splits on its markers. For example
                            // [{a},{b}] becomes ab.
                            String tempMeaage = item.InnerText.ToString().Replace("RalmeNo_detail", "");
                            //detail
                            tempMeaage = tempMeaage.Replace("&quot;", "");
                            tempMeaage = tempMeaage.Replace("\"", "");
                            tempMeaage = tempMeaage.Replace("},{", "");
                            tempMeaage = tempMeaage.Replace("[{", "");
                            tempMeaage = tempMeaage.Replace("}]", "");
                            // The whole text is HTML-encoded into the value attribute; body_Click
                            // reads the decoded value back and escapes each piece again before
                            // displaying it.
                            sb.AppendLine("<td><input type=\"hidden\" id=\"details" + detailnum + "\" value=\"" + System.Web.HttpUtility.HtmlEncode(tempMeaage) + "\" /><a href=\"#\" onClick=\"body_Click(event,'details" + detailnum + "')\">Job Detail</a></td>");

                        }

                        else
                        {
                            // Every other cell, including the '...' placeholders, is shown as
                            // encoded text.
                            sb.AppendLine("<td>" + System.Web.HttpUtility.HtmlEncode(item.InnerText) + "</td>");
                        }
                    }
                    sb.AppendLine("</tr>");
                }
            }
            return sb.ToString();
        }
        public static void WriteLogToFile(string message)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the counts from the DashBoard element of a server reply and returns them
        /// comma-joined in the order the client charts use: 'left' gives running,scheduled and
        /// 'right' gives completed,completeWithError,pending,failed. A missing attribute counts as
        /// 0, so a reply with only runningNum="3" gives '3,0'. Any other flag returns null, as does
        /// any exception, such as a null or malformed reply or one without /Response/DashBoard.
        /// </summary>
        public string ChartJobRun(string responseXml, string flag)
        {
            try
            {
                XmlDocument responseXmlDoc = new XmlDocument();
                // With XmlResolver set to null, LoadXml resolves no external entities or DTDs
                // referenced by the reply.
                responseXmlDoc.XmlResolver = null;
                responseXmlDoc.LoadXml(responseXml);
                XmlNode responsenode = responseXmlDoc.SelectSingleNode("/Response/DashBoard");

                string runingNumX = null;
                if (flag == "left")
                {
                    if (responsenode.Attributes["runningNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["runningNum"].Value + ",";
                    }
                    else { runingNumX += "0,"; }

                    if (responsenode.Attributes["scheduledNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["scheduledNum"].Value;
                    }
                    else { runingNumX += "0"; }
                }
                if (flag == "right")
                {


                    if (responsenode.Attributes["completedNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["completedNum"].Value + ",";
                    }
                    else { runingNumX += "0,"; }
                    if (responsenode.Attributes["completeWithErrorNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["completeWithErrorNum"].Value + ",";
                    }
                    else { runingNumX += "0,"; }
                    if (responsenode.Attributes["pendingNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["pendingNum"].Value + ",";
                    }
                    else { runingNumX += "0,"; }
                    if (responsenode.Attributes["failedNum"] != null)
                    {
                        runingNumX += responsenode.Attributes["failedNum"].Value;
                    }
                    else { runingNumX += "0"; }

                }
                return runingNumX;
            }
            catch (Exception ex)
            {
                WriteLogToFile("ChartJobRun Error:" + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Wraps header and rows in one table. content is the JobTable node from GetXml, and the
        /// absolute XPath /JobTable/Content is evaluated against that node's document. A null
        /// content, as on first render or after a failed request, leaves bodytable null so only the
        /// header is drawn.
        /// </summary>
        public string TableJobRun(System.Xml.XmlNode content, string title, bool isRestore)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<table width=\"100%\" border=\"0\" class=\"D_bottom_tab\" cellpadding=\"0\"  cellspacing=\"1\">");
            XmlNode bodytable = null;
            if (content != null)
            {
                bodytable = content.SelectSingleNode("/JobTable/Content");
            }

            sb.AppendLine(TableHead(title, isRestore));
            sb.AppendLine(TableBody(bodytable));
            sb.AppendLine("</table>");
            return sb.ToString();

        }
        public string ChartJobRun()
        {

            return null;
        }
        /// <summary>
        /// Converts a job-list reply into a small document of the form JobTable/Content/Items/C
        /// that TableBody reads, one Items per job and one C per column. The column set depends on
        /// the type attribute of JobInfoResultSet: 1 for running jobs, 2 for scheduled jobs,
        /// anything else for finished jobs. Missing attributes become '...' so rows keep their
        /// width, except backupLevel on restore tables, which is left out to match the restore
        /// headers. Any exception, including a null reply from SocketCommunicate, returns null.
        /// </summary>
        public System.Xml.XmlNode GetXml(string responseXml, bool isRestore)
        {
            try
            {
                string outString = string.Empty;
                XmlDocument responseXmlDoc = new XmlDocument();
                responseXmlDoc.XmlResolver = null;
                responseXmlDoc.LoadXml(responseXml);

                // Appends the raw reply to a local file; any failure of that write is caught here
                // and does not affect the table.
                try
                {
                    StreamWriter sw = new StreamWriter("c:\\WeportServerToClient.Xml", true);
                    sw.WriteLine(responseXml);
                    sw.Close();
                }
                catch (System.Exception)
                {

                }
                // A reply without this element makes the Attributes access below throw, and the
                // outer catch returns null.
                XmlNode responsenode = responseXmlDoc.SelectSingleNode("/Response/DashBoard/JobInfoResultSet");
                string formartStr = null;
                // Without a type attribute no rows are built and the table comes back with an
                // empty body.
                if (responsenode.Attributes["type"] != null)
                {
                    string type = responsenode.Attributes["type"].Value;
                    switch (type)
                    {
                        ///Runing
                        case "1":
                            // Row layout for running jobs: site, plan, plan id marker, job id
                            // marker, progress, backup level, type, detail marker. Items is opened
                            // in either branch of the siteName check and closed in either branch
                            // of the detail check, so each child yields one complete Items
                            // element.
                            foreach (XmlNode node in responsenode.ChildNodes)
                            {
                                if (node.Attributes["siteName"] != null)
                                {
                                    formartStr += "<Items>";
                                    // The site list is cleaned of brackets and single quotes so
                                    // TableBody can split it on commas: ['s1','s2'] becomes s1,s2.
                                    outString = node.Attributes["siteName"].Value;
                                    outString = outString.Replace("['", "");
                                    outString = outString.Replace("']", "");
                                    outString = outString.Replace("'", "");
                                    // TableBody matches the Ralmeno_SiteName marker
                                    // case-sensitively, and its case differs from the
                                    // RalmeNo_detail markers, so the spellings here and there
                                    // must stay identical.
                                    formartStr += "<C>Ralmeno_SiteName" + System.Security.SecurityElement.Escape(outString) + "</C>";
                                }
                                else { formartStr += "<Items>"; formartStr += "<C>...</C>"; }

                                if (node.Attributes["planName"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planName"].Value) + "</C>";
                                }

                                else { formartStr += "<C>...</C>"; }

                                if (node.Attributes["planId"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail_PlanID" + System.Security.SecurityElement.Escape(node.Attributes["planId"].Value) + "</C>";
                                }
                                else { formartStr += "<C>RalmeNo_detail_PlanID...</C>"; }

                                if (node.Attributes["jobId"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail_JobID" + System.Security.SecurityElement.Escape(node.Attributes["jobId"].Value) + "</C>";
                                }
                                else { formartStr += "<C>RalmeNo_detail_JobID...</C>"; }

                                if (node.Attributes["progress"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["progress"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }

                                // For restore rows a missing backupLevel adds no cell, because the
                                // restore headers have no Backup Level column; a present
                                // backupLevel still adds one.
                                if (node.Attributes["backupLevel"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["backupLevel"].Value) + "</C>";
                                }
                                else { if (!isRestore) { formartStr += "<C>...</C>"; } else { formartStr += ""; } }

                                if (node.Attributes["planType"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planType"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }

                                if (node.Attributes["detail"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail" + System.Security.SecurityElement.Escape(node.Attributes["detail"].Value) + "</C>";
                                    formartStr += "</Items>";
                                }
                                else { formartStr += "<C>RalmeNo_detail...</C>"; formartStr += "</Items>"; }
                            }
                            break;

                        ///Schedule
                        case "2":
                            // Scheduled rows: site, plan, start time, backup level and type, with
                            // no ids and no detail, so these rows have no Job Detail link.
                            foreach (XmlNode node in responsenode.ChildNodes)
                            {
                                if (node.Attributes["siteName"] != null)
                                {
                                    formartStr += "<Items>";
                                    outString = string.Empty;
                                    outString = node.Attributes["siteName"].Value;
                                    outString = outString.Replace("['", "");
                                    outString = outString.Replace("']", "");
                                    outString = outString.Replace("'", "");
                                    formartStr += "<C>Ralmeno_SiteName" + System.Security.SecurityElement.Escape(outString) + "</C>";

                                }
                                else { formartStr += "<Items>"; formartStr += "<C>...</C>"; }

                                if (node.Attributes["planName"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planName"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }

                                if (node.Attributes["startTime"] != null)
                                {
                                    // FormatTime already returns its own C element or escaped
                                    // text, so the value is not escaped again here.
                                    formartStr += "<C>" + FormatTime(node.Attributes["startTime"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }

                                if (node.Attributes["backupLevel"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["backupLevel"].Value) + "</C>";
                                }
                                else { if (!isRestore) { formartStr += "<C>...</C>"; } else { formartStr += ""; } }

                                if (node.Attributes["planType"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planType"].Value) + "</C>";
                                    formartStr += "</Items>";
                                }
                                else { formartStr += "<C>...</C>"; formartStr += "</Items>"; }
                            }
                            break;

                        default:
                            // Finished-job rows, used for the tables of bars 3 to 6: plan, plan id
                            // marker, job id marker, level, type, start and finish times, detail
                            // marker, matching the column order of COMPLETEDGTABLETEMPLATE.
                            foreach (XmlNode node in responsenode.ChildNodes)
                            {
                                if (node.Attributes["planName"] != null)
                                {
                                    formartStr += "<Items>";
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planName"].Value) + "</C>";
                                }
                                else { formartStr += "<Items>"; formartStr += "<C>...</C>"; }

                                if (node.Attributes["planId"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail_PlanID" + System.Security.SecurityElement.Escape(node.Attributes["planId"].Value) + "</C>";
                                }
                                else { formartStr += "<C>RalmeNo_detail_PlanID...</C>"; }
                                if (node.Attributes["jobId"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail_JobID" + System.Security.SecurityElement.Escape(node.Attributes["jobId"].Value) + "</C>";
                                }
                                else { formartStr += "<C>RalmeNo_detail_JobID...</C>"; }

                                if (node.Attributes["backupLevel"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["backupLevel"].Value) + "</C>";
                                }
                                else { if (!isRestore) { formartStr += "<C>...</C>"; } else { formartStr += ""; } }

                                if (node.Attributes["planType"] != null)
                                {
                                    formartStr += "<C>" + System.Security.SecurityElement.Escape(node.Attributes["planType"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }

                                if (node.Attributes["startTime"] != null)
                                {
                                    formartStr += "<C>" + FormatTime(node.Attributes["startTime"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }


                                if (node.Attributes["finishTime"] != null)
                                {
                                    formartStr += "<C>" + FormatTime(node.Attributes["finishTime"].Value) + "</C>";
                                }
                                else { formartStr += "<C>...</C>"; }
                                if (node.Attributes["detail"] != null)
                                {
                                    formartStr += "<C>RalmeNo_detail" + System.Security.SecurityElement.Escape(node.Attributes["detail"].Value) + "</C>";
                                    formartStr += "</Items>";
                                }
                                else { formartStr += "<C>RalmeNo_detail...</C>"; formartStr += "</Items>"; }
                            }
                            break;
                    }
                }



                XmlDocument ouputDoc = new XmlDocument();
                // formartStr is still null when no row was built; concatenating null adds nothing,
                // which gives an empty Content element and a table without rows.
                string outMessage = "<JobTable TotalNum=\"10\" Num=\"4\" ><Format></Format><Content>" + formartStr + "</Content></JobTable>";
                // formartStr is built from escaped attribute values. If LoadXml still throws, the
                // catch returns null, and TableJobRun renders only the header.
                ouputDoc.LoadXml(outMessage);
                XmlNode output = ouputDoc.SelectSingleNode("/JobTable");
                WriteLogToFile("Formart XML :" + outMessage);
                return output;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the client chart code: showChart builds a parameter object and asks the factory
        /// for a column chart, which is drawn as VML inside the given panel. All geometry is
        /// computed in hundredths of a pixel (_MUL is 100), and the group's coordsize maps those
        /// units back onto its pixel size.
        /// </summary>
        public void WriteChart()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");

            sb.AppendLine("var chartFactory = new VML_ChartFactory();");

            // Clears the panel so a new chart replaces the previous one, then draws a 3D column
            // chart of 440 by 250 px. name holds the bar labels and cost the values, one per bar
            // and in the same order.
            sb.AppendLine("function showChart(name,cost,panel)");
            sb.AppendLine("{");
            sb.AppendLine("try{");
            sb.AppendLine("document.getElementById(panel).innerHTML = \" \";");
            sb.AppendLine("}catch(e){}");
            sb.AppendLine("	var c = name;");
            sb.AppendLine("	var v = cost");
            // document.all(panel) is the container; the first argument, 1, selects the column
            // chart type.
            sb.AppendLine("	var p = new VML_ChartParams( 1, document.all(panel), 440, 250, \"\", c, v );");
            sb.AppendLine("		p._FontColor = \"#996633\";");
            sb.AppendLine("	var chart = chartFactory.Create(p);");
            sb.AppendLine("	chart.Show();");
            sb.AppendLine("}");

            // This JScript form defines window.onerror: any script error is shown in an alert, and
            // returning true stops the browser's own error reporting.
            sb.AppendLine("function window.onerror(sMsg, sUrl, sLine){ alert(sMsg);return true; }");

            // Only the column type is built; the factory returns null for the other two.
            sb.AppendLine("var VML_CHARTTYPE_CLUMN = 1;	");
            sb.AppendLine("var VML_CHARTTYPE_BAR 	= 2;");
            sb.AppendLine("var VML_CHARTTYPE_PIE 	= 3;");

            // Holds chart settings and uses defaults for falsy arguments: type 1, document.body,
            // 300 by 300, empty title. _Color1 and _Color2 give each bar its fill and gradient
            // colour by index, so colours exist for up to 30 bars.
            sb.AppendLine("function VML_ChartParams( chartType, objContainer, iWidth, iHeight, strTitle, arrCategories, arrValues )");
            sb.AppendLine("{");
            sb.AppendLine("	this._Color1 = [");
            sb.AppendLine("		\"#00ff00\",\"#ff0000\",\"#ff9900\",\"#33cccc\",\"#666699\",\"#993300\",\"#99cc00\",\"#0000E8\",\"#0080C0\",\"#ff0000\",");
            sb.AppendLine("		\"#8080FF\",\"#FF8000\",\"#DDDD00\",\"#0080C0\",\"#660099\",\"#990099\",\"#00ff00\",\"#ff0000\",\"#ff9900\",\"#33cccc\",");
            sb.AppendLine("		\"#666699\",\"#993300\",\"#99cc00\",\"#0000E8\",\"#0080C0\",\"#ff0000\",\"#8080FF\",\"#FF8000\",\"#DDDD00\",\"#0080C0\"");
            sb.AppendLine("	]");
            sb.AppendLine("	this._Color2 = [");
            sb.AppendLine("		\"#d1ffd1\",\"#ffbbbb\",\"#ffe3bb\",\"#cff4f3\",\"#d9d9e5\",\"#ffc7ab\",\"#ecffb7\",\"#8888FF\",\"#37BEFF\",\"#ffbbbb\",");
            sb.AppendLine("		\"#B5B5FF\",\"#FFB468\",\"#FFFF8E\",\"#BBE9FF\",\"#DD97FF\",\"#FF86FF\",\"#d1ffd1\",\"#ffbbbb\",\"#ffe3bb\",\"#cff4f3\",");
            sb.AppendLine("		\"#d9d9e5\",\"#ffc7ab\",\"#ecffb7\",\"#8888FF\",\"#37BEFF\",\"#ffbbbb\",\"#B5B5FF\",\"#FFB468\",\"#FFFF8E\",\"#BBE9FF\"");
            sb.AppendLine("	]");
            sb.AppendLine("	this._Type 			= (chartType)? chartType : VML_CHARTTYPE_CLUMN;");
            sb.AppendLine("	this._Container		= (objContainer)? objContainer : document.body;");
            sb.AppendLine("	this._Width 		= (iWidth)? iWidth : 300;");
            sb.AppendLine("	this._Height 		= (iHeight)? iHeight : 300;	");
            sb.AppendLine("	this._Title			= (strTitle)? strTitle : \"\" ;");
            sb.AppendLine("	this._Categories	= (arrCategories)? arrCategories : null;");
            sb.AppendLine("	this._Values		= (arrValues)? arrValues : null;");

            sb.AppendLine("	this._FontSize		= 11;	");
            sb.AppendLine("	this._FontColor		= \"\";	");

            sb.AppendLine("	this._Percent		= false;");
            sb.AppendLine("	this._PcntColor		= \"#996600\";");
            sb.AppendLine("	this._PcntSize		= 12;	");

            sb.AppendLine("	this._YGTxtWidth	= 50;	");
            sb.AppendLine("	this._YGTxtHeight	= 22;	");

            // Padding and label sizes are in pixels and are multiplied by 100 inside
            // VML_ClumnChart.
            sb.AppendLine("	this._PaddingTop	= 30;	");
            sb.AppendLine("	this._PaddingBottm	= 30;	");

            sb.AppendLine("	this._3D			= true;");
            sb.AppendLine("	this._BgColor		= \"\";	");

            sb.AppendLine("	this._CBgColor		= \"#9cf\";	");
            sb.AppendLine("	this._CBgLineColor	= \"#69f\";	");
            // _YG is the number of grid steps on the value axis; the axis maximum is rounded to a
            // multiple of 5 so each step is a whole number.
            sb.AppendLine("	this._YG 			= 5;	");
            sb.AppendLine("	this._ClmThick 		= 16;		");
            sb.AppendLine("	this._AxisWeight	= \"1pt\";	");
            sb.AppendLine("	this._AxisColor		= \"\";	");
            sb.AppendLine("	this._AxisStyle		= \"Solid\";	");
            sb.AppendLine("}");

            // _Index counts the charts created, so each chart gets distinct element ids such as
            // VML_CHART_GROUP_n and VML_n_… even with two charts on one page.
            sb.AppendLine("function VML_ChartFactory( params )");
            sb.AppendLine("{");
            sb.AppendLine("	this._Index		= 0;");
            sb.AppendLine("	this._Params	= (params)? params : null;");
            sb.AppendLine("	if( this._Params ){ this._Index++; }");

            sb.AppendLine("	this.Create = function( params )");
            sb.AppendLine("	{");
            sb.AppendLine("		this._Params = params;");
            sb.AppendLine("		this._Index++;");
            sb.AppendLine("		switch( this._Params._Type )");
            sb.AppendLine("		{");
            sb.AppendLine("			case VML_CHARTTYPE_CLUMN:");
            sb.AppendLine("				return new VML_ClumnChart( params, this._Index );");
            sb.AppendLine("				break;");
            sb.AppendLine("			case VML_CHARTTYPE_BAR:");
            sb.AppendLine("				return null;");
            sb.AppendLine("			case VML_CHARTTYPE_PIE:");
            sb.AppendLine("				return null;");
            sb.AppendLine("			default:");
            sb.AppendLine("				return null;");
            sb.AppendLine("		}");
            sb.AppendLine("	};");
            sb.AppendLine("}");

            // Builds the VML markup for a column chart into a v:group and exposes Show to attach
            // it. With showChart's 440 by 250 px the outer box is 44000 by 25000 units; after a
            // 1000-unit margin on each side, the 3000-unit bottom padding and the 5000-unit label
            // column, the plot is 37000 units wide and 20000 high.
            sb.AppendLine("function VML_ClumnChart( params, _Index )");
            sb.AppendLine("{");
            sb.AppendLine("	if( !params ) return null;");
            sb.AppendLine("	var _MUL = 100;		");
            sb.AppendLine("	this._params = params;");

            sb.AppendLine("	var _Color1 = params._Color1;");
            sb.AppendLine("	var _Color2 = params._Color2;");
            sb.AppendLine("	var _Title 	= params._Title;");
            sb.AppendLine("	var _Ctgs 	= params._Categories;");
            sb.AppendLine("	var _Vlus 	= params._Values;");
            sb.AppendLine("	var _FontSize		= params._FontSize;");
            sb.AppendLine("	var _FontColor		= params._FontColor;");
            sb.AppendLine("	var _Percent		= params._Percent;");
            sb.AppendLine("	var _PcntColor		= params._PcntColor;");
            sb.AppendLine("	var _PcntSize		= params._PcntSize;");
            sb.AppendLine("	var _YGTxtWidth		= params._YGTxtWidth;");
            sb.AppendLine("	var _YGTxtHeight	= params._YGTxtHeight;");
            sb.AppendLine("	var _PaddingTop		= params._PaddingTop;");
            sb.AppendLine("	var _PaddingBottm	= params._PaddingBottm;");
            sb.AppendLine("	var _3D				= params._3D;");
            sb.AppendLine("	var _BgColor		= params._BgColor;");
            sb.AppendLine("	var _CBgColor		= params._CBgColor;");
            sb.AppendLine("	var _CBgLineColor	= params._CBgLineColor;");
            sb.AppendLine("	var _YG				= params._YG;");
            sb.AppendLine("	var _ClmThick		= params._ClmThick;");
            sb.AppendLine("	var _AxisWeight		= params._AxisWeight;");
            sb.AppendLine("	var _AxisColor		= params._AxisColor;");
            sb.AppendLine("	var _AxisStyle		= params._AxisStyle;");
            sb.AppendLine("	var _Width 			= params._Width;");
            sb.AppendLine("	var _Height 		= params._Height;");

            sb.AppendLine("	var _YGTxtInWH 	= _YGTxtWidth * _MUL;");
            sb.AppendLine("	var _YGTxtInHH 	= _YGTxtHeight * _MUL;");
            sb.AppendLine("	var _OutWH 	= 0;");
            sb.AppendLine("	var _OutHH 	= 0;");
            sb.AppendLine("	var _InWH 	= 0;");
            sb.AppendLine("	var _InHH 	= 0;");
            sb.AppendLine("	var _CSL	= 0;");
            sb.AppendLine("	var _CST	= 0;");
            sb.AppendLine("	var _MaxValue = 0;");
            sb.AppendLine("	var _ClmSpacing = 0;");
            sb.AppendLine("	var _YGvalue = 0;");
            sb.AppendLine("	var _YGSpacing = 0;");

            sb.AppendLine("	try");
            sb.AppendLine("	{");
            // Values are parsed in place and the largest is kept. A value that is not a number,
            // such as a missing count, ends construction here with an alert of the thrown message.
            sb.AppendLine("		for(var i=0; i< _Vlus.length; i++)");
            sb.AppendLine("		{");
            sb.AppendLine("			_Vlus[i] = parseFloat( _Vlus[i] )");
            sb.AppendLine("			if( isNaN(_Vlus[i]) ){ throw \"An error occurred while connecting to the DocAve Agent. Please check the connection between the Agent and the Control Service\"; }");
            sb.AppendLine("			if( _Vlus[i] > _MaxValue )_MaxValue = _Vlus[i];");
            sb.AppendLine("		}");
            sb.AppendLine("		var _Margin = 10 * _MUL;");
            sb.AppendLine("		var _PDTOP	= _PaddingTop * _MUL;");
            sb.AppendLine("		var _PDBOM	= _PaddingBottm * _MUL;");

            sb.AppendLine("		_CSL 	= _Margin ;		");
            sb.AppendLine("		_CST	= _Margin ;	");
            sb.AppendLine("		_OutHH 	= _Height * _MUL;	");

            sb.AppendLine("		_OutWH 	= _Width * _MUL;		");

            sb.AppendLine("		_InHH 	= _OutHH - _PDBOM - _Margin * 2 ;	");
            sb.AppendLine("		_InWH	= _OutWH - _YGTxtInWH - _Margin * 2 ;");

            // Rounds the top of the axis up, then to a multiple of 5: a largest value of 37 gives
            // 40 and steps of 8; all zeros give 1, raised to 5, with steps of 1.
            sb.AppendLine("		var _MaxYGD = GetVmlMaxYGD(_MaxValue);");
            sb.AppendLine("_MaxYGD = parseInt(_MaxYGD);");
            sb.AppendLine("var tempMax = _MaxYGD%5;");
            sb.AppendLine("if (tempMax!=0)");
            sb.AppendLine("{");
            sb.AppendLine("tempMax = 5 - tempMax;");
            sb.AppendLine("}");
            sb.AppendLine("_MaxYGD = _MaxYGD+tempMax;");
            sb.AppendLine("		_YGvalue 	 = _MaxYGD/_YG;		");
            // Grid spacing covers the plot height less the top padding: (20000 - 3000) / 5 = 3400
            // units in the 440 by 250 case.
            sb.AppendLine("		_YGSpacing 	 = (_InHH - _PDTOP)/_YG;	");

            sb.AppendLine("	}");
            sb.AppendLine("	catch(e)");
            sb.AppendLine("	{");
            sb.AppendLine("		alert(e);");
            sb.AppendLine("		return null;");
            sb.AppendLine("	}");

            // The group's coordsize is its pixel size times 100, so every position below is in
            // hundredths of a pixel.
            sb.AppendLine("	var oGroup = document.createElement(\"v:group\");");
            sb.AppendLine("		oGroup.id = \"VML_CHART_GROUP_\" + _Index;");
            sb.AppendLine("		oGroup.style.position 	= \"relative\";");
            sb.AppendLine("		oGroup.style.width 		= _Width + \"px\";");
            sb.AppendLine("		oGroup.style.height 	= _Height + \"px\";");
            sb.AppendLine("		oGroup.style.backgroundColor  = _BgColor;");

            sb.AppendLine("		oGroup.coordsize = _OutWH + \",\" + _OutHH;");

            sb.AppendLine("	var sMarkID = \"VML_\" + _Index ;");
            sb.AppendLine("	var _RectSL = _CSL + _YGTxtInWH;");
            sb.AppendLine("	var _RectST = _CST;");
            // Background rectangle of the plot, placed right of the value label column and drawn
            // behind everything else by its negative z-index.
            sb.AppendLine("	var strBgRect = \"<!--[if gte vml 1]>\" +");
            sb.AppendLine("					\"<v:rect id='\" + sMarkID + \"_x0001_s1' title='\" + _Title + \"' \" + ");
            sb.AppendLine("					\"style='position:absolute;z-index:-1;left:\" + (_RectSL) + \";top:\" + (_RectST) + \";\" + ");
            sb.AppendLine("					\"width:\" + _InWH + \";height:\" + _InHH + \";' \" +");
            sb.AppendLine("					\"fillcolor='\" + _CBgColor + \"' stroked='f'>\" + ");
            sb.AppendLine("					\"<v:fill rotate='t' angle='-45' focus='100%' type='gradient'/>\" + ");
            sb.AppendLine("					\"</v:rect>\" +");
            sb.AppendLine("					\"<![endif]-->\";");
            // Two axis lines: a vertical one with an open arrow at its top and a horizontal one
            // along the bottom of the plot with an open arrow at its right end.
            sb.AppendLine("	var strAxis = \"\" + ");
            sb.AppendLine("					\"<!--[if gte vml 1]>\" +");
            sb.AppendLine("					\"<v:line id='\" + sMarkID + \"_x0002_s1' \" + ");
            sb.AppendLine("					\"style='position:absolute;z-index:-1;' \"+");
            sb.AppendLine("					\"from='\" + (_RectSL + 0) + \",\" + (_RectST) + \"' to='\" + (_RectSL + 0) + \",\" + ( _RectST + _InHH ) + \"'>\" +");
            sb.AppendLine("					\"<v:stroke StartArrow='Open'/>\" +");
            sb.AppendLine("					\"</v:line>\" + ");
            sb.AppendLine("					\"<![endif]-->\" +");
            sb.AppendLine("					\"<!--[if gte vml 1]>\" +");
            sb.AppendLine("					\"<v:line id='\" + sMarkID + \"_x0003_s2' alt='' \" + ");
            sb.AppendLine("					\"style='position:absolute;z-index:-1;' \"+");
            sb.AppendLine("					\"from='\" + (_RectSL + 0) + \",\" + ( _RectST + _InHH + 0 ) + \"' to='\" + ( _RectSL + _InWH ) + \",\" + ( _RectST + _InHH + 0 ) + \"'>\" +");
            sb.AppendLine("					\"<v:stroke EndArrow='Open'/>\" + ");
            sb.AppendLine("					\"</v:line>\" + ");
            sb.AppendLine("					\"<![endif]-->\"");
            sb.AppendLine("	var strBgLine = \"\";");
            sb.AppendLine("	var strYGText = \"\";");
            sb.AppendLine("	var _NowYGvalue = 0;");
            // _TKW is half the column thickness in chart units, 16 / 2 × 100 = 800; it is the
            // offset between each tick, diagonal and back grid line.
            sb.AppendLine("	var _TKW = (_ClmThick/2) * _MUL;");
            sb.AppendLine("	var _YGTxtSL = _CSL;");
            sb.AppendLine("	var _YGTxtST = _CST + _PDTOP;");
            sb.AppendLine("	var _PL1 = _CSL + _YGTxtInWH/2 ;");
            sb.AppendLine("	var _PT1 = _CST + _PDTOP;");
            sb.AppendLine("	var _PL2 = _PL1 + _YGTxtInWH/2 ;");
            sb.AppendLine("	var _PT2 = _PT1 + _YGSpacing ;");
            sb.AppendLine("	var _PL3 = _PL2 + _TKW ;");
            sb.AppendLine("	var _PT3 = _PT2 - _TKW;");
            sb.AppendLine("	var _PL4 = _PL3 + _InWH - _TKW ;");
            sb.AppendLine("	var _PT4 = _PT3;");
            // One pass per grid step, from the top: the label is _YGvalue × (5 − i), so steps of 8
            // give 40, 32, 24, 16 and 8. Each pass draws a short tick, a diagonal and a horizontal
            // grid line plus the label, then moves every y position down by one spacing.
            sb.AppendLine("	for( var i=0; i<_YG; i++ )");
            sb.AppendLine("	{");
            sb.AppendLine("		_NowYGvalue = _YGvalue * (_YG - i);	");
            // The labels are whole numbers here, since the maximum is a multiple of 5; the pattern
            // keeps the integer part and at most one decimal, so 7.25 would show as 7.2 without
            // rounding.
            sb.AppendLine("	var matchregexp = /^(\\d+(\\.\\d)?)(\\d*)$/;");
            sb.AppendLine("	var new_NowYGvalue = matchregexp.test(_NowYGvalue);");
            sb.AppendLine("	 _NowYGvalue = RegExp.$1;");
            sb.AppendLine("		strBgLine += \"<!--[if gte vml 1]><v:line id='\"+ sMarkID +\"_x0004_s\"+ i +\"' alt='' style='position:absolute;z-index:-1' from='\" + (_PL1) + \",\" + (_PT1) + \"' to='\" + (_PL2) + \",\" + (_PT1) + \"' /><![endif]-->\";");
            sb.AppendLine("		strBgLine += \"<!--[if gte vml 1]><v:line id='\"+ sMarkID +\"_x0005_s\"+ i +\"' alt='' style='position:absolute;z-index:-1' from='\" + (_PL2) + \",\" + (_PT2) + \"' to='\" + (_PL3) + \",\" + (_PT3) + \"' strokecolor='\" + _CBgLineColor + \"'/><![endif]-->\";");
            sb.AppendLine("		strBgLine += \"<!--[if gte vml 1]><v:line id='\"+ sMarkID +\"_x0006_s\"+ i +\"' alt='' style='position:absolute;z-index:-1' from='\" + (_PL3) + \",\" + (_PT3) + \"' to='\" + (_PL4) + \",\" + (_PT4) + \"' strokecolor='\" + _CBgLineColor + \"'/><![endif]-->\";");
            sb.AppendLine("		strYGText += \"<!--[if gte vml 1]>\" +");
            sb.AppendLine("				\"<v:shape id='\"+ sMarkID +\"_x0007_s\"+ i +\"' alt='' \" +");
            sb.AppendLine("				\"style='position:absolute;z-index:1;\" +");
            sb.AppendLine("				\"left:\" + (_PL1-_YGTxtInWH/2) + \";top:\" + _PT1 + \";width:\" + _YGTxtInWH + \";height:\" + _YGTxtInHH + \";'>\" + ");
            sb.AppendLine("				\"<v:textbox inset='0,0,0,0'>\" +");
            sb.AppendLine("				\"<table cellspacing='3' cellpadding='0' width='100%' height='100%'>\" +");
            sb.AppendLine("				\"<tr><td align='right' style='font-size:12px;color:;'>\" + _NowYGvalue + \"</td></tr>\" +");
            sb.AppendLine("				\"</table>\" +");
            sb.AppendLine("			\"</v:textbox>\" +");
            sb.AppendLine("				\"</v:shape>\" +");
            sb.AppendLine("				\"<![endif]-->\";");
            sb.AppendLine("		_PT1 = _PT2;");
            sb.AppendLine("		_PT2 = _PT2 + _YGSpacing;");
            sb.AppendLine("		_PT3 = _PT2 - _TKW;");
            sb.AppendLine("		_PT4 = _PT3;");
            sb.AppendLine("	}");
            // Vertical back line of the plot, set in from the value axis by _TKW to meet the
            // diagonal grid lines.
            sb.AppendLine("	var strLeftLn = \"<!--[if gte vml 1]><v:line id='\"+ sMarkID +\"_x0008_s1' alt='' style='position:absolute;z-index:-1' from='\" + (_CSL + _YGTxtInWH + _TKW ) + \",\" + (_CST) + \"' to='\" + ((_CSL + _YGTxtInWH + _TKW )) + \",\" + (_CST + _InHH - _TKW ) + \"' strokecolor='\" + _CBgLineColor + \"'/><![endif]-->\";");

            sb.AppendLine("	var strClumns = \"\";");
            sb.AppendLine("	var strCtgsText = \"\";");
            sb.AppendLine("	var strVlusText = \"\";");
            sb.AppendLine("	var strPcntText = \"\";");
            // Each bar gets an equal slot of the remaining width and sits in the second half of
            // it. For two bars in the 440 by 250 case, _ClmSL is 1000 + 5000 + 800 = 6800, each
            // slot is (37000 − 6800) / 2 = 15100 wide, a bar is 7550 wide, and bar i starts at
            // 6800 + i × 15100 + 7550.
            sb.AppendLine("	var	_ClmSL = _CSL + _YGTxtInWH + _TKW;	");
            sb.AppendLine("	var _ClmST = _CST + _InHH;		");
            sb.AppendLine("	var _CPWH = (_InWH - _ClmSL) / _Vlus.length;");
            sb.AppendLine("	var _CCWH = (_InWH - _ClmSL) / (_Vlus.length*2)");
            sb.AppendLine("	for( var i=0;i<_Vlus.length;i++ )");
            sb.AppendLine("	{");
            // Bar height is the value's share of the axis maximum: a value of 37 on a 40 axis is
            // 17000 × 37 / 40 = 15725 units, drawn upward from the plot bottom at _ClmST.
            sb.AppendLine("		var _CurPcnt =	_Vlus[i]/_MaxYGD;");
            sb.AppendLine("		var _CurrCHH = (_InHH - _PDTOP) * _CurPcnt ;");
            sb.AppendLine("		var strPcnt = _Vlus[i];");
            sb.AppendLine("		var _Left1	= _ClmSL + ( i * _CPWH ) + _CCWH;");
            sb.AppendLine("		var _Left2 	= _ClmSL + ( i * _CPWH ) + _CCWH/2;");
            sb.AppendLine("		var _Left3	= _ClmSL + ( i * _CPWH );");
            sb.AppendLine("		var strCLUMN3D = (_3D)? \"<o:extrusion v:ext='view' backdepth='13pt' color='\" + _Color1[i] + \"' on='t'/>\" : \"\";");
            sb.AppendLine("		strClumns += \"<v:rect id='\"+ sMarkID +\"_x0009_s\"+ i +\"' style='flip:x;z-index:1'  title='\" + strPcnt + \"' \" +");
            sb.AppendLine("					\"fillcolor='\" + _Color1[i] + \"' \" + ");
            sb.AppendLine("					\"style='position:absolute;left:\" + _Left1 + \";top:\" + (_ClmST - _CurrCHH)   + \";\" +");
            sb.AppendLine("					\"width:\" + _CCWH + \";height:\" + _CurrCHH + \";' >\" +");
            sb.AppendLine("					\"<v:fill color2='\" + _Color2[i] + \"' rotate='t' type='gradient'/>\" + ");
            sb.AppendLine("					strCLUMN3D +");
            sb.AppendLine("					\"</v:rect>\";");
            sb.AppendLine("		var _FontBoxHH = _PDBOM;");
            // Maps the bar label back to the digit 1 to 6 that DisplayTableRunning and
            // RaiseCallbackEvent use to pick a job table, so these labels must match the ones
            // RunningShow and CompletedShow pass. An unknown label keeps '0', which matches no
            // table branch on the server.
            sb.AppendLine("var temptemp = \"0\";");
            sb.AppendLine("if (_Ctgs[i] == 'Running')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 1;");
            sb.AppendLine("}");
            sb.AppendLine("if (_Ctgs[i] == 'Scheduled')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 2;");
            sb.AppendLine("}");
            sb.AppendLine("if (_Ctgs[i] == 'Completed')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 3;");
            sb.AppendLine("}");
            sb.AppendLine("if (_Ctgs[i] == 'Completed With Error')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 4;");
            sb.AppendLine("}");
            sb.AppendLine("if (_Ctgs[i] == 'Skipped')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 5;");
            sb.AppendLine("}");
            sb.AppendLine("if (_Ctgs[i] == 'Failed')");
            sb.AppendLine("{");
            sb.AppendLine("    temptemp = 6;");
            sb.AppendLine("}");
            sb.AppendLine("		strCtgsText += \"\" +");
            sb.AppendLine("					\"<v:shape id='\"+ sMarkID +\"_x00010_s\"+ i +\"' alt='' \" +");
            sb.AppendLine("					\"style='position:absolute;z-index:1;\" +");
            sb.AppendLine("					\"left:\" + _Left2 + \";top:\" + _ClmST + \";width:\" + _CPWH + \";height:\" + _FontBoxHH + \";'>\" + ");
            sb.AppendLine("					\"<v:textbox inset='0,0,0,0'>\" +");
            sb.AppendLine("					\"<table cellspacing='3' cellpadding='0' width='100%' height='100%'>\" +");
            // The category label is a link that loads page 1 of that bar's job table through
            // DisplayTableRunning.
            sb.AppendLine("					\"<tr><td align='center' style='font-size:\" + _FontSize +\"px;color:\" + _FontColor + \";'><a href='javascript:DisplayTableRunning(\"+temptemp+\")'>\"+_Ctgs[i] +\"</a></td></tr>\" +");
            sb.AppendLine("					\"</table>\" +");
            sb.AppendLine("					\"</v:textbox>\" +");
            sb.AppendLine("					\"</v:shape>\";");

            // Value labels sit just above each bar, in a box one bottom-padding high.
            sb.AppendLine("		strVlusText += \"\" +");
            sb.AppendLine("					\"<v:shape id='\"+ sMarkID +\"_x00011_s\"+ i +\"' alt='' \" +");
            sb.AppendLine("					\"style='position:absolute;z-index:1;\" +");
            sb.AppendLine("					\"left:\" + _Left1 + \";top:\" + (_ClmST - _CurrCHH - _FontBoxHH ) + \";\" + ");
            sb.AppendLine("					\"width:\" + _CCWH + \";height:\" + _FontBoxHH + \";'>\" + ");
            sb.AppendLine("					\"<v:textbox inset='0,0,0,0'>\" +");
            sb.AppendLine("					\"<table cellspacing='3' cellpadding='0' width='100%' height='100%'>\" +");
            sb.AppendLine("					\"<tr><td align='center' style='font-size:\" + _FontSize +\"px;color:\" + _FontColor + \";'>\" + _Vlus[i] + \"</td></tr>\" +");
            sb.AppendLine("					\"</table>\" +");
            sb.AppendLine("					\"</v:textbox>\" +");
            sb.AppendLine("					\"</v:shape>\";");
            sb.AppendLine("		strPcntText += \"\" +");
            sb.AppendLine("					\"<v:shape id='\"+ sMarkID +\"_x00011_s\"+ i +\"' alt='' \" +");
            sb.AppendLine("					\"style='position:absolute;z-index:2;\" +");
            sb.AppendLine("					\"left:\" + _Left1 + \";top:\" + (_ClmST - (_CurrCHH + _FontBoxHH)/2 ) + \";\" + ");
            sb.AppendLine("					\"width:\" + _CCWH + \";height:\" + _FontBoxHH + \";'>\" + ");
            sb.AppendLine("					\"<v:textbox inset='0,0,0,0'>\" +");
            sb.AppendLine("					\"<table cellspacing='3' cellpadding='0' width='100%' height='100%'>\" +");
            sb.AppendLine("					\"<tr><td align='center' style='font-size:\"+ _PcntSize +\"px;color:\" + _PcntColor + \";'><B>\" + strPcnt + \"</B></td></tr>\" +");
            sb.AppendLine("					\"</table>\" +");
            sb.AppendLine("					\"</v:textbox>\" +");
            sb.AppendLine("					\"</v:shape>\";");
            sb.AppendLine("	}");

            sb.AppendLine("	oGroup.innerHTML = strBgRect + strAxis + strBgLine + strYGText + strLeftLn + strClumns + strVlusText + strCtgsText ;");

            sb.AppendLine("	if( false ){	oGroup.innerHTML += strPcntText ;	}");

            // Building and attaching are separate: the markup is ready after construction, and
            // Show appends the group to the container given in the parameters.
            sb.AppendLine("	this.Show = function(){");
            sb.AppendLine("		this._params._Container.appendChild(oGroup);");
            sb.AppendLine("	};");
            sb.AppendLine("}");

            // Returns (first digit + 1) × 10^(digits − 1) of the rounded value: 37 gives 40, 9
            // gives 10, 950 gives 1000 and 0 gives 1, leaving headroom above the largest bar. A
            // value that is not a number throws.
            sb.AppendLine("function GetVmlMaxYGD( v )");
            sb.AppendLine("{");
            sb.AppendLine("	v = parseFloat(v);");
            sb.AppendLine("	var iv = Math.round(v);");
            sb.AppendLine("	if( isNaN(v) ){ throw \" v isNaN\";}");
            sb.AppendLine("	var sZero =\"0000000000000000000000000\";");
            sb.AppendLine("	var sv = iv.toString();");
            sb.AppendLine("	var ivLen = iv.toString().length;");
            sb.AppendLine("	var iINT  = parseInt(\"1\" + sZero.substr(0,ivLen-1) );");
            sb.AppendLine("	var iMaxV = parseInt( sv.substr(0,1) );");
            sb.AppendLine("	var iNewV = 0;");
            sb.AppendLine("	if( (v%iINT)< iINT)");
            sb.AppendLine("	{");
            sb.AppendLine("		iNewV = ( iMaxV + 1 ) * iINT;");
            sb.AppendLine("	}");
            sb.AppendLine("	else");
            sb.AppendLine("	{");
            sb.AppendLine("		iNewV = ( iMaxV + 1 ) * iINT;");
            sb.AppendLine("	}");
            sb.AppendLine("	return iNewV;");
            sb.AppendLine("}");

            sb.AppendLine("</script>");

            Page.Response.Write(sb.ToString());
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }
        /// <summary>
        /// Registers the client script that starts callbacks and handles their results, only on a
        /// normal request; a callback's response carries just the callback result. Each
        /// GetCallbackEventReference returns a WebForm_DoCallback call that sends the local
        /// variable argVal, passes ctxVal as context and routes the server's string to the named
        /// handler, with OnErrorOccurs for errors; the last argument makes the call asynchronous.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (Page != null && !this.Page.IsCallback)
            {
                ClientScriptManager cs = Page.ClientScript;
                String CallRunningRef = cs.GetCallbackEventReference(this, "argVal", "RunningShow", "ctxVal", "OnErrorOccurs", true);
                String CallCompletedRef = cs.GetCallbackEventReference(this, "argVal", "CompletedShow", "ctxVal", "OnErrorOccurs", true);
                String CallTableRef = cs.GetCallbackEventReference(this, "argVal", "TableShow", "ctxVal", "OnErrorOccurs", true);
                String CallSelectRef = cs.GetCallbackEventReference(this, "argVal", "SelectShow", "ctxVal", "OnErrorOccurs", true);
                String CallFirstTableRef = cs.GetCallbackEventReference(this, "argVal", "FirstTableShow", "ctxVal", "OnErrorOccurs", true);
                String CallLastTableRef = cs.GetCallbackEventReference(this, "argVal", "LastTableShow", "ctxVal", "OnErrorOccurs", true);
                String CallBeforeTableRef = cs.GetCallbackEventReference(this, "argVal", "BeforeTableShow", "ctxVal", "OnErrorOccurs", true);
                String CallNextTableRef = cs.GetCallbackEventReference(this, "argVal", "NextTableShow", "ctxVal", "OnErrorOccurs", true);


                StringBuilder outs = new StringBuilder();

                //返回首页代码.

                outs.AppendLine("function PageGoToFirst(argVal,ctxVal)");
                outs.AppendLine("{");
                // Every pager function rebuilds the table argument from saved state: the bar digit
                // in tablePageIndex, the saved string of the matching chart, then ';' and the
                // page. With bar 1 and saved 'ralmenorunningjob;2;h;backup;allplans', page 1 is
                // requested as '1ralmenorunningjob;2;h;backup;allplans;1'. The digit is a string,
                // and argVal<=2 compares it as a number, so bars 1 and 2 use the running settings
                // and 3 to 6 the completed ones.
                outs.AppendLine("var argVal = document.all['tablePageIndex'].value");
                outs.AppendLine("document.all['RalmeNo_all_CurrentPage_Num'].value = 1");
                outs.AppendLine("if (argVal<=2){argVal = argVal+document.all['runningSaveChart'].value+\";1\";}");
                outs.AppendLine("else{argVal = argVal+document.all['completedSaveChart'].value +\";1\";}");
                // The reference text is inserted as a statement, so it runs with the argVal just
                // built.
                outs.AppendLine(CallFirstTableRef);
                outs.AppendLine("}");

                // This handler, the other three pager handlers and TableShow all do the same
                // thing: replace the table container's content with the HTML TableJobRun produced.
                outs.AppendLine("function FirstTableShow(result,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = \" \";");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = result;");
                outs.AppendLine("}");


                //最后一页代码
                outs.AppendLine("function PageGoToLast(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("var argVal = document.all['tablePageIndex'].value");
                // The last page is the page count that DisplayTableRunning wrote into
                // RalmeNo_All_Page_Sum.
                outs.AppendLine("var maxIndex = parseInt(document.all['RalmeNo_All_Page_Sum'].innerHTML);");
                outs.AppendLine("document.all['RalmeNo_all_CurrentPage_Num'].value = maxIndex");
                outs.AppendLine("if (argVal<=2){argVal = argVal+document.all['runningSaveChart'].value+';' + maxIndex ;}");
                outs.AppendLine("else{argVal = argVal+document.all['completedSaveChart'].value +';' + maxIndex ;}");

                outs.AppendLine(CallLastTableRef);
                outs.AppendLine("}");

                outs.AppendLine("function LastTableShow(result,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = \" \";");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = result;");
                outs.AppendLine("}");


                //返回上一页代码
                outs.AppendLine("function PageGoToBefore(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("var argVal = document.all['tablePageIndex'].value;");
                outs.AppendLine("var currentIndex = parseInt(document.all['RalmeNo_all_CurrentPage_Num'].value);");
                outs.AppendLine("var current = currentIndex;");
                outs.AppendLine("var maxIndex = parseInt(document.all['RalmeNo_All_Page_Sum'].innerHTML);");

                // Moves one page back but never below 1; on page 1 the same page is requested
                // again.
                outs.AppendLine("if (currentIndex>1)");
                outs.AppendLine("{");
                outs.AppendLine("current = currentIndex-1;");
                outs.AppendLine("}");
                outs.AppendLine("else");
                outs.AppendLine("{");
                outs.AppendLine("current=1;");
                outs.AppendLine("}");
                outs.AppendLine("document.all['RalmeNo_all_CurrentPage_Num'].value = current;");
                outs.AppendLine("if (argVal<=2){argVal = argVal+document.all['runningSaveChart'].value+';' + current;}");
                outs.AppendLine("else{argVal = argVal+document.all['completedSaveChart'].value +';' + current;}");
                outs.AppendLine(CallBeforeTableRef);
                outs.AppendLine("}");

                outs.AppendLine("function BeforeTableShow(result,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = \" \";");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = result;");
                outs.AppendLine("}");


                //下一页代码.
                outs.AppendLine("function PageGoToNext(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("var argVal = document.all['tablePageIndex'].value;");
                outs.AppendLine("var currentIndex = parseInt(document.all['RalmeNo_all_CurrentPage_Num'].value);");
                outs.AppendLine("var current = currentIndex;");
                outs.AppendLine("var maxIndex = parseInt(document.all['RalmeNo_All_Page_Sum'].innerHTML)");

                // Moves one page forward, capped at the page total DisplayTableRunning computed;
                // on the last page the same page is requested again.
                outs.AppendLine("if (currentIndex<maxIndex)");
                outs.AppendLine("{");
                outs.AppendLine("current = currentIndex+1;");
                outs.AppendLine("}");
                outs.AppendLine("else");
                outs.AppendLine("{");
                outs.AppendLine("current=maxIndex;");
                outs.AppendLine("}");
                outs.AppendLine("document.all['RalmeNo_all_CurrentPage_Num'].value = current;");
                outs.AppendLine("if (argVal<=2){argVal = argVal+document.all['runningSaveChart'].value+';' + current;}");
                outs.AppendLine("else{argVal = argVal+document.all['completedSaveChart'].value +';' + current;}");
                outs.AppendLine(CallNextTableRef);

                outs.AppendLine("}");

                outs.AppendLine("function NextTableShow(result,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = \" \";");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = result;");
                outs.AppendLine("}");

                // Shows a loading image in the completed chart panel, gathers the form settings
                // into one argument and saves it in completedSaveChart, so later table and pager
                // requests for bars 3 to 6 reuse the same settings.
                outs.AppendLine("function GetJobChartCompleted(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('chartPanel1').innerHTML = \"<img src='/_layouts/images/WelsaLix/loadingchart.gif' /> \";");
                outs.AppendLine("var ralmenostr = argVal;");
                outs.AppendLine("var radiobackupresotre = null;");
                outs.AppendLine("radiobackupresotre = document.all[\"Ralmeno_completed_radio\"];");
                // Builds 'ralmenocompletedjob;count;unit;backup|restore;allplans|siteurl[;site]',
                // the layout CreateStrToXml reads. The site entry is the option text, the URL,
                // because the option values are only indexes.
                outs.AppendLine(" ralmenostr= ralmenostr+\";\"+document.all[\"Ralmeno_completed_num_select\"].value;");
                outs.AppendLine(" ralmenostr= ralmenostr+\";\"+document.all[\"Ralmeno_completed_time_select\"].value;");
                // The radios share one id, so document.all returns a collection and the checked
                // member supplies backup or restore.
                outs.AppendLine("var len = radiobackupresotre.length;");
                outs.AppendLine("for (i=0;i<len;i++)");
                outs.AppendLine("{");
                outs.AppendLine("if(radiobackupresotre[i].checked)");
                outs.AppendLine("{ ralmenostr = ralmenostr+\";\"+radiobackupresotre[i].value;}");
                outs.AppendLine("}");
                outs.AppendLine("var allplanradio = document.all[\"Ralmeno_all_plans\"];");
                outs.AppendLine("var allplanradio_len = allplanradio.length;");
                outs.AppendLine("for (i=0;i<allplanradio_len;i++)");
                outs.AppendLine("{");
                outs.AppendLine("if(allplanradio[i].checked)");
                outs.AppendLine("{ ralmenostr = ralmenostr+\";\"+allplanradio[i].value;");
                outs.AppendLine("if (allplanradio[i].value ==\"siteurl\")");
                outs.AppendLine("{");
                outs.AppendLine("var allplansiteurl = document.all[\"Ralmeno_all_plans_select\"];");
                outs.AppendLine("for(j=0;j<allplansiteurl.length;j++)");
                outs.AppendLine("{");
                outs.AppendLine("if(allplansiteurl[j].selected==true){ralmenostr = ralmenostr+\";\"+allplansiteurl[j].innerText; break;}");
                outs.AppendLine("}");
                outs.AppendLine("}");
                outs.AppendLine("}");
                outs.AppendLine("}");

                outs.AppendLine("argVal = ralmenostr");
                outs.AppendLine("document.all['completedSaveChart'].value = argVal");

                outs.AppendLine(CallCompletedRef);
                outs.AppendLine("}");

                // Same gathering as GetJobChartCompleted for the running chart, saved in
                // runningSaveChart; a typical result is 'ralmenorunningjob;2;h;backup;allplans'.
                outs.AppendLine("function GetJobChartRunning(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('chartPanel').innerHTML = \"<img src='/_layouts/images/WelsaLix/loadingchart.gif' /> \";");
                outs.AppendLine("var ralmenostr = argVal;");
                outs.AppendLine("var radiobackupresotre = null;");
                outs.AppendLine("radiobackupresotre = document.all[\"Ralmeno_running_radio\"];");
                outs.AppendLine(" ralmenostr= ralmenostr+\";\"+document.all[\"Ralmeno_running_num_select\"].value;");
                outs.AppendLine(" ralmenostr= ralmenostr+\";\"+document.all[\"Ralmeno_running_time_select\"].value;");
                outs.AppendLine("var len = radiobackupresotre.length;");
                outs.AppendLine("for (i=0;i<len;i++)");
                outs.AppendLine("{");
                outs.AppendLine("if(radiobackupresotre[i].checked)");
                outs.AppendLine("{ ralmenostr = ralmenostr+\";\"+radiobackupresotre[i].value;}");
                outs.AppendLine("}");
                outs.AppendLine("var allplanradio = document.all[\"Ralmeno_all_plans\"];");
                outs.AppendLine("var allplanradio_len = allplanradio.length;");
                outs.AppendLine("for (i=0;i<allplanradio_len;i++)");
                outs.AppendLine("{");
                outs.AppendLine("if(allplanradio[i].checked)");
                outs.AppendLine("{ ralmenostr = ralmenostr+\";\"+allplanradio[i].value;");
                outs.AppendLine("if (allplanradio[i].value ==\"siteurl\")");
                outs.AppendLine("{");
                outs.AppendLine("var allplansiteurl = document.all[\"Ralmeno_all_plans_select\"];");
                outs.AppendLine("for(j=0;j<allplansiteurl.length;j++)");
                outs.AppendLine("{");
                outs.AppendLine("if(allplansiteurl[j].selected==true){ralmenostr = ralmenostr+\";\"+allplansiteurl[j].innerText; break;}");
                outs.AppendLine("}");
                outs.AppendLine("}");
                outs.AppendLine("}");
                outs.AppendLine("}");

                outs.AppendLine("argVal = ralmenostr");
                outs.AppendLine("document.all['runningSaveChart'].value=argVal");

                outs.AppendLine(CallRunningRef);
                outs.AppendLine("}");


                // Callback errors only go to the status bar; the chart panel keeps its loading
                // image.
                outs.AppendLine("function OnErrorOccurs(err)");
                outs.AppendLine("{");
                outs.AppendLine("window.status = err;");
                outs.AppendLine("}");

                ///回调函数.

                outs.AppendLine("function RunningShow(result,ctxVal)");
                outs.AppendLine("{");
                // The result is 'running,scheduled' from ChartJobRun; the counts are kept in
                // leftNum1 and leftNum2 for paging and drawn as two bars in the order of the
                // labels.
                outs.AppendLine("var parm =[0,0];");
                outs.AppendLine(" var temp = result.split(',');");
                outs.AppendLine("parm[0] = temp[0];");
                outs.AppendLine("parm[1] = temp[1];");
                outs.AppendLine("document.all['leftNum1'].value=parm[0];");
                outs.AppendLine("document.all['leftNum2'].value=parm[1];");

                outs.AppendLine("showChart([ 'Running', 'Scheduled' ],[parm[0],parm[1]],'chartPanel');");
                outs.AppendLine("}");

                outs.AppendLine("function CompletedShow(result,ctxVal)");
                outs.AppendLine("{");
                // Four counts in ChartJobRun's right-hand order; rightNum3 to rightNum6 are
                // numbered after the bar digits 3 to 6, so DisplayTableRunning can find a bar's
                // count by its digit.
                outs.AppendLine("var parmall = [0,0,0,0];");
                outs.AppendLine(" var temp = result.split(',');");
                outs.AppendLine("parmall[0] = temp[0];");
                outs.AppendLine("parmall[1] = temp[1];");
                outs.AppendLine("parmall[2] = temp[2];");
                outs.AppendLine("parmall[3] = temp[3];");
                outs.AppendLine("document.all['rightNum3'].value=parmall[0];");
                outs.AppendLine("document.all['rightNum4'].value=parmall[1];");
                outs.AppendLine("document.all['rightNum5'].value=parmall[2];");
                outs.AppendLine("document.all['rightNum6'].value=parmall[3];");
                outs.AppendLine("showChart([ 'Completed', 'Completed With Error','Skipped','Failed' ],[parmall[0] ,parmall[1] ,parmall[2] ,parmall[3] ],'chartPanel1');");
                outs.AppendLine("}");

                //页面加载时显示表格.
                outs.AppendLine("function InitChartDisplay()");
                outs.AppendLine("{");
                // Draws both charts with zero counts on load, so the panels show empty axes
                // labelled 1 to 5 before any data has been requested.
                outs.AppendLine("showChart([ 'Completed', 'Completed With Error','Skipped','Failed' ],[0,0,0,0 ],'chartPanel1');");
                outs.AppendLine("showChart([ 'Running', 'Scheduled' ],[0,0],'chartPanel');");
                outs.AppendLine("}");
                // attachEvent adds this handler alongside the window.onload function set by
                // WriteJavascript rather than replacing it.
                outs.AppendLine("window.attachEvent(\"onload\",InitChartDisplay)");

                // Called from a bar label with the bar digit; it stores the digit, resets the
                // pager to page 1, sets the page total from that bar's saved count and requests
                // page 1 of its table.
                outs.AppendLine("function DisplayTableRunning(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all['tablePageIndex'].value = argVal");
                outs.AppendLine("document.all['RalmeNo_all_CurrentPage_Num'].value = 1");
                outs.AppendLine("var max=1");
                outs.AppendLine("if (argVal==1)");
                outs.AppendLine("{max=document.all['leftNum1'].value;}");
                outs.AppendLine("if (argVal==2)");
                outs.AppendLine("{max=document.all['leftNum2'].value;}");
                outs.AppendLine("if (argVal==3)");
                outs.AppendLine("{max=document.all['rightNum3'].value;}");
                outs.AppendLine("if (argVal==4)");
                outs.AppendLine("{max=document.all['rightNum4'].value;}");
                outs.AppendLine("if (argVal==5)");
                outs.AppendLine("{max=document.all['rightNum5'].value;}");
                outs.AppendLine("if (argVal==6)");
                outs.AppendLine("{max=document.all['rightNum6'].value;}");

                // Page total is ceil(count / 5), 5 being the page size CreateTableXml sends: 12
                // jobs give 3 pages. A count of 0, or an empty field before the chart was loaded,
                // gives 1.
                outs.AppendLine("if(max==0){max=1;}else{max=Math.floor(Math.ceil(max/5))}");
                outs.AppendLine("document.all['RalmeNo_All_Page_Sum'].innerHTML=max");
                outs.AppendLine("if (argVal<=2){argVal = argVal+document.all['runningSaveChart'].value+\";1\";}");
                outs.AppendLine("else{argVal = argVal+document.all['completedSaveChart'].value +\";1\";}");
                outs.AppendLine(CallTableRef);
                outs.AppendLine("}");

                // The argument is the literal 'GetSitesUrl' passed by the radio's onclick.
                outs.AppendLine("function GetSitesUrl(argVal,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine(CallSelectRef);
                outs.AppendLine("}");

                outs.AppendLine("function SelectShow(result,ctxVal)");
                outs.AppendLine("{");
                // The server sends a complete select element, and outerHTML swaps it in, so its
                // options replace the placeholder and the new element is enabled.
                outs.AppendLine("document.all('Ralmeno_all_plans_select').disabled = false;");
                outs.AppendLine("document.all('Ralmeno_all_plans_select').outerHTML = result;");
                outs.AppendLine("}");

                outs.AppendLine("function TableShow(result,ctxVal)");
                outs.AppendLine("{");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = \" \";");
                outs.AppendLine("document.all('RalmenoRunningTable').innerHTML = result;");
                outs.AppendLine("}");
                // Registered once per page under the key CallBackScript; passing true makes
                // ASP.NET wrap the text in script tags.
                cs.RegisterClientScriptBlock(this.GetType(), "CallBackScript", outs.ToString(), true);
                base.OnLoad(e);
            }
        }

        /// <summary>
        /// The output is written through Page.Response in WebPartBody; the writer passed in is not
        /// used.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            EnsureChildControls();
            WebPartBody();
        }

        /// <summary>
        /// ASP.NET sends this string to the client handler named in the callback reference that
        /// started the request.
        /// </summary>
        public String GetCallbackResult()
        {
            return strCallResult;
        }

        /// <summary>
        /// Handles one client callback. An argument starting with a digit from 1 to 6 asks for one
        /// page of the job table for that chart bar: 1 Running, 2 Scheduled, 3 Completed, 4
        /// Completed With Error, 5 Skipped, 6 Failed. These are the digits DisplayTableRunning
        /// sends. Any other argument falls through the switch and is matched by prefix below.
        /// GetSitesUrl fills the site list, and ralmenocompletedjob and ralmenorunningjob fetch
        /// chart counts. The result goes into strCallResult for GetCallbackResult, and no branch
        /// sets it when nothing matches.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            String requesStr = null;
            String[] chartPram = null;
            String tableJobRunChart = null;
            String tablePostRunChart = null;
            String outStr = null;
            // The first character routes the request; an empty argument makes Substring throw.
            String outSelectStr = eventArgument.Substring(0, 1);
            int num = 0;
            // Defaults to restore; in each table case only the exact value 'backup', after Trim,
            // switches to the backup column layout.
            Boolean isRestore = true;
            switch (outSelectStr)
            {
                case "1":
                    num = 0;
                    // A table argument looks like '1ralmenorunningjob;2;h;backup;allplans;3': the
                    // digit, then the chart settings saved by GetJobChartRunning, then the page
                    // number. Stripping the prefix leaves count, unit, backup or restore and plan
                    // filter in chartPram[0] to chartPram[3], the site when filtered, and the page
                    // last. The stripped string starts with a digit, so none of the prefix checks
                    // after the switch match it.
                    eventArgument = eventArgument.Replace("1ralmenorunningjob;", "");
                    chartPram = eventArgument.Split(';');
                    // The same settings string that produced the chart becomes the base request,
                    // so the table lists the jobs the bar counted.
                    tableJobRunChart = CreateStrToXml("ralmenorunningjob", chartPram);

                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        // The last part is the one-based page number, turned into a zero-based page
                        // here. If it is not a number, the catch leaves num at 0 and the first
                        // page is requested.
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }

                    // Page size is 5, so the zero-based page becomes the first row index: page 3
                    // gives num 2 and beginNum '10'. The digit '1' becomes the JobInfoResultSet
                    // type, and GetXml picks the row layout from the type attribute of the reply.
                    tablePostRunChart = CreateTableXml("1", tableJobRunChart, RUNINGTITLE, System.Convert.ToString(num * 5));
                    // A failed exchange returns null, GetXml turns that into null, and the table
                    // shows only its header.
                    outStr = SocketCommunicate(tablePostRunChart);
                    // TableJobRun draws the header from the same title and restore flag, so the
                    // header columns and GetXml's cells agree.
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), RUNINGTITLE, isRestore);
                    break;

                case "2":
                    // Same steps as case 1 for scheduled jobs; type '2' gets the layout with a
                    // start time and no detail link.
                    eventArgument = eventArgument.Replace("2ralmenorunningjob;", "");
                    chartPram = eventArgument.Split(';');
                    tableJobRunChart = CreateStrToXml("ralmenorunningjob", chartPram);
                    num = 0;
                    isRestore = true;
                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }
                    tablePostRunChart = CreateTableXml("2", tableJobRunChart, SCHEDULEDTITLE, System.Convert.ToString(num * 5));
                    outStr = SocketCommunicate(tablePostRunChart);
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), SCHEDULEDTITLE, isRestore);




                    break;

                case "3":
                    // Tables 3 to 6 reuse the settings saved by GetJobChartCompleted, so the
                    // prefix stripped here is ralmenocompletedjob.
                    eventArgument = eventArgument.Replace("3ralmenocompletedjob;", "");
                    chartPram = eventArgument.Split(';');
                    requesStr = CreateStrToXml("ralmenocompletedjob", chartPram);
                    num = 0;
                    isRestore = true;
                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }
                    // Type '3' has no branch of its own in GetXml, so it and types 4 to 6 use the
                    // finished-job row layout.
                    tablePostRunChart = CreateTableXml("3", requesStr, COMPLETEDTITLE, System.Convert.ToString(num * 5));
                    outStr = SocketCommunicate(tablePostRunChart);
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), COMPLETEDTITLE, isRestore);



                    break;

                case "4":
                    // Completed-with-error table: the same steps with type '4'.
                    eventArgument = eventArgument.Replace("4ralmenocompletedjob;", "");
                    chartPram = eventArgument.Split(';');
                    requesStr = CreateStrToXml("ralmenocompletedjob", chartPram);
                    num = 0;
                    isRestore = true;
                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }
                    tablePostRunChart = CreateTableXml("4", requesStr, COMPLETEDWITHERRORTITLE, System.Convert.ToString(num * 5));
                    outStr = SocketCommunicate(tablePostRunChart);
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), COMPLETEDWITHERRORTITLE, isRestore);



                    break;

                case "5":
                    // Skipped table: the same steps with type '5' and the PEDINGTITLE title.
                    eventArgument = eventArgument.Replace("5ralmenocompletedjob;", "");
                    chartPram = eventArgument.Split(';');
                    requesStr = CreateStrToXml("ralmenocompletedjob", chartPram);
                    num = 0;
                    isRestore = true;
                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }
                    tablePostRunChart = CreateTableXml("5", requesStr, PEDINGTITLE, System.Convert.ToString(num * 5));
                    outStr = SocketCommunicate(tablePostRunChart);
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), PEDINGTITLE, isRestore);


                    break;

                case "6":
                    // Failed table: the same steps with type '6'.
                    eventArgument = eventArgument.Replace("6ralmenocompletedjob;", "");
                    chartPram = eventArgument.Split(';');
                    requesStr = CreateStrToXml("ralmenocompletedjob", chartPram);
                    num = 0;
                    isRestore = true;
                    if (chartPram[2].Trim() == "backup")
                    {
                        isRestore = false;
                    }
                    try
                    {
                        num = System.Convert.ToInt32(chartPram[chartPram.Length - 1]);
                        num = num - 1;
                    }
                    catch (Exception)
                    {
                    }
                    tablePostRunChart = CreateTableXml("6", requesStr, FAILEDTITLE, System.Convert.ToString(num * 5));
                    outStr = SocketCommunicate(tablePostRunChart);
                    strCallResult = TableJobRun(GetXml(outStr, isRestore), FAILEDTITLE, isRestore);

                    break;
                default:
                    break;
            }

            // Site list request: lists every site collection of each web application the content
            // service holds, skipping disabled web applications. Option values are a running index
            // from 0; the client later sends the option text, the URL, not this value.
            if (eventArgument.StartsWith("GetSitesUrl"))
            {
                string ouputMessage = "<select id=\"Ralmeno_all_plans_select\" name=\"Ralmeno_all_plans_select\">";
                int selectnum = 0;
                try
                {
                    Microsoft.SharePoint.Administration.SPWebApplicationCollection collWebApps = null;
                    collWebApps = SPWebService.ContentService.WebApplications;
                    foreach (SPWebApplication wa in collWebApps)
                    {
                        if (wa == null || wa.Status == SPObjectStatus.Disabled) { continue; }
                        SPSiteCollection sites = wa.Sites;
                        foreach (SPSite site in sites)
                        {
                            if (site == null) { continue; }
                            ouputMessage += "<option value=\"" + selectnum + "\">" + System.Web.HttpUtility.HtmlEncode(site.Url) + "</option>";
                            selectnum++;
                            // Each SPSite from the enumeration is disposed as soon as its URL has
                            // been read, so its resources are released while the loop continues.
                            site.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any error the options gathered so far are dropped, and one option carries
                    // the encoded error message.
                    ouputMessage = "<select id=\"Ralmeno_all_plans_select\" name=\"Ralmeno_all_plans_select\"><option value=\"0\">Get SharePoint Site Url Error." + System.Web.HttpUtility.HtmlEncode(ex.Message.ToString()) + "</option>";
                }
                ouputMessage += "</select>";
                strCallResult = ouputMessage;
            }
            else if (eventArgument.StartsWith("ralmenocompletedjob"))
            {
                // Chart arguments have the form
                // 'ralmenocompletedjob;count;unit;backup|restore;allplans|siteurl[;site]', as
                // built by GetJobChartCompleted.
                eventArgument = eventArgument.Replace("ralmenocompletedjob;", "");
                // chartPram then holds count, unit, backup or restore, plan filter and, when
                // filtered, the site.
                chartPram = eventArgument.Split(';');
                tablePostRunChart = CreateStrToXml("ralmenocompletedjob", chartPram);

                // With a null reply ChartJobRun returns null, and the client then has no numbers
                // to chart.
                outStr = SocketCommunicate(tablePostRunChart);

                strCallResult = ChartJobRun(outStr, "right");
            }

            else if (eventArgument.StartsWith("ralmenorunningjob"))
            {
                // Running chart: CreateStrToXml sets finished to false for this title, and the
                // reply is read as running and scheduled counts.
                eventArgument = eventArgument.Replace("ralmenorunningjob;", "");
                chartPram = eventArgument.Split(';');
                tablePostRunChart = CreateStrToXml("ralmenorunningjob", chartPram);

                outStr = SocketCommunicate(tablePostRunChart);

                strCallResult = ChartJobRun(outStr, "left");
            }
        }
        /// <summary>
        /// Sends one request message and reads one reply on a connection opened by
        /// AveNetwork.Connect to the server and port ServiceEnvironment provides after initialize.
        /// Returns null when setting up, connecting, sending or receiving throws; the connection is
        /// shut down after the reply, or in the catch when it was opened.
        /// </summary>
        private string SocketCommunicate(string requestMessage)
        {
            ServiceEnvironment serverEnvironment = null;
            AveNetwork client = null;
            string responseXml = null;
            try
            {
                serverEnvironment = new ServiceEnvironment();
                serverEnvironment.initialize();
                WriteLogToFile("SSL is :" + serverEnvironment.SSLMode.ToString());
                WriteLogToFile("socketMode is :" + serverEnvironment.SocketMode.ToString());
                WriteLogToFile("ServerName:" + serverEnvironment.mServerName.ToString());
                WriteLogToFile("ServerPort:" + serverEnvironment.mPort.ToString());
                client = AveNetwork.Connect(serverEnvironment.mServerName, serverEnvironment.mPort);
                client.SendMessage(requestMessage);
                responseXml = client.ReceiveMessage();
                client.Shutdown();
                // Clearing client here means the catch will not shut the connection down a second
                // time.
                client = null;
                WriteLogToFile("Response Xml form Server:" + responseXml);
            }
            catch (Exception ex)
            {
                WriteLogToFile(ex.ToString());
                if (client != null)
                    client.Shutdown();
            }
            return responseXml;
        }
        /// <summary>
        /// Turns a count request from CreateStrToXml into a page request by appending a
        /// JobInfoResultSet element with page size 5, the first row index and the table type, e.g.
        /// sizeOfPage="5" beginNum="5" type="3" for page 2 of bar 3. requestChartXml must contain
        /// /Request/DashBoard, or the cast element is null and AppendChild throws.
        /// </summary>
        private string CreateTableXml(string requestFlag, string requestChartXml, string tableTitle, string beginNum)
        {
            XmlDocument requestDoc = new XmlDocument();
            requestDoc.LoadXml(requestChartXml);
            XmlNode requestChartnode = requestDoc.SelectSingleNode("/Request/DashBoard");
            XmlElement element = requestDoc.CreateElement("JobInfoResultSet");
            element.SetAttribute("sizeOfPage", "5");
            element.SetAttribute("beginNum", beginNum);
            element.SetAttribute("type", requestFlag);
            XmlElement requestChartXmlElement = (XmlElement)requestChartnode;
            requestChartXmlElement.AppendChild(element);
            // SetAttribute replaces the select="false" that CreateStrToXml wrote.
            requestChartXmlElement.SetAttribute("select", "true");
            return requestDoc.OuterXml;
        }
        /// <summary>
        /// Builds the request XML for one chart's settings as a string. title first decides the
        /// finished flag, false for ralmenorunningjob and true otherwise, and is then reused to
        /// hold the jobType value chosen by backup or restore.
        /// </summary>
        private string CreateStrToXml(string title, string[] pram)
        {
            String typeStr = null;
            String nextTimeStr = null;
            String finishedstr = null;
            String selectAllStr = "false";
            String selectStr = "true";
            String siteNamestr = "";
            if (title == "ralmenorunningjob")
            {
                finishedstr = "false";
            }
            else
            {
                finishedstr = "true";
            }
            if (pram[2].Trim() == "backup")
            {
                typeStr = "backup";
                title = "33";
            }
            else
            {
                typeStr = "restore";
                title = "7";
            }
            // Any filter other than allplans needs pram[4]; a shorter array throws
            // IndexOutOfRangeException out of the callback. The site URL is escaped because it
            // goes into an attribute of XML built by concatenation.
            if (pram[3].Trim() != "allplans")
            {
                selectStr = "false";
                siteNamestr = System.Security.SecurityElement.Escape(pram[4].Trim());
            }
            // Converts count and unit to a negative span in milliseconds, a month being 30 days. 2
            // h gives 2 × 3,600,000, written as '-7200000'; 12 m gives 31,104,000,000, beyond
            // Int32 range, and the long from ToInt64 keeps the product exact. An unknown unit
            // leaves nextTimeStr null, written as an empty attribute, and a non-numeric count
            // makes ToInt64 throw.
            if (pram[1].Trim() == "m")
            {
                long outnumm = System.Convert.ToInt64(pram[0].Trim()) * 60 * 60 * 24 * 30 * 1000;
                nextTimeStr = "-" + outnumm.ToString();
            }
            else if (pram[1].Trim() == "h")
            {
                long outnumm = System.Convert.ToInt64(pram[0].Trim()) * 60 * 60 * 1000;
                nextTimeStr = "-" + outnumm.ToString();
            }
            else if (pram[1].Trim() == "d")
            {
                long outnumm = System.Convert.ToInt64(pram[0].Trim()) * 60 * 60 * 1000 * 24;
                nextTimeStr = "-" + outnumm.ToString();
            }
            else if (pram[1].Trim() == "w")
            {
                long outnumm = System.Convert.ToInt64(pram[0].Trim()) * 60 * 60 * 1000 * 24 * 7;
                nextTimeStr = "-" + outnumm.ToString();
            }


            // The other values are fixed words or digits, so siteName is the only one that needed
            // escaping.
            String RequestXml = "<Request type=\"182\" >";
            RequestXml += "<DashBoard nextTime=\"" + nextTimeStr + "\" descrition=\"" + typeStr + "\" selectAll=\"" + selectStr + "\" siteName=\"" + siteNamestr + "\" jobType=\"" + title + "\"";
            RequestXml += " select=\"false\" finished=\"" + finishedstr + "\">";

            RequestXml += "</DashBoard></Request>";
            WriteLogToFile("Request Xml send to Server:" + RequestXml);
            return RequestXml;
        } 


    }
}
