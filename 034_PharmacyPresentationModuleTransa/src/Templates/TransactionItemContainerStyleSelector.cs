/*
 * Picks an item container style for a transaction tree by checking which view-model interface the
 * item implements. Anything matching neither interface returns null, which leaves WPF's default
 * container style in place.
 */
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Templates
{
    public class TransactionItemContainerStyleSelector : StyleSelector
    {
        #region Properties

        public Style TransactionTreeItemStyle { get; set; }

        public Style TransactionDetailTreeItemStyle { get; set; }

        #endregion

        #region Override

        public override Style SelectStyle(object item, DependencyObject container)
        {

            // This check runs first, so an item that implements both interfaces gets the
            // transaction style.
            if (item is ITransactionTreeItemViewModel)
            {
                return TransactionTreeItemStyle;
            }

            if (item is ITransactionDetailTreeItemViewModel)
            {
                return TransactionDetailTreeItemStyle;
            }

            return null;
        }

        #endregion
    }
}
