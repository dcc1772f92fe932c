namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RefundWorkOrderViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RefundWorkOrderViewModel()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.RefundWorkOrderViewModel", typeof(RefundWorkOrderViewModel).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not shipped order information text.
        /// </summary>
        public static string NotShippedOrderInformationText
        {
            get { return ResourceManager.GetString("NotShippedOrderInformationText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result header refused.
        /// </summary>
        public static string RefundSessionResultHeader_Refused
        {
            get { return ResourceManager.GetString("RefundSessionResultHeader_Refused", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result header success.
        /// </summary>
        public static string RefundSessionResultHeader_Success
        {
            get { return ResourceManager.GetString("RefundSessionResultHeader_Success", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result header timeout.
        /// </summary>
        public static string RefundSessionResultHeader_Timeout
        {
            get { return ResourceManager.GetString("RefundSessionResultHeader_Timeout", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result text refused.
        /// </summary>
        public static string RefundSessionResultText_Refused
        {
            get { return ResourceManager.GetString("RefundSessionResultText_Refused", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result text success.
        /// </summary>
        public static string RefundSessionResultText_Success
        {
            get { return ResourceManager.GetString("RefundSessionResultText_Success", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result text success with new order num.
        /// </summary>
        public static string RefundSessionResultText_SuccessWithNewOrderNum
        {
            get { return ResourceManager.GetString("RefundSessionResultText_SuccessWithNewOrderNum", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refund session result text timeout.
        /// </summary>
        public static string RefundSessionResultText_Timeout
        {
            get { return ResourceManager.GetString("RefundSessionResultText_Timeout", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shipped order information text.
        /// </summary>
        public static string ShippedOrderInformationText
        {
            get { return ResourceManager.GetString("ShippedOrderInformationText", resourceCulture); }
        }
    }
}
