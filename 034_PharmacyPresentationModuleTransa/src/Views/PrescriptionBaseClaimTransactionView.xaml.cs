/*
 * Claim transaction view with a bindable region name. Once loaded, it focuses the select-all
 * checkbox. Pressing Space toggles the checked state of the selected patient item in a list box.
 * Alt+Space is returned unhandled so it keeps routing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.Module.Transaction.ViewModels;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class PrescriptionBaseClaimTransactionView : UserControl
	{
		#region Base Properties

		/// <summary>
		/// The default is an empty string, so the region name is empty until it is set or bound.
		/// </summary>
		public static readonly DependencyProperty ClaimGroupBatchProgressionRegionProperty =
			DependencyProperty.Register("ClaimGroupBatchProgressionRegion", typeof(string), typeof(PrescriptionBaseClaimTransactionView), new PropertyMetadata(""));

		public string ClaimGroupBatchProgressionRegion
		{
			get { return (string)GetValue(ClaimGroupBatchProgressionRegionProperty); }
			set { SetValue(ClaimGroupBatchProgressionRegionProperty, value); }
		}

		#endregion

		public PrescriptionBaseClaimTransactionView()
		{
			InitializeComponent();
			Loaded += (sender, args) =>
			{
				// Deferred through the dispatcher, so focus is requested after the Loaded handler
				// returns rather than during it.
				Dispatcher.BeginInvoke((Action)(() =>
				{
					SelectAllPatientsCheckbox.Focus();
				}));
			};
		}

		protected void PendingRxClaimTransactionPatientOnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space)
			{
				if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
					return;
				var lb = sender as ListBox;
				// With no selection (index -1), the key is not marked handled.
				if (lb != null && lb.SelectedIndex != -1)
				{
					var item = lb.Items[lb.SelectedIndex] as PrescriptionTransactionTreeItemViewModel;
					if (item != null)
						item.Checked = !item.Checked;
					// Marked handled even when the item is not a
					// PrescriptionTransactionTreeItemViewModel, so the list box's default Space
					// handling is suppressed whenever an item is selected.
					e.Handled = true;
				}
			}
		}

		private void OnPrescriptionClaimingWaiveIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Queued at Input priority, so the call runs after the visibility change has finished
			// processing.
			Dispatcher.BeginInvoke(new Action(FocusPrescriptionClaimingWaivePopup), DispatcherPriority.Input);
		}

		private void FocusPrescriptionClaimingWaivePopup()
		{			
		}
	}
}
