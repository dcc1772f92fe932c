/*
 * Code-behind that binds the control to a PalettesViewModel and copies the key of the selected
 * palette resource to the clipboard.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Shell.DevTools.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Shell.DevTools
{
	public partial class PalettesView : UserControl
	{
		public PalettesView()
		{
			InitializeComponent();
			this.DataContext = ViewModelCreator.TryCreate<PalettesViewModel>();
		}

		private void CopyDynamicResource_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Any exception from the cast or the clipboard call is ignored.
				System.Windows.Forms.Clipboard.SetText(((PaletteResource)SelectedPaletteComboBox.SelectionBoxItem).Key);
			}
			catch
			{ }
		}
	}
}
