/*
 * Gives a borderless window its minimize, maximize/restore and close buttons, each acting on
 * whichever window currently contains this control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.Borderless
{
	/// <summary>
	/// Interaction logic for CaptionButtons.xaml
	/// </summary>
	public partial class CaptionButtons : UserControl
	{
		public CaptionButtons()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Looked up on every access rather than cached, so the handlers always act on the
		/// control's current host window.
		/// </summary>
		private Window Window => Window.GetWindow(this);

		private void MinimizeClick(object sender, RoutedEventArgs e) => this.Window.WindowState = WindowState.Minimized;
		/// <summary>
		/// Maximized goes to Normal, and any other state (Normal or Minimized) goes to Maximized.
		/// </summary>
		private void MaximizeClick(object sender, RoutedEventArgs e) => this.Window.WindowState = this.Window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
		private void CloseClick(object sender, RoutedEventArgs e) => this.Window.Close();
	}
}
