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
		/// <summary>
		/// Unity builds the window through this constructor, passing the parameter on to the view
		/// model as a dependency override.
		/// </summary>
		[InjectionConstructor]
		public DsqKeyNotFoundView(DsqKeyNotFoundParamDataContract dsqKeyNotFoundParamParam)
		{
			this.InitializeComponent();
			this.DataContext = ViewModelCreator.TryCreate<DsqKeyNotFoundViewModel>(
				new DependencyOverride<DsqKeyNotFoundParamDataContract>(dsqKeyNotFoundParamParam));
		}
	}
}
