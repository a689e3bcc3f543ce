/*
 * Handles request messages sent to a farm member agent. ProcessMessage walks the child elements of
 * each request and routes each one by element name to a handler. Most job handlers share one
 * sequence: deserialize the metaData attribute, create the job's working folder under the agent
 * root, save the request XML there, build an Impersonator from the embedded agent credentials when
 * a user name is present, and launch a helper executable from the bin folder through
 * StartProcessInMember. The browse handlers work differently: they start a local browser process
 * if none is running, send one message to it through the local message client, and poll a response
 * field that a receive callback fills. The static constructor prepares the shared data folders and
 * a default farm config file, and the static env supplies the root directory for executables and
 * data.
 */
using System;
using System.DirectoryServices;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Ralmeno.DBMigration.DBDefine;
using System.Xml;
using System.Xml.Xsl;
using Ralmeno.Service;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using Ralmeno.Common;
using System.Threading;
using Ralmeno.Vcspfarm.Message;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralmeno.Sms;
using PelriTix;

namespace Ralmeno.VCSPFarm
{
	/// <summary>
	/// Member-side service that turns each incoming request element into a helper process launch, a
	/// file write, or a local browse exchange. It reports back to the requester through the
	/// RequestProcess given to ProcessMessage or through completion messages addressed by job id.
	/// </summary>
	[AveVersion( "$Revision: 103708 $" )]
		public class AveSPFarm2007Member : AgentServiceBase, IRequestService
	{
		/// <summary>
		/// Runs once per process, before the first instance is used. The static env must be
		/// initialized here because its mRootDir is read just below and by every handler later on.
		/// </summary>
		static AveSPFarm2007Member()
		{
			env.initialize();
			// The Farm data folder is where ProcessGetFBAConfigInfo copies web.config files, so it
			// has to exist before any FBA request arrives.
			if( !Directory.Exists(env.mRootDir + @"\data\SP2007\Farm") )
			{
				Directory.CreateDirectory( env.mRootDir + @"\data\SP2007\Farm" );
			}

			// Because this runs in the static constructor, it happens before any instance method,
			// including the FBA handlers that set message properties through
			// Invoker.SetRawProperty.
			RalmeNoDlls.RegisterWithInvoker();

			// The default config is written only when no file exists yet, so an existing
			// FarmEnv.cfg, including one edited by hand, is never overwritten.
			if( !File.Exists( env.mRootDir + @"\data\SP2007\FarmEnv.cfg" ) )
			{
				string xml = "<FarmLevel failDeleteSspTimeOut=\"45\" />";
				File.WriteAllText( env.mRootDir + @"\data\SP2007\FarmEnv.cfg", xml, Encoding.UTF8 );
			}
		}

		#region IRequestService Members


		/// <summary>
		/// Dispatches each child element of the request to its handler in document order. Child
		/// names that match no case are ignored. The handlers' return codes are dropped, so this
		/// method returns 0 even when a handler reports -1.
		/// </summary>
		public override int ProcessMessage(XmlNode root, RequestProcess request)
		{
			// Stored before dispatch because the handlers read mRequest.env for the root folder,
			// and ProcessIsRunningMessage replies through mRequest rather than through its own
			// parameter.
			mRequest = request;

			#region process RequestService
			if (mLog.IsDebugEnabled)
			{
				mLog.Log(JallaZa.Verbose, "PR_m2007Member00066", root.OuterXml);
			}
			// The loop variable is typed XmlElement, so the request is expected to contain only
			// element children directly under root.
			foreach(XmlElement xe in root.ChildNodes)
			{
				switch (xe.Name)
				{
					case "FEWSMessage":
						ProcessFEWSBrowseMessage(xe, request);
						break;
					case "StartBackupDB":
						ProcessStartBackupDBMessage(xe);
						break;
					case "StartRestoreDB":
						ProcessStartRestoreDBMessage(xe);
						break;
					case "StartVssBackup":
						ProcessStartVssBackupMessage(xe);
						break;
					case "StartVssRestore":
						ProcessStartVssRestoreMessage(xe);
						break;
					case "StartBackupIndex":
						ProcessStartBackupIndexMessage(xe);
						break;
					case "StartRestoreIndex":
						ProcessStartRestoreIndexMessage(xe);
						break;
					case "StartBackupFEW":
						ProcessStartBackupFEWMessage(xe);
						break;
					case "StartRestoreFEW":
						ProcessStartRestoreFEWMessage(xe);
						break;
					case "SPDRJobControl":
						ProcessSPDRJobControlMessage(xe);
						break;
					case "IsRunning":
						ProcessIsRunningMessage(xe);
						break;
					case "FEWOutOfPlaceMessage":
						ProcessOutOfPlaceFEWSBrowseMessage(xe, request);
						break;
					case "NativeBrowse":
						ProcessNativeBrowse(xe, request);
						break;
					case "NativeMemberControl":
						ProcessMemberControl(xe, request);
						break;
					case "PsConfigControl":
						ProcessPsConfigControl(xe);
						break;
					case "GetFBAConfigInfo":
						ProcessGetFBAConfigInfo(xe);
						break;
					case "SaveFBAConfigFile":
						ProcessSaveFBAConfigFile(xe);
						break;
				}
			}
			#endregion
			return 0;
		}

		/// <summary>
		/// Receive callback for the native browse exchange. Setting this field is what ends the
		/// polling loop in ProcessNativeBrowse.
		/// </summary>
		private void ProcessNativeResponse(AveMessage msg)
		{
			NativeResponseMessage = msg;
		}

