/*
 * Deletes every SharePoint farm timer job whose name contains "weldetor.wsp", running with
 * elevated privileges and logging its start and any exception message to an event log.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace ElroTix
{
    class Uninstall
    {
        static EventLog logger = new EventLog("Ralmeno", ".", "NorreZoReportUninstallDeployment");
        static void Main(string[] args)
        {
           
            logger.WriteEntry("UninstallWSP Begin");

           try
            {
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    SPJobDefinitionCollection jobDefinitions = SPFarm.Local.TimerService.JobDefinitions;
                    // Copying to a list first keeps the loop off the live collection while jobs
                    // are deleted.
                    foreach (SPJobDefinition jd in jobDefinitions.Cast<SPJobDefinition>().ToList())
                    {
                        // Lowercasing makes the match case-insensitive, so "Deploy WELDETOR.WSP"
                        // also matches.
                        if (jd.Name.ToLower().Contains("weldetor.wsp"))
                        {
                            jd.Delete();
                        }
                    }
                });
            }
           catch(Exception ex)
           {
               // An exception ends the loop, so jobs not yet reached stay in place.
               logger.WriteEntry("UninstallWSP :" + ex.Message);
           }
       
        }
    }
}
