/// <summary>
/// Picks one of three native libraries by processor architecture and forwards a single call to it,
/// and defines the settings and report state of a SharePoint 2007 backup agent. It also reads a
/// tab-indented content-tree text file into ContentItem records through ContentReader.
/// ContentReader enumerates itself: MoveNext pulls a line with ReadNextLine, turns it into the
/// shared current item with ParseLine, and skips lines that fail to parse. After each level-3 web
/// entry it returns an extra level-4 "{System Folder}" item before reading on. The constructor also
/// tags the logger with the job id from BackupConfig.GetConfig().
/// </summary>
public class EmRuntime__
{
	/// <summary>
	/// The struct is passed by ref so Win32 fills it in place; only its first field is read
	/// afterwards.
	/// </summary>
	[global::System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetSystemInfo")]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern void GetSystemInfo(ref EmRuntime__.SYSTEM_INFO cpuinfo);

	/// <summary>
	/// All three imports bind the same entry point in different DLLs. A DllImport library is loaded
	/// only when its import is first called, so the libraries for the other architectures never
	/// have to be loadable.
	/// </summary>
	[global::System.Runtime.InteropServices.DllImport("EmRuntime_X86.dll", EntryPoint = "__emruntime_gxxx")]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X86();

	[global::System.Runtime.InteropServices.DllImport("EmRuntime_X64.dll", EntryPoint = "__emruntime_gxxx")]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_X64();

	[global::System.Runtime.InteropServices.DllImport("EmRuntime_IA64.dll", EntryPoint = "__emruntime_gxxx")]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static extern int __emruntime_gxxx_IA64();

	/// <summary>
	/// Runs once, before the first static member use. If GetSystemInfo throws for any reason, flag
	/// stays 0, which routes calls to the X86 library.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static EmRuntime__()
	{
		EmRuntime__.flag = 0U;
		try
		{
			EmRuntime__.SYSTEM_INFO syste_info = default(EmRuntime__.SYSTEM_INFO);
			EmRuntime__.GetSystemInfo(ref syste_info);
			// Win32 puts the processor architecture in the low word of this field, but the whole
			// 32-bit value is stored and compared below.
			EmRuntime__.flag = syste_info.dwOemId;
		}
		catch
		{
			EmRuntime__.flag = 0U;
		}
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int __emruntime_gxxx()
	{
		// Mapping traced from the branches: 0 calls the X86 library, 6 calls IA64 and 9 calls X64.
		if (EmRuntime__.flag == 0U)
		{
			return EmRuntime__.__emruntime_gxxx_X86();
		}
		if (EmRuntime__.flag == 6U)
		{
			return EmRuntime__.__emruntime_gxxx_IA64();
		}
		if (EmRuntime__.flag == 9U)
		{
			return EmRuntime__.__emruntime_gxxx_X64();
		}
		// Any other flag value returns 0 without calling native code.
		return 0;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public EmRuntime__()
	{
	}

	/// <summary>
	/// Written only by the static constructor and read by __emruntime_gxxx.
	/// </summary>
	private static uint flag;

	/// <summary>
	/// Sequential layout mirrors Win32 SYSTEM_INFO. Field order and sizes must not change, because
	/// the native call writes by offset. The UIntPtr fields make the struct larger in a 64-bit
	/// process.
	/// </summary>
	private struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public global::System.UIntPtr lpMinimumApplicationAddress;
		public global::System.UIntPtr lpMaximumApplicationAddress;
		public global::System.UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public ushort dwProcessorLevel;
		public ushort dwProcessorRevision;
	}
}
namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// Holds one backup job's settings: server and agent endpoints, plan and job identity, working
	/// paths, folder/document include and exclude lists, and run switches. The public properties
	/// have getters only, so callers cannot change these values through them.
	/// </summary>
	[global::Ralmeno.Common.AveVersionAttribute("$Revision: 103707 $")]
	public class BackupConfig
	{
		/// <summary>
		/// Holds regular-expression metacharacters: dot, dollar, caret, opening brace and bracket,
		/// both parentheses, pipe, plus and backslash.
		/// </summary>
		private const string SpecialChars = ".$^{[(|)+\\";

		private static global::Ralmeno.Common.EvtaBex mLog;
		/// <summary>
		/// Static, so one BackupConfig reference is shared by all code in the process.
		/// </summary>
		private static global::Ralmeno.AgentSP2007.BackupConfig mConfig;

		private string mPlanName;
		private string mJobId;
		private long mServerFlag;
		private string mJobDir;
		private string mPlanDir;
		private string mContentXmlPath;
		private string mContentWrkPath;
		private string mAgentHost;
		private int mAgentPort;
		private string mRootDir;
		private string mServerHost;
		private int mServerPort;
		private int mPlanLevel;
		private bool mWorkflow;
		private bool mIsTestRun;
		/// <summary>
		/// Filters are kept as four separate lists, split by folder versus document and by exclude
		/// versus include.
		/// </summary>
		private global::System.Collections.Generic.List<string> mFolderExcludeFilter;
		private global::System.Collections.Generic.List<string> mDocumentExcludeFilter;
		private global::System.Collections.Generic.List<string> mFolderIncludeFilter;
		private global::System.Collections.Generic.List<string> mDocumentIncludeFilter;
		private bool mFilterCaseSensitive;
		private bool mRunWithElevatedPrivileges;
		private bool mPerfTimerEnabled;
		private bool mSingleInstance;
		private bool mNeedDelete;
		private bool mDeleteSite;

		public string ServerHost { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public int ServerPort { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string AgentHost { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public int AgentPort { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public int AgentType { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public long ServerFlag { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string PlanDir { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string JobDir { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string PlanName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string JobId { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string ContentXmlPath { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string ContentWrkPath { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public string RootDir { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public int PlanLevel { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool Workflow { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool RunWithElevatedPrivileges { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool PerfTimerEnabled { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool IsTestRun { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool SingleInstance { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool NeedDelete { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

		public bool DeleteSite { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
	}
	/// <summary>
	/// Holds a backup run's tallies: successes and failures per site, web, list, item and folder,
	/// plus total data size and progress counters. It also keeps the XML documents and writer that
	/// report output is built from.
	/// </summary>
	[global::Ralmeno.Common.AveVersionAttribute("$Revision: 103707 $")]
	public class BackupReport
	{
		/// <summary>
		/// The temporary report file and the final report file use different fixed names.
		/// </summary>
		private const string TEMP_REPORT_FILE_NAME = "tempReport.txt";
		private const string REPORT_FILE_NAME = "Report.txt";
		private static global::Ralmeno.Common.EvtaBex mLog;
		private global::Ralmeno.AgentSP2007.BackupConfig mConfig;

		private int mTotal;
		private int mCurrent;
		/// <summary>
		/// Static, so one BackupReport reference is shared across the process.
		/// </summary>
		private static global::Ralmeno.AgentSP2007.BackupReport mReport;

		private object progressLock;
		private int okSite;
		private int badSite;
		private int okWeb;
		private int badWeb;
		private int okList;
		private int badList;
		private int okItem;
		private int badItem;
		private long dataSize;
		private int okFolder;
		private int badFolder;
		private global::System.Xml.XmlDocument mReportTempDoc;
		/// <summary>
		/// Both summary flags start true for every new instance.
		/// </summary>
		private bool isFirstSummary = true;
		private bool isNoSummary = true;
		private global::System.Xml.XmlDocument failedXmlDoc;
		private int lastProgress;
		private global::System.IO.StreamWriter mReportWriter;
		private global::System.Xml.XmlDocument mReportDoc;
		private global::System.Xml.XmlDocument mReportItemDoc;
		private global::System.Xml.XmlDocument mReportErrorDoc;
		private global::System.Xml.XmlDocument mReportItemErrorDoc;

		public bool HasBadParts { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
	}
	/// <summary>
	/// Reads a content-tree file line by line and acts as its own enumerable and enumerator. Every
	/// GetEnumerator call returns the same object, so two loops over one reader share one position.
	/// The same ContentItem instance is reused and overwritten across calls. A caller that keeps
	/// the previous item will see its fields change after the next MoveNext.
	/// </summary>
	[global::Ralmeno.Common.AveVersionAttribute("$Revision: 103707 $")]
	public class ContentReader : global::System.Collections.Generic.IEnumerable<global::Ralmeno.AgentSP2007.ContentItem>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IEnumerator<global::Ralmeno.AgentSP2007.ContentItem>, global::System.Collections.IEnumerator, global::System.IDisposable
	{
		/// <summary>
		/// May be null after Dispose; ReadNextLine then reopens the file and uses mLinesRead to
		/// resume at the same line.
		/// </summary>
		private global::System.IO.StreamReader mReader;
		private string mPath;
		private int mLinesRead;
		private global::Ralmeno.AgentSP2007.ContentItem current;
		private bool lastIsWeb;
		private bool lastIsWebRootFolder;
		/// <summary>
		/// Filled by GenerateWebRootFolderSubs in depth-first order, parents before children.
		/// </summary>
		private global::System.Collections.Generic.Queue<global::Ralmeno.AgentSP2007.ContentItem> mWebRootFolderSubs;
		public global::Ralmeno.AgentSP2007.AveSPWeb mAveSPWeb;

		/// <summary>
		/// Reset opens the file at once, so an unreadable path fails here rather than at the first
		/// MoveNext.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ContentReader(string path)
		{
			this.mPath = path;
			this.Reset();
			global::Ralmeno.AgentSP2007.ContentReader.mLog.SetCurrentJobid(global::Ralmeno.AgentSP2007.BackupConfig.GetConfig().JobId);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		global::System.Collections.Generic.IEnumerator<global::Ralmeno.AgentSP2007.ContentItem> global::System.Collections.Generic.IEnumerable<global::Ralmeno.AgentSP2007.ContentItem>.GetEnumerator()
		{
			return this;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::System.Collections.IEnumerator GetEnumerator()
		{
			return this;
		}

		global::Ralmeno.AgentSP2007.ContentItem global::System.Collections.Generic.IEnumerator<global::Ralmeno.AgentSP2007.ContentItem>.Current
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.current;
			}
		}

		/// <summary>
		/// Can be called repeatedly. It leaves mLinesRead untouched, so a later MoveNext reopens
		/// the file and continues where reading stopped.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (this.mReader != null)
			{
				this.mReader.Close();
				this.mReader = null;
			}
		}

		/// <summary>
		/// Rebuilds the queue from scratch, starting from the non-list subfolders of mAveSPWeb's
		/// root folder. If mAveSPWeb is null, the queue stays empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GenerateWebRootFolderSubs()
		{
			this.mWebRootFolderSubs = new global::System.Collections.Generic.Queue<global::Ralmeno.AgentSP2007.ContentItem>();
			global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>();
			// These names are skipped only at the top level; the recursive overload does not check
			// them.
			list.Add("_catalogs");
			list.Add("_vti_pvt");
			list.Add("_cts");
			list.Add("_private");
			list.Add("Lists");
			list.Add("m");
			global::Ralmeno.AgentSP2007.AveSPWeb aveSPWeb = this.mAveSPWeb;
			if (aveSPWeb != null)
			{
				foreach (global::Microsoft.SharePoint.SPFolder spFolder in (global::System.Collections.IEnumerable)aveSPWeb.SPWeb.RootFolder.SubFolders)
				{
					// SharePoint reports Guid.Empty as ParentListId for folders that belong to no
					// list, so list folders are left out.
					if (spFolder.ParentListId == global::System.Guid.Empty && !list.Contains(spFolder.Name))
					{
						try
						{
							// Starts at level 5, one below the level-4 "{System Folder}" entry
							// that MoveNext emits.
							this.GenerateWebRootFolderSubs(spFolder, 5);
						}
						catch (global::System.Exception ex)
						{
							global::Ralmeno.AgentSP2007.ContentReader.mLog.Warn("GenerateWebRootFolderSubs Error: " + ex.Message + ex.StackTrace);
						}
					}
				}
			}
		}

		/// <summary>
		/// Enqueues the folder, then recurses into its non-list subfolders one level deeper. For
		/// example, root folder A holding B holding C yields A at 5, B at 6 and C at 7.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GenerateWebRootFolderSubs(global::Microsoft.SharePoint.SPFolder folder, int level)
		{
			global::Ralmeno.AgentSP2007.ContentItem contentItem = new global::Ralmeno.AgentSP2007.ContentItem();
			contentItem.Level = level;
			contentItem.Name = folder.Name;
			contentItem.Id = folder.UniqueId;
			contentItem.Type = global::Ralmeno.AgentSP2007.ContentItemType.Folder;
			this.mWebRootFolderSubs.Enqueue(contentItem);
			foreach (global::Microsoft.SharePoint.SPFolder subFolder in (global::System.Collections.IEnumerable)folder.SubFolders)
			{
				if (subFolder.ParentListId == global::System.Guid.Empty)
				{
					this.GenerateWebRootFolderSubs(subFolder, level + 1);
				}
			}
		}

		/// <summary>
		/// Returns false only when the file runs out; unparseable lines are skipped rather than
		/// ending the enumeration.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext()
		{
			// Set by the previous call after it returned a web. This call emits the synthetic
			// system folder without reading a line.
			if (this.lastIsWeb)
			{
				this.lastIsWeb = false;
				this.lastIsWebRootFolder = true;
				// Overwrites the web item just returned. Time and Flag keep the web's values.
				this.current.Level = 4;
				this.current.Name = "{System Folder}";
				this.current.Id = global::System.Guid.Empty;
				this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Folder;
				return true;
			}
			string text = this.ReadNextLine();
			if (text == null)
			{
				return false;
			}
			this.ParseLine(text);
			// ParseLine sets current to null on any error, so the loop keeps reading until a line
			// parses or the file ends.
			while (this.current == null)
			{
				text = this.ReadNextLine();
				if (text == null)
				{
					return false;
				}
				this.ParseLine(text);
			}
			// A level-3 item is a Web, so the next call inserts its system folder.
			if (this.current.Level == 3)
			{
				this.lastIsWeb = true;
			}
			return this.current != null;
		}

		/// <summary>
		/// Line format: a 'Y' or 'F' marker, then one tab per level. Level 0 has just a name.
		/// Deeper levels have name, GUID and a long time, each followed by a tab. The last
		/// character is read as a flag. Any exception is logged, and current is set to null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ParseLine(string line)
		{
			try
			{
				if (this.current == null)
				{
					this.current = new global::Ralmeno.AgentSP2007.ContentItem();
				}
				// A last character of '1' or '2' becomes the flag; any other ending defaults to
				// '2'. An empty line throws here and is skipped.
				if (line[line.Length - 1] == '1' || line[line.Length - 1] == '2')
				{
					this.current.Flag = line[line.Length - 1];
				}
				else
				{
					this.current.Flag = '2';
				}
				int num = 1;
				int num2 = 1;
				// Only 'Y' and 'F' are valid markers; for level 4, 'Y' makes a List and 'F' makes
				// a Folder.
				if (line[0] != 'Y' && line[0] != 'F')
				{
					throw new global::Ralmeno.AgentSP2007.BackupException("line[0] is not 'Y' or 'F': " + line[0]);
				}
				// num stays 1, so the level equals the number of leading tabs. "Y\t\t\tTeam\t…"
				// gives num2 = 4 and level 3.
				while (line[num2] == '\t')
				{
					num2++;
				}
				this.current.Level = num2 - num;
				if (this.current.Level == 0)
				{
					// For level 0, Id and Time are not assigned and keep whatever the reused item
					// held.
					this.current.Name = line.Substring(num2);
					this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Agent;
				}
				else
				{
					if (this.current.Level == 1)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.WebApplication;
					}
					else if (this.current.Level == 2)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Site;
					}
					else if (this.current.Level == 3)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Web;
					}
					else if (line[0] == 'Y' && this.current.Level == 4)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.List;
					}
					else if (line[0] == 'F' && this.current.Level == 4)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Folder;
					}
					else if (this.current.Level >= 5)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.Folder;
					}
					// Each field runs from num to the next tab; afterwards num and num2 both step
					// past that tab to start the next field.
					num = num2;
					while (line[num2] != '\t')
					{
						num2++;
					}
					this.current.Name = line.Substring(num, num2 - num);
					num = (num2 = num2 + 1);
					while (line[num2] != '\t')
					{
						num2++;
					}
					this.current.Id = new global::System.Guid(line.Substring(num, num2 - num));
					// A level-4 'Y' line whose GUID is all zeros is typed MyProfileList instead of
					// List.
					if (this.current.Type == global::Ralmeno.AgentSP2007.ContentItemType.List && this.current.Id == global::System.Guid.Empty)
					{
						this.current.Type = global::Ralmeno.AgentSP2007.ContentItemType.MyProfileList;
					}
					num = (num2 = num2 + 1);
					while (line[num2] != '\t')
					{
						num2++;
					}
					// The time field must end with a tab. Otherwise the scan runs past the end,
					// throws, and the line is dropped.
					this.current.Time = long.Parse(line.Substring(num, num2 - num));
				}
			}
			catch (global::System.Exception ex)
			{
				global::Ralmeno.AgentSP2007.ContentReader.mLog.Log(global::Ralmeno.Common.JallaZa.Information, "IM07tReader00170", new object[]
				{
					ex.Message,
					ex.StackTrace
				});
				this.current = null;
			}
		}

		/// <summary>
		/// Reopens the file and rewinds the line count. current and lastIsWeb are not cleared here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset()
		{
			this.Dispose();
			this.mReader = new global::System.IO.StreamReader(this.mPath);
			this.mLinesRead = 0;
		}

		/// <summary>
		/// Reopening skips mLinesRead lines, or fewer if the file has since become shorter.
		/// </summary>
		private string ReadNextLine()
		{
			if (this.mReader == null)
			{
				this.mReader = new global::System.IO.StreamReader(this.mPath);
				for (int i = 0; i < this.mLinesRead && this.mReader.ReadLine() != null; i++)
				{
				}
			}
			string line = this.mReader.ReadLine();
			if (line != null)
			{
				// Only lines actually returned are counted, so the end of the file does not
				// advance the resume point.
				this.mLinesRead++;
			}
			return line;
		}

		object global::System.Collections.IEnumerator.Current
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.current;
			}
		}

		/// <summary>
		/// Returns the reader itself, so iterating it shares the same position as any other loop.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::System.Collections.IEnumerable GetAllItems()
		{
			return this;
		}

		/// <summary>
		/// A static initializer, so the logger exists before the constructor calls SetCurrentJobid
		/// on it.
		/// </summary>
		private static global::Ralmeno.Common.EvtaBex mLog = global::Ralmeno.Common.EvtaBex.GetInstance(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}

	/// <summary>
	/// One content-tree node; ContentReader reuses one instance, overwriting it per line or
	/// synthetic entry, so copy it before the next MoveNext.
	/// </summary>
	public class ContentItem
	{
		public long Time;
		public int Level;
		public string Name;
		public global::System.Guid Id;
		public global::Ralmeno.AgentSP2007.ContentItemType Type;
		/// <summary>
		/// Holds '1' or '2' as ParseLine sets it.
		/// </summary>
		public char Flag;
	}
	/// <summary>
	/// ParseLine maps depth to type: 0 Agent, 1 WebApplication, 2 Site, 3 Web, 4 List or Folder,
	/// and 5 or more Folder.
	/// </summary>
	public enum ContentItemType
	{
		Agent,
		WebApplication,
		Site,
		Web,
		List,
		Folder,
		Document,
		MyProfileList
	}
	/// <summary>
	/// Holds process-wide static state: the shared config, report and controller, a mutex, two URLs
	/// and a delegate.
	/// </summary>
	[global::Ralmeno.Common.AveVersionAttribute("$Revision: 103707 $")]
	internal class SP2007ItemBackupMain
	{
		private static global::Ralmeno.Common.EvtaBex mLog;

		private static global::Ralmeno.AgentSP2007.BackupConfig mConfig;
		private static global::Ralmeno.AgentSP2007.BackupReport mReport;
		private static global::Ralmeno.AgentSP2007.BackupController mController;
		private static global::System.Threading.Mutex mMutex;
		private static string mDelWebUrl;
		private static string mDelSiteUrl;
		/// <summary>
		/// The delegate type that SharePoint's SPSecurity.RunWithElevatedPrivileges accepts.
		/// </summary>
		private static global::Microsoft.SharePoint.SPSecurity.CodeToRunElevated mElevatedCode;
	}
}