		/// <summary>
		/// Forwards the whole request element to the native browser process and relays its single
		/// reply to the requester wrapped in a DRMessage. Unlike the job handlers, it builds the
		/// Impersonator even when the user name is empty. Any failure, including a timeout, returns
		/// -1 without sending a response.
		/// </summary>
		private int ProcessNativeBrowse(XmlElement xe, RequestProcess request)
		{
			string agentinfoXml = xe.GetElementsByTagName("AgentInfo")[0].OuterXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			string rootDir = mRequest.env.mRootDir;
			Impersonator mSecurity = new Impersonator(agentInfo.UserName, 
				agentInfo.Domain, 
				(new AveCrypto()).Decrypt(agentInfo.Password));

			// The lookup uses the process name without the .exe extension. A browser that is
			// already running is reused, and a new one is launched only when the lookup returns
			// nothing.
			Process[] ps = Process.GetProcessesByName("DocAveNativeBrowser");
			if (ps == null || ps.Length == 0)
			{
				StartProcessInMember("DocAveNativeBrowser.exe", "", mSecurity, rootDir);
			}

			AveMQClient AveMQAgentClient = null;
			try
			{
				// A fresh GUID for each call gives this exchange its own session, which the client
				// connection and the outgoing message both carry.
				Guid newSessionId = Guid.NewGuid();
				string sessionId = newSessionId.ToString();
				
				AveMQAgentClient = new AveMQClient();
				// The callback is attached before Connect and SendMessage so that a reply arriving
				// right after the send is not delivered before a handler is in place.
				AveMQAgentClient.MessageReceivers += new AveMQClient.MessageReceiver(ProcessNativeResponse);
				AveMQAgentClient.Connect("127.0.0.1", mRequest.env.mMyPort, 
					sessionId, AveMQClientIdentifiers.NativeMember);
				AveMessage aveMsg = new AveMessage( );
				aveMsg.SetSessionId( sessionId );
				aveMsg.SetSender( AveMQClientIdentifiers.NativeMember );
				aveMsg.SetReceiver( AveMQClientIdentifiers.NativeBrowser );
				aveMsg.SetData( Encoding.UTF8.GetBytes( xe.OuterXml ) );
				AveMQAgentClient.SendMessage( aveMsg );

				//等待结束
				DateTime now = DateTime.UtcNow;
				// The deadline is computed in UTC so that a local clock shift, such as a
				// daylight-saving change, does not stretch or shorten the five-minute wait.
				DateTime timeforecast = now.AddMinutes( 5 );
				// Checks once a second. For example, a reply that lands 2.3 seconds after the send
				// is seen at the third check, about 3 seconds in.
				while (NativeResponseMessage == null)
				{
					if (DateTime.UtcNow > timeforecast)
						break;
					System.Threading.Thread.Sleep(1000);
				}

				// The loop also exits when the deadline passes, so a field that is still null here
				// means five minutes went by without a reply.
				if (NativeResponseMessage == null)
				{
					throw new Exception("timeout when receive browser response message.");
				}

				byte[] aveMsgData = NativeResponseMessage.GetData( );
				string response = Encoding.UTF8.GetString( aveMsgData );
				// The reply bytes are decoded as UTF-8 and placed inside the response element as
				// they are, so the browser's reply must already be a well-formed XML fragment.
				string sendmsg = "<Response type=\"" + request.mResponseType + 
						"\"><DRMessage type=\"0\">" + response + 
							"</DRMessage></Response>" ;
				request.mNetwork.SendMessage(sendmsg);
			}
			catch( Exception ex )
			{
				return -1;
			}
			finally
			{
				// Disconnecting in finally runs on success, on timeout and on error. Exceptions
				// from DisConnect are swallowed so they cannot replace the method's return value.
				try
				{
					if( AveMQAgentClient != null )
					{
						AveMQAgentClient.DisConnect( );
					}
				}
				catch{}
			}

			return 0;
		}

		/// <summary>
		/// Saves the PsConfigControl request into the job's psconfig folder and launches the
		/// psconfig helper with the job id as its argument and that folder as its working
		/// directory. It sends no response of its own and returns 0 whenever the launch step is
		/// reached.
		/// </summary>
		private int ProcessPsConfigControl(XmlElement xmlMessage)
		{
			XmlDocument xDocPsConfig = new XmlDocument();
			// With XmlResolver set to null, the reparse does not fetch any external DTD or entity
			// referenced by the message text.
			xDocPsConfig.XmlResolver = null;
			xDocPsConfig.LoadXml(xmlMessage.OuterXml.ToString());
			// The reparsed copy is used only to read the jobId attribute. The file written below
			// is the original element's OuterXml.
			XmlNode nodePsConfig = xDocPsConfig.GetElementsByTagName("PsConfigControl")[0];
			string joid = nodePsConfig.Attributes["jobId"].Value;

			//important:member should create directories for control,otherwise control can't create.
			string dirName = mRequest.env.mRootDir + @"\jobs\" + joid + @"\psconfig";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
            			
			File.WriteAllText( dirName + @"\PsConfig.xml", xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = xmlMessage.GetElementsByTagName("AgentInfo")[0].OuterXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			// An empty or missing user name leaves mSecurity null, and StartProcessInMember then
			// launches the helper with empty credential strings.
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}
			StartProcessInMember("DocAvePSConfigUse.exe", joid, mSecurity, dirName);


			return 0;
		}

		/// <summary>
		/// Saves the NativeJobInfo request as nativeMember.xml in the job's native folder, launches
		/// the native member control helper there, and answers the requester with a success
		/// confirmation or an error text.
		/// </summary>
		private int ProcessMemberControl(XmlElement xmlMessage, RequestProcess request)
		{
			string nativeJobInfoXml = xmlMessage.GetElementsByTagName("NativeJobInfo")[0].OuterXml;
			// The job id used for the folder and the helper argument comes from the NativeJobInfo
			// element. The credentials come from a separate MemberAgentInfo element.
			Ralmeno.VCSPFarm.Message.NativeJobInfo njinfo 
				= Ralmeno.DBMigration.DBDefine.SQLServerUtility.ToNativeJobInfo( nativeJobInfoXml );

			//important:member should create directories for control,otherwise control can't create.
			string dirName = mRequest.env.mRootDir + @"\jobs\" + njinfo.JobId + @"\native";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			File.WriteAllText( dirName + @"\nativeMember.xml", 
				xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = xmlMessage.GetElementsByTagName("MemberAgentInfo")[0].OuterXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}
			int startResult = StartProcessInMember("DocAveNativeMemberControl.exe", njinfo.JobId, mSecurity, dirName);

			// A startResult of 0 only means the launch call did not throw. The file check passes
			// as long as the nativeMember.xml written above is still present.
			if (startResult == 0 && File.Exists(dirName + @"\nativeMember.xml"))
			{
				string xmlFeb = File.ReadAllText(dirName+ @"\nativeMember.xml", Encoding.UTF8);
				string sendmsg ="<Response type=\"" + request.mResponseType +
					"\"><Confirmation message=\"success\"></Confirmation></Response>" ;
				request.SendResponseMessage(sendmsg);
			}
			else
			{
				mLog.Log(JallaZa.Normal, "PR_WhenforTest", "nativeControl.xml doesn't exist");
				request.SendErrorMessage("Cannot get farm tree.");
			}

			return 0;
		}

