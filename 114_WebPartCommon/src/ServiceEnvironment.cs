/*
 * Loads an agent's runtime settings into public fields. initialize first finds the install root
 * from the service's registry ImagePath, then reads data\VCEnv.cfg and data\version.txt under that
 * root. The root element's attributes give the agent's own name, address, port and options, and
 * its first child element gives the controller host and port. Most attributes are optional and
 * fall back to the constructor defaults, but a missing agentType, controller port or controller
 * host aborts loading with a wrapped exception. GetWebSitePhysicalPath is a separate registry
 * lookup that shares no state with the rest.
 */
using	System;
using	System.Text;
using	System.Xml;
using	System.Diagnostics;
using	System.Net;
using	System.IO;
using	Microsoft.Win32;

namespace	WebPartCommon
{
	public	class	ServiceEnvironment
	{
		public	string	mServerName;
		public	int	mPort;
		public	string	mHAServerName;
		public	int	mHAPort;
		public	int	mTimeOut;
		public	EventLog	mLog;
		public	string	mRootDir;
		public	string	mRootTempDir;
		public	string	mMyName;
		public	string	mMyFullName;
		public	int	mMyPort;
		public	long	mSupportAgents;
		public	int	mlogLevel;
		public	string	mproperty;
		public	bool	mIsIPv6;
		public	string	mTempDirLocation;
		public	string	_mdefault;
		public	string	m_ServerNameInFarm;
		public	bool	m_SPVersionVerify;
		public	bool	m_useProxy;
		public	string	mProductEvent;
		public	string	mAgentVersion;
		private	int	mTransmissionFlag;
		int	socketMode;
		int	sslMode;
		string	certificatePath;
		string	serverCertificateName;
		/// <summary>
		/// These defaults stay in place for any field whose optional attribute is missing or
		/// unparsable; for example mTimeOut stays 60 and m_SPVersionVerify stays true.
		/// </summary>
		public	ServiceEnvironment()
		{
			mServerName	=	null;
			mPort			=	0;
			mHAServerName	=	null;
			mHAPort		=	0;
			mTimeOut		=	60;
			mLog			=	null;
			mRootDir		=	null;
			mMyName		=	null;
			mMyFullName	=	null;
			mMyPort		=	0;
			mSupportAgents	=	0;
			mlogLevel		=	0;
			mproperty		=	null;
			mIsIPv6		=	false;
			mTempDirLocation	=	string.Empty;;
			_mdefault		=	null;
			m_ServerNameInFarm="";
			m_SPVersionVerify	=true;
			m_useProxy	=false;
			mProductEvent	=null;
			mAgentVersion	=null;
			mTransmissionFlag	=0;
			socketMode	=	0;
			sslMode		=	0;
			certificatePath=string.Empty;
			serverCertificateName=string.Empty;
		}
		public	int	TransmissionFlag
		{
			get	{ return	mTransmissionFlag; }
			set	{ mTransmissionFlag =	value; }
		}
		public	int	SocketMode
		{
			get	{ return	socketMode; }
		}
		public	int	SSLMode
		{
			get	{ return	sslMode; }
		}
		public	string	CertificatePath
		{
			get	{ return	certificatePath; }
		}
		public	string	ServerCertificateName
		{
			get	{ return	serverCertificateName; }
		}
		////////////////////////////////////////////////////////////
		//	Function	: void initialize()
		//	Description	: initialize the environment
		public	void	initialize()
		{
			// Must run first, because LoadEnvironment builds every file path from mRootDir.
			GetRootDirectory();
			LoadEnvironment();
		}
		////////////////////////////////////////////////////////////
		//	Function	: void LoadEnvironment()
		//	Description	: load the environment configurations,VCEnv.cfg
		private	void	LoadEnvironment()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(mRootDir + "\\data\\VCEnv.cfg");
				// The document's first child node is taken as the element holding the agent
				// attributes.
				XmlElement RootElement = (XmlElement)doc.FirstChild;
				{
					try
					{
						// Each optional attribute sits in its own try, so a missing attribute (a
						// null lookup) leaves only that one field at its default.
						mMyPort = Int32.Parse(RootElement.Attributes["port"].Value);
					}
					catch
					{
					}
				}
				{
					try
					{
						if (RootElement.Attributes["isIPv6"] != null)
						{
							mIsIPv6 =	Boolean.Parse(RootElement.Attributes["isIPv6"].Value);
						}
					}
					catch
					{
					}
				}
				{
					try
					{
						mMyName = RootElement.Attributes["agentName"].Value;
					}
					catch
					{
					}
				}
				// An empty or absent agentName falls back to the local host name, which the DNS
				// lookup below then resolves.
				if (mMyName == null || mMyName.Length <= 0)
				{
					mMyName = Dns.GetHostName();
				}
				try
				{
					mMyFullName = RootElement.Attributes["agentAddress"].Value;
				}
				catch
				{
				}
				if (mMyFullName == null || mMyFullName.Length <= 0)
				{
					IPHostEntry haEtr = Dns.GetHostEntry(mMyName);
					mMyFullName = haEtr.HostName;
				}
				// Unguarded: a missing agentType, controller port or controller host throws to the
				// outer catch and fails the whole load.
				mSupportAgents = Int64.Parse(RootElement.Attributes["agentType"].Value);
				// The controller settings come from the root's first child element.
				XmlElement CtrlElem = (XmlElement)RootElement.FirstChild;
				{
					mPort = Int32.Parse(CtrlElem.Attributes["port"].Value);
				}
				{
					mServerName = CtrlElem.Attributes["host"].Value;
				}
				{
					try
					{
						// GetAttribute returns an empty string when the attribute is absent, so
						// without HA settings mHAServerName becomes empty and parsing the empty
						// HAPort throws, leaving mHAPort at 0.
						mHAServerName = CtrlElem.GetAttribute("HAHost");
						mHAPort = Int32.Parse(CtrlElem.GetAttribute("HAPort"));
					}
					catch
					{
					}
				}
				{
					try
					{
						mTimeOut = Int32.Parse(RootElement.Attributes["TimeOut"].Value);
					}
					catch
					{
					}
				}
				{
					try
					{
						mlogLevel = Int32.Parse(RootElement.Attributes["logLevel"].Value);
					}
					catch
					{
					}
				}
				{
					try
					{
						mTransmissionFlag = Int32.Parse(RootElement.Attributes["transmission"].Value);
					}
					catch
					{
						mTransmissionFlag = 0;
					}
				}
				{
					try
					{
						mproperty = RootElement.Attributes["property"].Value;
					}
					catch
					{
					}
				}
				{
					try
					{
						_mdefault = RootElement.Attributes["default"].Value;
					}
					catch
					{
					}
				}
				{
					try
					{
						m_ServerNameInFarm = RootElement.Attributes["serverNameInFarm"].Value;
					
					}
					catch	
					{
					}
				}
				{
					try
					{
						m_SPVersionVerify = Boolean.Parse(RootElement.Attributes["spVersionVerify"].Value);
					}
					catch
					{
					}
				}
				try
				{
					{
						try
						{
							m_useProxy = Boolean.Parse(RootElement.Attributes["useProxy"].Value);
						}
						catch
						{
						}
					}
				}
				catch (Exception ex)
				{
				}
				//add for the socket
				try
				{
					// The four socket settings share one try: if sslMode is missing, socketMode
					// keeps its parsed value while the later fields keep their defaults.
					socketMode = Int32.Parse(RootElement.Attributes["socketMode"].Value);
					sslMode = Int32.Parse(RootElement.Attributes["sslMode"].Value);
					certificatePath = RootElement.Attributes["certificatePath"].Value;
					// A path without a drive separator is treated as relative to the data folder,
					// so cert.pfx becomes the root directory plus \data\cert.pfx.
					if (!certificatePath.Contains(":\\"))
					{
						certificatePath = mRootDir + "\\data\\" + certificatePath;
					}
					serverCertificateName = "ralmeno";
				
				}
				catch { }
				try
				{
					// Takes the raw agentAddress attribute, without the DNS fallback that
					// mMyFullName gets.
					mTempDirLocation = RootElement.Attributes["agentAddress"].Value;
				}
				catch { }
				try
				{
					string file = mRootDir + "\\data\\version.txt";
					if (File.Exists(file))
					{
						StreamReader reader = null;
						try
						{
							reader = new StreamReader(@file, Encoding.UTF8);
							// The version file's first line is the agent version and its second
							// line the event source name; a missing second line, a missing file or
							// a read error uses the fixed default name.
							mAgentVersion = reader.ReadLine();
							mProductEvent = reader.ReadLine();
							if (mProductEvent == null)
								mProductEvent = "Ralmeno";
						}
						catch
						{
							mProductEvent = "Ralmeno";
						}
						finally
						{
							if (reader != null) reader.Close();
						}
					}
					else
						mProductEvent = "Ralmeno";
				}
				catch
				{
					// Used only if the outer version-file block itself throws.
					mProductEvent = "Application";
				}
			}
			catch (Exception ex)
			{
				// Wraps any failure not handled above, keeping only the inner message.
				throw new Exception("Cannot load the env configuration file. Error:" + ex.Message);
			}
		}
		////////////////////////////////////////////////////////////
		//	Function	: void GetRootDirectory()
		//	Description	: get the Root Directory inl local machine
		//	Input		: no
		//	Output		: no
		private	void	GetRootDirectory()
		{
			try
			{
				RegistryKey regVC = null;
				// Opens the service's key read-only and falls back to the older service name; if
				// neither key exists, reading ImagePath throws and the exception propagates to
				// initialize.
				regVC = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - DocAve CE Client Service", false);
				if (null == regVC)
				{
					// for support the old agent
					regVC = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", false);
				}
				string path = (string)regVC.GetValue("ImagePath");
				// Drops the last two components of the executable path. For example, an ImagePath
				// of "C:\A\bin\s.exe" with its quotes has its last backslash at 9; searching back
				// from 8 finds 5, which gives "C:\A, and the leading quote is then removed to
				// leave C:\A.
				int pathIndex = path.LastIndexOf('\\');
				if (pathIndex > 0)
				{
					pathIndex -= 1;
					pathIndex = path.LastIndexOf('\\', pathIndex, pathIndex);
				}
				if (pathIndex > 0)
				{
					mRootDir = path.Substring(0, pathIndex);
				}
				if (mRootDir.StartsWith("\""))
				{
					mRootDir = mRootDir.Substring(1);
				}
				mRootTempDir = mRootDir + "\\temp";
			}
			catch (Exception e)
			{
				throw (e);
			}
		}
		/// <summary>
		/// Reads the Location value of the Web Server Extensions 12.0 key; a missing key or value
		/// surfaces as a generic not-found exception.
		/// </summary>
		public string GetWebSitePhysicalPath()
		{
			RegistryKey regVC = null;
			try
			{
				regVC = Registry.LocalMachine;
				RegistryKey reg = regVC.OpenSubKey(@"Software\Microsoft\Shared Tools\Web Server Extensions\12.0");
				string path = reg.GetValue("Location").ToString();
				return path;
			}
			catch
			{
				throw new Exception("Not Find SharePoint setup path");
			}
			finally
			{
				if (regVC != null)
					regVC.Close();
			}
		}
	}
	
}
