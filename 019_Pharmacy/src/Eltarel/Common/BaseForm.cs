namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Settings shared by the forms.
    /// </summary>
    public static class BaseForm
    {
        /// <summary>
        /// Settings of the confirmations asked on a click.
        /// </summary>
        public static class HookClick
        {
            private static string _messageBoxCaption;

            /// <summary>
            /// Caption of the confirmation boxes; the product name unless set.
            /// </summary>
            public static string MessageBoxCaption
            {
                get { return _messageBoxCaption ?? Application.ProductName; }
                set { _messageBoxCaption = value; }
            }
        }
    }
}
