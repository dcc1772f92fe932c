/*
 * Provides a group header sample with a name and an item count of three.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class QuebecRxAttributeGroupItemDesignViewModel : BaseViewModel
	{
        public object Name { get; set; }

		public int ItemCount { get; set; }

		public QuebecRxAttributeGroupItemDesignViewModel()
		{
			// Name is typed object and holds an anonymous instance, so code sees no Text member at
			// compile time. A binding path through Name to Text still finds that read-only
			// property at run time.
			Name = new { Text = "Prescriptions" };
			ItemCount = 3;
		}
	}
}
