namespace eDiscovery_Tool {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class English {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal English() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eDiscovery_Tool.English", typeof(English).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string line0 {
            get {
                return ResourceManager.GetString("line0", resourceCulture);
            }
        }
        
        internal static string line1 {
            get {
                return ResourceManager.GetString("line1", resourceCulture);
            }
        }
        
        internal static string line10 {
            get {
                return ResourceManager.GetString("line10", resourceCulture);
            }
        }
        
        internal static string line11 {
            get {
                return ResourceManager.GetString("line11", resourceCulture);
            }
        }
        
        internal static string line12 {
            get {
                return ResourceManager.GetString("line12", resourceCulture);
            }
        }
        
        internal static string line13 {
            get {
                return ResourceManager.GetString("line13", resourceCulture);
            }
        }
        
        internal static string line14 {
            get {
                return ResourceManager.GetString("line14", resourceCulture);
            }
        }
        
        internal static string line2 {
            get {
                return ResourceManager.GetString("line2", resourceCulture);
            }
        }
        
        internal static string line3 {
            get {
                return ResourceManager.GetString("line3", resourceCulture);
            }
        }
        
        internal static string line4 {
            get {
                return ResourceManager.GetString("line4", resourceCulture);
            }
        }
        
        internal static string line5 {
            get {
                return ResourceManager.GetString("line5", resourceCulture);
            }
        }
        
        internal static string line6 {
            get {
                return ResourceManager.GetString("line6", resourceCulture);
            }
        }
        
        internal static string line7 {
            get {
                return ResourceManager.GetString("line7", resourceCulture);
            }
        }
        
        internal static string line8 {
            get {
                return ResourceManager.GetString("line8", resourceCulture);
            }
        }
        
        internal static string line9 {
            get {
                return ResourceManager.GetString("line9", resourceCulture);
            }
        }
    }
}
