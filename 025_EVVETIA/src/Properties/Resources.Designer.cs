namespace EVVETIA.Properties
{
    /// <summary>
    /// A strongly-typed resource class for the images of the forms.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("EVVETIA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ajax_loader
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap footer_background
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("footer_background", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap footer_background_infopanel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("footer_background_infopanel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap formcheck_labels_bg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("formcheck_labels_bg", resourceCulture); }
        }
    }
}
