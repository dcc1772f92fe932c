/*
 * Hosts the global task items markup and binds it to a GlobalTaskItemsViewModel obtained through
 * the model-factory path of ViewModelCreator.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for GlobalTaskItemsView.xaml
    /// </summary>
    public partial class GlobalTaskItemsView : UserControl
    {
        #region Constructor

        public GlobalTaskItemsView()
        {
            InitializeComponent();
            // Set after InitializeComponent; markup bindings re-evaluate when the data context
            // changes.
            DataContext = ViewModelCreator.TryCreateWithModelFactory<GlobalTaskItemsViewModel>();
        }

        #endregion
    }
}
