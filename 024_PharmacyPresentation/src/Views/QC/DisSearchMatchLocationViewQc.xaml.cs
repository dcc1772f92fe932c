/*
 * Hosts the QC location search window, whose view model gets the search parameter contract and
 * closes the window through CloseAction. On Loaded, the focused control and the window height
 * depend on the view model's IsSelectionMode.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.QC;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Views.QC
{
    /// <summary>
    /// Interaction logic for DisSearchMatchLocationViewQc.xaml
    /// </summary>
    public partial class DisSearchMatchLocationViewQc
    {

        public DisSearchMatchLocationViewQc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unity picks this constructor because of InjectionConstructor, while the parameterless
        /// one only builds the XAML and creates no view model.
        /// </summary>
        [InjectionConstructor]
        public DisSearchMatchLocationViewQc(DisSearchMatchLocationParameterDataContract disSearchMatchLocationParameter)
        {
            InitializeComponent();

            // The DependencyOverride passes the given parameter to the view model instead of
            // having the container resolve one of that type.
            var viewModel = ViewModelCreator.TryCreate<DisSearchMatchLocationViewModelQC>(
                        new DependencyOverride<DisSearchMatchLocationParameterDataContract>(disSearchMatchLocationParameter)
                    );
            DataContext = viewModel;
            if (viewModel != null) viewModel.CloseAction += Close;

            // A null view model falls to the else branch, so the type list box is focused and the
            // height is 900.
            if (viewModel != null && viewModel.IsSelectionMode)
            {
                // Focus is set in Loaded because an element can take keyboard focus only after it
                // is in a shown visual tree.
                Loaded += (a, b) =>
                {
                    EHRLocationNameTextBox.Focus();
                    Height = 750;
                };
            }
            else
            {
                Loaded += (a, b) =>
                {
                    EHRLocationTypeListBox.Focus();
                    Height = 900;
                };
            }
        }

        private void SearchCancelButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
