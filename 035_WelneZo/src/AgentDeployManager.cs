using System;
using System.Diagnostics;

namespace WelneZo
{
    public class AgentDeployManager
    {
        /// <summary>
        /// Writes go to log "Ralmeno" on the local machine under source "WelneZo".
        /// </summary>
        private EventLog m_Logger = new EventLog("Ralmeno", ".", "WelneZo");
        public AgentDeployManager()
        { 
        
        }

        /// <summary>
        /// 开始部署agent template
        /// </summary>
        public void StartDeploy()
        {
            try
            {
                Process process = new Process();
                // The registry lookup in GetParameter runs here inside the try, so a missing
                // install key is logged too. Mono maps backslashes in file names, not in the
                // working directory, so that one is given in the system's separator.
                process.StartInfo.FileName = GetParameter.path + @"\bin\reportcenter\DeploySolution.cmd";
                process.StartInfo.WorkingDirectory = (GetParameter.path + @"\bin\reportcenter\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // The script's exit code is not checked. Only failures to start it reach the log.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                process.Dispose();


            }
            catch (Exception ex)
            {
                m_Logger.WriteEntry(ex.ToString(),EventLogEntryType.Error);
            }

        }
    }
}
