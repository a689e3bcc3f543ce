namespace SiteBinTool {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SiteBinTool_ja {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SiteBinTool_ja() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SiteBinTool.SiteBinTool_ja", typeof(SiteBinTool_ja).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソース参照で使用する
        ///   厳密に型指定されたリソース クラスを上書きします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   削除してもよろしいですか？ に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Areyousureyouwanttodeleteit {
            get {
                return ResourceManager.GetString("Areyousureyouwanttodeleteit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリア に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SharePoint ファームが見つかりません。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string FindSharePointfarmfailed {
            get {
                return ResourceManager.GetString("FindSharePointfarmfailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サイト コレクションの読み込みに失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Loadsitecollectionfailed {
            get {
                return ResourceManager.GetString("Loadsitecollectionfailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Web アプリケーションの読み込みに失敗しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Loadwebapplicationfailed {
            get {
                return ResourceManager.GetString("Loadwebapplicationfailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ツリー上のノードを選択してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Pleaseselectanodeonthetree {
            get {
                return ResourceManager.GetString("Pleaseselectanodeonthetree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロパティを復元 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string RecoverProperty {
            get {
                return ResourceManager.GetString("RecoverProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ハンドラを削除 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string RemoveHandler {
            get {
                return ResourceManager.GetString("RemoveHandler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   $this.Text に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SiteBinTool {
            get {
                return ResourceManager.GetString("SiteBinTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Status に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ツリー、リストボックスをクリアしました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusCleared {
            get {
                return ResourceManager.GetString("StatusCleared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理が完了しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusCompleted {
            get {
                return ResourceManager.GetString("StatusCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データを読み込んでいます。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusLoading {
            get {
                return ResourceManager.GetString("StatusLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロパティを復元しています。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusProcessing {
            get {
                return ResourceManager.GetString("StatusProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理を開始しました。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusStarted {
            get {
                return ResourceManager.GetString("StatusStarted", resourceCulture);
            }
        }
    }
}
