/*
 * Code-behind for a user control that sets its data context to a FontsViewModel from
 * ViewModelCreator.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Shell.DevTools.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Shell.DevTools
{
	/// <summary>
	/// Interaction logic for FontsView.xaml
	/// </summary>
	public partial class FontsView : UserControl
	{
		public FontsView()
		{
			InitializeComponent();
			// Set after InitializeComponent, so the XAML bindings resolve against this view model.
			this.DataContext = ViewModelCreator.TryCreate<FontsViewModel>();
		}
	}
}
