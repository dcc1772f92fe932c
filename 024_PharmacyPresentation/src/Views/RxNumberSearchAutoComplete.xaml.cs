/*
 * Builds the control from its XAML and passes each visibility change of its search box on to the
 * view model set as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
	/// <summary>
	/// Interaction logic for RxNumberSearchAutoComplete.xaml
	/// </summary>
	public partial class RxNumberSearchAutoComplete : UserControl
	{
        #region constructors

        public RxNumberSearchAutoComplete()
		{
			this.InitializeComponent();
		}
		#endregion

        #region methods

		private void RxNumberAutoSearchBoxVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// If DataContext is null or another type, the cast yields null, the ?. call is skipped
			// and the change is ignored.
			var vm = this.DataContext as RxNumberSearchAutoCompleteViewModel;
			vm?.NotifyVisibilityChanged(sender, e);
		}

        #endregion
	}
}
