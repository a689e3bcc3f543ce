namespace BelneRa.SPSMigratorFiles {
    /// <summary>
    ///   　ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SPSResource_jp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   　このクラスで使用されたキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelneRa.SPSMigratorFiles.SPSResource_jp", typeof(SPSResource_jp).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string ALLCANMIGTITLE {
            get {
                return ResourceManager.GetString("ALLCANMIGTITLE", resourceCulture);
            }
        }
        
        internal static string Analyze_SaveLevlMessage {
            get {
                return ResourceManager.GetString("Analyze_SaveLevlMessage", resourceCulture);
            }
        }
        
        internal static string ANALYZINGMSG {
            get {
                return ResourceManager.GetString("ANALYZINGMSG", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Above {
            get {
                return ResourceManager.GetString("AnaylzeForm_Above", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_After {
            get {
                return ResourceManager.GetString("AnaylzeForm_After", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_AnalyzeFilters {
            get {
                return ResourceManager.GetString("AnaylzeForm_AnalyzeFilters", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_AnalyzeResult {
            get {
                return ResourceManager.GetString("AnaylzeForm_AnalyzeResult", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Before {
            get {
                return ResourceManager.GetString("AnaylzeForm_Before", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_CreateTimeFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_CreateTimeFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Default {
            get {
                return ResourceManager.GetString("AnaylzeForm_Default", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Display {
            get {
                return ResourceManager.GetString("AnaylzeForm_Display", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_DisplayResult {
            get {
                return ResourceManager.GetString("AnaylzeForm_DisplayResult", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_ItemCountFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_ItemCountFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_ListFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_ListFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Max {
            get {
                return ResourceManager.GetString("AnaylzeForm_Max", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_MigratorAnalyzer {
            get {
                return ResourceManager.GetString("AnaylzeForm_MigratorAnalyzer", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Min {
            get {
                return ResourceManager.GetString("AnaylzeForm_Min", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_ModifyTimeFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_ModifyTimeFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_Save {
            get {
                return ResourceManager.GetString("AnaylzeForm_Save", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SaveLevel0 {
            get {
                return ResourceManager.GetString("AnaylzeForm_SaveLevel0", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SaveLevel1 {
            get {
                return ResourceManager.GetString("AnaylzeForm_SaveLevel1", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SaveLevel2 {
            get {
                return ResourceManager.GetString("AnaylzeForm_SaveLevel2", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SaveLevel3 {
            get {
                return ResourceManager.GetString("AnaylzeForm_SaveLevel3", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SaveResultAsFile {
            get {
                return ResourceManager.GetString("AnaylzeForm_SaveResultAsFile", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SizeFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_SizeFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_SizeUnit {
            get {
                return ResourceManager.GetString("AnaylzeForm_SizeUnit", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_TimeFilter {
            get {
                return ResourceManager.GetString("AnaylzeForm_TimeFilter", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_TreeView {
            get {
                return ResourceManager.GetString("AnaylzeForm_TreeView", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_UserDefined {
            get {
                return ResourceManager.GetString("AnaylzeForm_UserDefined", resourceCulture);
            }
        }
        
        internal static string AnaylzeForm_VirtualServer {
            get {
                return ResourceManager.GetString("AnaylzeForm_VirtualServer", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ACLInfo {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ACLInfo", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_AllGroups {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_AllGroups", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_AllUsers {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_AllUsers", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_AttachmentCount {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_AttachmentCount", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_AttachmentTotalSize {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_AttachmentTotalSize", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_Back {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_Back", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_CreateTime {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_CreateTime", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_crosssite {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_crosssite", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_DBName {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_DBName", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_NorreZoAnalyzerResult {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_NorreZoAnalyzerResult", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_DocumentCount {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_DocumentCount", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_DocumentInfo {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_DocumentInfo", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_DocumentTotalSize {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_DocumentTotalSize", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ItemCount {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ItemCount", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ItemTotalSize {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ItemTotalSize", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ListCount {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ListCount", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ListInfo {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ListInfo", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ListTotalSize {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ListTotalSize", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_ModifyTime {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_ModifyTime", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_site {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_site", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_SiteCollectionInfo {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_SiteCollectionInfo", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_TotalSize {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_TotalSize", resourceCulture);
            }
        }
        
        internal static string AnaylzeResultForm_VirtualServerInfo {
            get {
                return ResourceManager.GetString("AnaylzeResultForm_VirtualServerInfo", resourceCulture);
            }
        }
        
        internal static string BACKTOMAIN {
            get {
                return ResourceManager.GetString("BACKTOMAIN", resourceCulture);
            }
        }
        
        internal static string BEGINSIGN {
            get {
                return ResourceManager.GetString("BEGINSIGN", resourceCulture);
            }
        }
        
        internal static string CANNOTMAPGROUPTOUSER {
            get {
                return ResourceManager.GetString("CANNOTMAPGROUPTOUSER", resourceCulture);
            }
        }
        
        internal static string CANNOTMAPUSERTOGROUP {
            get {
                return ResourceManager.GetString("CANNOTMAPUSERTOGROUP", resourceCulture);
            }
        }
        
        internal static string CANNOTMIGTITLE {
            get {
                return ResourceManager.GetString("CANNOTMIGTITLE", resourceCulture);
            }
        }
        
        internal static string CANNOTUNDERMIG {
            get {
                return ResourceManager.GetString("CANNOTUNDERMIG", resourceCulture);
            }
        }
        
        internal static string CANTMIGLIST {
            get {
                return ResourceManager.GetString("CANTMIGLIST", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_CheckUrl {
            get {
                return ResourceManager.GetString("CheckUrlForm_CheckUrl", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_DestinationSide {
            get {
                return ResourceManager.GetString("CheckUrlForm_DestinationSide", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_DestinationUrl {
            get {
                return ResourceManager.GetString("CheckUrlForm_DestinationUrl", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_ExportResult {
            get {
                return ResourceManager.GetString("CheckUrlForm_ExportResult", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_LengthOfDestinationUrl {
            get {
                return ResourceManager.GetString("CheckUrlForm_LengthOfDestinationUrl", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_LoadTree {
            get {
                return ResourceManager.GetString("CheckUrlForm_LoadTree", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_MigratorTest {
            get {
                return ResourceManager.GetString("CheckUrlForm_MigratorTest", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_MigratorUrl {
            get {
                return ResourceManager.GetString("CheckUrlForm_MigratorUrl", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_Promote {
            get {
                return ResourceManager.GetString("CheckUrlForm_Promote", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_SourceSide {
            get {
                return ResourceManager.GetString("CheckUrlForm_SourceSide", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_SourceSiteCollectionUrl {
            get {
                return ResourceManager.GetString("CheckUrlForm_SourceSiteCollectionUrl", resourceCulture);
            }
        }
        
        internal static string CheckUrlForm_UnderASite {
            get {
                return ResourceManager.GetString("CheckUrlForm_UnderASite", resourceCulture);
            }
        }
        
        internal static string CHILDCOUNT {
            get {
                return ResourceManager.GetString("CHILDCOUNT", resourceCulture);
            }
        }
        
        internal static string COMPLETEMSG {
            get {
                return ResourceManager.GetString("COMPLETEMSG", resourceCulture);
            }
        }
        
        internal static string DEFUSERATTR {
            get {
                return ResourceManager.GetString("DEFUSERATTR", resourceCulture);
            }
        }
        
        internal static string DESDOMAINATTR {
            get {
                return ResourceManager.GetString("DESDOMAINATTR", resourceCulture);
            }
        }
        
        internal static string DESUSERATTR {
            get {
                return ResourceManager.GetString("DESUSERATTR", resourceCulture);
            }
        }
        
        internal static string DISBUSYMSG {
            get {
                return ResourceManager.GetString("DISBUSYMSG", resourceCulture);
            }
        }
        
        internal static string DISENTERERRMSG {
            get {
                return ResourceManager.GetString("DISENTERERRMSG", resourceCulture);
            }
        }
        
        internal static string DISENTERERRMSG1 {
            get {
                return ResourceManager.GetString("DISENTERERRMSG1", resourceCulture);
            }
        }
        
        internal static string DISENTERERRMSG2 {
            get {
                return ResourceManager.GetString("DISENTERERRMSG2", resourceCulture);
            }
        }
        
        internal static string DISENTERERRMSG3 {
            get {
                return ResourceManager.GetString("DISENTERERRMSG3", resourceCulture);
            }
        }
        
        internal static string DISENTERFIRSTMSG {
            get {
                return ResourceManager.GetString("DISENTERFIRSTMSG", resourceCulture);
            }
        }
        
        internal static string NorreZoAnalyzeForm_InludeWeb {
            get {
                return ResourceManager.GetString("NorreZoAnalyzeForm_InludeWeb", resourceCulture);
            }
        }
        
        internal static string NorreZoAnalyzeForm_LoadTree {
            get {
                return ResourceManager.GetString("NorreZoAnalyzeForm_LoadTree", resourceCulture);
            }
        }
        
        internal static string NorreZoAnalyzeResultForm_SiteCount {
            get {
                return ResourceManager.GetString("NorreZoAnalyzeResultForm_SiteCount", resourceCulture);
            }
        }
        
        internal static string NorreZoAnalyzeResultForm_WebCount {
            get {
                return ResourceManager.GetString("NorreZoAnalyzeResultForm_WebCount", resourceCulture);
            }
        }
        
        internal static string NorreZoSelectionForm_Whole_Virtual_Server {
            get {
                return ResourceManager.GetString("NorreZoSelectionForm_Whole_Virtual_Server", resourceCulture);
            }
        }
        
        internal static string DOCAVEV5 {
            get {
                return ResourceManager.GetString("DOCAVEV5", resourceCulture);
            }
        }
        
        internal static string DOMAINELM {
            get {
                return ResourceManager.GetString("DOMAINELM", resourceCulture);
            }
        }
        
        internal static string DOMAINGROP {
            get {
                return ResourceManager.GetString("DOMAINGROP", resourceCulture);
            }
        }
        
        internal static string DOMAINMAPPINGCNT {
            get {
                return ResourceManager.GetString("DOMAINMAPPINGCNT", resourceCulture);
            }
        }
        
        internal static string DOMAINNODE {
            get {
                return ResourceManager.GetString("DOMAINNODE", resourceCulture);
            }
        }
        
        internal static string ERRSTATUS {
            get {
                return ResourceManager.GetString("ERRSTATUS", resourceCulture);
            }
        }
        
        internal static string EXITMSG {
            get {
                return ResourceManager.GetString("EXITMSG", resourceCulture);
            }
        }
        
        internal static string FAILEDLIST {
            get {
                return ResourceManager.GetString("FAILEDLIST", resourceCulture);
            }
        }
        
        internal static string FAILEDMSG {
            get {
                return ResourceManager.GetString("FAILEDMSG", resourceCulture);
            }
        }
        
        internal static string FIRSTPART {
            get {
                return ResourceManager.GetString("FIRSTPART", resourceCulture);
            }
        }
        
        internal static string FLESTATUS {
            get {
                return ResourceManager.GetString("FLESTATUS", resourceCulture);
            }
        }
        
        internal static string FormChoose_SharePoint_Scan_Tool {
            get {
                return ResourceManager.GetString("FormChoose_SharePoint_Scan_Tool", resourceCulture);
            }
        }
        
        internal static string FORTHPART {
            get {
                return ResourceManager.GetString("FORTHPART", resourceCulture);
            }
        }
        
        internal static string GROUPS {
            get {
                return ResourceManager.GetString("GROUPS", resourceCulture);
            }
        }
        
        internal static string INVALIDWEBAPPURL {
            get {
                return ResourceManager.GetString("INVALIDWEBAPPURL", resourceCulture);
            }
        }
        
        internal static string LDAPCFGFILE {
            get {
                return ResourceManager.GetString("LDAPCFGFILE", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_Cancel {
            get {
                return ResourceManager.GetString("LDAPConfigForm_Cancel", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_Confirm {
            get {
                return ResourceManager.GetString("LDAPConfigForm_Confirm", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_NorreZoLDAPConfiguration {
            get {
                return ResourceManager.GetString("LDAPConfigForm_NorreZoLDAPConfiguration", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_DomainUser {
            get {
                return ResourceManager.GetString("LDAPConfigForm_DomainUser", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_LDAP {
            get {
                return ResourceManager.GetString("LDAPConfigForm_LDAP", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_LDAPConfiguration {
            get {
                return ResourceManager.GetString("LDAPConfigForm_LDAPConfiguration", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_LDAPPath {
            get {
                return ResourceManager.GetString("LDAPConfigForm_LDAPPath", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_LoginName {
            get {
                return ResourceManager.GetString("LDAPConfigForm_LoginName", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_OK {
            get {
                return ResourceManager.GetString("LDAPConfigForm_OK", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_Password {
            get {
                return ResourceManager.GetString("LDAPConfigForm_Password", resourceCulture);
            }
        }
        
        internal static string LDAPConfigForm_Test {
            get {
                return ResourceManager.GetString("LDAPConfigForm_Test", resourceCulture);
            }
        }
        
        internal static string LDAPNODE {
            get {
                return ResourceManager.GetString("LDAPNODE", resourceCulture);
            }
        }
        
        internal static string LDAPPATH {
            get {
                return ResourceManager.GetString("LDAPPATH", resourceCulture);
            }
        }
        
        internal static string LDAPPATHATTR {
            get {
                return ResourceManager.GetString("LDAPPATHATTR", resourceCulture);
            }
        }
        
        internal static string LISTNODE {
            get {
                return ResourceManager.GetString("LISTNODE", resourceCulture);
            }
        }
        
        internal static string LOGINATTR {
            get {
                return ResourceManager.GetString("LOGINATTR", resourceCulture);
            }
        }
        
        internal static string MAKEUSERMAPENABLE {
            get {
                return ResourceManager.GetString("MAKEUSERMAPENABLE", resourceCulture);
            }
        }
        
        internal static string MIGTESTRET {
            get {
                return ResourceManager.GetString("MIGTESTRET", resourceCulture);
            }
        }
        
        internal static string MIGTESTSUCCEED {
            get {
                return ResourceManager.GetString("MIGTESTSUCCEED", resourceCulture);
            }
        }
        
        internal static string MSGTITLE {
            get {
                return ResourceManager.GetString("MSGTITLE", resourceCulture);
            }
        }
        
        internal static string NEEDUSERMAPPING {
            get {
                return ResourceManager.GetString("NEEDUSERMAPPING", resourceCulture);
            }
        }
        
        internal static string NOABLESITEURL {
            get {
                return ResourceManager.GetString("NOABLESITEURL", resourceCulture);
            }
        }
        
        internal static string NOAVAILABLEAPP {
            get {
                return ResourceManager.GetString("NOAVAILABLEAPP", resourceCulture);
            }
        }
        
        internal static string NOAVAILABLEST {
            get {
                return ResourceManager.GetString("NOAVAILABLEST", resourceCulture);
            }
        }
        
        internal static string NOEXPORTRESULT {
            get {
                return ResourceManager.GetString("NOEXPORTRESULT", resourceCulture);
            }
        }
        
        internal static string NOFINDDBMSG {
            get {
                return ResourceManager.GetString("NOFINDDBMSG", resourceCulture);
            }
        }
        
        internal static string NOLDAPCONFIG {
            get {
                return ResourceManager.GetString("NOLDAPCONFIG", resourceCulture);
            }
        }
        
        internal static string NOLOADADUSER {
            get {
                return ResourceManager.GetString("NOLOADADUSER", resourceCulture);
            }
        }
        
        internal static string NOMATCHEDAPP {
            get {
                return ResourceManager.GetString("NOMATCHEDAPP", resourceCulture);
            }
        }
        
        internal static string NONNAMEMSG {
            get {
                return ResourceManager.GetString("NONNAMEMSG", resourceCulture);
            }
        }
        
        internal static string NONPATHMSG {
            get {
                return ResourceManager.GetString("NONPATHMSG", resourceCulture);
            }
        }
        
        internal static string NOPSWMATCH {
            get {
                return ResourceManager.GetString("NOPSWMATCH", resourceCulture);
            }
        }
        
        internal static string NOSELECTMSG {
            get {
                return ResourceManager.GetString("NOSELECTMSG", resourceCulture);
            }
        }
        
        internal static string NOSELECTSITEMSG {
            get {
                return ResourceManager.GetString("NOSELECTSITEMSG", resourceCulture);
            }
        }
        
        internal static string NOSITESELECTED {
            get {
                return ResourceManager.GetString("NOSITESELECTED", resourceCulture);
            }
        }
        
        internal static string NOSITESELMSG {
            get {
                return ResourceManager.GetString("NOSITESELMSG", resourceCulture);
            }
        }
        
        internal static string NOUSERMAPPINGSEL {
            get {
                return ResourceManager.GetString("NOUSERMAPPINGSEL", resourceCulture);
            }
        }
        
        internal static string NOVALIDURL {
            get {
                return ResourceManager.GetString("NOVALIDURL", resourceCulture);
            }
        }
        
        internal static string NOVSSELECTED {
            get {
                return ResourceManager.GetString("NOVSSELECTED", resourceCulture);
            }
        }
        
        internal static string NOWEBAPPSELMSG {
            get {
                return ResourceManager.GetString("NOWEBAPPSELMSG", resourceCulture);
            }
        }
        
        internal static string PARTPER {
            get {
                return ResourceManager.GetString("PARTPER", resourceCulture);
            }
        }
        
        internal static string PASSATTR {
            get {
                return ResourceManager.GetString("PASSATTR", resourceCulture);
            }
        }
        
        internal static string PreScan_ExportCustomizedInfo {
            get {
                return ResourceManager.GetString("PreScan_ExportCustomizedInfo", resourceCulture);
            }
        }
        
        internal static string PreScan_ExportSpecialTitleInfo {
            get {
                return ResourceManager.GetString("PreScan_ExportSpecialTitleInfo", resourceCulture);
            }
        }
        
        internal static string PreScan_ExportSuccessful {
            get {
                return ResourceManager.GetString("PreScan_ExportSuccessful", resourceCulture);
            }
        }
        
        internal static string PreScan_GeneralInfo {
            get {
                return ResourceManager.GetString("PreScan_GeneralInfo", resourceCulture);
            }
        }
        
        internal static string PreScan_Information {
            get {
                return ResourceManager.GetString("PreScan_Information", resourceCulture);
            }
        }
        
        internal static string PreScan_LoadingTree {
            get {
                return ResourceManager.GetString("PreScan_LoadingTree", resourceCulture);
            }
        }
        
        internal static string PreScan_LoadingWebPart {
            get {
                return ResourceManager.GetString("PreScan_LoadingWebPart", resourceCulture);
            }
        }
        
        internal static string PreScan_LoadTree {
            get {
                return ResourceManager.GetString("PreScan_LoadTree", resourceCulture);
            }
        }
        
        internal static string PreScan_None {
            get {
                return ResourceManager.GetString("PreScan_None", resourceCulture);
            }
        }
        
        internal static string PreScan_PageInfo {
            get {
                return ResourceManager.GetString("PreScan_PageInfo", resourceCulture);
            }
        }
        
        internal static string PreScan_SavedSuccessfully {
            get {
                return ResourceManager.GetString("PreScan_SavedSuccessfully", resourceCulture);
            }
        }
        
        internal static string PreScan_ScanResults {
            get {
                return ResourceManager.GetString("PreScan_ScanResults", resourceCulture);
            }
        }
        
        internal static string PreScan_ShowWebPart {
            get {
                return ResourceManager.GetString("PreScan_ShowWebPart", resourceCulture);
            }
        }
        
        internal static string PreScan_Title {
            get {
                return ResourceManager.GetString("PreScan_Title", resourceCulture);
            }
        }
        
        internal static string PreScan_TreeView {
            get {
                return ResourceManager.GetString("PreScan_TreeView", resourceCulture);
            }
        }
        
        internal static string PreScan_VirtualServer {
            get {
                return ResourceManager.GetString("PreScan_VirtualServer", resourceCulture);
            }
        }
        
        internal static string RELOADMSG {
            get {
                return ResourceManager.GetString("RELOADMSG", resourceCulture);
            }
        }
        
        internal static string ROOTNODE {
            get {
                return ResourceManager.GetString("ROOTNODE", resourceCulture);
            }
        }
        
        internal static string SAVBUSYMSG {
            get {
                return ResourceManager.GetString("SAVBUSYMSG", resourceCulture);
            }
        }
        
        internal static string SECONDPART {
            get {
                return ResourceManager.GetString("SECONDPART", resourceCulture);
            }
        }
        
        internal static string SelectionForm_Cancel {
            get {
                return ResourceManager.GetString("SelectionForm_Cancel", resourceCulture);
            }
        }
        
        internal static string SelectionForm_OK {
            get {
                return ResourceManager.GetString("SelectionForm_OK", resourceCulture);
            }
        }
        
        internal static string SelectionForm_SelectionDialog {
            get {
                return ResourceManager.GetString("SelectionForm_SelectionDialog", resourceCulture);
            }
        }
        
        internal static string SelectionForm_SharepointInformation {
            get {
                return ResourceManager.GetString("SelectionForm_SharepointInformation", resourceCulture);
            }
        }
        
        internal static string SelectionForm_SiteCollections {
            get {
                return ResourceManager.GetString("SelectionForm_SiteCollections", resourceCulture);
            }
        }
        
        internal static string SelectionForm_VirtualServers {
            get {
                return ResourceManager.GetString("SelectionForm_VirtualServers", resourceCulture);
            }
        }
        
        internal static string SEPARATESIGN {
            get {
                return ResourceManager.GetString("SEPARATESIGN", resourceCulture);
            }
        }
        
        internal static string SharePoint_Scan_Tool {
            get {
                return ResourceManager.GetString("SharePoint_Scan_Tool", resourceCulture);
            }
        }
        
        internal static string SHOWDOMAINMAPPING {
            get {
                return ResourceManager.GetString("SHOWDOMAINMAPPING", resourceCulture);
            }
        }
        
        internal static string SHOWERRORMSG {
            get {
                return ResourceManager.GetString("SHOWERRORMSG", resourceCulture);
            }
        }
        
        internal static string SHOWLOAD {
            get {
                return ResourceManager.GetString("SHOWLOAD", resourceCulture);
            }
        }
        
        internal static string SHOWSAVE {
            get {
                return ResourceManager.GetString("SHOWSAVE", resourceCulture);
            }
        }
        
        internal static string SHOWUSERMAPPING {
            get {
                return ResourceManager.GetString("SHOWUSERMAPPING", resourceCulture);
            }
        }
        
        internal static string SITENODE {
            get {
                return ResourceManager.GetString("SITENODE", resourceCulture);
            }
        }
        
        internal static string SORDOMAINATTR {
            get {
                return ResourceManager.GetString("SORDOMAINATTR", resourceCulture);
            }
        }
        
        internal static string SORUSERATTR {
            get {
                return ResourceManager.GetString("SORUSERATTR", resourceCulture);
            }
        }
        
        internal static string SPACESTR {
            get {
                return ResourceManager.GetString("SPACESTR", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_About {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_About", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_Analyzer {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_Analyzer", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_CheckUrl {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_CheckUrl", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_DomainUserMapping {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_DomainUserMapping", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_Exit {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_Exit", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_LDAPConfiguration {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_LDAPConfiguration", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_Prescan {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_Prescan", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_Select {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_Select", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_SharepointMigratorTool {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_SharepointMigratorTool", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_SiteCollection {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_SiteCollection", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_StartDomainUserMapping {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_StartDomainUserMapping", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_UrlCheck {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_UrlCheck", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_VirtualServer {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_VirtualServer", resourceCulture);
            }
        }
        
        internal static string SPSMigratorMainForm_VirtualServerSelection {
            get {
                return ResourceManager.GetString("SPSMigratorMainForm_VirtualServerSelection", resourceCulture);
            }
        }
        
        internal static string SPSMTABOUTTIL {
            get {
                return ResourceManager.GetString("SPSMTABOUTTIL", resourceCulture);
            }
        }
        
        internal static string SPSMTINFOMSG {
            get {
                return ResourceManager.GetString("SPSMTINFOMSG", resourceCulture);
            }
        }
        
        internal static string SPSTINFOMSG {
            get {
                return ResourceManager.GetString("SPSTINFOMSG", resourceCulture);
            }
        }
        
        internal static string String12 {
            get {
                return ResourceManager.GetString("String12", resourceCulture);
            }
        }
        
        internal static string SUCSTATUS {
            get {
                return ResourceManager.GetString("SUCSTATUS", resourceCulture);
            }
        }
        
        internal static string TABSTR {
            get {
                return ResourceManager.GetString("TABSTR", resourceCulture);
            }
        }
        
        internal static string TESTFAILED {
            get {
                return ResourceManager.GetString("TESTFAILED", resourceCulture);
            }
        }
        
        internal static string TESTSUCCEED {
            get {
                return ResourceManager.GetString("TESTSUCCEED", resourceCulture);
            }
        }
        
        internal static string THIRDPART {
            get {
                return ResourceManager.GetString("THIRDPART", resourceCulture);
            }
        }
        
        internal static string USERELM {
            get {
                return ResourceManager.GetString("USERELM", resourceCulture);
            }
        }
        
        internal static string USERMAPPINGCNT {
            get {
                return ResourceManager.GetString("USERMAPPINGCNT", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_Back {
            get {
                return ResourceManager.GetString("UserMappingForm_Back", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_DestinationLDAP {
            get {
                return ResourceManager.GetString("UserMappingForm_DestinationLDAP", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_DestinationUser {
            get {
                return ResourceManager.GetString("UserMappingForm_DestinationUser", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_display {
            get {
                return ResourceManager.GetString("UserMappingForm_display", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_NorreZoUserMapping {
            get {
                return ResourceManager.GetString("UserMappingForm_NorreZoUserMapping", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_DomainGroup {
            get {
                return ResourceManager.GetString("UserMappingForm_DomainGroup", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_DomainMapping {
            get {
                return ResourceManager.GetString("UserMappingForm_DomainMapping", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_DoubleClick {
            get {
                return ResourceManager.GetString("UserMappingForm_DoubleClick", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_go {
            get {
                return ResourceManager.GetString("UserMappingForm_go", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_Groups {
            get {
                return ResourceManager.GetString("UserMappingForm_Groups", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_LoadDestinationADUser {
            get {
                return ResourceManager.GetString("UserMappingForm_LoadDestinationADUser", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_MappingUser {
            get {
                return ResourceManager.GetString("UserMappingForm_MappingUser", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_next {
            get {
                return ResourceManager.GetString("UserMappingForm_next", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_of {
            get {
                return ResourceManager.GetString("UserMappingForm_of", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_pages {
            get {
                return ResourceManager.GetString("UserMappingForm_pages", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_perpage {
            get {
                return ResourceManager.GetString("UserMappingForm_perpage", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_previous {
            get {
                return ResourceManager.GetString("UserMappingForm_previous", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SaveToXML {
            get {
                return ResourceManager.GetString("UserMappingForm_SaveToXML", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_Saving {
            get {
                return ResourceManager.GetString("UserMappingForm_Saving", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_search {
            get {
                return ResourceManager.GetString("UserMappingForm_search", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SearchUser {
            get {
                return ResourceManager.GetString("UserMappingForm_SearchUser", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_Select {
            get {
                return ResourceManager.GetString("UserMappingForm_Select", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SelectAll {
            get {
                return ResourceManager.GetString("UserMappingForm_SelectAll", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SelectWholeVS {
            get {
                return ResourceManager.GetString("UserMappingForm_SelectWholeVS", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_skipto {
            get {
                return ResourceManager.GetString("UserMappingForm_skipto", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SouceSiteCollectionUrl {
            get {
                return ResourceManager.GetString("UserMappingForm_SouceSiteCollectionUrl", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SourceUser {
            get {
                return ResourceManager.GetString("UserMappingForm_SourceUser", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_SourceVSUrl {
            get {
                return ResourceManager.GetString("UserMappingForm_SourceVSUrl", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_UserMapping {
            get {
                return ResourceManager.GetString("UserMappingForm_UserMapping", resourceCulture);
            }
        }
        
        internal static string UserMappingForm_Users {
            get {
                return ResourceManager.GetString("UserMappingForm_Users", resourceCulture);
            }
        }
        
        internal static string USERNODE {
            get {
                return ResourceManager.GetString("USERNODE", resourceCulture);
            }
        }
        
        internal static string USERS {
            get {
                return ResourceManager.GetString("USERS", resourceCulture);
            }
        }
        
        internal static string WEBAPPNODE {
            get {
                return ResourceManager.GetString("WEBAPPNODE", resourceCulture);
            }
        }
        
        internal static string WEBNODE {
            get {
                return ResourceManager.GetString("WEBNODE", resourceCulture);
            }
        }
    }
}
