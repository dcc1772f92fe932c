/*
 * Window code-behind that builds its view model from a passed parameter object and closes itself
 * once that view model reports it is no longer open. The parameterless constructor only loads the
 * layout and leaves DataContext unset.
 */
using System.ComponentModel;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
	public partial class DsqKeyNotFoundView
	{
        public DsqKeyNotFoundView()
		{
			this.InitializeComponent();
		}
		[InjectionConstructor]
		public DsqKeyNotFoundView(DsqKeyNotFoundParamDataContract dsqKeyNotFoundParamParam)
		{
			this.InitializeComponent();
			this.DataContext = ViewModelCreator.TryCreate<DsqKeyNotFoundViewModel>(
				new DependencyOverride<DsqKeyNotFoundParamDataContract>(dsqKeyNotFoundParamParam));
			// With no view model, no handler is attached, so nothing closes the window through
			// IsOpen.
			if (DataContext != null)
			{
				((DsqKeyNotFoundViewModel)DataContext).PropertyChanged += OnViewModelPropertyChanged;
			}
		}

		/// <summary>
		/// Yes or No sets IsOpen to false: the window closes and the caller reads IsCancel.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsOpen" && !((DsqKeyNotFoundViewModel)sender).IsOpen)
			{
				Close();
			}
		}
	}
}
