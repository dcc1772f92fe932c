/*
 * WPF window for searching and matching a health professional. The injected constructor builds its
 * view model from the given parameter, and the search/save button closes the window only in
 * auto-search mode.
 */
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.QC;
using System.Windows;

namespace Pharmacy.Presentation.Views.QC
{
    /// <summary>
    /// Logique d'interaction pour DisSearchMatchHealthProfessionalViewQc.xaml
    /// </summary>
    public partial class DisSearchMatchHealthProfessionalViewQc : Window
    {
        public DisSearchMatchHealthProfessionalViewQc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unity uses this constructor when resolving the window, not the parameterless one.
        /// </summary>
        [InjectionConstructor]
        public DisSearchMatchHealthProfessionalViewQc(DisSearchMatchHealthProfessionalParameterDataContract disSearchMatchHealthProfessionalParameter)
        {
            InitializeComponent();
            // The override hands this exact parameter object to the view model instead of letting
            // the container resolve one.
            DataContext = ViewModelCreator.TryCreate<DisSearchMatchHealthProfessionalViewModelQc>(new DependencyOverride<DisSearchMatchHealthProfessionalParameterDataContract>(disSearchMatchHealthProfessionalParameter));
        }

        private void SearchSaveButton_Click(object sender, RoutedEventArgs e)
        {
            DisSearchMatchHealthProfessionalViewModelQc viewModel = (DataContext as DisSearchMatchHealthProfessionalViewModelQc);
            // The null check covers a DataContext that isn't this view model, as after the
            // parameterless constructor; outside auto-search mode the window stays open.
            if ((viewModel != null) && (viewModel.IsAutoSearchHealthProfessional))
            {
                Close();
            }
        }
    }
}
