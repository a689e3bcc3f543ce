/*
 * Renders the action and settings side panel of a BLOB calculator page as one block of raw HTML,
 * with every visible label drawn from a culture-specific resource set. OnInit picks the resource
 * manager once and stores it in a field, and RenderContents reads that field for each label, so
 * initialisation must come before rendering (ASP.NET runs Init before Render). The markup has no
 * logic of its own beyond inline handlers that call page functions such as openOrCloseAction,
 * clickBarChart, clickPrediction and removeDocumentSizeSettings, which the page must supply. Most
 * editable settings are written twice, as a hidden input span and a plain display span, each group
 * with Edit, OK and Cancel buttons. Switching between these two forms is left to client code.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Resources;
using JalnoRia;

namespace ElsaRio
{
    /// <summary>
    /// Web part that writes only markup. It posts nothing back and handles no server events itself;
    /// all state it shows is filled in on the client.
    /// </summary>
    public class BLOBCalculatorActionWebpart : GaldaLorWebPartBase
    {
        #region Property

        /// <summary>
        /// Null until OnInit assigns it. RenderContents dereferences it for nearly every label, so
        /// rendering on an instance whose OnInit never ran would throw a NullReferenceException.
        /// </summary>
        private ResourceManager resourceMgr;
        #endregion

        #region Events
        protected  override void OnInit(EventArgs e)
        {
            // The base initialisation runs first, so whatever the base class sets up is in place
            // before the resources are chosen.
            base.OnInit(e);
            // Chosen once per request and reused for all the GetString calls during rendering,
            // rather than resolved again for each label.
            resourceMgr = GetResourceManager();
        }
        #endregion

        #region Operate

        #region Resource
        /// <summary>
        /// Builds a new ResourceManager on every call. OnInit is its only caller, so it runs once
        /// per control instance.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            // The culture value comes from a shared utility as an unsigned number and is compared
            // directly against numeric cases below.
            uint culture = WebPartUtility.SPLanguage;

            // There is a single case, so a value of 1041 selects Resource_jp and any other value,
            // such as 0, falls through to Resource_en_us.
            switch (culture)
            {
                case 1041:
                    // The ResourceManager(Type) constructor locates resources by the type's full
                    // name and assembly, so renaming or moving the resource class changes which
                    // resources are found.
                    return new ResourceManager(typeof(LanguageResources.Resource_jp));
            }
            // Default branch for every culture not matched above, which also covers unexpected or
            // zero culture values.
            return new ResourceManager(typeof(LanguageResources.Resource_en_us));
        }
        #endregion

        #region Rendering

        /// <summary>
        /// Writes the whole panel in one pass of string writes. A label whose key is missing makes
        /// ResourceManager.GetString return null, and C# concatenation turns null into an empty
        /// string, so the label comes out blank instead of throwing.
        /// </summary>
        protected  override void RenderContents(HtmlTextWriter writer)
        {
            // The base content is written first, so anything the base class renders comes before
            // this panel.
            base.RenderContents(writer);
            // Exposes the server-side UniqueID of this control to client script through a hidden
            // input with a fixed id. The value is concatenated into the attribute as it stands.
            writer.Write("<input type='hidden' value='" + UniqueID + "' id='S_U_ACTION_WEBPART_ID' />");
            // Outer container. It stays open until the last two closing div writes near the end of
            // the method, so every section below is nested inside it.
            writer.Write("<div class=\"pnlContainer\">");
            // Scope and plan selection area, written above the collapsible action and settings
            // panels.
            writer.Write("<div id=\"BLOBCalculatorScopesDiv\" class=\"server_select\">");
			// Default visible view: two plain input elements with no type attribute, which
			// browsers treat as text inputs until script changes them.
			writer.Write("  <div id='noControlScope' style='margin-left:0px;margin-top:10px;'>");
            // Unlike the next label, this one gets no trailing colon from the markup, so any colon
            // has to come from the resource string itself.
            writer.Write("      <div class=\"title_1\" style='margin-left:15px;margin-right:15px;'><label class=\"title_1\">" + resourceMgr.GetString("lat_scopeName") + "</label>");
			writer.Write("      <input id='BLOBScopesSelect' /></div>");
            writer.Write("      <div class=\"title_1\" style='margin-left:15px;margin-right:15px;'><label class=\"title_1\">" + resourceMgr.GetString("blob_archivePlan") + ":</label>");
			writer.Write("      <input id='BLOBPlansSelect' /></div>");
			writer.Write("  </div>");
			// Alternative view, hidden with display:none. It has a fixed 220px height holding a
			// 180px tree container and a row of OK and Cancel buttons.
			writer.Write("  <span id='ControlScope' style='height:220px;display:none;margin-left:0px;margin-top:10px;'>");
			writer.Write("      <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>" + resourceMgr.GetString("com_all_profiles") + "</span>");
			// Empty container. Any tree content shown here must be inserted by client code,
			// because the server writes nothing into it.
			writer.Write("      <div id='COD_TreeDivId' style='height:180px;'></div>");			
            // The 500px left padding pushes the OK and Cancel buttons to the right inside the
            // span.
            writer.Write("      <span style='width:100%;height:28px;padding-left:500px;'>");
            // OK and Cancel carry no inline handlers. Their ids are the only hook for wiring
            // behaviour to them.
            writer.Write("          <input type='button' id='applyScopeBtu_OK' value='" + resourceMgr.GetString("com_all_ok") + "' style='width:60px;'/>");
            writer.Write("          <input type='button' id='applyScopeBtu_CANCEL' value='" + resourceMgr.GetString("com_all_cancel") + "' style='width:60px;'/>");
			writer.Write("      </span>");
			writer.Write("      <hr style='height:1px;width:100%;color:#E1E1E1;'>");
			writer.Write("  </span>");
            writer.Write("</div>");
            // First collapsible panel. It ends after the footer div that follows its content.
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // Clicking the header image passes the string S_U_ActionDiv to openOrCloseAction. That
            // string must stay equal to the id of the content div written next, or the toggle
            // loses its target.
            writer.Write("  <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('S_U_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");

            // Target of the header toggle above. It holds a fixed 270px table of export, print and
            // display actions.
            writer.Write("  <div class=\"newActionContent\" id=\"S_U_ActionDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:fixed;width:270px;\">");

            writer.Write("    <tr>");
            // The action rows share one layout: a 30px icon cell and a text cell. Icon paths come
            // from WebPartUtility.LinkImage, not from literal URLs.
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            // No click handler in the markup. Hover styling goes through textOnMouseOver and
            // textOnMouseOut, and the click must be bound by the span id.
            writer.Write("      <span id=\"spanExport2ScreentShot\"  class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">" + resourceMgr.GetString("com_all_export_screen") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export_datasheet.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            // Same pattern as the row above, with the id spanExport2DataSheet as the only hook for
            // the data export click.
            writer.Write("      <span id=\"spanExport2DataSheet\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\" >" + resourceMgr.GetString("com_all_export_data") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_printer.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            // Print action. Like the two export rows, it depends on its id for click wiring.
            writer.Write("      <span id=\"spanPrint\"  class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">" + resourceMgr.GetString("com_all_print") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_chart_type.png") + "\" style='margin:5 5 5 5px' /></td>");
            // Display heading row with no id. The chart choices sit in the nested table of the
            // next row.
            writer.Write("     <td><span class=\"title_2\">" + resourceMgr.GetString("com_all_display") + "</span></td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            // Nested table of chart choices: a first row of two chart links, a second of two
            // prediction links, and a third of one prediction link padded with empty cells.
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("blob_blobcalculator") + ":</td>");
            // Each chart link calls its page function and then document.body.focus(), which moves
            // focus off the link after the click. href="#" keeps the link clickable without naming
            // a real target.
            writer.Write("        <td><a class=\"normalBarChart\" id=\"aBarChart\" onclick=\"clickBarChart();document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("        <td><a class=\"normalLineChart\" id=\"aLineChart\" onclick=\"clickLineChart();document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("blob_prediction") + ":</td>");
            // The three prediction links all call the same clickPrediction function. The numeric
            // argument is the only thing that tells them apart: 0 here, 1 for the rule link and 2
            // for the plan link.
            writer.Write("        <td><a class=\"blobNormalBarChart\" id=\"blobNormalBarChart\" onclick=\"clickPrediction(0);document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("        <td><a class=\"blobRuleBarChart\" id=\"blobRuleBarChart\" onclick=\"clickPrediction(1);document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");
            writer.Write("        <td></td>");
            // The third prediction link sits alone in its row. The empty cells on either side keep
            // it in the same column as the links above.
            writer.Write("        <td><a class=\"blobPlanBarChart\" id=\"blobPlanBarChart\" onclick=\"clickPrediction(2);document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("        <td></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");

            // Second collapsible panel, holding graph settings. It is built like the action panel
            // and has four sections, only one of which is shown at first.
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // Toggles S_U_SettingDiv through the same openOrCloseAction call pattern as the action
            // header, so that string and the content div id must match.
            writer.Write("  <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('S_U_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("p_t_graphsetting") + "</span></div>");

            writer.Write("  <div class=\"newActionContent\" id=\"S_U_SettingDiv\">");

            // The normal, rule and plan sections start with display:none, and only the
            // blobCalculator section further down has no such style. All four are in the page at
            // once, so their element ids must all differ, which is why each section uses its own
            // Edit, OK and Cancel ids.
            writer.Write("  <div id=\"normalPrediction\" style='display:none;'>");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:fixed;width:270px;\">");

            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:119px;\">");
            // Heading of the zone settings. The three zone rows below follow one template,
            // differing only in id prefix (redZone, orangeZone, greenZone).
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("blob_areaSettings") + ":</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");


            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            // Each zone row pairs an input span (class hideCell, hidden) with a display span
            // (class displayCell). Code that switches modes can work on these class names or on
            // the ...SelInputSpan and ...DisplaySpan ids.
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_redZone") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='redZoneSelInputSpan' class='hideCell' style='display:none;'>");
            // These are span elements with type and size attributes, not form inputs. HTML gives
            // type no meaning on a span, so any input behaviour has to come from script that reads
            // these attributes.
            writer.Write("          <span type=\"text\" id=\"txtRedZone\" size=\"9\" style='height:19px;margin-left:10px;width:20px'></span>");
            writer.Write("          <span type=\"select\" id=\"selRedZone\" width=\"20\" style='margin-left:5px;'>");
            // Unit list for the zone value: the dd with value 0 is GB and is preselected, and
            // value 1 is MB.
            writer.Write("            <dl id=\"selRedZone_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"0\" selected>GB</dd>");
            writer.Write("             <dd value=\"1\">MB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            // Read-only form of the same setting: a number span and a unit span, both written
            // empty for client code to fill.
            writer.Write("         <span id='redZoneDisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"redZonePlain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"redZoneType\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            // Orange zone row. It uses the same input/display pairing and the same GB=0, MB=1 unit
            // codes as the red zone.
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_orangeZone") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='orangeZoneSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtOrangeZone\" size=\"9\" style='height:19px;margin-left:10px;width:20px'></span>");
            writer.Write("          <span type=\"select\" id=\"selOrangeZone\" width=\"20\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selOrangeZone_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"0\" selected>GB</dd>");
            writer.Write("             <dd value=\"1\">MB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            writer.Write("         <span id='orangeZoneDisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"orangeZonePlain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"orangeZoneType\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            // Green zone row, again with the same structure and unit codes, under the greenZone id
            // prefix.
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_greenZone") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='greenZoneSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtGreenZone\" size=\"9\" style='height:19px;margin-left:10px;width:20px'></span>");
            writer.Write("          <span type=\"select\" id=\"selGreenZone\" width=\"20\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selGreenZone_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"0\" selected>GB</dd>");
            writer.Write("             <dd value=\"1\">MB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>"); 
            writer.Write("         <span id='greenZoneDisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"greenZonePlain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"greenZoneType\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            // Edit is visible at first. The OK and Cancel pair sits in a span with display:none,
            // so only one of the two controls is shown at a time.
            writer.Write("         <span id=\"editNormalPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      <span id=\"saveNormalPanel\" class=\"saveStyle\" style='display:none;width:100%'>");
            writer.Write("         <span id=\"okNormalPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("         <span id=\"cancelNormalPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");

            // Rule section: three document size rows in a table with its own id, plus an Add
            // button that starts hidden.
            writer.Write("  <div id=\"rulePrediction\" style='display:none;'>");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:fixed;width:270px;\">");

            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:70px;\">");
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("com_all_axisrules") + "</span>");
            writer.Write("     </td>");
            // Add button for document size rows. It is written hidden and has no inline handler,
            // so showing it and wiring its click depend on its id.
            writer.Write("     <td><span id=\"addDocumentSize\" width=\"20px\" type=\"sbutton\" text=\"" + resourceMgr.GetString("CommonAddString") + "\" style='margin-left:10px;display:none;'></span></td>");
            writer.Write("    </tr>");


            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            // The id axisRulesTable lets client code find this table, and the three ds rows below
            // share one label and one template, numbered 1 to 3.
            writer.Write("      <table id=\"axisRulesTable\" class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_documentSize") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='ds1SelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtDS1\" size=\"9\" style='height:19px;margin-left:10px;width:20px;'></span>");
            writer.Write("          <span type=\"select\" id=\"selDS1\" width=\"20\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selDS1_list\" class=\"AUISelectList\">");
            // For document sizes the unit codes differ from the zone lists: value 0 means MB and
            // value 1 means KB, so the same number maps to a different unit depending on the list.
            writer.Write("             <dd value=\"0\" selected>MB</dd>");
            writer.Write("             <dd value=\"1\">KB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            // Delete button inside the hidden input span. It calls removeDocumentSizeSettings()
            // with no argument, so the three rows' buttons make identical calls and differ only by
            // their own ids.
            writer.Write("         <span id=\"removeDocumentSize1\" onclick=\"removeDocumentSizeSettings()\" width=\"40px\" type=\"sbutton\" text=\"" + resourceMgr.GetString("s_u_delete") + "\" style='margin-left:5px;'></span>");
            writer.Write("         </span>");
            writer.Write("         <span id='ds1DisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"ds1Plain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"ds1Type\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            // Second document size row. It repeats the first with the ds2 prefix, including its
            // own delete button and MB/KB list.
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_documentSize") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='ds2SelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtDS2\" size=\"9\" style='height:19px;margin-left:10px;width:20px;'></span>");
            writer.Write("          <span type=\"select\" id=\"selDS2\" width=\"20\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selDS2_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"0\" selected>MB</dd>");
            writer.Write("             <dd value=\"1\">KB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            writer.Write("         <span id=\"removeDocumentSize2\" onclick=\"removeDocumentSizeSettings()\" width=\"40px\" type=\"sbutton\" text=\"" + resourceMgr.GetString("s_u_delete") + "\" style='margin-left:5px;'></span>");
            writer.Write("         </span>");
            writer.Write("         <span id='ds2DisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"ds2Plain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"ds2Type\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            // Third document size row, with the ds3 prefix. A fourth row would need its own ids in
            // this same pattern.
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("blob_documentSize") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='ds3SelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtDS3\" size=\"9\" style='height:19px;margin-left:10px;width:20px'></span>");
            writer.Write("          <span type=\"select\" id=\"selDS3\" width=\"20\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selDS3_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"0\" selected>MB</dd>");
            writer.Write("             <dd value=\"1\">KB</dd>");
            writer.Write("            </dl>");
            writer.Write("          </span>");
            writer.Write("         <span id=\"removeDocumentSize3\" onclick=\"removeDocumentSizeSettings()\" width=\"40px\" type=\"sbutton\" text=\"" + resourceMgr.GetString("s_u_delete") + "\" style='margin-left:5px;'></span>");
            writer.Write("         </span>");
            writer.Write("         <span id='ds3DisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"ds3Plain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"ds3Type\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            // Edit/OK/Cancel set for the rule section. The ids carry a Rule infix so they stay
            // distinct from the other sections' buttons.
            writer.Write("         <span id=\"editRulePanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      <span id=\"saveRulePanel\" class=\"saveStyle\" style='display:none;width:100%'>");
            writer.Write("         <span id=\"okRulePanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("         <span id=\"cancelRulePanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");

            // Plan section: a per-page display setting with its own edit controls, under
            // Plan-infixed ids.
            writer.Write("  <div id=\"planPrediction\" style='display:none;'>");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:fixed;width:270px;\">");


            writer.Write("    <tr>");
            // Here the margin is written as an HTML attribute, not inside a style, unlike the
            // icons in the other rows.
            writer.Write("     <td style=\"width:30px;\"><img src=\"" + WebPartUtility.LinkImage("axis_rules.png") + "\" margin='5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:119px;\">");
            writer.Write("      <span class=\"title_2\" style=\"width:133px;\">" + resourceMgr.GetString("com_all_axisrules") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='53px'><span class=\"text_2\">" + resourceMgr.GetString("com_all_display") + ":</span></td>");
            writer.Write("        <td>");
            // This section switches between axisHide and axisDisplay classes instead of the
            // hideCell and displayCell pair used by the other settings.
            writer.Write("         <span id='axisPlanSettingPanel' class='axisHide' style='display: none'>");
            // Per-page value for plans. Its id, selPlanPerPage, keeps it separate from selPerPage
            // in the calculator section.
            writer.Write("          <span type=\"text\" id=\"selPlanPerPage\" size=\"7\" style='height:19px;;width:20px;'></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("         <span id='axisPlanSavePanel'  class='axisDisplay'>");
            writer.Write("          <span id=\"planPerPageNum\" style=\"margin-right: 5px\"></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            // Edit/OK/Cancel set for the plan section, following the same visible-Edit,
            // hidden-save layout as the other sections.
            writer.Write("         <span id=\"editPlanPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      <span id=\"savePlanPanel\" class=\"saveStyle\" style='display:none;width:100%'>");
            writer.Write("         <span id=\"okPlanPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("         <span id=\"cancelPlanPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");

            // Calculator section, the only settings section written without display:none, so it is
            // the one shown when the page first loads.
            writer.Write("  <div id=\"blobCalculator\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:fixed;width:270px;\">");

            writer.Write("    <tr>");
            // Time window heading. The From and To rows below each pair a date input span with a
            // plain text span.
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:119px;\">");
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("com_all_timewindow") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_from") + ":</span></td>");
            writer.Write("        <td>");
            // The start time input span starts hidden. It holds a read-only field plus a calendar
            // icon, so the date is picked through the calendar and not typed.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtStartTime\" readonly=\"readonly\" size=\"15\" style='height:19px;margin-left:10px'></span>");
            // The calendar icon turns red on hover and resets its background when the mouse
            // leaves. Its tooltip text comes from the resources, and its id is the hook for
            // opening the calendar.
            writer.Write("          <img id=\"imgStartTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"margin-left:5px;border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"startTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");         
            writer.Write("       </tr>");

            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_to") + ":</span></td>");
            writer.Write("        <td>");
            // End time row. It mirrors the start time row under the endTime and imgEndTime ids.
            writer.Write("         <span id='endTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtEndTime\" readonly=\"readonly\" size=\"15\" style='height:19px;margin-left:10px'></span>");
            writer.Write("          <img id=\"imgEndTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"margin-left:5px;border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"endTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");

            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_interval") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='intervalSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtInterval\" style=\"height:19px;margin-left:10px;width:20px\"></span>");
            // Interval unit list: day has value 2 and is preselected, week is 3 and month is 4.
            // The numbering starts at 2, so code reading these values must not assume they start
            // at 0.
            writer.Write("          <span id=\"selTime\" type=\"select\" width=\"35\" style='margin-left:5px;'>");
            writer.Write("            <dl id=\"selTime_list\" class=\"AUISelectList\">");
            writer.Write("             <dd value=\"2\" selected>" + resourceMgr.GetString("p_t_a_day") + "</dd>");
            writer.Write("             <dd value=\"3\">" + resourceMgr.GetString("p_t_a_week") + "</dd>");
            writer.Write("             <dd value=\"4\">" + resourceMgr.GetString("p_t_a_month") + "</dd>");
            writer.Write("            </dl>");
            writer.Write("           </span>");
            writer.Write("         </span>");
            // Display form of the interval: a number span and a unit-name span, both empty until
            // client code fills them.
            writer.Write("         <span id='intervalDisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"intervalPlain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"intervalType\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");           

            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:30px;\"><img src=\"" + WebPartUtility.LinkImage("axis_rules.png") + "\" margin='5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:119px;\">");
            writer.Write("      <span class=\"title_2\" style=\"width:133px;\">" + resourceMgr.GetString("com_all_axisrules") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='53px'><span class=\"text_2\">" + resourceMgr.GetString("com_all_display") + ":</span></td>");
            writer.Write("        <td>");
            // Per-page setting for the calculator chart. It uses the same axisHide and axisDisplay
            // pairing as the plan section, under ids without the Plan infix.
            writer.Write("         <span id='axisSettingPanel' class='axisHide' style='display: none'>");
            // Unlike selPlanPerPage, this span has no width in its style, so its width is left to
            // whatever renders into it.
            writer.Write("          <span type=\"text\" id=\"selPerPage\" size=\"7\" style='height:19px;'></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("         <span id='axisSavePanel'  class='axisDisplay'>");
            writer.Write("          <span id=\"perPageNum\" style=\"margin-right: 5px\"></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            // Event rule checkboxes, hidden at first. All three start checked, and the short ids
            // update, delete and view are shared across the whole page, so no other element may
            // use them.
            writer.Write("      <div id=\"eventRulesPanel\" class=\"text_2\" style=\"display: none\">");
            writer.Write("       <span style='margin-right:10px'><input type=\"checkbox\" checked=\"checked\" id=\"update\" />" + resourceMgr.GetString("s_u_update") + "</span>");
            writer.Write("       <span style='margin-right:10px'><input type=\"checkbox\" checked=\"checked\" id=\"delete\" />" + resourceMgr.GetString("s_u_delete") + "</span>");
            writer.Write("       <span><input type=\"checkbox\" checked=\"checked\" id=\"view\" />" + resourceMgr.GetString("s_u_view") + "</span>");
            writer.Write("      </div>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            // Edit/OK/Cancel set for the calculator section. These ids have no infix, which sets
            // them apart from the Normal, Rule and Plan variants.
            writer.Write("         <span id=\"editPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      <span id=\"savePanel\" class=\"saveStyle\" style='display:none;width:100%'>");
            writer.Write("         <span id=\"okPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("         <span id=\"cancelPanel\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"width: 30px; \">");
            writer.Write("         </span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");
            // Footer div of the settings panel. Here it comes before the settings content div
            // closes, while in the action panel the footer follows the content div.
            writer.Write("  <div class=\"ft\"></div>");
            // Closes the settings content div that the collapsible header toggles.
            writer.Write(" </div>");

            // Closes the settings pnlChild.
            writer.Write("</div>");
            // Closes the outer pnlContainer opened at the start of the panel markup.
            writer.Write("</div>");
            // Empty, absolutely positioned div written after the outer container closes. Absolute
            // positioning takes it out of normal layout flow, so content placed in it, such as a
            // calendar, does not shift the panels.
            writer.Write("<div id='myCalId' style='position:absolute;'></div>");
        }

        #endregion

        #endregion
    }
}