		/// <summary>
		/// Sends only the BackupNode element to the browser process and relays its reply as a
		/// DRMessage. It uses the Member and Browser queue identifiers, which differ from the
		/// NativeMember and NativeBrowser identifiers used by the native browse. Failures are
		/// logged with the request XML and return -1.
		/// </summary>
		private int ProcessFEWSBrowseMessage(XmlElement xmlMessage, RequestProcess request)
		{
			string msg = "ProcessFEWSBrowseMessage";
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00123", msg);

			string BackupNodeXml = xmlMessage.GetElementsByTagName("BackupNode")[0].OuterXml;
			string AgentinfoXml = xmlMessage.GetElementsByTagName("AgentInfo")[0].OuterXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(AgentinfoXml);
			string rootDir = mRequest.env.mRootDir;
			Impersonator mSecurity = new Impersonator(agentInfo.UserName, 
				agentInfo.Domain, 
				(new AveCrypto()).Decrypt(agentInfo.Password));

			// A browser that is already running is reused. A new process is started with the agent
			// root as its working directory only when none is found.
			Process[] ps = Process.GetProcessesByName("DocAveSPFarm2007FEWBrowser");
			if (ps == null || ps.Length == 0)
			{
				StartProcessInMember("DocAveSPFarm2007FEWBrowser.exe", "", mSecurity, rootDir);
			}

			AveMQClient AveMQAgentClient = null;
			try
			{
				Guid newSessionId = Guid.NewGuid();

				string sessionId = newSessionId.ToString();
				
				AveMQAgentClient = new AveMQClient();
				AveMQAgentClient.MessageReceivers += new AveMQClient.MessageReceiver(ReceiveBrowserResponseMessage);
				AveMQAgentClient.Connect("127.0.0.1", mRequest.env.mMyPort, 
					sessionId, AveMQClientIdentifiers.Member);
				AveMessage aveMsg = new AveMessage( );
				aveMsg.SetSessionId( sessionId );
				aveMsg.SetSender( AveMQClientIdentifiers.Member );
				aveMsg.SetReceiver( AveMQClientIdentifiers.Browser );
				aveMsg.SetData( Encoding.UTF8.GetBytes( BackupNodeXml ) );
				AveMQAgentClient.SendMessage( aveMsg );

				DateTime now = DateTime.UtcNow;
				// 300000 ms is 300 seconds, the same five-minute bound the native browse uses,
				// checked once per second.
				DateTime timeforecast = now.AddMilliseconds(300000);
				while (mBrowserResponseMessage == null)
				{
					if (DateTime.UtcNow > timeforecast)
						break;
					System.Threading.Thread.Sleep(1000);
				}

				if (mBrowserResponseMessage == null)
				{
					throw new Exception("timeout when receive browser response message.");
				}

				byte[] aveMsgData = mBrowserResponseMessage.GetData( );
				string response = Encoding.UTF8.GetString( aveMsgData );
				string sendmsg = "<Response type=\"" + request.mResponseType + 
					"\"><DRMessage type=\"0\">" + response + 
					"</DRMessage></Response>" ;
				request.mNetwork.SendMessage(sendmsg);
			}
			catch( Exception ex )
			{
				mLog.Log(JallaZa.Normal, "PR_m2007Member00148", xmlMessage.OuterXml, ex.Message, ex.StackTrace);
				return -1;
			}
			finally
			{
				try
				{
					if( AveMQAgentClient != null )
					{
						AveMQAgentClient.DisConnect( );
					}
				}
				catch{}
			}

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00160", msg);
			return 0;
		}

		/// <summary>
		/// Receive callback shared by the in-place and out-of-place browse handlers. Both poll
		/// mBrowserResponseMessage.
		/// </summary>
		private void ReceiveBrowserResponseMessage( AveMessage msg )
		{
			mBrowserResponseMessage = msg;
		}

