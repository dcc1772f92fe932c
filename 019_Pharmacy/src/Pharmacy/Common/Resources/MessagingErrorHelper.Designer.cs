namespace Pharmacy.Common.Resources
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessagingErrorHelper
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessagingErrorHelper()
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Common.Resources.MessagingErrorHelper", typeof(MessagingErrorHelper).Assembly);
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
        /// Looks up a localized string similar to Secure messaging is not configured properly..
        /// </summary>
        internal static string MessagingNotConfiguredProperlyError
        {
            get
            {
                return ResourceManager.GetString("MessagingNotConfiguredProperlyError", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The secure messaging credentials are not configured properly..
        /// </summary>
        internal static string MessagingCyvivexCredendialNotConfiguredProperly
        {
            get
            {
                return ResourceManager.GetString("MessagingCyvivexCredendialNotConfiguredProperly", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Authentication with the secure messaging server failed..
        /// </summary>
        internal static string MessagingAuthenticationException
        {
            get
            {
                return ResourceManager.GetString("MessagingAuthenticationException", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The secure messaging server could not be reached..
        /// </summary>
        internal static string MessagingSocketException
        {
            get
            {
                return ResourceManager.GetString("MessagingSocketException", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The secure messaging server did not answer in time..
        /// </summary>
        internal static string MessagingTimeOut
        {
            get
            {
                return ResourceManager.GetString("MessagingTimeOut", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The receiver must have a certificate to receive secure messages..
        /// </summary>
        internal static string MessagingReceiverMustHaveCertificate
        {
            get
            {
                return ResourceManager.GetString("MessagingReceiverMustHaveCertificate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The user is not connected to secure messaging..
        /// </summary>
        internal static string MessagingUserNotConnected
        {
            get
            {
                return ResourceManager.GetString("MessagingUserNotConnected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to An error occurred in secure messaging..
        /// </summary>
        internal static string MessagingOtherError
        {
            get
            {
                return ResourceManager.GetString("MessagingOtherError", resourceCulture);
            }
        }
    }
}
