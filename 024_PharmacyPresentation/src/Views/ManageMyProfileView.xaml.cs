/*
 * Opens the profile window with its view model, resolved through ViewModelCreator, as data
 * context, and gives that view model a delegate that closes this window.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Views
{
  #region ManageMyProfileViewviews

  /// <summary>
  /// Interaction logic for ManageMyProfileView.xaml
  /// </summary>
  public partial class ManageMyProfileView : Window
  {
    #region Constructors
    public ManageMyProfileView()
    {
      InitializeComponent();

      ManageMyProfileViewModel viewModel = ViewModelCreator.TryCreate<ManageMyProfileViewModel>();
      DataContext = viewModel;
      // A null view model is skipped, and a CloseAction that is already set is kept.
      if (viewModel != null && viewModel.CloseAction == null)
      {
        viewModel.CloseAction = () => Close();
      }
    }
    #endregion
  }
  #endregion
}
