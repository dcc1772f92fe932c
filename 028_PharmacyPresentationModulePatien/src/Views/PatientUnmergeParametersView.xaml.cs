/*
 * Sets up the unmerge parameters view by creating its view model, putting keyboard focus on the
 * first focusable element after load, and refreshing the view model each time the control becomes
 * visible.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using System.Windows.Threading;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PatientUnmergeParametersView.xaml
	/// </summary>
	public partial class PatientUnmergeParametersView : UserControl
	{
		public PatientUnmergeParametersView()
		{
			this.InitializeComponent();
			this.DataContext = ViewModelCreator.TryCreate<PatientUnmergeParametersViewModel>();

			// Initialize the line that has keyboard's focus
			this.Loaded += new RoutedEventHandler((a, b) =>
				{
					// Deferring through the dispatcher runs the focus move after the work already
					// queued at Loaded time.
					this.Dispatcher.BeginInvoke(new Action(() =>
					{
						this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
					}));
				}
			);
		}

		private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// NewValue holds the new visibility, so only showing the control triggers a refresh
			// and hiding it does nothing.
			if ((bool)e.NewValue)
			{
				((PatientUnmergeParametersViewModel)this.DataContext).Refresh();
			}
		}
	}
}
