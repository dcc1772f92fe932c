using System;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using System.Windows.Controls;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Healthcare provider search 
    /// </summary>
    public class HealthcareProviderSearchViewModel : PrescriberSearchViewModel,  IHealthcareProviderSearchViewModel
    {

        /// <summary>
        /// Initializes a new instance of the healthcare provider search view model
        /// </summary>
        /// <param name="controllerFactory"></param>
        /// <param name="recentHealthProfessionalsCacheDataHandler"></param>
        /// <param name="viewportManagerFunc"></param>
        public HealthcareProviderSearchViewModel(Func<IPrescriberSearchController> controllerFactory,
                            Func<IRecentHealthProfessionalsCacheDataHandler> recentHealthProfessionalsCacheDataHandler,
                            Func<IViewportManager> viewportManagerFunc)
            : base(controllerFactory, recentHealthProfessionalsCacheDataHandler, viewportManagerFunc)
        {
        }
    }
}
