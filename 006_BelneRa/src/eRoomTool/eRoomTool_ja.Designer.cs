namespace BelneRa.eRoomTool {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class eRoomTool_ja {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelneRa.eRoomTool.eRoomTool_ja", typeof(eRoomTool_ja).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string ConfigMapping_button1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_button1_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_button2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_button2_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_button3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_button3_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_ConfigMapping_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_ConfigMapping_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_DistGroup_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_DistGroup_HeaderText", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_eRoomUser_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_eRoomUser_HeaderText", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_groupBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_groupBox1_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_groupBox2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_groupBox2_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_groupBox3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_groupBox3_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_groupBox4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_groupBox4_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_groupBox6_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_groupBox6_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_label1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_label1_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_label2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_label2_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_LivelinkUser_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_LivelinkUser_HeaderText", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterDisPlayname_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterDisPlayname_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterDomain_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterDomain_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterEMail_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterEMail_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterFirstName_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterFirstName_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterLastName_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterLastName_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterLoginName_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterLoginName_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterMossRegion_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterMossRegion_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameAll_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameAll_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameByeRoom_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameByeRoom_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameByLivelink_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameByLivelink_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameByRegex_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameByRegex_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameRange_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameRange_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mFilterNameStartWith_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mFilterNameStartWith_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mProgressMessage_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mProgressMessage_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mShowDefault_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mShowDefault_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_mShowDomainMapping_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_mShowDomainMapping_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_SortConfig_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_SortConfig_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_SPUser_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_SPUser_HeaderText", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_SrcGroup_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_SrcGroup_HeaderText", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_SubmitFilter_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_SubmitFilter_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_tabPage1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_tabPage1_Text", resourceCulture);
            }
        }
        
        internal static string ConfigMapping_tabPage2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ConfigMapping_tabPage2_Text", resourceCulture);
            }
        }
        
        internal static string Detail_ADUsers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ADUsers", resourceCulture);
            }
        }
        
        internal static string Detail_AllContents {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_AllContents", resourceCulture);
            }
        }
        
        internal static string Detail_CheckedOutFiles {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_CheckedOutFiles", resourceCulture);
            }
        }
        
        internal static string Detail_Conflict {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Conflict", resourceCulture);
            }
        }
        
        internal static string Detail_CreatedBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_CreatedBy", resourceCulture);
            }
        }
        
        internal static string Detail_CreatedTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_CreatedTime", resourceCulture);
            }
        }
        
        internal static string Detail_Creator {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Creator", resourceCulture);
            }
        }
        
        internal static string Detail_CreatorMail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_CreatorMail", resourceCulture);
            }
        }
        
        internal static string Detail_DisplayName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_DisplayName", resourceCulture);
            }
        }
        
        internal static string Detail_Domain {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Domain", resourceCulture);
            }
        }
        
        internal static string Detail_Email {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Email", resourceCulture);
            }
        }
        
        internal static string Detail_Facility {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Facility", resourceCulture);
            }
        }
        
        internal static string Detail_FirstName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_FirstName", resourceCulture);
            }
        }
        
        internal static string Detail_LastAccessBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_LastAccessBy", resourceCulture);
            }
        }
        
        internal static string Detail_LastName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_LastName", resourceCulture);
            }
        }
        
        internal static string Detail_LocalUsers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_LocalUsers", resourceCulture);
            }
        }
        
        internal static string Detail_LoginName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_LoginName", resourceCulture);
            }
        }
        
        internal static string Detail_MappedUser {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_MappedUser", resourceCulture);
            }
        }
        
        internal static string Detail_ModifiedTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ModifiedTime", resourceCulture);
            }
        }
        
        internal static string Detail_Modifier {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Modifier", resourceCulture);
            }
        }
        
        internal static string Detail_ModifyBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ModifyBy", resourceCulture);
            }
        }
        
        internal static string Detail_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Name", resourceCulture);
            }
        }
        
        internal static string Detail_NotSupported {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_NotSupported", resourceCulture);
            }
        }
        
        internal static string Detail_Path {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Path", resourceCulture);
            }
        }
        
        internal static string Detail_Reason {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Reason", resourceCulture);
            }
        }
        
        internal static string Detail_ReservedBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ReservedBy", resourceCulture);
            }
        }
        
        internal static string Detail_ReservedDate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ReservedDate", resourceCulture);
            }
        }
        
        internal static string Detail_ReserveUserMail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_ReserveUserMail", resourceCulture);
            }
        }
        
        internal static string Detail_Room {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Room", resourceCulture);
            }
        }
        
        internal static string Detail_Size {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Size", resourceCulture);
            }
        }
        
        internal static string Detail_Type {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_Type", resourceCulture);
            }
        }
        
        internal static string Detail_UnmappedUsers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_UnmappedUsers", resourceCulture);
            }
        }
        
        internal static string Detail_VersionCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_VersionCount", resourceCulture);
            }
        }
        
        internal static string Detail_VersionNumber {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Detail_VersionNumber", resourceCulture);
            }
        }
        
        internal static string eRoomTool_button1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_button1_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_button2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_button2_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_checkBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_checkBox1_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_eRoomTool_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_eRoomTool_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_groupBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_groupBox1_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_groupBox2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_groupBox2_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_groupBox3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_groupBox3_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_groupBox4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_groupBox4_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label1_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label10_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label10_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label2_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label3_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label4_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label5_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label5_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label6_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label6_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_label7_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_label7_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_mLoadStructureBt_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_mLoadStructureBt_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_mStartScanBt_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_mStartScanBt_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_radioButton1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_radioButton1_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_radioButton2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_radioButton2_Text", resourceCulture);
            }
        }
        
        internal static string eRoomTool_ScanType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("eRoomTool_ScanType", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_button1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_button1_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_button2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_button2_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_button3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_button3_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_groupBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_groupBox1_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_groupBox2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_groupBox2_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_groupBox3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_groupBox3_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_groupBox4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_groupBox4_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_IsSPDomain_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_IsSPDomain_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_label10_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_label10_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_label11_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_label11_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_label12_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_label12_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_label15_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_label15_Text", resourceCulture);
            }
        }
        
        internal static string LDAPSetting_LDAPSetting_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LDAPSetting_LDAPSetting_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_button1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_button1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_button2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_button2_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_button3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_button3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_button4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_button4_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_checkBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_checkBox1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_checkBox2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_checkBox2_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_checkBox3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_checkBox3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_groupBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_groupBox1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_groupBox3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_groupBox3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_groupBox4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_groupBox4_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_HttpExample {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_HttpExample", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_HttpGroup_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_HttpGroup_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label10_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label10_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label11_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label11_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label12_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label12_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label13_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label13_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label14_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label14_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label15_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label15_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label16_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label16_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label2_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label4_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label5_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label5_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label6_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label6_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label7_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label7_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_label9_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_label9_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_LivelinkConnectionForm_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_LivelinkConnectionForm_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_NoHttpGroup_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_NoHttpGroup_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_radioButton3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_radioButton3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkConnectionForm_radioButton4_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkConnectionForm_radioButton4_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_button1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_button1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_button2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_button2_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_button3_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_button3_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_groupBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_groupBox1_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_groupBox2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_groupBox2_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_LivelinkTool_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_LivelinkTool_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_mIncludeUserMapping_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_mIncludeUserMapping_Text", resourceCulture);
            }
        }
        
        internal static string LivelinkTool_startScan_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LivelinkTool_startScan_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_CheckedOut_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_CheckedOut_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_Contents_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_Contents_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_label1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_label1_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_label2_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_label2_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_MappedUsers_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_MappedUsers_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_mDetailsRegion_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_mDetailsRegion_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_mRoomResultRegion_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_mRoomResultRegion_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_richTextBox1_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_richTextBox1_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_saveButton_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_saveButton_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_ShowResult_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_ShowResult_Text", resourceCulture);
            }
        }
        
        internal static string ShowResult_Size_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_Size_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_UnMappedUsers_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_UnMappedUsers_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_UnSupported_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_UnSupported_HeaderText", resourceCulture);
            }
        }
        
        internal static string ShowResult_Users_HeaderText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShowResult_Users_HeaderText", resourceCulture);
            }
        }
        
        internal static string Warn_BeginDefault {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_BeginDefault", resourceCulture);
            }
        }
        
        internal static string Warn_BeginDomainMapping {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_BeginDomainMapping", resourceCulture);
            }
        }
        
        internal static string Warn_CannotGettUsers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_CannotGettUsers", resourceCulture);
            }
        }
        
        internal static string Warn_CannotMerge {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_CannotMerge", resourceCulture);
            }
        }
        
        internal static string Warn_Completed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_Completed", resourceCulture);
            }
        }
        
        internal static string Warn_ConfigLDAP {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ConfigLDAP", resourceCulture);
            }
        }
        
        internal static string Warn_ConfigLivelinkConn {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ConfigLivelinkConn", resourceCulture);
            }
        }
        
        internal static string Warn_DomainExample {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_DomainExample", resourceCulture);
            }
        }
        
        internal static string Warn_DomainInput {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_DomainInput", resourceCulture);
            }
        }
        
        internal static string Warn_DomainTitle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_DomainTitle", resourceCulture);
            }
        }
        
        internal static string Warn_ErrorPwd {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ErrorPwd", resourceCulture);
            }
        }
        
        internal static string Warn_ErrorURL {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ErrorURL", resourceCulture);
            }
        }
        
        internal static string Warn_GettingLDAPUser {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_GettingLDAPUser", resourceCulture);
            }
        }
        
        internal static string Warn_GettingUsers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_GettingUsers", resourceCulture);
            }
        }
        
        internal static string Warn_InputAccount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_InputAccount", resourceCulture);
            }
        }
        
        internal static string Warn_InvalidNumber {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_InvalidNumber", resourceCulture);
            }
        }
        
        internal static string Warn_InvalidXml {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_InvalidXml", resourceCulture);
            }
        }
        
        internal static string Warn_LDAPExist {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_LDAPExist", resourceCulture);
            }
        }
        
        internal static string Warn_LDAPOneSPDomain {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_LDAPOneSPDomain", resourceCulture);
            }
        }
        
        internal static string Warn_LDAPWrong {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_LDAPWrong", resourceCulture);
            }
        }
        
        internal static string Warn_LivelinkConnFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_LivelinkConnFailed", resourceCulture);
            }
        }
        
        internal static string Warn_MergeSuccess {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_MergeSuccess", resourceCulture);
            }
        }
        
        internal static string Warn_NoInFoSave {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_NoInFoSave", resourceCulture);
            }
        }
        
        internal static string Warn_ProfileExist {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ProfileExist", resourceCulture);
            }
        }
        
        internal static string Warn_RefleshMappingView {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_RefleshMappingView", resourceCulture);
            }
        }
        
        internal static string Warn_RefleshView {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_RefleshView", resourceCulture);
            }
        }
        
        internal static string Warn_SelectLivelink {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_SelectLivelink", resourceCulture);
            }
        }
        
        internal static string Warn_SelectNode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_SelectNode", resourceCulture);
            }
        }
        
        internal static string Warn_SelectType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_SelectType", resourceCulture);
            }
        }
        
        internal static string Warn_ShouldnotEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_ShouldnotEmpty", resourceCulture);
            }
        }
        
        internal static string Warn_UseExistConn {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Warn_UseExistConn", resourceCulture);
            }
        }
    }
}