		/// <summary>
		/// Performs the same browse exchange as ProcessFEWSBrowseMessage, but only when the
		/// SharePoint assembly can be loaded on this machine. Otherwise it sends an error text to
		/// the requester and still returns 0.
		/// </summary>
		private int ProcessOutOfPlaceFEWSBrowseMessage(XmlElement xmlMessage, RequestProcess request)
		{
			string msg = "ProcessOutOfPlaceFEWSBrowseMessage";
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00167", msg);

			string BackupNodeXml = xmlMessage.GetElementsByTagName("BackupNode")[0].OuterXml;
			string AgentinfoXml = xmlMessage.GetElementsByTagName("AgentInfo")[0].OuterXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(AgentinfoXml);
			string rootDir = mRequest.env.mRootDir;
            if (IsMOSSInstallation())
            {                
                Impersonator mSecurity = new Impersonator(agentInfo.UserName, agentInfo.Domain, (new AveCrypto()).Decrypt(agentInfo.Password));

                Process[] ps = Process.GetProcessesByName("DocAveSPFarm2007FEWBrowser");
                if (ps == null || ps.Length == 0)
                {
                    StartProcessInMember("DocAveSPFarm2007FEWBrowser.exe", "", mSecurity, rootDir);
                    // The 5000 ms pause happens only after a fresh launch, giving the new browser
                    // time to start before the connection and send that follow.
                    System.Threading.Thread.Sleep(5000);
                }

                AveMQClient AveMQAgentClient = null;
                try
                {
                    Guid newSessionId = Guid.NewGuid();

                    string sessionId = newSessionId.ToString();

                    AveMQAgentClient = new AveMQClient();
                    AveMQAgentClient.MessageReceivers += new AveMQClient.MessageReceiver(ReceiveBrowserResponseMessage);
                    AveMQAgentClient.Connect("127.0.0.1", mRequest.env.mMyPort,
                        sessionId, AveMQClientIdentifiers.Member);
                    AveMessage aveMsg = new AveMessage();
                    aveMsg.SetSessionId(sessionId);
                    aveMsg.SetSender(AveMQClientIdentifiers.Member);
                    aveMsg.SetReceiver(AveMQClientIdentifiers.Browser);
                    aveMsg.SetData(Encoding.UTF8.GetBytes(BackupNodeXml));
                    AveMQAgentClient.SendMessage(aveMsg);

                    DateTime now = DateTime.UtcNow;
                    DateTime timeforecast = now.AddMilliseconds(300000);
                    while (mBrowserResponseMessage == null)
                    {
                        if (DateTime.UtcNow > timeforecast)
                            break;
                        System.Threading.Thread.Sleep(1000);
                    }

                    if (mBrowserResponseMessage == null)
                    {
                        throw new Exception("timeout when receive browser response message.");
                    }

                    byte[] aveMsgData = mBrowserResponseMessage.GetData();
                    string response = Encoding.UTF8.GetString(aveMsgData);
                    string sendmsg = "<Response type=\"" + request.mResponseType +
                            "\"><DRMessage type=\"0\">" + response +
                                "</DRMessage></Response>";
                    request.mNetwork.SendMessage(sendmsg);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Normal, "PR_m2007Member00195", xmlMessage.OuterXml, ex.Message, ex.StackTrace);
                    return -1;
                }
                finally
                {
                    try
                    {
                        if (AveMQAgentClient != null)
                        {
                            AveMQAgentClient.DisConnect();
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // This branch sends only the error text. No browser is started and no queue
                // connection is made.
                request.SendErrorMessage(@"The FEW Out Of Place Restore dosen't support the target terminal which doesn't install the Moss.");
            }
                      
			
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00212", msg);
			return 0;
		}
		#region Database Job Control
		//because of the request routhine,It's blocking.
		//we deligate it to member to do it.
		/// <summary>
		/// Process Backup Message for Farm Content
		/// </summary>
		/// <param name="xmlMessage"></param>
		/// <returns></returns>
		private int ProcessStartBackupDBMessage(XmlElement xmlMessage)
		{
			// Launches the database backup helper for one job. A failed VDI registration or a
			// failed launch is reported upstream as a BackupDBCompleted message carrying the
			// error, instead of being left to the helper.
			string msg = "ProcessStartBackupDBMessage";
			// The metaData attribute holds a serialized job message. A missing attribute or an
			// object of another type makes this step throw out of ProcessMessage before any folder
			// is created.
			string metaData = xmlMessage.Attributes["metaData"].Value;
			BackupDbJobMessage msginfo = (BackupDbJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\DB";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			// A new GUID per request gives each backup request its own file name, for example
			// backupDB_<guid>.xml, so two requests for the same job do not overwrite each other's
			// input. The helper receives the job id and this name as its argument string.
			string xmlFileName = "backupDB_" + Guid.NewGuid().ToString() + ".xml";
            File.WriteAllText(dirName + @"\" + xmlFileName,
                xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = msginfo.DBAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(
					agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password)
					);
			}

			// VDIRegResult doubles as the error text. It stays empty only when both registration
			// and launch succeed, and any non-empty value triggers the completion message below.
			string VDIRegResult = string.Empty;
			int startResult = 0;
			try
			{
				 // VDIRegister logs a failed registration without throwing, so only an exception
				 // raised inside it reaches this catch.
				 VDIRegister();
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_WhenforTest", ex.Message);
				VDIRegResult = "Register VDI driver failed: " + ex.Message;
			}
			if (string.IsNullOrEmpty(VDIRegResult))
			{
				startResult = StartProcessInMember("DocAveSPFarm2007DbBackup.exe",
                    msginfo.JobId + "  " + xmlFileName,
					mSecurity, dirName);
                // StartProcessInMember returns -1 only when the launch throws. The error text here
                // then becomes the ErrorMsg of the completion message.
                if (startResult == -1)
                {
                    mLog.Log( JallaZa.Normal, "PR_WhenforTest", 
                        "Cannot start process DocAveSPFarm2007DbBackup.exe, please check permission,maybe user didn't have some of the privileges for impersonation");
                    mLog.Log(JallaZa.Verbose, "PR_TestforInfo", 
                        "Start DocAveSPFarm2007DbBackup.exe process exception, Inform control Agent BackupDBCompleted with Error");
                    VDIRegResult = "Cannot start process DocAveSPFarm2007DbBackup.exe, please check permission,maybe user didn't have some of the privileges for impersonation";
                }
                
			}
			if (!string.IsNullOrEmpty(VDIRegResult))
			{
				// The session, target and proxy fields are copied from the request so the
				// completion is routed back to the same session. A zero size with Skiped false
				// marks the backup as failed rather than skipped.
				BackupDBCompleted bdbc = new BackupDBCompleted();
				bdbc.BackupDataSize = 0L;
				bdbc.Skiped = false;
				bdbc.BackupNodeXml = msginfo.BackupNodeXml;
				bdbc.ErrorMsg = VDIRegResult;
				bdbc.SessionId = msginfo.SessionId;
				bdbc.TargetHost = msginfo.TargetHost;
				bdbc.TargetPort = msginfo.TargetPort;
				bdbc.ProxyHost = msginfo.ProxyHost;
				bdbc.ProxyPort = msginfo.ProxyPort;
				bdbc.Send(msginfo.JobId);
			}

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00269", msg);
			return 0;
		}

		/// <summary>
		/// Launches the VSS backup helper in the job's vss folder. Unlike the database handlers, it
		/// registers both the VDI and VSS drivers outside any try block and ignores the launch
		/// result, so no completion message is sent from here on failure.
		/// </summary>
		private int ProcessStartVssBackupMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartVssBackupMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
		
			VssBackupJobMessage msginfo = 
                (VssBackupJobMessage)Serializer.Deserialize( metaData );

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\vss";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			// The vss handlers use the same backupDB_ prefix as the database backup. The GUID
			// keeps each name unique within the folder.
			string xmlFileName = "backupDB_" + Guid.NewGuid().ToString() + ".xml";
            File.WriteAllText(dirName + @"\" + xmlFileName,
                xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = msginfo.DBAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}

			VDIRegister();
			VSSRegister();
			StartProcessInMember("DocAveVssBackupMember.exe", 
                msginfo.JobId + "  " + xmlFileName, mSecurity, dirName);

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00295", msg);
			return 0;
		}

		/// <summary>
		/// Mirrors ProcessStartVssBackupMessage but launches the VSS restore helper. It writes its
		/// request file into the same vss folder of the job.
		/// </summary>
		private int ProcessStartVssRestoreMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartVssRestoreMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
			VssRestoreJobMessage msginfo = (VssRestoreJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\vss";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			string xmlFileName = "backupDB_" + Guid.NewGuid().ToString() + ".xml";
            File.WriteAllText(dirName + @"\" + xmlFileName,
                xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = msginfo.DBAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);
			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}

			VDIRegister();
			VSSRegister();
			StartProcessInMember("DocAveVssRestoreMember.exe", 
                msginfo.JobId + "  " + xmlFileName, mSecurity, dirName);

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00322", msg);
			return 0;
		}


		/// <summary>
		/// start restore process
		/// </summary>
		private int ProcessStartRestoreDBMessage(XmlElement xmlMessage)
		{
			// Launches the database restore helper. It follows the same registration and
			// error-reporting sequence as the backup handler but reports through
			// RestoreDBCompleted, which carries no size or skipped fields.
			string msg = "ProcessStartRestoreDBMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
			RestoreDbJobMessage msginfo = (RestoreDbJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName = mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\DB";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			// The restore file name uses the restoreDB_ prefix. In the argument string below, the
			// job id and file name are joined by one space, while the backup handler puts two
			// spaces between them.
			string xmlFileName = "restoreDB_" + Guid.NewGuid().ToString() + ".xml";
            File.WriteAllText(dirName + @"\" + xmlFileName,
                xmlMessage.OuterXml, Encoding.UTF8);
			
			string agentinfoXml = msginfo.DBAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);
			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}

