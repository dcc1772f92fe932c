using System.Reflection;
using System.ServiceModel;
using System.Windows;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Unity;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, INavigationService, IPrescriptionViewModel, IDashboardEventProvider
    {
    }
}
