using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Pharmacy.DataContract.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resource
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resource()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Pharmacy.DataContract.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ErrorValidatorAddress_City
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_City", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_EnumValuePrefix
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_EnumValuePrefix", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_NumberSuffix
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_NumberSuffix", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_PostalCode
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_PostalCode", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_Province
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_Province", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_StreetDirection
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_StreetDirection", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_StreetName
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_StreetName", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_StreetNumber
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_StreetNumber", resourceCulture); }
        }

        internal static string ErrorValidatorAddress_StreetType
        {
            get { return ResourceManager.GetString("ErrorValidatorAddress_StreetType", resourceCulture); }
        }
    }
}
