/*
 * Shows a compliance pack layout grid: column headers, one row per prescription, and per-column
 * totals of tablets and units. Load takes a layout data contract, rebuilds the headers and row
 * view models, and works out the totals column by column. It also flags columns holding warning
 * posologies in the totals and through IsTotalWarningVisible. The navigate command opens the
 * patient file consultation workflow on a clicked row's prescription. GetPrescriptionIdentifiers
 * reads the identifiers back from the rows currently loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CompliancePackLayoutViewModel : ContainerViewModel
    {
        /// <summary>
        /// Wrapped in Lazy so the controller factory runs only when a navigation first needs it.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private ObservableCollection<string> _headers;
        private ObservableCollection<CompliancePackLayoutRxViewModel> _rxList;
        private CompliancePackLayoutTotalViewModel _tabletTotals;
        private CompliancePackLayoutTotalViewModel _unitTotals;
        private bool _isTotalWarningVisible;

        #region Services

        /// <summary>
        /// Manages the opening of workflows. 
        /// </summary> 
        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }
        #endregion

        public CompliancePackLayoutViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(CompliancePackLayoutViewModel).Name)
        {
            // The factory is not invoked here; the first read of WorkflowClientController calls it
            // once and caches the result.
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            
            // Load clears and refills these same collection instances rather than assigning new
            // ones.
            Headers = new ObservableCollection<string>();
            RxList = new ObservableCollection<CompliancePackLayoutRxViewModel>();

            NavigateToPrescriptionCommand = new DelegateCommand<CompliancePackLayoutRxViewModel>(NavigateToPrescription);
        }

        #region Properties

        public ObservableCollection<string> Headers
        {
            get
            {
                return _headers;
            }
            set
            {
                _headers = value;

                RaisePropertyChanged(() => Headers);
            }
        }

        public ObservableCollection<CompliancePackLayoutRxViewModel> RxList
        {
            get
            {
                return _rxList;
            }
            set
            {
                _rxList = value;

                RaisePropertyChanged(() => RxList);
            }
        }

        public CompliancePackLayoutTotalViewModel TabletTotals
        {
            get
            {
                return _tabletTotals;
            }
            set
            {
                _tabletTotals = value;

                RaisePropertyChanged(() => TabletTotals);
            }
        }

        public CompliancePackLayoutTotalViewModel UnitTotals
        {
            get
            {
                return _unitTotals;
            }
            set
            {
                _unitTotals = value;

                RaisePropertyChanged(() => UnitTotals);
            }
        }

        public bool IsTotalWarningVisible
        {
            get
            {
                return _isTotalWarningVisible;
            }
            set
            {
                _isTotalWarningVisible = value;

                RaisePropertyChanged(() => IsTotalWarningVisible);
            }
        }

        public bool IsEmpty
        {
            get
            {
                // True only when RxList exists and has no items; a null RxList yields null, which
                // does not equal false, so it reports not empty.
                return RxList?.Any() == false;
            }
        }
        #endregion

        #region Commands

        public DelegateCommand<CompliancePackLayoutRxViewModel> NavigateToPrescriptionCommand
        {
            get;
            private set;
        } 

        private void NavigateToPrescription(CompliancePackLayoutRxViewModel rxViewModel)
        {
            // Does nothing when there is no active patient, the patient id is empty, the row or
            // its contract is null, or the prescription id is empty.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null ||
                ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty ||
                rxViewModel?.DataContract == null ||
                rxViewModel.DataContract.PrescriptionIdentifier == Guid.Empty)
            {
                return;
            }

            // Opens the consultation with the patient file hidden and the row's prescription shown
            // and force-selected.
            var parameter = new ConsultationPatientFileParameter(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
            {
                ShowPatientFile = false,
                ForceSelectionPrescription = true,
                ShowPrescription = true,
                PrescriptionIdentifier = rxViewModel.DataContract.PrescriptionIdentifier,
                PrescriptionServiceUniqueId = Guid.Empty
            };

            WorkflowClientController.StartConsultationPatientFile(parameter);
        }
        #endregion

        public void Load(CompliancePackLayoutDataContract compliancePackLayout, bool isParent)
        {
            // Everything is reset first, so a null or incomplete contract leaves an empty grid
            // with no totals and no warning.
            Headers.Clear();
            RxList.Clear();
            TabletTotals = null;
            UnitTotals = null;
            IsTotalWarningVisible = false;

            // Headers and rows must both be present; if either is null, only the reset and the
            // IsEmpty notification happen.
            if (compliancePackLayout?.Headers != null &&
                compliancePackLayout.RxList != null)
            {
                Headers.AddRange(compliancePackLayout.Headers);
                RxList.AddRange(compliancePackLayout.RxList.Select(rx =>
                {
                    return new CompliancePackLayoutRxViewModel(rx, isParent);
                }));

                List<string> tabletsTotal = new List<string>();
                List<string> unitsTotal = new List<string>();
                // Each header is one column, and the posology at index i in each row is that row's
                // value for the column. A row whose Posologies is null or shorter than i
                // contributes nothing.
                for (int i = 0; i < compliancePackLayout.Headers.Count; i++)
                {
                    var posologies = compliancePackLayout.RxList
                        .Select(rx => rx.Posologies?.ElementAtOrDefault(i))
                        .Where(p => p != null && !p.IsWarning);
                    // Warning posologies are left out of both sums. Tablets sum the raw values,
                    // while units round each value up first: values 0.5 and 1.5 give 2 tablets but
                    // 1 + 2 = 3 units.
                    var tabletTotal = posologies.Sum(p => p.Value);
                    var unitTotal = posologies.Sum(p => Math.Ceiling(p.Value));
                    // A single warning posology in the column is enough to mark it.
                    var isPosologyWarning = compliancePackLayout.RxList
                        .Select(rx => rx.Posologies?.ElementAtOrDefault(i))
                        .Any(p => p != null && p.IsWarning);
                    // A positive total gets "*" appended when the column is marked, e.g. "2*". A
                    // zero total shows just "*" if marked and an empty string otherwise.
                    tabletsTotal.Add(tabletTotal > 0 ? tabletTotal.ToString() + (isPosologyWarning ? "*" : string.Empty) : isPosologyWarning ? "*" : string.Empty);
                    unitsTotal.Add(unitTotal > 0 ? unitTotal.ToString() + (isPosologyWarning ? "*" : string.Empty) : isPosologyWarning ? "*" : string.Empty);

                    // Once any column has a warning the flag stays true for the rest of this load.
                    if (!IsTotalWarningVisible && isPosologyWarning)
                    {
                        IsTotalWarningVisible = true;
                    }
                }

              
                // The totals rows take their labels from resources and get one cell per header.
                TabletTotals = new CompliancePackLayoutTotalViewModel(Resources.CompliancePackLayoutViewModel.NumberOfTablets, tabletsTotal);
                UnitTotals = new CompliancePackLayoutTotalViewModel(Resources.CompliancePackLayoutViewModel.NumberOfUnits, unitsTotal);
            }

            // IsEmpty is computed rather than stored, so its change is announced explicitly after
            // every reload.
            RaisePropertyChanged(() => IsEmpty);
        }

        public List<Guid> GetPrescriptionIdentifiers()
        {
            if (RxList == null)
            {
                return new List<Guid>();
            }

            // Rows without a data contract are skipped; empty prescription identifiers are not
            // filtered out.
            return RxList.Where(rx => rx.DataContract != null).Select(rx => rx.DataContract.PrescriptionIdentifier).ToList();
        }
    }
}