			string VDIRegResult = string.Empty;
			int startResult = 0;
			try
			{
				 VDIRegister();
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_WhenforTest", ex.Message);
				VDIRegResult = "Register VDI driver failed: " + ex.Message;
			}
			if (string.IsNullOrEmpty(VDIRegResult))
			{
				startResult = StartProcessInMember("DocAveSPFarm2007DbRestore.exe",
                    msginfo.JobId + " " + xmlFileName,
					mSecurity, dirName);
                if (startResult == -1)
                {
                    mLog.Log( JallaZa.Normal, "PR_WhenforTest", 
                        "Cannot start process DocAveSPFarm2007DbRestore.exe, please check permission,maybe user didn't have some of the privileges for impersonation");
                    mLog.Log(JallaZa.Verbose, "PR_TestforInfo", 
                        "Start DocAveSPFarm2007DbRestore.exe process exception, Inform control Agent RestoreDBCompleted with Error");
                    VDIRegResult = "Cannot start process DocAveSPFarm2007DbRestore.exe, please check permission,maybe user didn't have some of the privileges for impersonation";
                }
                
			}
			if (!string.IsNullOrEmpty(VDIRegResult))
			{
				// The routing fields are copied from the request so the failure reaches the
				// session that asked for the restore.
				RestoreDBCompleted rdbc = new RestoreDBCompleted();
				rdbc.BackupNodeXml = msginfo.BackupNodeXml;
				rdbc.ErrorMsg = VDIRegResult;
				rdbc.SessionId = msginfo.SessionId;
				rdbc.TargetHost = msginfo.TargetHost;
				rdbc.TargetPort = msginfo.TargetPort;
				rdbc.ProxyHost = msginfo.ProxyHost;
				rdbc.ProxyPort = msginfo.ProxyPort;
				rdbc.Send(msginfo.JobId);
			}

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00349", msg);
			return 0;
		}
		#endregion Database Job Control

		#region Index Job Control

		/// <summary>
		/// Launches the index backup helper with the job id as its only argument. The request is
		/// saved under the fixed name backupIndex.xml, so a repeated request for the same job
		/// replaces the earlier file. No driver registration is done, and the launch result is not
		/// checked.
		/// </summary>
		private int ProcessStartBackupIndexMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartBackupIndexMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
			BackupIndexJobMessage msginfo = (BackupIndexJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\Index";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			File.WriteAllText( dirName + @"\backupIndex.xml", 
				xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = msginfo.IndexAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}
			
			StartProcessInMember("DocAveSPFarm2007IndexBackup.exe", msginfo.JobId, mSecurity, dirName);

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00374", msg);
			return 0;
		}


		/// <summary>
		/// Mirrors the index backup, saving the request as restoreIndex.xml in the same Index
		/// folder and launching the index restore helper.
		/// </summary>
		private int ProcessStartRestoreIndexMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartRestoreIndexMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
			RestoreIndexJobMessage msginfo = (RestoreIndexJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\Index";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			File.WriteAllText( dirName + @"\restoreIndex.xml", 
				xmlMessage.OuterXml, Encoding.UTF8);
			
			string agentinfoXml = msginfo.IndexAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);
			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}

			StartProcessInMember("DocAveSPFarm2007IndexRestore.exe", msginfo.JobId, mSecurity, dirName);

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00399", msg);
			return 0;
		}

		#endregion Index Job Control

		#region FEW Job Control

		/// <summary>
		/// Launches the FEW backup helper after registering only the VSS driver. A registration
		/// exception or a failed launch is reported as a BackupFEWCompleted message carrying the
		/// error text.
		/// </summary>
		private int ProcessStartBackupFEWMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartBackupFEWMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;

			BackupFEWJobMessage msginfo = (BackupFEWJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\FEW";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			File.WriteAllText( dirName + @"\backupFEW.xml", 
				xmlMessage.OuterXml, Encoding.UTF8);

			string agentinfoXml = msginfo.FEWAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);

			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}
			// VSSRegister logs a failed registration without throwing, so this text is set here
			// only when an exception escapes it.
			string VSSRegResult = string.Empty;
			int startResult = 0;
			try
			{
				VSSRegister();
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_WhenforTest", ex.Message);
				VSSRegResult = "Register VSS driver failed: " + ex.Message;
			}
			if (string.IsNullOrEmpty(VSSRegResult))
			{
				startResult = StartProcessInMember("DocAveSPFarm2007FEWBackup.exe", 
					msginfo.JobId, mSecurity, dirName);
				if (startResult == -1)
				{
					mLog.Log(JallaZa.Normal, "PR_WhenforTest",
						"Cannot start process DocAveSPFarm2007FEWBackup.exe, please check permission,maybe user didn't have some of the privileges for impersonation");
					mLog.Log(JallaZa.Verbose, "PR_TestforInfo",
						"Start DocAveSPFarm2007FEWBackup.exe process exception, Inform control Agent RestoreDBCompleted with Error");
					VSSRegResult = "Cannot start process DocAveSPFarm2007FEWBackup.exe, please check permission,maybe user didn't have some of the privileges for impersonation";
				}
                
			}
			if (!string.IsNullOrEmpty(VSSRegResult))
			{
				BackupFEWCompleted bdbc = new BackupFEWCompleted();
				bdbc.BackupNodeXml = msginfo.BackupNodeXml;
				bdbc.ErrorMsg = VSSRegResult;
				bdbc.SessionId = msginfo.SessionId;
				bdbc.TargetHost = msginfo.TargetHost;
				bdbc.TargetPort = msginfo.TargetPort;
				bdbc.ProxyHost = msginfo.ProxyHost;
				bdbc.ProxyPort = msginfo.ProxyPort;
				bdbc.Send(msginfo.JobId);
			}

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00424", msg);
			return 0;
		}


		/// <summary>
		/// Mirrors the FEW backup, saving restoreFEW.xml and reporting failures through
		/// RestoreFEWCompleted.
		/// </summary>
		private int ProcessStartRestoreFEWMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessStartRestoreFEWMessage";
			string metaData = xmlMessage.Attributes["metaData"].Value;
			RestoreFEWJobMessage msginfo = (RestoreFEWJobMessage) Serializer.Deserialize(metaData);

			//Important:If member doesn't create this directory,Control will failed to create it on 64bit OS.
			string dirName= mRequest.env.mRootDir + @"\jobs\" + msginfo.JobId + @"\FEW";
			if (!Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}
			File.WriteAllText( dirName + @"\restoreFEW.xml", 
				xmlMessage.OuterXml, Encoding.UTF8);
			
			string agentinfoXml = msginfo.FEWAgentInfoXml;
			Ralmeno.VCSPFarm.AgentInfo agentInfo = XmlToObjectConverter.ToAgentInfo(agentinfoXml);
			Impersonator mSecurity = null;
			if (agentInfo.UserName != null && agentInfo.UserName != "")
			{
				mSecurity = new Impersonator(agentInfo.UserName, 
					agentInfo.Domain, 
					(new AveCrypto()).Decrypt(agentInfo.Password));
			}
			string VSSRegResult = string.Empty;
			int startResult = 0;
			try
			{
				VSSRegister();
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_WhenforTest", ex.Message);
				VSSRegResult = "Register VSS driver failed: " + ex.Message;
			}
			if (string.IsNullOrEmpty(VSSRegResult))
			{
				startResult = StartProcessInMember("DocAveSPFarm2007FEWRestore.exe", 
					msginfo.JobId, mSecurity, dirName);
				if (startResult == -1)
				{
					mLog.Log(JallaZa.Normal, "PR_WhenforTest", 
						"Cannot start process DocAveSPFarm2007FEWRestore.exe, please check permission,maybe user didn't have some of the privileges for impersonation");
					mLog.Log(JallaZa.Verbose, "PR_TestforInfo", 
						"Start DocAveSPFarm2007FEWRestore.exe process exception, Inform control Agent RestoreDBCompleted with Error");
					VSSRegResult = "Cannot start process DocAveSPFarm2007FEWRestore.exe, please check permission,maybe user didn't have some of the privileges for impersonation";
				}
                
			}
			if (!string.IsNullOrEmpty(VSSRegResult))
			{
				RestoreFEWCompleted rdbc = new RestoreFEWCompleted();
				rdbc.BackupNodeXml = msginfo.BackupNodeXml;
				rdbc.ErrorMsg = VSSRegResult;
				rdbc.SessionId = msginfo.SessionId;
				rdbc.TargetHost = msginfo.TargetHost;
				rdbc.TargetPort = msginfo.TargetPort;
				rdbc.ProxyHost = msginfo.ProxyHost;
				rdbc.ProxyPort = msginfo.ProxyPort;
				rdbc.Send(msginfo.JobId);
			}


			mLog.Log(JallaZa.Verbose, "PR_m2007Member00449", msg);
			return 0;
		}
		#endregion FEW Job Control

		#region SPDRJobControl

		/// <summary>
		/// Only StopMember children are acted on. Any other child of the control message is passed
		/// over without a log entry.
		/// </summary>
		private int ProcessSPDRJobControlMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessSPDRJobControlMessage";
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00457", msg);

			foreach(XmlElement xe in xmlMessage.ChildNodes)
			{
				switch(xe.Name)
				{
					case "StopMember":
						StopMember(xe);
						break;
				}
			}
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00470", msg);
			return 0;
		}

		/// <summary>
		/// Returns the physical root folder of the IIS site with the given numeric id, or an empty
		/// string when no match is found. The configuration file it reads depends on the IIS major
		/// version: 6 reads metabase.xml, above 6 reads applicationHost.config, and below 6 reads
		/// nothing.
		/// </summary>
		private string GetFileDir( int id )
		{
			string strFileDir = string.Empty;

			String winsysDir = Environment.SystemDirectory;
			String exePath = winsysDir + @"\inetsrv\inetinfo.exe";

			// The version is read from inetinfo.exe in the system folder's inetsrv subfolder. If
			// that file does not exist, this call throws to the caller.
			FileVersionInfo inetVersion = FileVersionInfo.GetVersionInfo(exePath);
			XmlDocument doc = new XmlDocument();

			if(inetVersion.ProductMajorPart == 6)// windows 2003
			{
				String metaPath = winsysDir + @"\inetsrv\metabase.xml";
				doc.Load(metaPath);
				XmlNodeList iisWebServer = doc.GetElementsByTagName("IIsWebServer");
				XmlNodeList iisWebVirtualDir = doc.GetElementsByTagName("IIsWebVirtualDir");
				foreach (XmlNode node in iisWebServer)
				{
					string location = node.Attributes["Location"].Value;
					// This is a substring test on the site Location text, and it skips a match at
					// the very first character. The outer loop stops at the first site whose /Root
					// virtual directory yields a Path.
					if (location.IndexOf(id.ToString()) > 0)
					{
						location += @"/Root";
						foreach (XmlNode node3 in iisWebVirtualDir)
						{
							string location2 = node3.Attributes["Location"].Value;
							if (location2.Equals(location))
							{
								strFileDir = node3.Attributes["Path"].Value;
								break;
							}
						}
					}
					if (!string.IsNullOrEmpty(strFileDir)) break;
				}
			}
			else if(inetVersion.ProductMajorPart > 6) //windows 2008
			{
				String configPath = winsysDir + @"\inetsrv\config\applicationHost.config";
				doc.Load(configPath);
				// Walks the sites, then the root application (path "/"), then its root virtual
				// directory (path "/"). The breaks at each level stop the search as soon as
				// physicalPath is found.
				foreach(XmlNode xnSite in doc.SelectNodes(@"/configuration/system.applicationHost/sites/site"))
				{
					// The site id attribute is compared as exact text. For example, id 2 matches
					// only id="2", not id="12".
					if(xnSite.Attributes["id"].Value.Equals(id.ToString()))
					{
						foreach(XmlNode xnApplication in xnSite.ChildNodes)
						{
							if (xnApplication.Attributes["path"].Value == "/")
							{
								foreach(XmlNode xnVirtualDirectory in xnApplication.ChildNodes)
								{
									if (xnVirtualDirectory.Attributes["path"].Value == "/")
									{
										strFileDir = xnVirtualDirectory.Attributes["physicalPath"].Value;
										break;
									}
								}
							}
							if (!string.IsNullOrEmpty(strFileDir)) break;
						}
					}
					if (!string.IsNullOrEmpty(strFileDir)) break;
				}
			}
			
			return strFileDir;
		}

		/// <summary>
		/// Reads a site's web.config and sends its text back to the control side in an FBAMessage.
		/// The site is found by the fbaId attribute through the IIS directory provider. Any failure
		/// is logged and returns -1 without sending a message.
		/// </summary>
		private int ProcessGetFBAConfigInfo(XmlElement xmlMessage)
		{
			try
			{
				FBAMessage fbamsg = new FBAMessage();
				fbamsg.hasWebConfigFile = false;
				Guid sessionId = new Guid(xmlMessage.Attributes["sessionId"].Value);
				string host = xmlMessage.Attributes["controlHost"].Value;
				int port = int.Parse(xmlMessage.Attributes["controlPort"].Value);
				// The session and target are set by property name through Invoker. The proxy host
				// and port are set to the same values as the target.
				Invoker.SetRawProperty(fbamsg, "SessionId", sessionId);
				Invoker.SetRawProperty(fbamsg, "TargetHost", host);
				Invoker.SetRawProperty(fbamsg, "TargetPort", port);
				Invoker.SetRawProperty(fbamsg, "ProxyHost", host);
				Invoker.SetRawProperty(fbamsg, "ProxyPort", port);

				int iid = int.Parse(xmlMessage.Attributes["fbaId"].Value);
				string filePath = string.Empty;
				DirectoryEntry de = new DirectoryEntry("IIS://localhost/W3SVC/" + iid + "/root");
				filePath = de.Properties["path"].Value.ToString();

				string configFilePath = filePath + @"\web.config";
				string xmlFilePath = env.mRootDir + @"\data\SP2007\Farm\webconfig_" + iid + ".xml";
				// When the site root has no web.config, the message is still sent, with
				// hasWebConfigFile false and no file text.
				if (File.Exists(configFilePath))
				{
					fbamsg.hasWebConfigFile = true;
					fbamsg.webConfigFilePath = configFilePath;
					File.Copy(configFilePath, xmlFilePath, true);
				}

				XmlDocument doc = new XmlDocument();
				if (fbamsg.hasWebConfigFile)
				{
					// Loading through XmlDocument means a web.config that is not well-formed XML
					// throws, and then no message is sent even though the copy already succeeded.
					doc.Load(configFilePath);
					fbamsg.webConfigFileString = doc.OuterXml;
				}

				//Here we can not use fbamsg.JobId.
				fbamsg.Send(xmlMessage.Attributes["jobId"].Value);
				return 0;
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_07Member00620", ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Writes the inner XML of the request element over a site's web.config and confirms with
		/// an FBAMessage. The path must first pass IsSiteWebConfigPath. On any exception, including
		/// a rejected path, it logs and returns -1 without sending a message.
		/// </summary>
		private int ProcessSaveFBAConfigFile(XmlElement xmlMessage)
		{
			try
			{
				FBAMessage fbamsg = new FBAMessage();
				fbamsg.saveWebConfigSuccess = false;
				Guid sessionId = new Guid(xmlMessage.Attributes["sessionId"].Value);
				string host = xmlMessage.Attributes["controlHost"].Value;
				int port = int.Parse(xmlMessage.Attributes["controlPort"].Value);
				Invoker.SetRawProperty(fbamsg, "SessionId", sessionId);
				Invoker.SetRawProperty(fbamsg, "TargetHost", host);
				Invoker.SetRawProperty(fbamsg, "TargetPort", port);
				Invoker.SetRawProperty(fbamsg, "ProxyHost", host);
				Invoker.SetRawProperty(fbamsg, "ProxyPort", port);

				string filePath = xmlMessage.Attributes["filePath"].Value;
				if (!IsSiteWebConfigPath(filePath))
				{
					throw new InvalidOperationException("The file is not the web.config of a web site on this server: " + filePath);
				}
                // InnerXml is the serialized content of the request element's children, not the
                // element itself, so the request must carry the full configuration document as its
                // children.
                string content = xmlMessage.InnerXml;
                // No encoding is given, so the text is written with File.WriteAllText's default
                // UTF-8 encoding without a byte order mark.
                File.WriteAllText(filePath, content);
				fbamsg.saveWebConfigSuccess = true;

				mLog.Log(JallaZa.Verbose2, "PR_07Member00621", "Successfully saved FBA web.config file.");
				fbamsg.Send(xmlMessage.Attributes["jobId"].Value);
				return 0;
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Normal, "PR_07Member00622", ex.ToString());
				return -1;
			}
		}

        /// <summary>
        /// Returns true only when the path, once made absolute, equals the web.config in the root
        /// folder of some IIS web site on this machine. The comparison ignores case.
        /// </summary>
        private static bool IsSiteWebConfigPath(string filePath)
        {
            // Normalizing first means relative paths and .. segments are compared in canonical
            // form. For example, C:\inetpub\wwwroot\sub\..\web.config becomes
            // C:\inetpub\wwwroot\web.config and matches a site whose root path is
            // C:\inetpub\wwwroot.
            string fullPath = Path.GetFullPath(filePath);
            using (DirectoryEntry w3svc = new DirectoryEntry("IIS://localhost/W3SVC"))
            {
                foreach (DirectoryEntry site in w3svc.Children)
                {
                    // Only entries whose schema class is IIsWebServer are treated as sites. Other
                    // children of W3SVC are skipped.
                    if (site.SchemaClassName != "IIsWebServer")
                    {
                        continue;
                    }
                    // A site whose root entry cannot be read is skipped, so one broken site does
                    // not stop the search through the others.
                    try
                    {
                        using (DirectoryEntry root = new DirectoryEntry("IIS://localhost/W3SVC/" + site.Name + "/root"))
                        {
                            object rootPath = root.Properties["path"].Value;
                            if (rootPath != null && string.Equals(fullPath,
                                Path.GetFullPath(rootPath.ToString() + @"\web.config"),
                                StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks a running job to stop by creating an empty JobControlStop.cmd file in that job's
        /// working folder. For example, jobId 42 with memberType D creates
        /// jobs\42\DB\JobControlStop.cmd, while an unrecognized type places the file directly in
        /// jobs\42.
        /// </summary>
        private int StopMember(XmlElement xml)
        {
            // A new ServiceEnvironment is initialized here instead of using the static env. Both
            // resolve the root folder through initialize.
            ServiceEnvironment env = new ServiceEnvironment();
            env.initialize();
            string dirname = env.mRootDir + @"\jobs\" + xml.Attributes["jobId"].Value;
            string type = xml.Attributes["memberType"].Value;
            
            string controlFilePath = dirname;
            if ( type == "D" )
            {
                controlFilePath += @"\DB";
            }
            if (type == "I")
            {
                controlFilePath += @"\Index";
            }
            if (type == "F")
            {
                controlFilePath += @"\FEW";
            }
            
            if (type == "V")
            {
                controlFilePath += @"\VSS";
            }
            
            // File.Create throws if the folder does not exist, which happens when no job of that
            // type was started under this job id.
            FileStream stream = File.Create(controlFilePath + @"\JobControlStop.cmd");
            // Closing the stream at once releases the handle, leaving an empty file whose presence
            // alone is the signal.
            stream.Close();
            
            return 0;
        }

		#endregion

		#region Method
		/// <summary>
		/// Forwards a serialized message to the host and port named inside it. It sends the
		/// original metaData text, not a re-serialized object, preceded by a four-byte length
		/// header. It returns -1 when connecting or writing fails.
		/// </summary>
		private int ProcessXmlObjectMessage(XmlElement xmlMessage)
		{
            string metaData = xmlMessage.GetAttribute("metaData");
            RemoteMessage msginfo = (RemoteMessage)Serializer.Deserialize(metaData);
			
			string host = msginfo.TargetHost;
			int port = msginfo.TargetPort;

            TcpClient client = null;
			NetworkStream netStream = null;
			try
			{
				client = new TcpClient(host,port);
				
				netStream = client.GetStream();
				
				// The length is counted in UTF-8 bytes, not characters. For example, the text "é"
				// is one character but two bytes, so the header carries 2 and two data bytes
				// follow.
				byte[] data = Encoding.UTF8.GetBytes(metaData);
				byte[] dataLenghBig = new byte[4];
				AveConverter.ToBigBytes(data.Length, dataLenghBig, 0);
				//write data length
				netStream.Write(dataLenghBig, 0, dataLenghBig.Length);
				//write real data
				netStream.Write(data, 0, data.Length);
				netStream.Flush();
			}
			catch (Exception ex)
			{
                mLog.Log(JallaZa.Normal, "PR_m2007Member00515", metaData, ex.Message,
					ex.StackTrace);
				return -1;
			}
			finally
			{
				try
				{
					if (netStream != null)
					{
						netStream.Close( );
					}
					if (client != null)
					{
						client.Close( );
					}
				}
				catch { }
			}
			return 0;
		}

		/// <summary>
		/// indicate we're alive
		/// </summary>
		private int ProcessIsRunningMessage(XmlElement xmlMessage)
		{
			string msg = "ProcessIsRunningMessage";
			mLog.Log(JallaZa.Verbose, "PR_m2007Member00533", msg);
			
			// The reply goes through mRequest, which ProcessMessage sets before dispatching, so
			// this handler depends on being reached through ProcessMessage.
			mRequest.SendResponseMessage(@"<Confirmation message=""I am running""></Confirmation>");

			mLog.Log(JallaZa.Verbose, "PR_m2007Member00536", msg);
			return 0;
		}


		/// <summary>
		/// Start member process
		/// </summary>
		/// <param name="exeName"></param>
		/// <param name="args"></param>
		/// <param name="mSecurity"></param>
		/// <param name="workingDir"></param>
		/// <returns></returns>
		private int StartProcessInMember(string exeName, string args, Impersonator mSecurity, string workingDir )
		{
			// Resolves the executable under the static env's bin folder and launches it with the
			// given arguments and working folder. When an Impersonator is given, it first grants
			// that account access to the Windows Temp folder and the agent root, then passes the
			// account's credentials. It also adds the proxy launcher path when env.m_useProxy is
			// set. It returns 0 if the launch did not throw and -1 otherwise.
			mLog.Log( JallaZa.Verbose, "PR_WhenforTest", "PR_StartProcess In Member");
			string DomainName = String.Empty;
			string UserName = String.Empty;
			string Password = String.Empty;
			string ProxyPath = String.Empty;
			
			string rootDir = env.mRootDir;

			string exePath = rootDir + @"\bin\" + exeName;

			// With a null Impersonator, the domain, user, password and proxy strings all stay
			// empty and no permissions are changed.
			if (mSecurity != null)
			{
				//add the access of Temp directory
				string userAccount = mSecurity.domain + "\\" + mSecurity.username;
				string host = Environment.GetEnvironmentVariable("windir") + "\\Temp";
				AclManagement.AssignPermission(userAccount, host);

				AclManagement.AssignPermission(userAccount, rootDir);

				// Both branches pass the same credentials. The only difference is that the proxy
				// branch also sets ProxyPath, which StartProcess receives alongside them.
				if (env.m_useProxy)
				{
					ProxyPath = rootDir + @"\bin\RalmenoProcProxy.exe";
					DomainName = mSecurity.domain;
					UserName = mSecurity.username;
					Password = mSecurity.password;

					mLog.Log(JallaZa.Verbose, "PR_m2007Member00576", mSecurity.username);
					mLog.Log(JallaZa.Verbose, "PR_StartProcessMode", "StartWithProxy");
				}
				else
				{
					DomainName = mSecurity.domain;
					UserName = mSecurity.username;
					Password = mSecurity.password;
					mLog.Log(JallaZa.Verbose, "PR_StartProcessMode", "StartWithWin32");
				}            
			}
			try
			{
				StartProcess mStartProcess = new StartProcess(DomainName, UserName, Password, ProxyPath, workingDir);
				mStartProcess.Start(exePath, args);
				mLog.Log(JallaZa.Verbose, "PR_m2007Member00583", exePath, args);
				return 0;
			}
			catch ( Exception ex )
			{
				mLog.Log(JallaZa.Fatal, "PR_m2007Member00588", exePath, args, ex.Message, ex.StackTrace);
				return -1;
			}
        }

        /// <summary>
        /// VDI dll register
        /// </summary>
        private void VDIRegister()
        {
            // Registration is attempted when either the x86 or the x64 driver file is present. The
            // registrar is given only the base name. A failed registration is logged rather than
            // thrown, which is why callers catch only exceptions.
            if (File.Exists(env.mRootDir + @"\bin\VDIDriver_x86.dll") || 
                File.Exists(env.mRootDir + @"\bin\VDIDriver_x64.dll"))
            {
                DllRegister register = new DllRegister( "VDIDriver" );
                if( register.RegisterDll() )
                {
                    mLog.Log( JallaZa.Verbose, "PR_m2007Member00607",
                        string.Format( "register {0} successfully", register.GetDllName() ) );
                }
                else
                {
                    mLog.Log( JallaZa.Normal, "PR_m2007Member00611",
                        string.Format( "register {0} failed, error code: {1}",
                        register.GetDllName(), register.GetErrorCode().ToString() ) );
                }
            }
            else
            {
                // When neither driver file exists, a Fatal entry is logged and the method returns
                // without throwing, so callers go on to launch their helper.
                mLog.Log( JallaZa.Fatal, "PR_m2007Member00616", 
                    "" );
            }
        }

        /// <summary>
        /// VSS dll register
        /// </summary>
        private void VSSRegister()
        {
            // Follows the same steps as VDIRegister, but logs a failed registration at Fatal level
            // and names both expected file paths when the files are missing.
            if( File.Exists( env.mRootDir + @"\bin\VSSDriver_x86.dll" ) ||
                File.Exists( env.mRootDir + @"\bin\VSSDriver_x64.dll" ) )
            {
                DllRegister register = new DllRegister("VSSDriver");
                if (register.RegisterDll())
                {
                    mLog.Log(JallaZa.Verbose, "PR_07Member00835",
                        string.Format("register {0} successfully", register.GetDllName()));
                }
                else
                {
                    mLog.Log(JallaZa.Fatal, "PR_07Member00838",
                        string.Format("register {0} failed, error code: {1}",
                        register.GetDllName(), register.GetErrorCode().ToString()));
                }
            }
            else
            {
                mLog.Log(JallaZa.Fatal, "PR_07Member00852",
                    string.Format("register VSSDriver failed, can not find file {0} and {1}",
                        env.mRootDir + @"\bin\VSSDriver_x86.dll", 
                        env.mRootDir + @"\bin\VSSDriver_x64.dll"));
            }
        }

        /// <summary>
        /// Treats the machine as having SharePoint installed when the SharePoint assembly can be
        /// loaded by partial name. LoadWithPartialName returns null when no match is found, and any
        /// exception is logged and counts as not installed.
        /// </summary>
        private bool IsMOSSInstallation()
        {
            Assembly asm = null;
            try
            {
                asm = Assembly.LoadWithPartialName("Microsoft.SharePoint");
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Normal, "PR_WhenforTest", ex.ToString());
            }

            return (asm != null);
        }
        #endregion Method

        #endregion

        /// <summary>
        /// An instance logger tied to the declaring type, which is found through reflection when
        /// the field is initialized.
        /// </summary>
        EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set at the start of every ProcessMessage call. The handlers read it for the root folder
        /// and for replies.
        /// </summary>
        protected RequestProcess mRequest;
        /// <summary>
        /// Shared by all instances and initialized once in the static constructor. It supplies the
        /// root folder for executables, driver files and FBA copies.
        /// </summary>
        static ServiceEnvironment env = new ServiceEnvironment();

        /// <summary>
        /// Reply slot for the native browse. It is null until ProcessNativeResponse stores a
        /// message, and the polling loop watches it.
        /// </summary>
        AveMessage NativeResponseMessage;
        /// <summary>
        /// Reply slot for both FEW browse handlers. It is filled by ReceiveBrowserResponseMessage
        /// and polled until it is non-null or five minutes pass.
        /// </summary>
        AveMessage mBrowserResponseMessage;
    }
}
