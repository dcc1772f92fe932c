using System.Windows;
using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.PrismEvent;


namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
}
