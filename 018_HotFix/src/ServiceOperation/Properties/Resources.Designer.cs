namespace ServiceOperation.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ServiceOperation.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string IDS_ERR_SVC_CANNOT_START {
            get {
                return ResourceManager.GetString("IDS_ERR_SVC_CANNOT_START", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_TERMINATE_FMT {
            get {
                return ResourceManager.GetString("IDS_ERR_TERMINATE_FMT", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_SERVICE_WAIT {
            get {
                return ResourceManager.GetString("IDS_FMT_SERVICE_WAIT", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_SVC_START {
            get {
                return ResourceManager.GetString("IDS_FMT_SVC_START", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_SVC_STOP {
            get {
                return ResourceManager.GetString("IDS_FMT_SVC_STOP", resourceCulture);
            }
        }
        
        internal static string IDS_SERVICE_STOP_FAILED {
            get {
                return ResourceManager.GetString("IDS_SERVICE_STOP_FAILED", resourceCulture);
            }
        }
    }
}
