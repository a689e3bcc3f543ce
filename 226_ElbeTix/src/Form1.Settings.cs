/*
 * Loads an agent's settings from configuration XML into the form's check boxes and text boxes,
 * validates what the user entered, and writes the result back to the XML, the registry and the web
 * site folders. The agent types are stored as one number made by adding distinct power-of-two
 * flags. GetAgentType decodes that number into check boxes and has* fields, and SaveVCEnvCFG
 * rebuilds it from the same check boxes. The old* fields snapshot the loaded values so that
 * CheckInfo can tell which ports changed. LoadRCConfig and LoadArchiverPort read check box state,
 * so they depend on the agent type having been decoded first. Each method wraps its body in a
 * try/catch that logs through myLog instead of passing the exception to the caller.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;
using System.ServiceProcess;
using System.Collections;
using System.Xml;
using System.Resources;

using ElbeTix.AveClass;

using Microsoft.Win32;

using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;

using System.Management;
using System.DirectoryServices;

namespace ElbeTix
{
    internal partial class Form1 : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Decodes the agent-type number from the largest flag down to the smallest, subtracting
        /// each flag it finds. A test of the form value minus flag at least zero works as a bit
        /// test only because every larger flag has already been removed. Example: 4608 skips every
        /// step down to 4096, which checks Archiver and leaves 512; the 2048 and 1024 steps are
        /// skipped, and 512 then sets CheckBoxItem.
        /// </summary>
        private void GetAgentType(long agenttype)
        {
            try
            {
                if ((agenttype - 1125899906842624L) >= 0)
                {
                    agenttype -= 1125899906842624L;
                    EMCforSP2007Agent.Checked = true;
                }
                if ((agenttype - 562949953421312L) >= 0)
                {
                    agenttype -= 562949953421312L;
                    EMCforEMCDoc.Checked = true;
                }
                if ((agenttype - 140737488355328L) >= 0)
                {
                    agenttype -= 140737488355328L;
                    MultimediaAgent.Checked = true;

                    // hasConnector is set by both the multimedia and the fileshare flags, so
                    // either one alone turns it on.
                    hasConnector = true;
                    hasMultimediaAgent = true;
                }
                if ((agenttype - 70368744177664L) >= 0)
                {
                    agenttype -= 70368744177664L;
                    ExtenderAgent.Checked = true;

                    hasExtender = true;
                }
                if ((agenttype - 35184372088832L) >= 0)
                {
                    agenttype -= 35184372088832L;
                    FileshareAgent.Checked = true;

                    hasConnector = true;
                    hasFileshareAgent = true;
                }
                if ((agenttype - 17592186044416L) >= 0)
                {
                    agenttype -= 17592186044416L;
                    SiteBinAgent.Checked = true;

                    hasSiteBin = true;
                }
                if ((agenttype - 8796093022208L) >= 0)
                {
                    agenttype -= 8796093022208L;
                    LivelinkMigrationMossAgent.Checked = true;

                    hasLiveLink = true;
                }
                if ((agenttype - 4398046511104L) >= 0)
                {
                    agenttype -= 4398046511104L;
                    LivelinkMigrationLiveLinkAget.Checked = true;
                }
                if ((agenttype - 2199023255552L) >= 0)
                {
                    agenttype -= 2199023255552L;
                    eDiscovery.Checked = true;
                    // This also sets a static flag on WebServiceForm, so its effect reaches beyond
                    // this form.
                    WebServiceForm.flag_eDiscovery = true;
                }
                if ((agenttype - 1099511627776L) >= 0)
                {
                    agenttype -= 1099511627776L;

                    hasReportCenter = true;
                    panelAgentType07_CB_ReportCenter.Checked = true;
                }
                // This flag is consumed with no control attached. Together with 8589934592, it
                // adds up to 558345748480, the amount SaveVCEnvCFG writes whenever FlagSP00 is
                // false. Removing it here keeps it from being read as one of the lower flags.
                if ((agenttype - 549755813888L) >= 0)
                {
                    agenttype -= 549755813888L;
                }
                if ((agenttype - 137438953472L) >= 0)
                {
                    agenttype -= 137438953472L;
                    DeploymentManager.Checked = true;
                }
                if ((agenttype - 68719476736L) >= 0)
                {
                    agenttype -= 68719476736L;
                    MigrationMossAgent.Checked = true;

                    hasLotusMoss = true;
                }
                if ((agenttype - 34359738368L) >= 0)
                {
                    agenttype -= 34359738368L;
                    MigrationLotusAgent.Checked = true;
                }
                if ((agenttype - 17179869184L) >= 0)
                {
                    agenttype -= 17179869184L;
                    // ContentManager is checked by either this flag or 8192. SaveVCEnvCFG writes
                    // both flags together when the box is checked.
                    ContentManager.Checked = true;
                }
                if ((agenttype - 8589934592L) >= 0)
                {
                    agenttype -= 8589934592L;
                }
                if ((agenttype - 4294967296L) >= 0)
                {
                    agenttype -= 4294967296L;
                    MOSSagent.Checked = true;
                }
                if ((agenttype - 2147483648L) >= 0)
                {
                    eRoomagent.Checked = true;
                    agenttype -= 2147483648L;
                }
                if ((agenttype - 1073741824L) >= 0)
                {
                    Auditor.Checked = true;
                    agenttype -= 1073741824L;

                    hasAuditor=true;
                }
                if ((agenttype - 536870912L) >= 0)
                {
                    ComplianceArchiver.Checked = true;
                    agenttype -= 536870912L;

                }
                if ((agenttype - 268435456L) >= 0)
                {
                    CheckBoxTopology.Checked = true;
                    agenttype -= 268435456L;

                    WebServiceForm.flag_Replicator = true;
                }
                if ((agenttype - 134217728L) >= 0)
                {
                    hasAdmin = true;
                    SMSAgent.Checked = true;
                    agenttype -= 134217728L;
                }
                if ((agenttype - 67108864L) >= 0)
                {
                    hasFileMigrator = true;
                    FileMigrator.Checked = true;
                    agenttype -= 67108864L;
                }
                if ((agenttype - 33554432L) >= 0)
                {
                    SQLAgent.Checked = true;
                    agenttype -= 33554432L;
                }
                if ((agenttype - 16777216L) >= 0)
                {
                    SyncAgent.Checked = true;
                    agenttype -= 16777216L;
                }
                if ((agenttype - 8388608L) >= 0)
                {
                    // MigratorDirect and, below, SPSMigration are only recorded here. The
                    // SPMigration box is checked at the end, and only when both are present.
                    MigratorDirect = true;
                    agenttype -= 8388608L;
                }
                if ((agenttype - 262144L) >= 0)
                {
                    SPDRMember.Checked = true;
                    agenttype -= 262144L;
                }
                if ((agenttype - 131072L) >= 0)
                {
                    SPDRControl.Checked = true;
                    agenttype -= 131072L;
                }
                if ((agenttype - 65536L) >= 0)
                {
                    SPSMigration = true;
                    agenttype -= 65536L;
                }
                if ((agenttype - 32768L) >= 0)
                {
                    PFMigration.Checked = true;
                    agenttype -= 32768L;
                }
                if ((agenttype - 8192L) >= 0)
                {
                    ContentManager.Checked = true;
                    agenttype -= 8192L;
                }
                if ((agenttype - 4096L) >= 0)
                {
                    hasArchiver = true;
                    Archiver.Checked = true;
                    // The handler is attached after Checked is set, so the load does not raise
                    // Archiver_CheckedChanged. Both branches attach it, and each call adds one
                    // more subscription, so calling this method twice makes the handler run twice
                    // per change.
                    Archiver.CheckedChanged += new EventHandler(Archiver_CheckedChanged);
                    agenttype -= 4096L;
                }
                else
                {
                    Archiver.CheckedChanged += new EventHandler(Archiver_CheckedChanged);
                }
                // The 2048 and 1024 flags are dropped without a control. SaveVCEnvCFG writes them
                // together with 512 when CheckBoxItem is checked.
                if ((agenttype - 2048L) >= 0)
                {
                    agenttype -= 2048L;
                }
                if ((agenttype - 1024L) >= 0)
                {
                    agenttype -= 1024L;
                }
                // 512 is the last flag tested and is not subtracted. When FlagSP00 is set,
                // CheckBoxItem is forced off even if the flag is present.
                if ((agenttype - 512L) >= 0)
                {
                    if (FlagSP00)
                    {
                        CheckBoxItem.Checked = false;
                    }
                    else
                    {
                        CheckBoxItem.Checked = true;
                    }
                }
                // This mirrors SaveVCEnvCFG, which writes 65536 and 8388608 together for
                // SPMigration. The box is checked only when both halves were decoded.
                if (SPSMigration && MigratorDirect) { SPMigration.Checked = true; }
            }
            catch (Exception e)
            {
                myLog.Error("LoadAgentType() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Picks the stored agent-type number for the current version, strips a version-specific
        /// flag, and hands the rest to GetAgentType.
        /// </summary>
        private void LoadAgentType(XmlNode XmlN)
        {
            try
            {
                long type = 0;
                if (FlagSP10)
                {
                    // A missing attribute throws NullReferenceException, and non-numeric text
                    // throws FormatException. In either case the catch logs the error, no box is
                    // changed, and oldagenttype keeps its previous value.
                    type = long.Parse(XmlN.Attributes["agentType2010"].Value.ToString());
                }
                else
                {
                    type = long.Parse(XmlN.Attributes["agentType"].Value.ToString());
                }
                // oldagenttype keeps the raw stored value, including any 4194304 flag that is
                // removed below.
                oldagenttype = type;
                // On sp03&07, SaveVCEnvCFG adds 4194304 when SPMigration is checked. It is removed
                // here because the GetAgentType chain has no step of its own for that value.
                if (AveCommonCheck.SharePointTypeCheck() == "sp03&07")
                {
                    if((type & 4194304L)== 4194304L)
                    {
                        type = type - 4194304L;
                    }
                }
                GetAgentType(type);
            }
            catch (Exception e)
            {
                myLog.Error("LoadAgentType() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Server host and port come from the first child node, and the agent name, address and
        /// port come from the node's own attributes, the same places SaveVCEnvCFG writes them.
        /// </summary>
        private void LoadCommonInfo(XmlNode XmlN)
        {
            try
            {
                TBServerName.Text = XmlN.ChildNodes[0].Attributes["host"].Value.ToString();
                TBServerPort.Text = XmlN.ChildNodes[0].Attributes["port"].Value.ToString();
                TBClientHostName.Text = XmlN.Attributes["agentName"].Value.ToString();
                TBClientFullName.Text = XmlN.Attributes["agentAddress"].Value.ToString();
                TBClientPort.Text = XmlN.Attributes["port"].Value.ToString();
                // These snapshots let CheckInfo compare ports against the loaded values. If an
                // attribute above throws, the snapshots are not taken, while the text boxes
                // already filled keep their values.
                oldServiceName = TBServerName.Text;
                oldServicePort = TBServerPort.Text;
                oldHostName = TBClientHostName.Text;
                oldHostFullName = TBClientFullName.Text;
                oldAgentPort = TBClientPort.Text;
                // This only ever checks the box. An absent or non-"true" attribute leaves it in
                // whatever state it already had.
                if (XmlN.Attributes["isIPv6"] != null && XmlN.Attributes["isIPv6"].Value == "true"){
                    panelAgentConfig07_CB_IsIPv6.Checked = true;
                }
            }
            catch (Exception e)
            {
                myLog.Error("LoadCommonInfo() error:" + e.ToString());
            }
        }
        /// <summary>
        /// The web service option counts as installed when the asmx file exists under the web
        /// site's ISAPI folder.
        /// </summary>
        private void LoadWebService()
        {
            try
            {
                if (File.Exists(GetParameter.GetWebSitePhysicalPath() + "ISAPI\\DocAveWebService.asmx"))
                {
                    IsWebService.Checked = true;
                    hasWebService = true;
                    Configure.Visible = true;
                }

                // The handler is attached after the initial Checked assignment, so detecting the
                // file does not raise IsWebService_CheckedChanged.
                IsWebService.CheckedChanged += new EventHandler(IsWebService_CheckedChanged);
            }
            catch (Exception e)
            {
                myLog.Error("LoadWebService() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Reads the two-character rcConfig attribute: the first character controls download
        /// ranking and the second controls the Silverlight MIME option. "0" means off and any other
        /// character means on; for example, "10" turns ranking on and Silverlight off.
        /// </summary>
        private void LoadRCConfig(XmlNode XmlN)
        {
            try
            {
                // The cast throws InvalidCastException if the node is not an element, and the
                // catch below then switches both options off and disables them.
                XmlElement XmlE = (XmlElement)XmlN;
                if (XmlE.HasAttribute("rcConfig"))
                {
                    string number = XmlN.Attributes["rcConfig"].Value.ToString();
                    // A value that is empty or not exactly two characters long changes nothing,
                    // leaving both fields and boxes as they were.
                    if (!string.IsNullOrEmpty(number) && number.Length == 2)
                    {
                        string downloadRankingFlag = number.Substring(0, 1);
                        string silverlightFlag = number.Substring(1, 1);
                        if (downloadRankingFlag == "0")
                        {
                            hasDownloadRanking = false;
                            CB_RC_DownloadRanking.Checked = false;

                            // The hasReportCenter field is set by GetAgentType, so this outcome
                            // depends on the agent type having been loaded first. Without the
                            // report center, an option that is off is also disabled.
                            if (!hasReportCenter)
                            {
                                CB_RC_DownloadRanking.Enabled = false;
                            }
                        }
						else
                        {
                            hasDownloadRanking = true;
                            CB_RC_DownloadRanking.Checked = true;
                        }
                        if (silverlightFlag == "0")
                        {
                            hasSilverlightMIME = false;

                            CB_RC_SilverlightMIME.Checked = false;
                            if (!hasReportCenter)
                            {
                                CB_RC_SilverlightMIME.Enabled = false;
                            }
                        }
						else
                        {
                            hasSilverlightMIME = true;
                            CB_RC_SilverlightMIME.Checked = true;
                        }
                    }
                }
				else
                {
                    // With no rcConfig attribute, both options start off and disabled, and they
                    // are re-enabled only when the report center is present.
                    hasDownloadRanking = false;
                    hasSilverlightMIME = false;

                    CB_RC_DownloadRanking.Enabled = false;
                    CB_RC_SilverlightMIME.Enabled = false;

                    CB_RC_DownloadRanking.Checked = false;
                    CB_RC_SilverlightMIME.Checked = false;
                    if (hasReportCenter)
                    {
                        CB_RC_DownloadRanking.Enabled = true;

                        CB_RC_SilverlightMIME.Enabled = true;
                    }
                }
            }
			catch (Exception e)
            {
                // Any failure leaves both options off and disabled, whatever hasReportCenter says.
                hasDownloadRanking = false;
                hasSilverlightMIME = false;

                CB_RC_DownloadRanking.Enabled = false;
                CB_RC_SilverlightMIME.Enabled = false;

                CB_RC_DownloadRanking.Checked = false;
                CB_RC_SilverlightMIME.Checked = false;
                myLog.Error("LoadRCConfig() error:" + e.ToString());
            }
        }
        /// <summary>
        /// The archiver port applies only when Archiver, ExtenderAgent or ConnectorAgent is
        /// checked, so the result depends on those boxes as they stand when this method is called.
        /// </summary>
        private void LoadArchiverPort()
        {
            try
            {
                if (!((Archiver.Checked) || (ExtenderAgent.Checked) || (ConnectorAgent.Checked)))
                {
                    // The disabled branch leaves the Text and oldArchiverPort untouched, and
                    // CheckInfo skips validating a disabled port box.
                    ArchiverPort.Enabled = false ;
                }
				else
                {
                    ArchiverPort.Text = GetParameter.GetArchiverPort();
                    oldArchiverPort = ArchiverPort.Text;
                }
            }

			catch (Exception e)
            {
                myLog.Error("LoadArchiverPort() error:" + e.ToString());
            }
        }
        /// <summary>
        /// The presence of the renamed search page copy under TEMPLATE\LAYOUTS marks Archiver as
        /// installed. If GetAgentType has already attached Archiver_CheckedChanged, changing
        /// Checked here raises it.
        /// </summary>
        private void LoadArvhiverSearch()
        {
            try
            {
                string spDir = GetParameter.GetWebSitePhysicalPath() + "TEMPLATE\\LAYOUTS";
                if (File.Exists(spDir + "\\osssearchresults.aspx.ave"))
                {
                    Archiver.Checked = true;
                }
            }
			catch (Exception e)
            {
                myLog.Error("LoadArvhiverSearch() error:" + e.ToString());
            }
        }
        /// <summary>
        /// For each of the five agent-type panels, this ticks the panel's "Select All" box when
        /// every other control in the panel is an AveCheckBox that is checked or disabled.
        /// </summary>
        private void DefaultSelectAll()
        {
            try
            {
                ArrayList panellist = new ArrayList();
                panellist.Add(panelAgentType07_PanelDataPro);
                panellist.Add(panelAgentType07_PanelAdmin);
                panellist.Add(panelAgentType07_PanelCompliance);
                panellist.Add(panelAgentType07_PanelMigration);
                panellist.Add(panelAgentType07_PanelReportCenter);
                for (int i = 0; i < panellist.Count; i++)
                {
                    // The count includes every control in the panel, so any control that is not an
                    // AveCheckBox keeps the totals from matching.
                    int num = ((Panel)panellist[i]).Controls.Count;
                    int num1 = 0;
                    foreach (Control c in ((Panel)panellist[i]).Controls)
                    {
                        // The match is on the exact type name string, so a subclass of AveCheckBox
                        // is not counted.
                        if (c.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            AveCheckBox checkBox = (AveCheckBox)c;
                            if (checkBox.Text != "Select All")
                            {
                                if (checkBox.Checked || (!checkBox.Enabled))
                                {
                                    num1++;
                                }
                            }
                        }
                    }
                    // One is subtracted for the Select All box itself. Example: 4 controls, with 2
                    // boxes checked and 1 disabled, gives num1 3 and num 3, so Select All is
                    // checked.
                    num--;
                    if (num == num1)
                    {
                        foreach (Control c in ((Panel)panellist[i]).Controls)
                        {
                            if (c.GetType().ToString() == "ElbeTix.AveCheckBox")
                            {
                                AveCheckBox checkBox = (AveCheckBox)c;
                                if (checkBox.Text == "Select All")
                                {
                                    checkBox.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("DefaultSelectAll() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Validates the connection fields in a fixed order. The first failure shows errorForm with
        /// a localized message, focuses the offending box and returns. The method returns nothing,
        /// and passing every check simply ends it.
        /// </summary>
        private void CheckInfo()
        {
            
            try
            {
                // The list is built from the raw texts before they are validated, and it is passed
                // to the port-in-use checks below.
                ArrayList portlist = new ArrayList();
                if (TBClientHostName.Text == "")
                {
                    // An empty host name is filled with the local host name first, so the empty
                    // check that follows fails only if that lookup also returns empty.
                    TBClientHostName.Text = AveCommonCheck.GetLocalHostName();
                }
                if (TBClientPort.Text != "")
                {
                    portlist.Add(TBClientPort.Text);
                }
                if (ArchiverPort.Text != "")
                {
                    portlist.Add(ArchiverPort.Text);
                }
                if (TBServerName.Text == "")
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0051", culture);
                    errorForm.ShowDialog();
                    TBServerName.Focus();

                    return ;
                }
                if (TBClientHostName.Text == "")
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0052", culture);
                    errorForm.ShowDialog();
                    TBClientHostName.Focus();

                    return ;
                }
                if (TBClientFullName.Text == "")
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0053", culture);
                    errorForm.ShowDialog();
                    TBClientFullName.Focus();

                    return ;
                }

				// A port box is validated only while enabled. Each one must be non-empty, pass
				// IsNum, and convert to a value from 1 to 65535.
				if(TBServerPort.Enabled)
                {
                    if (TBServerPort.Text.ToString() == "")
                    {
                        errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0054", culture);
                        errorForm.ShowDialog();
                        TBServerPort.Focus();

                        return ;
                    }
                    else
                    {
                        if (!AveCommonCheck.IsNum(TBServerPort.Text.Trim().ToString()))
                        {
                            errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0055", culture);
                            errorForm.ShowDialog();
                            TBServerPort.Focus();

                            return ;
                        }
                        else
                        {
                            // A digit string too large for Int32 makes Convert.ToInt32 throw
                            // OverflowException, which the catch logs, ending the validation
                            // without a message box.
                            if (Convert.ToInt32(TBServerPort.Text.Trim().ToString()) < 1 || Convert.ToInt32(TBServerPort.Text.Trim()) > 65535)
                            {
                                errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0055", culture);
                                errorForm.ShowDialog();
                                TBServerPort.Focus();

                                return ;
                            }
                        }
                    }
                }

				if(TBClientPort.Enabled)
                {
                    if (TBClientPort.Text.ToString() == "")
                    {
                        errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0056", culture);
                        errorForm.ShowDialog();
                        TBClientPort.Focus();

                        return ;
                    }
                    else
                    {
                        if (!AveCommonCheck.IsNum(TBClientPort.Text.Trim().ToString()))
                        {
                            errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0057", culture);
                            errorForm.ShowDialog();
                            TBClientPort.Focus();

                            return ;
                        }
                        else
                        {
                            if (Convert.ToInt32(TBClientPort.Text.Trim().ToString()) < 1 || Convert.ToInt32(TBClientPort.Text.Trim()) > 65535)
                            {
                                errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0057", culture);
                                errorForm.ShowDialog();
                                TBClientPort.Focus();

                                return ;
                            }
                        }
                    }
                    // The in-use check runs only when the port differs from the value
                    // LoadCommonInfo loaded, so an unchanged port is never questioned.
                    if (oldAgentPort!=TBClientPort.Text)
                    {
                        if (AveRegeXCheck.GetPort(TBClientPort.Text??"", portlist)!=null)
                        {
                            ynForm.YNForm_LB_ErrorMessage.Text = rm.GetString("L0138", culture) + " (" + TBClientPort.Text + ") "+rm.GetString("L0139", culture);
                            ynForm.ShowDialog();
                            TBClientPort.Focus();
                            // If the yes/no dialog leaves YNForm.isIgnorePort set, validation
                            // continues; otherwise it stops at this port.
                            if (!YNForm.isIgnorePort)
                                return ;
                        }
                    }

                }

				if(ArchiverPort.Enabled)
                {
                    if (ArchiverPort.Text == "")
                    {
                        errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0058", culture);
                        errorForm.ShowDialog();
                        ArchiverPort.Focus();

                        return ;
                    }
                    else
                    {
                        if (!AveCommonCheck.IsNum(ArchiverPort.Text.Trim().ToString()))
                        {
                            errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0059", culture);
                            errorForm.ShowDialog();
                            ArchiverPort.Focus();

                            return ;
                        }
                        else
                        {
                            if (Convert.ToInt32(ArchiverPort.Text.Trim().ToString()) < 1 || Convert.ToInt32(ArchiverPort.Text.Trim()) > 65535)
                            {
                                errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0059", culture);
                                errorForm.ShowDialog();
                                ArchiverPort.Focus();

                                return ;
                            }
                        }
                    }
                    if (oldArchiverPort != ArchiverPort.Text)
                    {
                        if (AveRegeXCheck.GetPort(ArchiverPort.Text??"", portlist)!=null)
                        {
                            ynForm.YNForm_LB_ErrorMessage.Text = rm.GetString("L0141", culture) + " (" + ArchiverPort.Text + ") "+rm.GetString("L0139", culture);
                            ynForm.ShowDialog();
                            ArchiverPort.Focus();
                            if (!YNForm.isIgnorePort)
                                return ;
                        }
                    }
                }

                // Ports are compared as integers, so "080" and "80" conflict. Both boxes must be
                // enabled, which means both have already passed the range checks above.
                if (TBServerPort.Enabled && TBClientPort.Enabled && Convert.ToInt32(TBServerPort.Text.Trim().ToString()) == Convert.ToInt32(TBClientPort.Text.Trim().ToString()))
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0060", culture);
                    errorForm.ShowDialog();
                    TBServerPort.Focus();

                    return ;
                }

                if ((ArchiverPort.Enabled && TBServerPort.Enabled) && Convert.ToInt32(TBServerPort.Text.Trim().ToString()) == Convert.ToInt32(ArchiverPort.Text.Trim().ToString()))
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0061", culture);
                    errorForm.ShowDialog();
                    ArchiverPort.Focus();

                    return ;
                }

                if ((ArchiverPort.Enabled && TBClientPort.Enabled) && Convert.ToInt32(TBClientPort.Text.Trim().ToString()) == Convert.ToInt32(ArchiverPort.Text.Trim().ToString()))
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0062", culture);
                    errorForm.ShowDialog();
                    ArchiverPort.Focus();
                    return ;
                }

                // When IPv6 is off and the host name differs from the DNS host name, ignoring
                // case, a true result from AveAgentCheck.checkIP rejects it with L0063.
                if (TBClientHostName.Text.ToLower() != Dns.GetHostName().ToLower() && !UseIpv6)
                {
                    if (AveAgentCheck.checkIP(TBClientHostName.Text))
                    {
                        errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0063", culture);
                        errorForm.ShowDialog();
                        TBClientHostName.Focus();

                        return;
                    }
                }

                // The full name is also accepted when it matches the full computer name, ignoring
                // case. The IPv6 flag is tested inside, after the DNS comparison.
                if (TBClientFullName.Text.ToLower() != Dns.GetHostName().ToLower())
                {
                    if (AveAgentCheck.checkIP(TBClientFullName.Text) && !UseIpv6)
                    {
                        if (TBClientFullName.Text.ToLower() != AveCommonCheck.GetFullComputerName().ToLower())
                        {
                            errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0063", culture);
                            errorForm.ShowDialog();
                            TBClientFullName.Focus();

                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("CheckInfo() error:" + e.ToString());
            }
            
        }
        /// <summary>
        /// Works out the socket mode the current controls select and starts TestFuction on a
        /// background thread only when that mode equals the one already stored.
        /// </summary>
        private void CheckServerAndSSL()
        {
            try
            {
                XmlNode XmlN = GetParameter.ReadVCEnv();
                string socketModeOld = XmlN.Attributes["socketMode"].Value.ToString();
                // This local shadows the socketModeNew field that SaveSecurityCommunication sets,
                // so the field is not changed here.
                string socketModeNew = null;
                if (!checkBoxSSL.Checked)
                {
                    socketModeNew = "0";
                }

				// The checks run in sequence, so a checked radio button overrides "0". If no
				// condition applies, the value stays null and can never equal the stored string,
				// so no test starts.
				if(radioButtonNorreZoCert.Checked)
                {
                    socketModeNew = "1";
                }

				if(radioButtonUserCert.Checked)
                {
                    socketModeNew = "2";
                }

				if(socketModeNew==socketModeOld)
                {
                    Thread testThread = new Thread(new ThreadStart(TestFuction));
                    testThread.IsBackground = true;
                    // As a background thread, it does not keep the process alive when the form
                    // closes.
                    testThread.Start();
                }
            }
            catch (Exception e)
            {
                myLog.Error("CheckServerAndSSL() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Reports the connection settings. When the report fails and GetMossOrWss gives "0", the
        /// user is asked whether to roll back, with the L0157 text for FlagSP10 and L0120
        /// otherwise.
        /// </summary>
        private void SendMossInfo()
        {
            try
            {
                bool sent = GetParameter.SendMossMessageToManager(AveCommonCheck.GetSPVersion(), "0", TBServerName.Text, TBServerPort.Text, TBClientHostName.Text, TBClientFullName.Text, TBClientPort.Text, "0", "", "", "", SSLtype,myLog);
                if (!sent)
                {
                    if (AveAgentCheck.GetMossOrWss().ToString() == "0")
                    {
                        YNForm form = new YNForm();
                        if (FlagSP10)
                        {
                            form.YNForm_LB_ErrorMessage.Text = rm.GetString("L0157", culture);
                        }
                        else
                        {
                            form.YNForm_LB_ErrorMessage.Text = rm.GetString("L0120", culture); 
                        }
                        form.ShowDialog(); form.Dispose();
                        // isRollback is a static flag on YNForm, so it can still be read after the
                        // dialog instance has been disposed.
                        if (YNForm.isRollback)
                        {
                            // This sends through SendMessageToManager instead, with "1" in the
                            // argument position where the first call passed "0".
                            GetParameter.SendMessageToManager(TBServerName.Text, TBServerPort.Text, TBClientHostName.Text, TBClientFullName.Text, TBClientPort.Text, "0", SSLtype, "1",myLog);
                        }
                    } 
                }
            }
            catch (Exception e)
            {
                myLog.Error("SendMossInfo() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Writes the SSL choice to the configuration node and records it in NewSSLtype,
        /// socketModeNew and sslModeNew. SSL off gives mode "0" with docave.pfx; SSL with the
        /// user's certificate gives "2" with server.cer; SSL with the other radio button gives "1"
        /// with docave.pfx.
        /// </summary>
        private void SaveSecurityCommunication()
        {
            try
            {
                if (checkBoxSSL.Checked)
                {
                    XmlNode XmlN;
                    XmlN = GetParameter.ReadVCEnv();
                    if (radioButtonUserCert.Checked)
                    {
                        XmlN.Attributes["socketMode"].Value = "2";
                        NewSSLtype = "UserSSL";
                        // sslMode stores the combo box index as text, so with nothing selected it
                        // becomes "-1".
                        XmlN.Attributes["sslMode"].Value = comboBox1.SelectedIndex.ToString();
                        XmlN.Attributes["certificatePath"].Value = "server.cer";
                        socketModeNew = "2";
                        sslModeNew = comboBox1.SelectedIndex.ToString();
                    }
                    else
                    {
                        XmlN.Attributes["socketMode"].Value = "1";
                        NewSSLtype = "DocAveSSL";
                        XmlN.Attributes["sslMode"].Value = "0";
                        XmlN.Attributes["certificatePath"].Value = "docave.pfx";
                        socketModeNew = "1";
                        sslModeNew = "0";
                    }
                }
                else
                {
                    XmlNode XmlN;
                    XmlN = GetParameter.ReadVCEnv();
                    XmlN.Attributes["socketMode"].Value = "0";
                    NewSSLtype = "DocAve";
                    XmlN.Attributes["sslMode"].Value = "0";
                    XmlN.Attributes["certificatePath"].Value = "docave.pfx";
                    socketModeNew = "0";
                    sslModeNew = "0";
                }
                // The edits are made on the node ReadVCEnv returned and are persisted by this
                // call. A missing attribute throws before this point, and nothing is saved.
                GetParameter.SaveVCEnv();
             
            }
			catch (Exception ex)
            {
                myLog.Error(log.GetString("L0006", culture),ex);
            }
        }
        /// <summary>
        /// Copies the text fields into the configuration node and rebuilds the agent-type number
        /// from the check boxes, as the inverse of GetAgentType. Each flag is a distinct power of
        /// two added at most once, so the sum equals a bitwise OR.
        /// </summary>
        private void SaveVCEnvCFG()
        {
            try
            {
                long CheckItem = 0 ;
                long CheckItemD = 0;
                long CheckTopology = 0;
                long CheckItemSync = 0;
                long CheckArchiver = 0;
                long CheckAuditor = 0;
                long CheckMigrationLotus = 0;
                long CheckMigratorMoss = 0;
                long CheckPFMigration =0;
                long CheckSPMigration = 0;
                long CheckSPMigrationSP03 = 0;
                long CheckSPDRControl = 0;
                long CheckSPDRMember = 0;
                long CheckSync = 0;
                long CheckSQL = 0;
                long CheckSMS = 0;
                long CheckeRoom = 0;
                long CheckMOSS = 0;
                long CheckContentManager = 0;
                long CheckComplianceArchiver = 0;
                long CheckFileMigrator = 0;
                long CheckSP10 = 0;
                long CheckReportCenter = 0;
                long CheckeDiscovery = 0;
                long CheckLLMigLL = 0;
                long CheckLLMigMoss = 0;
                long CheckSitebin = 0;
                long CheckFileshare = 0;
                long CheckExtender = 0;
                long CheckMultimedia = 0;
                long CheckEMCforSP = 0;
                long CheckEMCforDocumentum = 0;
                long CheckDeployment = 0;
                XmlNode XmlN = GetParameter.ReadVCEnv();
                XmlElement XmlE = (XmlElement)XmlN;

                // These three assignments and the server host and port assignments throw if the
                // attribute is missing. useArchive and isIPv6 use SetAttribute, which creates the
                // attribute when absent.
                XmlN.Attributes["agentName"].Value = TBClientHostName.Text.ToString();
                XmlN.Attributes["agentAddress"].Value = TBClientFullName.Text.ToString();
                XmlN.Attributes["port"].Value = TBClientPort.Text.ToString();

                if (Archiver.Checked) { XmlE.SetAttribute("useArchive", "true"); }
                else { XmlE.SetAttribute("useArchive", "false"); }
                if (panelAgentConfig07_CB_IsIPv6.Checked) { XmlE.SetAttribute("isIPv6", "true"); }
                else { XmlE.SetAttribute("isIPv6", "false"); }
                // CheckBoxItem writes three flags together: 512, 1024 and 2048. GetAgentType reads
                // only 512 back and discards the other two.
                if (CheckBoxItem.Checked)
                {
                    CheckItem = 512L;
                    CheckItemSync = 1024L;
                    CheckItemD = 2048L;
                }
                if (CheckBoxTopology.Checked) { CheckTopology = 268435456L; }
				
                // Two flags are written for ContentManager. Either one alone is enough for
                // GetAgentType to check the box again.
                if (ContentManager.Checked) { CheckContentManager = 17179869184L + 8192L; }
                if (Archiver.Checked) { CheckArchiver = 4096L; }
                if (MigrationLotusAgent.Checked) { CheckMigrationLotus = 34359738368L; }
                if (MigrationMossAgent.Checked) { CheckMigratorMoss = 68719476736L; }
                if (PFMigration.Checked) { CheckPFMigration = 32768L; }
                // Both of SPMigration's flags are needed, because GetAgentType checks SPMigration
                // only when it sees both 65536 and 8388608.
                if (SPMigration.Checked) { CheckSPMigration = 65536L + 8388608L; }
                if (SPDRControl.Checked) { CheckSPDRControl = 131072L; }
                if (SPDRMember.Checked) { CheckSPDRMember = 262144L; }
                if (SyncAgent.Checked) { CheckSync = 16777216L; }
                if (SQLAgent.Checked) { CheckSQL = 33554432L; }
                if (FileMigrator.Checked) { CheckFileMigrator = 67108864L; }
                if (SMSAgent.Checked) { CheckSMS = 134217728L; }
                if (eRoomagent.Checked) { CheckeRoom = 2147483648L; }
                if (MOSSagent.Checked) { CheckMOSS = 4294967296L; }
                if (Auditor.Checked) { CheckAuditor = 1073741824L; }
                if (ComplianceArchiver.Checked) { CheckComplianceArchiver = 536870912L; }
                
                if (panelAgentType07_CB_ReportCenter.Checked) { CheckReportCenter = 1099511627776L; }
                if (eDiscovery.Checked) { CheckeDiscovery = 2199023255552L; }
                if (LivelinkMigrationLiveLinkAget.Checked) { CheckLLMigLL = 4398046511104L; }
                if (LivelinkMigrationMossAgent.Checked) { CheckLLMigMoss = 8796093022208L; }
                if (SiteBinAgent.Checked) { CheckSitebin = 17592186044416L; }
                if (FileshareAgent.Checked) { CheckFileshare = 35184372088832L; }
                if (ExtenderAgent.Checked) { CheckExtender = 70368744177664L; }
                if (MultimediaAgent.Checked) { CheckMultimedia = 140737488355328L; }
                if (EMCforEMCDoc.Checked) { CheckEMCforDocumentum = 562949953421312L; }
                if (EMCforSP2007Agent.Checked) { CheckEMCforSP = 1125899906842624L; }
                if (FlagSP00)
                {
                    CheckSP10 = 0;
                }
                else
                {
                    // 558345748480 is 549755813888 plus 8589934592, two flags that GetAgentType
                    // consumes without a control. They are written whenever FlagSP00 is false.
                    CheckSP10 = 558345748480L;
                }
				
                if (DeploymentManager.Checked) { CheckDeployment = 137438953472L; }
                // The extra 4194304 flag is written only on sp03&07 and only while SPMigration is
                // enabled and checked. LoadAgentType removes it again before decoding.
                if (AveCommonCheck.SharePointTypeCheck() == "sp03&07" && SPMigration.Enabled)
                {
                    if (SPMigration.Checked) { CheckSPMigrationSP03 = 4194304L; }
                }
                // Example: Archiver and CheckBoxItem checked with FlagSP00 false gives 4096 + 512
                // + 1024 + 2048 + 558345748480 = 558345756160.
                TypeString = (CheckItem + CheckItemD + CheckTopology + CheckSP10 + CheckArchiver + CheckAuditor + CheckComplianceArchiver + CheckFileMigrator + CheckPFMigration + CheckSPMigration + CheckSPDRControl + CheckSPDRMember + CheckItemSync + CheckSync + CheckSQL + CheckSMS + CheckeRoom + CheckMOSS + CheckContentManager + CheckMigrationLotus + CheckMigratorMoss + CheckDeployment + CheckLLMigLL + CheckLLMigMoss + CheckSitebin + CheckReportCenter + CheckeDiscovery + CheckSPMigrationSP03 + CheckFileshare + CheckExtender + CheckMultimedia + CheckEMCforDocumentum + CheckEMCforSP).ToString();
                // The number goes to agentType2010 or agentType, matching the attribute
                // LoadAgentType reads under the same FlagSP10 setting.
                if (FlagSP10)
                {
                    XmlN.Attributes["agentType2010"].Value = TypeString.ToString();
                }
                else
                {
                    XmlN.Attributes["agentType"].Value = TypeString.ToString();
                }

                // Server host and port live on the first child node, as in LoadCommonInfo. An
                // element with no child throws here, after the agent attributes have been changed
                // in memory but before the save.
                XmlN.ChildNodes[0].Attributes["host"].Value = TBServerName.Text.ToString();
                XmlN.ChildNodes[0].Attributes["port"].Value = TBServerPort.Text.ToString();
                newServiceName = TBServerName.Text.ToString();
			
                GetParameter.SaveVCEnv();
            }
			catch (Exception e)
            {
                myLog.Error("SaveVCEnvCFG() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Runs only when flagArchive is set and the images folder exists. It makes sure both image
        /// files are present, without replacing ones that already exist.
        /// </summary>
        private void UpdateSPSystemFile()
        {
            try
            {
                if (flagArchive)
                {
                    mSPImagesPath = GetParameter.GetWebSitePhysicalPath() + "TEMPLATE\\IMAGES";
                    if (Directory.Exists(mSPImagesPath))
                    {
                        ChangeSPSystemFile("setrect.gif", mSPImagesPath + "\\setrect.gif");
                        ChangeSPSystemFile("topnav.gif", mSPImagesPath + "\\topnav.gif");
                    }
                }
            }
			catch (Exception e)
            {
                myLog.Error("UpdateSPSystemFile() error:" + e.ToString());
            }

        }
        /// <summary>
        /// If the destination file is missing, logs L0073 and copies the file from the
        /// installation's bin\SP2007Arch\config folder. An existing destination is left unchanged.
        /// </summary>
        private void ChangeSPSystemFile(string mFileName, string mDestFilePath)
        {
            try
            {
                if (!File.Exists(mDestFilePath))
                {
                    myLog.Error(log.GetString("L0073", culture));
                    string mSourceFilePath = GetParameter.getpath() + "bin\\SP2007Arch\\config\\" + mFileName;
                    if (File.Exists(mSourceFilePath))
                    {
                        try
                        {
                            // A failed copy is logged as L0074 and does not stop the caller from
                            // handling the next file. A missing source is logged as L0075 instead.
                            File.Copy(mSourceFilePath, mDestFilePath);
                        }
                        catch (Exception)
                        {
                            myLog.Error(log.GetString("L0074", culture));
                        }
                    }
                    else
                    {
                        myLog.Error(log.GetString("L0075", culture));
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("ChangeSPSystemFile() error:" + e.ToString());
            }
        }
        /// <summary>
        /// Uses the same condition as LoadArchiverPort, so the port is stored only when Archiver,
        /// ExtenderAgent or ConnectorAgent is checked.
        /// </summary>
        private void RegisterArchiverPort()
        {
            try
            {
                if ((Archiver.Checked) || (ExtenderAgent.Checked) || (ConnectorAgent.Checked))
                {
                    // CreateSubKey opens the key or creates it. Writing under HKEY_LOCAL_MACHINE
                    // normally needs administrative rights, and a denial lands in the catch.
                    RegistryKey hklm = Registry.LocalMachine;
                    RegistryKey software = hklm.CreateSubKey("Software\\ralmeno\\DocAve5\\ArchAudit");
                    // The value is stored as a DWORD. Empty or non-numeric port text makes
                    // int.Parse throw, and nothing is written.
                    software.SetValue("ServPort", int.Parse(ArchiverPort.Text), RegistryValueKind.DWord);
                    software.Close();
                    hklm.Close();
                }
            }
            catch (Exception e)
            {
                myLog.Error("RegisterArchiverPort() error:" + e.ToString());
            }
        }


    }
}
