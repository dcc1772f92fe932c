namespace Eltarel.Pharmacy.Common.My.Resources
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, images, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Common.Eltarel.Pharmacy.Common.My.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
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

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Check_All
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Check_All", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Uncheck_All
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Uncheck_All", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Inverse_All
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Inverse_All", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap List
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("List", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap key_icon
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("key_icon", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to exec sp_configure 'clr enabled', 1; reconfigure;.
        /// </summary>
        internal static string EnableClr
        {
            get
            {
                return ResourceManager.GetString("EnableClr", resourceCulture);
            }
        }
    }
}
