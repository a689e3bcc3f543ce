/*
 * Keeps each group of agent checkboxes on the form in step with that group's select-all box, and
 * drives the SSL, port and report-center controls that depend on them. Each panel's select-all
 * handler checks or clears the enabled AveCheckBox controls in its panel. Each member's handler
 * clears its select-all box when the member is cleared, or re-checks it through IsSelectAll once
 * no enabled member is left unchecked. WinForms raises CheckedChanged only when the value actually
 * changes, so these handlers call one another until the states settle. The static haveJobs and
 * GetHostIP ask the manager whether the old agent still has jobs, and LoadSecurityCommunication
 * fills the SSL controls and the socketMode, SSLtype and sslMode members from the environment XML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Security.Principal;
using System.Resources;
using System.ServiceProcess;
namespace ElbeTix
{
    internal partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Member handler for the DataPro panel. Clearing this box clears cbPanelDataProSelectAll,
        /// whose handler then leaves the other members alone as long as this box is an enabled,
        /// unchecked AveCheckBox in that panel. Checking this box re-checks the select-all box only
        /// when IsSelectAll finds no other enabled member still unchecked.
        /// </summary>
        private void SiteBinAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!SiteBinAgent.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }
        /// <summary>
        /// Same member pattern as SiteBinAgent_CheckedChanged, feeding the same DataPro select-all
        /// box.
        /// </summary>
        private void CheckBoxItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!CheckBoxItem.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }
        /// <summary>
        /// Select-all handler for the Admin panel. Checking it checks every enabled AveCheckBox in
        /// the panel, which fires each member's own handler. Unchecking it clears the members only
        /// when every enabled member was checked, meaning the user cleared a full selection. A
        /// member handler may also clear this box after one member goes unchecked; in that case the
        /// remaining members keep their state.
        /// </summary>
        private void cbAdminSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Starts false, so a panel with no enabled, checked AveCheckBox leaves every member
            // untouched when the box is cleared.
            bool whetherToCheckAll = false;
            if (cbAdminSelectAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelAdmin.Controls)
                {
                    // The test matches the exact runtime type name, so plain CheckBox controls and
                    // any subclass of AveCheckBox are skipped. The cast below relies on
                    // AveCheckBox being a CheckBox.
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        // Disabled members keep their current state.
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                // Example: enabled members A, B and C, with A checked and B unchecked. The scan
                // sets the flag true at A, then sets it false at B and stops, so nothing is
                // cleared. If A, B and C are all checked, the flag ends true and all three are
                // cleared.
                foreach (Control ctrl in this.panelAgentType07_PanelAdmin.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            // Only enabled, checked boxes turn the flag on. Disabled boxes fail
                            // both tests and are ignored.
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbAdminSelectAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            // The select-all box is excluded by name in this test. It is already
                            // unchecked here and would otherwise stop every scan.
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                // The flag is true only if the loop ended without meeting an enabled, unchecked
                // member and saw at least one enabled, checked one.
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelAdmin.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check, scan and clear steps as cbAdminSelectAll_CheckedChanged, applied to the
        /// Compliance panel.
        /// </summary>
        private void cbComplianceSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool whetherToCheckAll = false;
            if (cbComplianceSelectAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelCompliance.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctrl in this.panelAgentType07_PanelCompliance.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbComplianceSelectAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                // Clearing here raises each member's handler. Each one tries to clear
                // cbComplianceSelectAll, which is already false, so no further event fires.
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelCompliance.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check, scan and clear steps, applied to the Migration panel.
        /// </summary>
        private void cbMigrationSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool whetherToCheckAll = false;
            if (cbMigrationSelectAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelMigration.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctrl in this.panelAgentType07_PanelMigration.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbMigrationSelectAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelMigration.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check, scan and clear steps, applied to the DataPro panel.
        /// </summary>
        private void cbPanelDataProSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool whetherToCheckAll = false;
            if (cbPanelDataProSelectAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelDataPro.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctrl in this.panelAgentType07_PanelDataPro.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbPanelDataProSelectAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelDataPro.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same check, scan and clear steps, applied to the Report Center panel. This panel's
        /// members are also enabled and disabled by
        /// panelAgentType07_CB_ReportCenter_CheckedChanged, which limits what this handler can
        /// touch.
        /// </summary>
        private void cbRCSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool whetherToCheckAll = false;
            if (cbRCSelectAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelReportCenter.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctrl in this.panelAgentType07_PanelReportCenter.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbRCSelectAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelReportCenter.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checking this box is allowed only if AveAgentCheck.CheckJSharp(myLog) succeeds. On
        /// failure the handler shows a warning with the localized L0110 text and reverts the box.
        /// </summary>
        private void LivelinkMigrationLiveLinkAget_CheckedChanged(object sender, EventArgs e)
        {
            if (LivelinkMigrationLiveLinkAget.Checked && !AveAgentCheck.CheckJSharp(myLog))
            {
                WarningForm wf = new WarningForm();
                wf.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0110",culture);
                // ShowDialog blocks, so the box is reverted only after the user closes the
                // warning.
                wf.ShowDialog();
                // This assignment raises this handler again with Checked false, and that nested
                // call clears cbMigrationSelectAll. The outer call then continues and sets the
                // same false value, which raises no event.
                LivelinkMigrationLiveLinkAget.Checked = false;

            }
            if (!LivelinkMigrationLiveLinkAget.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// UseIpv6 is read by GetHostIP to decide whether IPv6 or IPv4 addresses are compared when
        /// haveJobs checks whether two hosts are the same.
        /// </summary>
        private void panelAgentConfig07_CB_IsIPv6_CheckedChanged(object sender, EventArgs e)
        {
            UseIpv6 = panelAgentConfig07_CB_IsIPv6.Checked;
        }

        /// <summary>
        /// Returns true when no enabled AveCheckBox in panelname, other than the one named like
        /// selectcheckbox, is unchecked. It starts true and never stops early, so a panel with no
        /// enabled members also yields true. Example: enabled A checked, enabled B checked,
        /// disabled C unchecked gives true. Clearing B gives false.
        /// </summary>
        private bool IsSelectAll(Panel panelname, CheckBox selectcheckbox)
        {
            bool whetherToCheckAll = true;
            foreach (Control ctrl in panelname.Controls)
            {
                if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                {
                    System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                    if (cb.Name != selectcheckbox.Name && cb.Enabled == true && cb.Checked == false)
                    {
                        whetherToCheckAll = false;
                    }
                }
            }
            return whetherToCheckAll;
        }

        private void panelAgentType07_CB_ReportCenter_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the two dependent boxes when hasReportCenter is false. The else branch below
            // also enables them whenever the box is checked.
            if (panelAgentType07_CB_ReportCenter.Checked == true && hasReportCenter == false)
            {
                this.CB_RC_DownloadRanking.Enabled = true;
                this.CB_RC_SilverlightMIME.Enabled = true;
            }

            // Clearing cbRCSelectAll runs its handler while the two dependent boxes are still
            // enabled. They are then disabled and cleared explicitly, so they end unchecked either
            // way.
            if (panelAgentType07_CB_ReportCenter.Checked == false)
            {
                cbRCSelectAll.Checked = false;
                CB_RC_DownloadRanking.Enabled = false;
                CB_RC_DownloadRanking.Checked = false;
                CB_RC_SilverlightMIME.Enabled = false;
                CB_RC_SilverlightMIME.Checked = false;

            }
            else
            {
                // The boxes are enabled before they are checked and before IsSelectAll runs,
                // because the select-all handler and IsSelectAll both ignore disabled boxes.
                CB_RC_DownloadRanking.Enabled = true;
                CB_RC_SilverlightMIME.Enabled = true;
              
                // Only options already recorded as present are re-checked. Their handlers prompt
                // only when the matching has-flag is false, so this restore shows no dialog.
                if (hasDownloadRanking == true)
                    CB_RC_DownloadRanking.Checked = true;
                if (hasSilverlightMIME == true)
                    CB_RC_SilverlightMIME.Checked = true;

                if (this.IsSelectAll(panelAgentType07_PanelReportCenter, cbRCSelectAll))
                {
                    cbRCSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Member handler for the Compliance panel, following the same pattern as the DataPro
        /// members.
        /// </summary>
        private void ComplianceArchiver_CheckedChanged(object sender, EventArgs e)
        {
            if (!ComplianceArchiver.Checked)
            {
                cbComplianceSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelCompliance, cbComplianceSelectAll))
                {
                    cbComplianceSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same member pattern for Auditor, feeding cbComplianceSelectAll.
        /// </summary>
        private void Auditor_CheckedChanged(object sender, EventArgs e)
        {
            if (!Auditor.Checked)
            {
                cbComplianceSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelCompliance, cbComplianceSelectAll))
                {
                    cbComplianceSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same member pattern. eDiscovery's Checked state is also read by
        /// CheckBoxTopology_CheckedChanged to decide whether IsWebService and Configure stay
        /// visible.
        /// </summary>
        private void eDiscovery_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.eDiscovery.Checked)
            {
                cbComplianceSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelCompliance, cbComplianceSelectAll))
                {
                    cbComplianceSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Member handlers for the Migration panel. This one and the following ones down to
        /// EMCforEMCDoc all use the same clear-or-resync logic against cbMigrationSelectAll.
        /// </summary>
        private void FileMigrator_CheckedChanged(object sender, EventArgs e)
        {
            if (!FileMigrator.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for SPMigration.
        /// </summary>
        private void SPMigration_CheckedChanged(object sender, EventArgs e)
        {
            if (!SPMigration.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for PFMigration.
        /// </summary>
        private void PFMigration_CheckedChanged(object sender, EventArgs e)
        {
            if (!PFMigration.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for eRoomagent.
        /// </summary>
        private void eRoomagent_CheckedChanged(object sender, EventArgs e)
        {
            if (!eRoomagent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for MOSSagent.
        /// </summary>
        private void MOSSagent_CheckedChanged(object sender, EventArgs e)
        {
            if (!MOSSagent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for MigrationLotusAgent.
        /// </summary>
        private void MigrationLotusAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!MigrationLotusAgent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for MigrationMossAgent.
        /// </summary>
        private void MigrationMossAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!MigrationMossAgent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern, without the CheckJSharp gate used by
        /// LivelinkMigrationLiveLinkAget.
        /// </summary>
        private void LivelinkMigrationMossAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!LivelinkMigrationMossAgent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for EMCforSP2007Agent.
        /// </summary>
        private void EMCforSP2007Agent_CheckedChanged(object sender, EventArgs e)
        {
            if (!EMCforSP2007Agent.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Migration member pattern for EMCforEMCDoc.
        /// </summary>
        private void EMCforEMCDoc_CheckedChanged(object sender, EventArgs e)
        {
            if (!EMCforEMCDoc.Checked)
            {
                cbMigrationSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelMigration, cbMigrationSelectAll))
                {
                    cbMigrationSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Member handlers for the DataPro panel, sharing cbPanelDataProSelectAll with SiteBinAgent
        /// and CheckBoxItem.
        /// </summary>
        private void SPDRControl_CheckedChanged(object sender, EventArgs e)
        {
            if (!SPDRControl.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same DataPro member pattern for SPDRMember.
        /// </summary>
        private void SPDRMember_CheckedChanged(object sender, EventArgs e)
        {
            if (!SPDRMember.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same DataPro member pattern for SQLAgent.
        /// </summary>
        private void SQLAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!SQLAgent.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same DataPro member pattern for SyncAgent.
        /// </summary>
        private void SyncAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!SyncAgent.Checked)
            {
                cbPanelDataProSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelDataPro, cbPanelDataProSelectAll))
                {
                    cbPanelDataProSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Admin member handler. It also sets the static WebServiceForm.flag_Replicator and the
        /// visibility of IsWebService and Configure.
        /// </summary>
        private void CheckBoxTopology_CheckedChanged(object sender, EventArgs e)
        {
            if (!CheckBoxTopology.Checked)
            {
                cbAdminSelectAll.Checked = false;
                WebServiceForm.flag_Replicator = false;//重置，不可保留
                // IsWebService and Configure stay visible while eDiscovery is still checked, so
                // only clearing both boxes hides them.
                if (!this.eDiscovery.Checked)
                {
                    this.IsWebService.Visible = false;
                    this.Configure.Visible = false;
                }
            }
            else
            {
                WebServiceForm.flag_Replicator = true;
                this.IsWebService.Visible = true;
                // Configure appears only when IsWebService is both visible and checked.
                if (this.IsWebService.Checked)
                {
                    this.Configure.Visible = true;
                }
                if (IsSelectAll(panelAgentType07_PanelAdmin, cbAdminSelectAll))
                {
                    cbAdminSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Admin member handler with the plain pattern: clear cbAdminSelectAll, or resync it
        /// through IsSelectAll.
        /// </summary>
        private void ContentManager_CheckedChanged(object sender, EventArgs e)
        {
            if (!ContentManager.Checked)
            {
                cbAdminSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelAdmin, cbAdminSelectAll))
                {
                    cbAdminSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Admin member pattern for DeploymentManager.
        /// </summary>
        private void DeploymentManager_CheckedChanged(object sender, EventArgs e)
        {
            if (!DeploymentManager.Checked)
            {
                cbAdminSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelAdmin, cbAdminSelectAll))
                {
                    cbAdminSelectAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same Admin member pattern for SMSAgent.
        /// </summary>
        private void SMSAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (!SMSAgent.Checked)
            {
                cbAdminSelectAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelAdmin, cbAdminSelectAll))
                {
                    cbAdminSelectAll.Checked = true;
                }
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void panelAgentType07_LB_Storage_Click(object sender, EventArgs e)
        {
            // The banner image is loaded from the embedded resource stream of assembly. The five
            // other category panels are then hidden, so only the Storage panel is visible.
            this.panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_Storage.bmp"));
            this.panelAgentType07_PanelReportCenter.Visible = false;
            this.panelAgentType07_PanelDataPro.Visible = false;
            this.panelAgentType07_PanelCompliance.Visible = false;
            this.panelAgentType07_PanelMigration.Visible = false;
            this.panelAgentType07_PanelAdmin.Visible = false;
            this.panelAgentType07_PanelStorage.Visible = true;
        }
        /// <summary>
        /// Select-all handler for the Storage panel. It works like the other select-all handlers,
        /// but checking is first gated by AveAgentCheck.CheckSharepointVersion.
        /// </summary>
        private void cbStorageSeletAll_CheckedChanged(object sender, EventArgs e)
        {
            bool whetherToCheckAll = false;
            if (cbStorageSeletAll.Checked)
            {
                if (!AveAgentCheck.CheckSharepointVersion())
                {
                    // Resetting the box raises this handler again, and that nested call runs the
                    // unchecked branch below. This call then continues into the same branch,
                    // because Checked is now false.
                    cbStorageSeletAll.Checked = false;
                }
            }
            // Checked is read again here because the gate above may have just cleared it.
            if (cbStorageSeletAll.Checked)
            {
                foreach (Control ctrl in this.panelAgentType07_PanelStorage.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true)
                        {
                            cb.Checked = true;
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctrl in this.panelAgentType07_PanelStorage.Controls)
                {
                    if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                    {
                        System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                        if (cb.Enabled == true && cb.Checked == true)
                        {
                            whetherToCheckAll = true;
                        }
                        else if (cb.Name != "cbStorageSeletAll" && cb.Enabled == true && cb.Checked == false)
                        {
                            whetherToCheckAll = false;
                            break;
                        }
                    }
                }
                if (whetherToCheckAll)
                {
                    foreach (Control ctrl in this.panelAgentType07_PanelStorage.Controls)
                    {
                        if (ctrl.GetType().ToString() == "ElbeTix.AveCheckBox")
                        {
                            System.Windows.Forms.CheckBox cb = (System.Windows.Forms.CheckBox)ctrl;
                            if (cb.Enabled == true)
                            {
                                cb.Checked = false;
                            }
                        }
                    }
                }
            }
        }
        private void ExtenderAgent_CheckedChanged(object sender, EventArgs e)
        {
            // Checking ExtenderAgent is undone when the SharePoint version check fails. The reset
            // re-enters this handler with Checked false.
            if (ExtenderAgent.Checked )
            {
                if(!AveAgentCheck.CheckSharepointVersion())
                {
                    this.ExtenderAgent.Checked = false;
                    
                }
            }
            if (!ExtenderAgent.Checked)
            {
                cbStorageSeletAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelStorage, cbStorageSeletAll))
                {
                    cbStorageSeletAll.Checked = true;
                }
            }
            // ArchiverPort is enabled while any of Archiver, ExtenderAgent or ConnectorAgent is
            // checked. The same test is repeated in ConnectorAgent_CheckedChanged, so whichever of
            // these changes last leaves the port state right.
            if (this.Archiver.Checked || this.ExtenderAgent.Checked || this.ConnectorAgent.Checked)
            {
                this.ArchiverPort.Enabled = true;
            }
            else
            {
                this.ArchiverPort.Enabled = false;
            }
        }
        /// <summary>
        /// ConnectorAgent acts as the parent of FileshareAgent and MultimediaAgent, after the same
        /// version gate and Storage select-all resync.
        /// </summary>
        private void ConnectorAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (ConnectorAgent.Checked)
            {
                if (!AveAgentCheck.CheckSharepointVersion())
                {
                    this.ConnectorAgent.Checked = false;
                }
            }
            if (!ConnectorAgent.Checked)
            {
                cbStorageSeletAll.Checked = false;
            }
            else
            {
                if (IsSelectAll(panelAgentType07_PanelStorage, cbStorageSeletAll))
                {
                    cbStorageSeletAll.Checked = true;
                }
            }
            // Example: the user checks ConnectorAgent while both children are clear. Setting
            // FileshareAgent raises its handler, which sets ConnectorAgent to true again with no
            // event because the value is unchanged. MultimediaAgent then goes through the same
            // steps. If one child is already checked, the other is left as it is.
            if (ConnectorAgent.Checked)
            {
                if (!FileshareAgent.Checked && !MultimediaAgent.Checked)
                {
                    FileshareAgent.Checked = true;
                    MultimediaAgent.Checked = true;
                }
            }
            else
            {
                // Clearing the parent clears both children. Their handlers try to clear
                // ConnectorAgent again, but it is already false, so the chain stops.
                FileshareAgent.Checked = false;
                MultimediaAgent.Checked = false;
            }
            if (this.Archiver.Checked || this.ExtenderAgent.Checked || this.ConnectorAgent.Checked)
            {
                this.ArchiverPort.Enabled = true;
            }
            else
            {
                this.ArchiverPort.Enabled = false;
            }
        }

        /// <summary>
        /// Child of ConnectorAgent. Checking it checks the parent. Clearing it clears the parent
        /// only if MultimediaAgent is also clear.
        /// </summary>
        private void FileshareAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (FileshareAgent.Checked)
            {
                if (!AveAgentCheck.CheckSharepointVersion())
                {
                    this.FileshareAgent.Checked = false;
                }
            }
            if (FileshareAgent.Checked)
            {
                // If ConnectorAgent was false, its handler runs here. FileshareAgent is already
                // checked at that point, so the parent's branch that selects both children does
                // not fire, and MultimediaAgent keeps its state.
                ConnectorAgent.Checked = true;
                if (IsSelectAll(panelAgentType07_PanelStorage, cbStorageSeletAll))
                {
                    cbStorageSeletAll.Checked = true;
                }
            }
            else
            {
                cbStorageSeletAll.Checked = false;
                // Example: both children are checked and the user clears FileshareAgent, so
                // ConnectorAgent stays checked. Clearing MultimediaAgent afterwards clears
                // ConnectorAgent, whose handler then re-evaluates ArchiverPort.
                if (!MultimediaAgent.Checked)
                {
                    ConnectorAgent.Checked = false;
                }
            }
        }
        /// <summary>
        /// Mirror of FileshareAgent_CheckedChanged, with the roles of the two children swapped.
        /// </summary>
        private void MultimediaAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (MultimediaAgent.Checked)
            {
                if (!AveAgentCheck.CheckSharepointVersion())
                {
                    this.MultimediaAgent.Checked = false;
                }
            }
            if (MultimediaAgent.Checked)
            {
                ConnectorAgent.Checked = true;
                if (IsSelectAll(panelAgentType07_PanelStorage, cbStorageSeletAll))
                {
                    cbStorageSeletAll.Checked = true;
                }
            }
            else
            {
                cbStorageSeletAll.Checked = false;
                if (!FileshareAgent.Checked)
                {
                    ConnectorAgent.Checked = false;
                }
            }
        }

        /// <summary>
        /// Asks the manager at oldServiceName and oldServicePort whether the old agent still has
        /// jobs, and reports any non-zero reply as true.
        /// </summary>
        public static bool haveJobs()
        {
            try
            {
                XmlNode XmlN = GetParameter.ReadVCEnv();
                string outPutError = string.Empty;
                // The old and new services count as the same host when their trimmed names match
                // or when they resolve to the same address. If both lookups fail, both return an
                // empty string, those compare equal, and this branch is taken.
                if (oldServiceName.Trim() == newServiceName.Trim() || GetHostIP(oldServiceName.Trim()) == GetHostIP(newServiceName.Trim()))
                {
                    // For the same host, the agent address and port come from the environment XML.
                    // Otherwise the stored oldHostFullName and oldAgentPort are used. SSLtype, set
                    // by LoadSecurityCommunication, is passed along in both cases.
                    string serviceName = XmlN.Attributes["agentAddress"].Value.ToString();
                    string servicePort = XmlN.Attributes["port"].Value.ToString();
                    outPutError = GetParameter.SendMessageToManager(oldServiceName, oldServicePort, serviceName, servicePort, oldagenttype.ToString(), SSLtype, myLog);
                }
                else
                {
                    outPutError = GetParameter.SendMessageToManager(oldServiceName, oldServicePort, oldHostFullName, oldAgentPort, oldagenttype.ToString(), SSLtype, myLog);
                }
                ///If has jobs return ture or return false
                if (outPutError != null && outPutError != string.Empty && Convert.ToInt32(outPutError) != 0)
                {
                    // Reached only when the reply parses to a non-zero integer. A null or empty
                    // reply returns false below. A non-numeric reply makes Convert.ToInt32 throw,
                    // which lands in the catch.
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                // Any failure, such as missing XML attributes or a send error, is logged with the
                // L0001 text and reported as no jobs.
                myLog.Error(log.GetString("L0001", culture), exp);
                return false;
            }
        }

        private static string GetHostIP(string host)
        {
            string hostIP;
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host);
                IPAddress selectedAddress = null;
                foreach (IPAddress address in addresses)
                {
                    if (UseIpv6)
                    {
                        if (address.AddressFamily == AddressFamily.InterNetworkV6)
                        {
                            selectedAddress = address;
                            break;
                        }
                    }
                    else if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        selectedAddress = address;
                        break;
                    }
                }
                // If no address of the wanted family was found, selectedAddress is still null and
                // this call throws. That case, like a failed lookup, ends with an empty string.
                hostIP = selectedAddress.ToString();
            }
            catch (Exception)
            {
                hostIP = string.Empty;
            }
            return hostIP;
        }

        private void checkBoxSSL_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.checkBoxSSL.Checked)
            {
                // Turning SSL on selects the NorreZoCert option by default. Turning it off
                // disables and clears both options.
                this.radioButtonNorreZoCert.Enabled = true;
                this.radioButtonNorreZoCert.Checked = true;
                this.radioButtonUserCert.Enabled = true;
            }
            else
            {
                this.radioButtonNorreZoCert.Enabled = false;
                this.radioButtonNorreZoCert.Checked = false;
                this.radioButtonUserCert.Enabled = false;
                this.radioButtonUserCert.Checked = false;
            }
            try
            {
                XmlNode XmlN = GetParameter.ReadVCEnv();
                string tempsocketMode = XmlN.Attributes["socketMode"].Value.ToString();
                // Mode codes: "0" means no SSL, "1" the NorreZoCert option, "2" the UserCert
                // option. The later tests override the earlier ones.
                string currentSocketMode = null;
                if (!this.checkBoxSSL.Checked)
                {
                    currentSocketMode = "0";
                }
                if (this.radioButtonNorreZoCert.Checked)
                {
                    currentSocketMode = "1";
                }
                if (this.radioButtonUserCert.Checked)
                {
                    currentSocketMode = "2";
                }
                // Test1 is enabled only while the mode shown on screen matches the saved
                // socketMode. Example: saved "0" and the user checks SSL, so NorreZoCert is
                // selected, the mode becomes "1", and Test1 is disabled with the L0156 image.
                // Clearing SSL again gives "0", which matches and restores the L0002 image.
                if (tempsocketMode != currentSocketMode)
                {
                    this.Test1.Enabled = false;
                    this.Test1.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0156",culture)));
                }
                else
                {
                    this.Test1.Enabled = true;
                    this.Test1.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0002",culture)));
                }
            }
            catch (Exception exp)
            {
                // Failures reading the environment or loading an image are logged only. The
                // control changes made above are kept.
                myLog.Error("checkBoxSSL_CheckedChanged error:"+exp.ToString());
            }
        }

        private void CB_RC_DownloadRanking_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Download Ranking when it is not yet present asks for confirmation, using
            // the localized L0136 text.
            if (this.CB_RC_DownloadRanking.Checked == true && hasDownloadRanking == false)
            {
                YNForm wf = new YNForm();
                wf.YNForm_LB_ErrorMessage.Text = rm.GetString("L0136",culture);
                wf.ShowDialog();
                wf.Dispose();
                // The answer is read from the static YNForm.isCheckReportCenter, not from the
                // disposed form instance.
                if (YNForm.isCheckReportCenter == false)
                {
                    // The revert raises this handler again with Checked false, so no second prompt
                    // appears.
                    CB_RC_DownloadRanking.Checked = false;
                }
            }
        }

        private void CB_RC_SilverlightMIME_CheckedChanged(object sender, EventArgs e)
        {
            // Same confirmation flow as CB_RC_DownloadRanking_CheckedChanged, using the same L0136
            // message and the same static answer flag.
            if (this.CB_RC_SilverlightMIME.Checked == true && hasSilverlightMIME == false)
            {
                YNForm wf = new YNForm();
                wf.YNForm_LB_ErrorMessage.Text = rm.GetString("L0136",culture);
                wf.ShowDialog();
                wf.Dispose();
                if (YNForm.isCheckReportCenter == false)
                {
                    CB_RC_SilverlightMIME.Checked = false;
                }
            }
        }
        private void LoadSecurityCommunication(XmlNode XmlN)//读取current_vc_env.xml配置的内容，来设置根据不同的socketMode的值来设置checkBoxSSL　和radioButtonNorreZoCert　和radioButtonUserCert和comboBox1的内容
        {
            try
            {
                // A socketMode outside "0", "1" and "2" changes nothing. A missing attribute
                // throws, and the failure is logged with the L0004 text.
                if (XmlN.Attributes["socketMode"].Value.ToString() == "0")
                {
                    // In this branch the handler is attached before Checked is set to false, so it
                    // runs if the box was checked. Branches "1" and "2" attach it after setting
                    // Checked to true, so their initial assignment does not reach it.
                    this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged);
                    this.checkBoxSSL.Checked = false;
                    this.radioButtonNorreZoCert.Enabled = false;
                    this.radioButtonNorreZoCert.Checked = false;
                    this.radioButtonUserCert.Enabled = false;
                    this.radioButtonUserCert.Checked = false;
                    this.comboBox1.Enabled = false;
                    // With user certificates off, comboBox1 is disabled and reset to its first
                    // item.
                    this.comboBox1.SelectedIndex = 0;
                    socketMode = "0";
                    SSLtype = "DocAve";
                }
                else if (XmlN.Attributes["socketMode"].Value.ToString() == "1")
                {
                    this.checkBoxSSL.Enabled = true;
                    this.checkBoxSSL.Checked = true;
                    this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged);
                    this.radioButtonNorreZoCert.Enabled = true;
                    this.radioButtonNorreZoCert.Checked = true;
                    this.radioButtonUserCert.Enabled = true;
                    this.radioButtonUserCert.Checked = false;
                    this.comboBox1.Enabled = false;
                    this.comboBox1.SelectedIndex = 0;
                    socketMode = "1";
                    SSLtype = "DocAveSSL";
                }
                else if (XmlN.Attributes["socketMode"].Value.ToString() == "2")
                {
                    // UserCertificate is set before the steps that can throw below, so it stays
                    // true even if the branch fails.
                    UserCertificate = true;
                    this.checkBoxSSL.Enabled = true;
                    this.checkBoxSSL.Checked = true;
                    this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged);
                    this.radioButtonNorreZoCert.Enabled = true;
                    this.radioButtonNorreZoCert.Checked = false;
                    this.radioButtonUserCert.Enabled = true;
                    this.radioButtonUserCert.Checked = true;
                    this.comboBox1.Enabled = true;
                    // sslMode must be numeric and a valid index. A non-numeric value throws
                    // FormatException and a bad index throws ArgumentOutOfRangeException. Either
                    // is caught after the earlier controls in this branch are set, leaving
                    // socketMode, sslMode and SSLtype unchanged.
                    this.comboBox1.SelectedIndex = Convert.ToInt32(XmlN.Attributes["sslMode"].Value);
                    socketMode = "2";
                    sslMode = XmlN.Attributes["sslMode"].Value;
                    SSLtype = "UserSSL";
                }
            }
            catch (Exception ex)
            {
                myLog.Error(log.GetString("L0004",culture), ex);
            }
        }
    }
}
