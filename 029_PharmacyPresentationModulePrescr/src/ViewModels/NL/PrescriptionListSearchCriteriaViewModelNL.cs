/*
 * Manages the date-range filter for a prescription list search, and registers its province events
 * and patient-change subscription only when the active province is Newfoundland and Labrador. When
 * a non-null patient is selected, the dates are reloaded from the workflow context's stored
 * medication profile request, or default to a configured number of months back from now. Each date
 * change runs ValidateRegionFilter, which sets the warning text and visibility and publishes
 * RegionFilterValidatedEvent. BuildQueryParameters turns the dates and active patient into the
 * query contract, while QueryInProgress and QueryFinished lock and unlock the date inputs around a
 * query.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModels;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.NL
{
	public class PrescriptionListSearchCriteriaViewModelNL : PrescriptionListSearchCriteriaViewModel
	{
		private DateTime? _startDate;
		private DateTime? _endDate;

		/// <summary>
		/// Read from configuration in SetUiParametersFromContext; Convert.ToInt32 turns a null
		/// string into 0, and zero or less turns off both the default range and the max-months
		/// warning.
		/// </summary>
		private int DefaultMonths { get; set; }

		public PrescriptionListSearchCriteriaViewModelNL( 
			Func<IDisPrescriptionHelper> disPrescriptionHelperFactory, 
			Func<IWorkflowClientController> workflowClientController
			) : base( disPrescriptionHelperFactory, workflowClientController )
		{
			if( ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewfoundlandAndLabrador )
			{
				RegisterEventsForProvince();
				EventManager.Subscribe<PatientSelectionChangedEvent>( OnPatientChangeEvent );
			}
		}

		public DateTime? StartDate
		{
			get { return _startDate; }
			set
			{
				// The field is stored before validating so ValidateRegionFilter sees the new
				// value.
				_startDate = value;
				ValidateRegionFilter();
				RaisePropertyChanged( () => StartDate );
			}
		}

		public DateTime? EndDate
		{
			get { return _endDate; }
			set
			{
				_endDate = value;
				ValidateRegionFilter();
				RaisePropertyChanged( () => EndDate );
			}
		}

		public string WarningMessage{ get; set; }

		public bool IsWarningMessageVisible{ get; set; }

		public bool IsDatesEnabled{ get; set; }
		
		/// <summary>
		/// Besides disabling the dates, this publishes an invalid filter so listeners treat the
		/// filter as unusable while a query runs.
		/// </summary>
		protected override void QueryInProgress()
		{
			IsDatesEnabled = false;
			RaisePropertyChanged( () => IsDatesEnabled );

			EventManager.Publish( new RegionFilterValidatedEvent {IsFilterValid = false} );
		}

		protected override void QueryFinished()
		{
			IsDatesEnabled          = true;
			IsWarningMessageVisible = false;
			WarningMessage          = string.Empty;

			RaisePropertyChanged( () => IsWarningMessageVisible );
			RaisePropertyChanged( () => WarningMessage );
			RaisePropertyChanged( () => IsDatesEnabled );
		}

		private void OnPatientChangeEvent( PatientSelectionChangedEvent patientChangeEvent )
		{
			IWorkflowDataContext context = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;

			// no need to reset search filters if the patient is deactivated
			if( patientChangeEvent.ActivePatient == null ) return;

			// A null context yields null parameters, which SetUiParametersFromContext handles by
			// falling back to the default range.
			DisMedicationProfileQueryDataContract queryParameters = context?.TryGetRequestData<DisMedicationProfileQueryDataContract>( "ConsultPatient.DisFilteredMedicationProfileRequest" );

			SetUiParametersFromContext( queryParameters );
		}

		protected override bool ValidateRegionFilter()
		{
			// validate filter
			EventManager.Publish( new RegionFilterValidatedEvent {IsFilterValid = true} );

			// A valid result is published first, then replaced by the final result at the end of
			// this method.
			var isStartDateGreaterThanEndDate = false;
			var startDateNotInDefaultDateRange = false;
			WarningMessage = string.Empty;
			IsWarningMessageVisible = false;

			//Only Max months in case the user did not inpou anything
			var shouldValidateDefaultDateRange = !_startDate.HasValue && !_endDate.HasValue;
			// With no dates entered and a positive DefaultMonths, the max-months text is shown
			// only as a hint and does not make the filter invalid.
			if (DefaultMonths > 0 & shouldValidateDefaultDateRange)
			{
				WarningMessage = PrescriptionListSearchCriteriaNL.MaxMonthsWarning_Text;
			}
			if( _startDate.HasValue && _endDate.HasValue )
			{
				isStartDateGreaterThanEndDate = _endDate.Value < _startDate.Value;

				if (DefaultMonths > 0)
				{
					// The earliest allowed start is the end date minus DefaultMonths, truncated to
					// midnight, so any start time on that boundary day still passes.
					var minStartDate = _endDate.Value.AddMonths(-DefaultMonths).Date;
					startDateNotInDefaultDateRange = _startDate.Value < minStartDate;
				}

				// A reversed range takes precedence over the max-months warning.
				WarningMessage = isStartDateGreaterThanEndDate? 
					PrescriptionListSearchCriteriaNL.DateRangeWarning_Text: 
					startDateNotInDefaultDateRange ? PrescriptionListSearchCriteriaNL.MaxMonthsWarning_Text :
					string.Empty;
			}
			

			if( !string.IsNullOrEmpty( WarningMessage ) )
			{
				IsWarningMessageVisible = true;
			}

			RaisePropertyChanged( () => IsWarningMessageVisible );
			RaisePropertyChanged( () => WarningMessage );

			// Only a start after the end makes the filter invalid; the max-months warning is
			// advisory.
			var isFilterValid = !isStartDateGreaterThanEndDate;

			// validate filter
			EventManager.Publish( new RegionFilterValidatedEvent {IsFilterValid = isFilterValid} );

			return isFilterValid;
		}

		protected override DisMedicationProfileQueryDataContract BuildQueryParameters()
		{
			// Setting the query parameters save the filter parameters to the workflow context
			DisMedicationProfileQueryDataContract queryParameters = new DisMedicationProfileQueryDataContract();

			if( StartDate != null )
			{
				// Unspecified kinds are relabelled as Local without shifting the clock value; Utc
				// and Local values pass through unchanged.
				queryParameters.QueryDateStart = (StartDate.Value.Kind == DateTimeKind.Unspecified
					? DateTime.SpecifyKind( StartDate.Value, DateTimeKind.Local )
					: StartDate.Value);
			}

			if( EndDate != null )
			{
				queryParameters.QueryDateEnd = (EndDate.Value.Kind == DateTimeKind.Unspecified
					? DateTime.SpecifyKind( EndDate.Value, DateTimeKind.Local )
					: EndDate.Value);
			}

			queryParameters.Patient = ViewModelFactory.ApplicationContext.ActivePatient;
			return queryParameters;
		} 

		protected override void SetUiParametersFromContext( DisMedicationProfileQueryDataContract queryParameters )
		{
			// clear existing filter parameters
			_startDate = null;
			// Backing fields are written directly, bypassing the setters, so validation does not
			// run per assignment; notifications are raised once below.
			_endDate = null;

			DefaultMonths = Convert.ToInt32(ViewModelFactory.ApplicationContext.GetConfiguration<string>( ConfigurationProperty.DefaultSearchDateRange ));

			// update filter parameters from workflow context
			if( queryParameters != null )
			{
				// Stored dates are reused only when both are present; if either is missing, the
				// default range applies instead.
				if(queryParameters.QueryDateStart.HasValue && queryParameters.QueryDateEnd.HasValue)
				{
					_startDate = queryParameters.QueryDateStart;
					_endDate = queryParameters.QueryDateEnd;
				}
				else if (DefaultMonths > 0)
				{
					// These defaults have Utc kind, so BuildQueryParameters passes them through
					// without relabelling.
					_startDate = DateTime.UtcNow.AddMonths( -DefaultMonths );
					_endDate = DateTime.UtcNow;
				}
			}else if (DefaultMonths > 0)
			{
				_startDate = DateTime.UtcNow.AddMonths( -DefaultMonths );
				_endDate = DateTime.UtcNow;
			}

			RaisePropertyChanged( () => StartDate );
			RaisePropertyChanged( () => EndDate );

			// The date inputs stay disabled and the filter is published as invalid until
			// QueryFinished runs.
			QueryInProgress();
		}

	}
}
