using System.Globalization;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    /// <summary>
    /// An entry in the transaction tree that can be checked and must relabel itself when the
    /// culture changes.
    /// </summary>
    public interface ITransactionTreeItemViewModel
    {
        /// <summary>
        /// Number of items in the trx tree
        /// </summary>
        int ItemCount { get; }

        /// <summary>
        /// IsChecked property
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// Occurs when a new culture selection occurs
        /// </summary>
        /// <param name="culture">new culture</param>
        void OnLanguageChange(CultureInfo culture);
    }
}
