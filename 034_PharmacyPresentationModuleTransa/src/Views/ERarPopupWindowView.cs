/*
 * Window whose Unity injection constructor builds a view model for a given patient id, makes it
 * the DataContext, and closes the window when that view model raises RequestClose.
 */
using System;
using System.Windows;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class ERarPopupWindowView : Window
	{
		/// <summary>
		/// With this constructor, DataContext stays unset.
		/// </summary>
		public ERarPopupWindowView()
		{
			InitializeComponent();
		}

		[global::Unity.InjectionConstructor]
		public ERarPopupWindowView(Guid patientUniqueId)
		{
			var viewModel = Pharmacy.Presentation.Helpers.ViewModelCreator.TryCreate<Pharmacy.Presentation.Module.Transaction.CompositeViewModels.ERarPopupWindowViewModel>(
				new global::Unity.Resolution.DependencyOverride<Guid>(patientUniqueId)
			);			

			// TryCreate may return null, in which case no close hook is attached and the
			// DataContext is null.
			if (viewModel != null)
			{
				viewModel.RequestClose += new System.Action(Close);
			}
			// Assigned before InitializeComponent, so markup bindings see the view model from the
			// start.
			this.DataContext = viewModel;
			InitializeComponent();
		}
	}
}
