using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Represents the composite view for automatic dispensers transactions.
    /// </summary>
    public partial class AutomaticDispensersTransactionsCompositeView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticDispensersTransactionsCompositeView"/> class.
        /// </summary> 
        public AutomaticDispensersTransactionsCompositeView()
        {
            this.InitializeComponent();

            // Set after the XAML loads; the tab control and its header text blocks inherit this
            // DataContext from the control.
            this.DataContext = ViewModelCreator.TryCreate<AutomaticDispensersTransactionsCompositeViewModel>();
        }

        #endregion
    }
}
