using System.Windows;
using Infrastructure.Client.Proxy;
using Infrastructure.Client.Security;
using Infrastructure.Common.EventAggregator;
using Infrastructure.Common.Extend;
using Infrastructure.Common.Service.Impl;
using Infrastructure.Common.Service.Interface;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Response.Enum;
using Infrastructure.Service.Definition.Common.Command;
using Infrastructure.Workflow.Client.General;
using Infrastructure.Workflow.Client.Workspace;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.RichDocument.Utility;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.CustomControl;
using Pharmacy.Presentation.Module.CDM.Utility;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.RichDocument.CustomControl;
using Pharmacy.Presentation.RichDocument.CustomControl.Web;


namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    using Printer = Infrastructure.Client.Device.SystemService;
}
