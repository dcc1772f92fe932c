/*
 * Holds the options for preparing compliance-pack printouts and hands them on through events
 * rather than by return values. Showing the dialog runs Load, which resets every option to its
 * defaults (partly taken from application configuration), and then publishes an event that opens
 * the print smart popup. OK and Cancel both publish one parameters event carrying every current
 * option, with only the Cancelled flag differing, and then reset the defaults. Changing the
 * administration type re-checks the cell layout and whether OK can run. Region navigation into
 * this view model always throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Exception;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<CompliancePackPreparationParametersViewModel, ICompliancePackPreparationParametersViewModel>))]
    public class CompliancePackPreparationParametersViewModel : ContainerViewModel, ICompliancePackPreparationParametersViewModel
    {
	    /// <summary>
	    /// Starts as null, so OK stays disabled until a type is chosen, either by the user or by
	    /// SetDefaultValues.
	    /// </summary>
	    private AdministrationType? _selectedAdministrationType;

        private ObservableConcurrentCollection<EnumViewModel<AdministrationType>> _compliancePackAdministrationTypeList;
        private ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> _cellsDispositionTypeList;
        /// <summary>
        /// Backing field for SelectedCellsDispositionType.
        /// </summary>
        private CompliancePackCellsDispositionType _selectedCellLayout;
        private bool _printPreparationSheet;
        private bool _printFollowUpSheet;
        private bool _printPreview;
        private bool _displayRxNumberingColumn;
        private bool _alternateRowBackground;

        private ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> _rxSortingList;
        private RxSortingOrder? _selectedRxSorting;

        private ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> _patientMiddleSecondNameFormats;
        private EnumMiddleSecondNameFormat _selectedPatientMiddleSecondNameFormat;

        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        /// <summary>
        /// Set to today here and again on every SetDefaultValues, so each showing starts from the
        /// current day.
        /// </summary>
        private DateTime _startDate = DateTime.Today;

        public CompliancePackPreparationParametersViewModel()
            : base(typeof(CompliancePackPreparationParametersViewModel).Name)
        {
            // OkCanExecute is queried again only when RaiseCanExecuteChanged is called, which is
            // why the setters that feed it call it.
            this._okCommand = new DelegateCommand(this.ExecuteOk, this.OkCanExecute);
            this._cancelCommand = new DelegateCommand(this.ExecuteCancel);

            // close if the application is inactivated
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e => this.ExecuteCancel());
            this.EventManager.Subscribe<ShowPrescriptionCompliancePackPreparationParametersEvent>(this.OnShowPrescriptionCompliancePackPreparationParameters);
        }

        /// <summary>
        /// Load runs before the popup event is published, so the popup opens showing the reset
        /// options and the caller's preview flag.
        /// </summary>
        private void OnShowPrescriptionCompliancePackPreparationParameters(ShowPrescriptionCompliancePackPreparationParametersEvent obj)
        {
            this.Load(obj.PrescriptionCompliancePackParametersDataContract);
            this.EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                {
                    Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCompliancePackPreparation
                });
        }

        public AdministrationType? SelectedAdministrationType
        {
            get
            {
                return this._selectedAdministrationType;
            }
            set
            {
	            // The early return keeps an unchanged value from re-running the cell-layout
	            // refresh and the OK re-evaluation.
	            if (this._selectedAdministrationType == value)
	            {
		            return;
	            }

	            this._selectedAdministrationType = value;
	            this.RaisePropertyChanged(() => this.SelectedAdministrationType);
	            // Setting the type can change both the allowed cell layout and whether the layout
	            // list is enabled, so it is refreshed before OK is re-checked.
	            this.RefreshCellDispositionType();
	            this._okCommand.RaiseCanExecuteChanged();
            }
        }

	    public ObservableConcurrentCollection<EnumViewModel<AdministrationType>> CompliancePackAdministrationTypeList
	    {
		    get
		    {
			    // Built once on first read and offers only the two pack types, ordered by their
			    // enum values rather than by display text.
			    return this._compliancePackAdministrationTypeList ??
			           (this._compliancePackAdministrationTypeList =
				           new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(
					           EnumViewModel<AdministrationType>.GetItems()
						           .Where(i => new[] { AdministrationType.BlisterPack, AdministrationType.CompliancePackRx }.Contains(i.Value))
						           .OrderBy(format => format.Value)));
		    }
	    }

		/// <summary>
		/// False only for BlisterPack, so a null selection leaves the layout list enabled.
		/// </summary>
		public bool IsCellsDispositionTypeListEnabled { get { return this.SelectedAdministrationType != AdministrationType.BlisterPack; } }

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CellsDispositionTypeList
        {
            get
            {
                // Built once on first read, and RxVerticalNumberReadable is never offered.
                return this._cellsDispositionTypeList
                       ??
                       (this._cellsDispositionTypeList =
                           EnumViewModel<CompliancePackCellsDispositionType>.GetItems(
                               filteredFunc: cdt => cdt != CompliancePackCellsDispositionType.RxVerticalNumberReadable));
            }
        }
        public virtual CompliancePackCellsDispositionType SelectedCellsDispositionType
        {
            get
            {
                return this._selectedCellLayout;
            }
            set
            {
                if (this._selectedCellLayout != value)
                {
                    this._selectedCellLayout = value;
                    this.RaisePropertyChanged(() => this.SelectedCellsDispositionType);
                }
            }
        }

		private void RefreshCellDispositionType()
		{
            // The selection is captured before the list notification, so if a bound control
            // changes the selection while reacting to it, the prior value is written back.
            var currentCellDispositionTypeSelected = this.SelectedCellsDispositionType;

			this.RaisePropertyChanged(() => this.CellsDispositionTypeList);
            // Only one combination is changed: with BlisterPack, RxHorizontalNumberReadable
            // becomes RxHorizontalString. For example, switching to BlisterPack while
            // RxHorizontalNumberReadable is selected leaves RxHorizontalString selected, while any
            // other layout is kept as it is.
            this.SelectedCellsDispositionType = this.SelectedAdministrationType == AdministrationType.BlisterPack
                && currentCellDispositionTypeSelected == CompliancePackCellsDispositionType.RxHorizontalNumberReadable
                ? CompliancePackCellsDispositionType.RxHorizontalString : currentCellDispositionTypeSelected;
			this.RaisePropertyChanged(() => this.IsCellsDispositionTypeListEnabled);
		}

        public bool PrintPreparationSheet
        {
            get
            {
                return this._printPreparationSheet;
            }
            set
            {
                if (this._printPreparationSheet != value)
                {
                    this._printPreparationSheet = value;
                    this.RaisePropertyChanged(() => this.PrintPreparationSheet);
                    // Each sheet flag is part of OkCanExecute, so clearing both disables OK.
                    this._okCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool PrintFollowUpSheet
        {
            get { return this._printFollowUpSheet; }
            set
            {
                if (this._printFollowUpSheet != value)
                {
                    this._printFollowUpSheet = value;
                    this.RaisePropertyChanged(() => this.PrintFollowUpSheet);
                    this._okCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool PrintPreview
        {
            get
            {
                return this._printPreview;
            }
            set
            {
                if (this._printPreview != value)
                {
                    this._printPreview = value;
                    this.RaisePropertyChanged(() => this.PrintPreview);
                    this._okCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public bool DisplayRxNumberingColumn
        {
            get
            {
                return this._displayRxNumberingColumn;
            }
            set
            {
                if (this._displayRxNumberingColumn != value)
                {
                    this._displayRxNumberingColumn = value;
                    this.RaisePropertyChanged(() => this.DisplayRxNumberingColumn);
                }
            }
        }

        public bool AlternateRowBackground
        {
            get
            {
                return this._alternateRowBackground;
            }
            set
            {
                if (this._alternateRowBackground != value)
                {
                    this._alternateRowBackground = value;
                    this.RaisePropertyChanged(() => this.AlternateRowBackground);
                }
            }
        }

        /// <summary>
        /// Called on every Load and after every OK or Cancel, so none of the user's choices carry
        /// over to the next showing.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // This runs the administration-type setter, which refreshes the cell layout, and the
            // line after it then sets the layout explicitly to RxHorizontalString.
            SelectedAdministrationType =
                CompliancePackAdministrationTypeList.FirstOrDefault(c => c.Value == Infrastructure.DataContract.Enum.AdministrationType.BlisterPack).Value;
            SelectedCellsDispositionType = CompliancePackCellsDispositionType.RxHorizontalString;

			// The sorting order, the name format and the two display flags come from application
			// configuration, while the sheet, preview and date defaults are fixed here.
			SelectedRxSorting = ViewModelFactory.ApplicationContext.GetConfiguration<RxSortingOrder>(ConfigurationProperty.DefaultSortingForPreparationReport);

            this.PrintPreparationSheet = true;
            this.PrintFollowUpSheet = true;
            // Load overwrites this right afterwards with the caller's preview flag.
            this.PrintPreview = false;
            this.StartDate = DateTime.Today;

            SelectedPatientMiddleSecondNameFormat =
                ViewModelFactory.ApplicationContext.GetConfiguration<EnumMiddleSecondNameFormat>(ConfigurationProperty.CompliancePackMiddleSecondNameFormat);

            this.DisplayRxNumberingColumn =
                ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationDisplayRxNumberingColumn);
            this.AlternateRowBackground =
                ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationAlternateRowBackground);
        }

		public ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> RxSortingList
		{
			get
			{
				// Built once and ordered by display text, not by enum value.
				return this._rxSortingList ??
				       (this._rxSortingList =
					       new ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>>(
						       EnumViewModel<RxSortingOrder>.GetItems().OrderBy(e => e.Text)));
			}
		}

		public RxSortingOrder? SelectedRxSorting
		{
			get
			{
				return this._selectedRxSorting;
			}
			set
			{
				if (this._selectedRxSorting != value)
				{
					this._selectedRxSorting = value;
					this.RaisePropertyChanged(() => this.SelectedRxSorting);
				}
			}
		}

		public DateTime StartDate
		{
			get { return _startDate; }
			// Unlike the other setters, there is no equality check, so assigning the same date
			// still raises a notification.
			set
			{
				_startDate = value;
				RaisePropertyChanged(() => StartDate);
			}
		}

        public ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> PatientMiddleSecondNameFormats
        {
            get
            {
                return this._patientMiddleSecondNameFormats ??
                       (this._patientMiddleSecondNameFormats =
                           new ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>>(EnumViewModel<EnumMiddleSecondNameFormat>.GetItems()));
            }
        }

        public virtual EnumMiddleSecondNameFormat SelectedPatientMiddleSecondNameFormat
        {
            get
            {
                return this._selectedPatientMiddleSecondNameFormat;
            }
            set
            {
                if (this._selectedPatientMiddleSecondNameFormat == value)
                {
                    return;
                }

                this._selectedPatientMiddleSecondNameFormat = value;
                this.RaisePropertyChanged(() => this.SelectedPatientMiddleSecondNameFormat);
            }
        }

        public DelegateCommand OkCommand
        {
            get
            {
                return this._okCommand;
            }
        }

        /// <summary>
        /// OK needs an administration type and at least one of the two sheets. PrintPreview does
        /// not affect the result.
        /// </summary>
        private bool OkCanExecute()
        {
            return this.SelectedAdministrationType.HasValue &&
                   (this.PrintPreparationSheet || this.PrintFollowUpSheet);
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            this.PublishCompliancePackPreparationNewParametersEvent();
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return this._cancelCommand;
            }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Cancel still sends all the current option values, and listeners tell the two
            // outcomes apart only by Cancelled.
            this.PublishCompliancePackPreparationNewParametersEvent(cancelled: true);
        }

        private void PublishCompliancePackPreparationNewParametersEvent(
            bool cancelled = false)
        {
            this.EventManager.Publish(new PublishCompliancePackPreparationNewParametersEvent
            {
                Cancelled = cancelled,
                AdministrationType = SelectedAdministrationType,
                PrintFollowUpSheet = PrintFollowUpSheet,
                PrintPreparationSheet = PrintPreparationSheet,
                PrintPreview = PrintPreview,
                RxSorting = SelectedRxSorting.GetValueOrDefault(),
                CellsDispositionType = SelectedCellsDispositionType,
                StartDate = StartDate,
                PatientMiddleSecondNameFormat = this.SelectedPatientMiddleSecondNameFormat,
                DisplayRxNumberingColumn = this.DisplayRxNumberingColumn,
                AlternateRowBackground = this.AlternateRowBackground
            });
            // The reset comes after the publish, so the event carries the user's values and the
            // next showing starts from the defaults.
            SetDefaultValues();
        }

        #region Localization

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Reading each list property creates it if it does not exist yet, so every list is
            // built before its texts are refreshed.
            EnumViewModel<AdministrationType>.RefreshLocalization(this.CompliancePackAdministrationTypeList);
            EnumViewModel<RxSortingOrder>.RefreshLocalization(this.RxSortingList);
            EnumViewModel<CompliancePackCellsDispositionType>.RefreshLocalization(this.CellsDispositionTypeList);
            EnumViewModel<EnumMiddleSecondNameFormat>.RefreshLocalization(this.PatientMiddleSecondNameFormats);

            // The date value is unchanged, but the notification makes bindings read it again, so
            // it can be shown under the new culture.
            RaisePropertyChanged(() => this.StartDate);
        }

        #endregion

        public void Load(PrescriptionCompliancePackParametersDataContract parameters)
        {
            // The order matters: SetDefaultValues sets PrintPreview to false, so the caller's
            // Preview flag has to be applied after it.
            this.SetDefaultValues();
            this.PrintPreview = parameters.Preview;
        }

        #region INavigationService Members

        /// <summary>
        /// This view model is reached through the show event, and any navigation request to it
        /// throws.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
			throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
			throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion
    }
}
