namespace Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "9.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class zenvano
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal zenvano()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.zenvano", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string adminTitle
        {
            get
            {
                return ResourceManager.GetString("adminTitle", resourceCulture);
            }
        }

        internal static string banquan
        {
            get
            {
                return ResourceManager.GetString("banquan", resourceCulture);
            }
        }

        internal static string gg
        {
            get
            {
                return ResourceManager.GetString("gg", resourceCulture);
            }
        }

        internal static string index
        {
            get
            {
                return ResourceManager.GetString("index", resourceCulture);
            }
        }

        internal static string url
        {
            get
            {
                return ResourceManager.GetString("url", resourceCulture);
            }
        }
    }
}
