using System;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// An administrative service (claim only, vaccine, on-call service...): the services of the
    /// AdministrativeService source, shown with the detail tabs of a professional service. It has
    /// no web page of its own.
    /// </summary>
    public class AdministrativeServiceViewModel : ProfessionalServiceBaseViewModel, IAdministrativeServiceViewModel
    {
        public AdministrativeServiceViewModel(Func<IProfessionalServiceBaseController> controller)
            : base(controller, typeof(AdministrativeServiceViewModel).Name)
        {
        }

        protected internal override ProfessionalServiceSource ProfessionalServiceSource => ProfessionalServiceSource.AdministrativeService;

        protected internal override ProfessionalServiceType? ProfessionalServiceType => null;

        protected internal override string ProfessionalServiceUrl => null;
    }
}
