using System;
using System.Collections.Generic;
using Ralmeno.Common;
namespace Ralmeno.Service
{
	public class AveAgentFileReceiver
	{
        private static EvtaBex mLog;
        /// <summary>
        /// Static, so all receivers share one list. List is not thread-safe.
        /// </summary>
        private static List<string> receiveDoneFileNames = new List<string>();

        /// <summary>
        /// Receives the file the message announces (fileName, fileSize) into the agent's temp
        /// folder and confirms it.
        /// </summary>
        public static void ProcessFileMessage(RequestProcess request, System.Xml.XmlNode message)
        {
            System.Xml.XmlElement e = (System.Xml.XmlElement)message;
            string fileName = System.IO.Path.GetFileName(e.GetAttribute("fileName"));
            long size = long.Parse(e.GetAttribute("fileSize"));
            string path = request.env.mRootDir + "\\temp\\" + fileName;
            System.IO.Directory.CreateDirectory(request.env.mRootDir + "\\temp");
            byte[] buffer = new byte[64 * 1024];
            using (System.IO.FileStream fs = System.IO.File.Create(path))
            {
                long done = 0;
                while (done < size)
                {
                    int count = (int)Math.Min(buffer.Length, size - done);
                    request.mNetwork.ReceiveBinary(buffer, 0, count);
                    fs.Write(buffer, 0, count);
                    done += count;
                }
            }
            lock (receiveDoneFileNames)
            {
                receiveDoneFileNames.Add(fileName);
            }
            request.SendResponseMessage("<Response type=\"0\"><FileTransfer fileName=\"" + System.Security.SecurityElement.Escape(fileName) + "\" fileSize=\"" + size + "\" /></Response>");
        }
	}
}
