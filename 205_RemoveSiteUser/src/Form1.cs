/*
 * Lets an operator pick a SharePoint web application and a site collection, then remove users or
 * groups from that site collection's root web. Web application URLs are loaded in the constructor.
 * Choosing one fills the site list. Choosing a site fills a group tree, with each group's members,
 * and a user list read straight from the content database's UserInfo table. Each remove button
 * acts on the current selection and then reloads the other view so the two stay in step. Progress
 * and errors are appended to a log file beside the executable, and mAdminCount, set on each
 * user-list load, guards the last site collection owner.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Collections;

namespace RemoveSiteUser
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Tree node Name markers; btnRemoveGrp_Click checks them to tell a group node from a
		/// member node.
		/// </summary>
		private const String GROUPNODE="Group";
		private const String USERNODE="User";
		private const String NONESELECTED="Please select one item to remove.";
		/// <summary>
		/// {0} takes the failing operation's name, e.g. "ChangeSite".
		/// </summary>
		private const String ERRORMSG= @"There is some exception when execute {0}." +
		                               @"Please see the log to check this error.";
		private const String EXENAME="JalnoTix";
		private const Int32 MAXLOGLEN=32766;
		private const String LOGFILE=@"RemoveSiteUser.log";

		/// <summary>
		/// Rows flagged tp_SiteAdmin in the last LoadUserList; an owner may be removed only while
		/// this is above 1.
		/// </summary>
		private Int32 mAdminCount;

		public Form1()
		{
			InitializeComponent();

			// LoadWebApplist rethrows its failures, so a farm that cannot be read makes the
			// constructor throw.
			LoadWebApplist();
			// Keeps the site, user and group controls empty and disabled until a web application
			// is chosen.
			InitFormControls();
		}

		/// <summary>
		/// Opens, appends one UTF-8 line to and closes the log on every call; any failure is
		/// swallowed so logging never interrupts the UI. Entry types other than Information,
		/// Warning and Error are tagged [Debug].
		/// </summary>
		private void WriteLog(String msg,EventLogEntryType type)
		{
			StreamWriter writer=null;
			try	{
				String targetName=Process.GetCurrentProcess().MainModule.FileName;
				// Keeps the path through its last backslash, e.g. C:\Tools\app.exe gives C:\Tools\
				// plus the log name.
				String fileName=targetName.Substring(0, targetName.LastIndexOf("\\")+1)
					+ LOGFILE;
				writer=new StreamWriter(fileName, true, Encoding.UTF8);
				switch (type){
					case EventLogEntryType.Information:
						writer.WriteLine("[Info]\t"+DateTime.Now.ToLongTimeString()+msg);
						break;
					case EventLogEntryType.Warning:
						writer.WriteLine("[Warn]\t"+DateTime.Now.ToLongTimeString()+msg);
						break;
					case EventLogEntryType.Error:
						writer.WriteLine("[Error]\t"+DateTime.Now.ToLongTimeString()+msg);
						break;
					default:
						writer.WriteLine("[Debug]\t"+DateTime.Now.ToLongTimeString()+msg);
						break;
				}
			}
			catch{
			}
			finally {
				if (writer!=null){writer.Close();}
			}
		}

		private void LoadWebApplist()
		{
			WriteLog("Start LoadWebApplist", EventLogEntryType.Information);
			try {
				SPFarm farm=SPFarm.Local;
				SPWebService service=farm.Services.GetValue<SPWebService>();
				SPWebApplicationCollection collection=service.WebApplications;
				foreach (SPWebApplication webApp in collection) {
					// cmbWebList_SelectedValueChanged must compute this same default-zone string
					// to map the selection back to its SPWebApplication.
					this.cmbWebList.Items.Add(webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
				}
			}
			catch (Exception ex) {
				throw new Exception("LoadWebApplist failed:", ex);
			}
		}

		private void InitFormControls()
		{
			this.cmbSiteList.Items.Clear();
			this.cmbSiteList.Enabled=false;
			this.userList.Items.Clear();
			this.userList.Enabled=false;
			this.btnRemove.Enabled=false;
			this.trvGroupList.Nodes.Clear();
			this.trvGroupList.Enabled=false;
			this.btnRemoveGrp.Enabled=false;
		}

		private void LoadSiteList(SPWebApplication webApp)
		{
			WriteLog("Start LoadSitelist", EventLogEntryType.Information);
			try {
				this.cmbSiteList.Enabled=true;
				// The site list, user list and group tree are all cleared first, so nothing from
				// the previous web application remains.
				this.cmbSiteList.Items.Clear();
				this.cmbSiteList.ResetText();
				this.userList.Items.Clear();
				this.trvGroupList.Nodes.Clear();
				foreach(SPSite site in webApp.Sites) {
					try {
						this.cmbSiteList.Items.Add(site.Url);
					}
					catch(Exception ex) {
						MessageBox.Show(ex.ToString());
					}
					finally {
						// Each enumerated SPSite is disposed once its URL is copied; an error on
						// one site is shown and the loop goes on.
						site.Dispose();
					}
				}
			}
			catch(Exception ex) {
				throw new Exception("LoadSiteList failed:", ex);
			}
		}

		/// <summary>
		/// Reads active users, plus SHAREPOINT\system, for this site's ID. Entries are "id:login",
		/// which btnRemove_Click splits on ':' to get the ID back.
		/// </summary>
		private void LoadUserList(String siteUrl)
		{
			WriteLog("Start LoadUserlist", EventLogEntryType.Information);
			SPSite site=null;
			SqlConnection sqlConn=null;
			SqlDataReader reader=null;
			try {
				this.userList.Enabled=true;
				this.userList.Items.Clear();
				this.userList.BeginUpdate();

				site=new SPSite(siteUrl);

				sqlConn=new SqlConnection(site.ContentDatabase.DatabaseConnectionString);
				sqlConn.Open();
				SqlCommand sqlCmd=new SqlCommand();
				sqlCmd.CommandText="SELECT tp_ID, tp_Login, tp_SiteAdmin " +
				                   "FROM UserInfo " +
				                   "WHERE tp_SiteID=@SiteID " +
				                   "AND (tp_IsActive='true' OR tp_Login='SHAREPOINT\\system')";
				if(! sqlCmd.Parameters.Contains("@SiteID")) {
					sqlCmd.Parameters.Add("@SiteID",SqlDbType.UniqueIdentifier).Value=site.ID;
				}
				sqlCmd.Connection=sqlConn;
				reader=sqlCmd.ExecuteReader();

				// Reset so the count covers only the site being loaded.
				mAdminCount=0;
				while(reader.Read())
				{
					// Column 2 is tp_SiteAdmin; owners are counted and listed with a suffix.
					if(reader.GetBoolean(2)) {
						mAdminCount++;
						this.userList.Items.Add(reader.GetValue(0)+":"+reader.GetValue(1)+"(Owner of SiteCollection)");
					}
					else{
						SPUser user=site.RootWeb.SiteUsers.GetByID(reader.GetInt32(0));

						// Users other than SHAREPOINT\system are always listed. That account
						// appears only when CheckPermission matches the root web's role-assignment
						// XML.
						if(! user.LoginName.ToLower().Equals("sharepoint\\system")||
						    CheckPermission(site.RootWeb.RoleAssignments.Xml)) {
							this.userList.Items.Add(reader.GetValue(0)+":"+reader.GetValue(1));
						}
					}
				}

				if(this.userList.Items.Count>0)
				{
					this.btnRemove.Enabled=true;
				}
				else{
					this.btnRemove.Enabled=false;}
			}
			catch(Exception ex) {
				throw new Exception("LoadUserList failed:", ex);
			}
			finally
			{
				// Runs even on failure, pairing BeginUpdate and closing the reader, connection and
				// site.
				this.userList.EndUpdate();
				if(reader!=null){reader.Dispose();}
				if(sqlConn!=null) {
					if(sqlConn.State==ConnectionState.Open) {sqlConn.Close();}
					sqlConn.Dispose();
				}
				if(site!=null) {site.Dispose();}
			}
		}

		/// <summary>
		/// Returns true when any child of the XML's first node has a first attribute equal to the
		/// fixed value; a parse error or missing attribute gives false.
		/// </summary>
		private Boolean CheckPermission(String xml)
		{
			try {
				XmlDocument doc=new XmlDocument();
				doc.LoadXml(xml);
				foreach(XmlNode node in doc.FirstChild.ChildNodes) {
					if(node.Attributes[0].Value.Equals("1073741823")) {
						return true;
					}
				}
				return false;
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// Builds one top-level node "id:name(description)" per site group, with a child "id:login"
		/// for each member except SHAREPOINT\system. btnRemoveGrp_Click parses the ID before ':'.
		/// </summary>
		private void LoadGroupTree(String siteUrl)
		{
			WriteLog("Start LoadGrouplist", EventLogEntryType.Information);
			SPSite site=null;
			try {
				this.trvGroupList.Enabled=true;
				this.trvGroupList.Nodes.Clear();
				this.trvGroupList.BeginUpdate();

				site=new SPSite(siteUrl);

				foreach(SPGroup spGrp in site.RootWeb.SiteGroups) {
					TreeNode grpNode=new TreeNode(spGrp.ID+":"+spGrp.Name+"("+spGrp.Description+")");
					grpNode.Name=GROUPNODE;
					// The returned index is used to attach the member nodes under this group.
					Int32 index=this.trvGroupList.Nodes.Add(grpNode);
					foreach(SPUser spUser in spGrp.Users) {
						if (spUser.LoginName.ToLower() != "sharepoint\\system")
						{
							TreeNode userNode=this.trvGroupList.Nodes[index].Nodes.Add(spUser.ID+":"+ spUser.LoginName);
							userNode.Name=USERNODE;
						}
					}
				}

				if(this.trvGroupList.Nodes.Count>0)
				{
					this.btnRemoveGrp.Enabled=true;
				}
				else{
					this.btnRemoveGrp.Enabled=false;}
			}
			catch(Exception ex) {
				throw new Exception("LoadGroupTree failed:", ex);
			}
			finally
			{
				this.trvGroupList.EndUpdate();
				if(site!=null) {site.Dispose();}
			}
		}

		/// <summary>
		/// Finds the web application whose default-zone URL equals the selected text, then loads
		/// its sites. Failures are logged and a generic message is shown.
		/// </summary>
		private void cmbWebList_SelectedValueChanged(object sender, EventArgs e)
		{
			WriteLog("Start ChangeWebApp", EventLogEntryType.Information);
			try {
			String webAppUrl=this.cmbWebList.SelectedItem.ToString();
			if(webAppUrl==String.Empty) {
				InitFormControls();
				return;
			}
			WriteLog("Selected webApp is "+webAppUrl, EventLogEntryType.Information);

			this.cmbSiteList.Enabled=true;

			SPFarm farm=SPFarm.Local;
			SPWebService service=farm.Services.GetValue<SPWebService>();
			SPWebApplication webApp=null;
			foreach (SPWebApplication item in service.WebApplications) {
				String str=item.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
				if(webAppUrl.CompareTo(str)==0) {
					webApp=item;
					break;
				}
			}
			LoadSiteList(webApp);
			}
			catch(Exception ex) {
				WriteLog("ChangeWebApp failed: "+ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(String.Format(ERRORMSG, "ChangeWebApp"));
			}
		}

		private void cmbSiteList_SelectedValueChanged(object sender, EventArgs e)
		{
			WriteLog("Start ChangeSite", EventLogEntryType.Information);
			try {
			// The group tree loads before the user list; each opens its own SPSite from this URL.
			String siteUrl=this.cmbSiteList.SelectedItem.ToString();
			if(siteUrl!=String.Empty) {
				WriteLog("Selected Site is "+siteUrl, EventLogEntryType.Information);

				LoadGroupTree(siteUrl);

				LoadUserList(siteUrl);
			}
			else{
				// An empty selection clears the users and disables both remove buttons.
				this.userList.Items.Clear();
				this.btnRemove.Enabled=false;
				this.btnRemoveGrp.Enabled=false;
			}
			}
			catch(Exception ex) {
				WriteLog("ChangeSite failed: "+ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(String.Format(ERRORMSG, "ChangeSite"));
			}
		}

		/// <summary>
		/// Removes the selected user from the site collection, then reloads the group tree, since
		/// that user may have been in groups.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			WriteLog("Start RemoveSite", EventLogEntryType.Information);
			SPSite site=null;
			try {
				String item=this.userList.Text;
				if(item==String.Empty) {
					MessageBox.Show(NONESELECTED);
					return;
				}
				WriteLog("Selected user is "+item, EventLogEntryType.Information);

				String str=this.userList.SelectedItem.ToString();
				String[] userArr=str.Split(':');

				site=new SPSite(this.cmbSiteList.SelectedItem.ToString());
				// The text before the first ':' is tp_ID, e.g. "7:login" gives 7.
				Int32 userId=Int32.Parse(userArr[0]);
				SPUser user=site.RootWeb.SiteUsers.GetByID(userId);
				Boolean flag=false;
				// Owners are demoted before removal, after confirmation, and only while another
				// owner was counted; the sole owner is refused.
				if(user.IsSiteAdmin) {
					if(mAdminCount>1) {
						DialogResult result=MessageBox.Show("This is the owner of SiteCollection.Are you sure to delete it?",
						                                    "RemoveSiteUser", MessageBoxButtons.OKCancel);
						if(result==DialogResult.Cancel) {
							return;
						}
						user.IsSiteAdmin=false;
						user.Update();
						flag=true;
					}
					else{
						MessageBox.Show("You can not remove the only owner of the site collection.");
						return;
					}
				}
				// Ordinary users are removed from the site users; SHAREPOINT\system only loses its
				// role assignments on the root web.
				if(! user.LoginName.ToLower().Equals("sharepoint\\system")) {
					site.RootWeb.SiteUsers.RemoveByID(userId);
				}
				else{
					site.RootWeb.RoleAssignments.Remove(user);
				}

				// Decremented only after the removal succeeded, keeping the count equal to the
				// owners left.
				if(flag) {mAdminCount--;}

				// The entry is dropped from the list without a reload; the group tree is reloaded.
				this.userList.Items.RemoveAt(this.userList.SelectedIndex);
				LoadGroupTree(this.cmbSiteList.SelectedItem.ToString());
			}
			catch(Exception ex) {
				WriteLog("RemoveUser failed: "+ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(String.Format(ERRORMSG, "RemoveUser"));
			}
			finally {
				if(site!=null) {
					site.Dispose();
				}
			}
		}

		/// <summary>
		/// Removes either a whole group or one member from a group, depending on the selected
		/// node's Name, then reloads the user list.
		/// </summary>
		private void btnRemoveGrp_Click(object sender, EventArgs e)
		{
			WriteLog("Start RemoveGroup", EventLogEntryType.Information);
			SPSite site=null;
			try {
				site=new SPSite(this.cmbSiteList.SelectedItem.ToString());

				TreeNode node=this.trvGroupList.SelectedNode;
				if(node==null) {
					MessageBox.Show(NONESELECTED);
					return;
				}
				WriteLog("Selected group is "+node.Text, EventLogEntryType.Information);

				this.trvGroupList.BeginUpdate();
				if(node.Name==GROUPNODE) {
					String[] grpArr=node.Text.Split(':');
					Int32 grpId=Int32.Parse(grpArr[0]);
					SPGroup spGroup=site.RootWeb.SiteGroups.GetByID(grpId);
					// Iterates a copy so the group's user collection is not changed while it is
					// being enumerated.
					foreach(SPUser user in new ArrayList(spGroup.Users)) {
						spGroup.RemoveUser(user);
					}
					site.RootWeb.SiteGroups.RemoveByID(grpId);
					this.trvGroupList.Nodes.Remove(node);
				}
				else{
					// A member node's parent is its group node; both IDs are parsed from the text
					// before ':'.
					TreeNode node2=node.Parent;
					String[] grpArr=node2.Text.Split(':');
					Int32 grpId=Int32.Parse(grpArr[0]);
					String[] userArr=node.Text.Split(':');
					Int32 userId=Int32.Parse(userArr[0]);
					SPGroup spGroup=site.RootWeb.SiteGroups.GetByID(grpId);
					spGroup.Users.RemoveByID(userId);
					node2.Nodes.Remove(node);
				}

				LoadUserList(this.cmbSiteList.SelectedItem.ToString());
			}
			catch(Exception ex) {
				WriteLog("RemoveGroup failed: "+ex.ToString(), EventLogEntryType.Error);
				MessageBox.Show(String.Format(ERRORMSG, "RemoveGroup"));
			}
			finally
			{
				// Pairs the BeginUpdate and disposes the site even when removal fails.
				this.trvGroupList.EndUpdate();
				if(site!=null) {site.Dispose();}
			}
		}
	}
}
