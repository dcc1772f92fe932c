/*
 * Builds the override-access window for one parameter, which is passed into the view model's Unity
 * resolution as a dependency override. The view model gets a close delegate and becomes the data
 * context before the XAML loads, and the save button takes focus once the window has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
  #region ManageUsersOverrideAccessView

  /// <summary>
  /// Interaction logic for ManageUsersOverrideAccessView.xaml
  /// </summary>
  public partial class ManageUsersOverrideAccessView : Window
  {
    #region Constructors

    public ManageUsersOverrideAccessView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Marks this as the constructor Unity uses when resolving the view, instead of the
    /// parameterless one.
    /// </summary>
    [InjectionConstructor]
    public ManageUsersOverrideAccessView(ManageUsersOverrideAccessParameter manageUsersOverrideAccessParameter)
    {
      ManageUsersOverrideAccessViewModel manageUsersOverrideAccessViewModel
        = ViewModelCreator.TryCreate<ManageUsersOverrideAccessViewModel>(new DependencyOverride<ManageUsersOverrideAccessParameter>(manageUsersOverrideAccessParameter));

      if (manageUsersOverrideAccessViewModel != null
          && manageUsersOverrideAccessViewModel.CloseAction == null)
      {
        manageUsersOverrideAccessViewModel.CloseAction = () => Close();
      }

      DataContext = manageUsersOverrideAccessViewModel;

      InitializeComponent();

      Loaded += (sender, e) =>
        {
          // Focus is queued on the dispatcher so that it runs after the current Loaded processing
          // finishes.
          Dispatcher.BeginInvoke(
            new System.Action(
              () =>
                {
                  SaveButton.Focus();
                }));
        };
    }

    #endregion
  }

  #endregion
}
