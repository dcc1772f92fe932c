/*
 * Edits one pillbox justification record: SetCurrentPillboxJustification copies a
 * PillboxJustificationDataContract into bindable properties, the user edits them, and DoSave
 * writes them back and passes the edited and original contracts to the grid view model. The editor
 * mode (Add, Update or Copy) decides which consent statuses are offered, whether the record opens
 * read-only, and how status and sync state are written on save. Dates are held in local time while
 * editing and converted back to UTC on save. Setters whose values CanDoSave reads end with
 * RaiseCanExecuteSaveChanged. DoSave and CanDoSave rely on Binding and OriginalBinding, which
 * SetCurrentPillboxJustification sets.
 */
using Infrastructure.Common.Diagnostic;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	/// <summary>
	/// Binding, OriginalBinding, HealthProfessional, the OnBehalf fields and the save helpers used
	/// below are not declared here and come from the base consent editor.
	/// </summary>
	[TypeConverter(typeof(ViewModelConverter<PillboxJustificationEditorViewModel, IPillboxJustificationEditorViewModel>))]
	public class PillboxJustificationEditorViewModel : ConsentBaseEditorViewModel<PillboxJustificationDataContract>, IPillboxJustificationEditorViewModel
	{
		#region Membres

		#region enum

		/// <summary>
		/// Cached status choices built from _enumStatuses; the Statuses getter rebuilds it whenever
		/// it is null or empty.
		/// </summary>
		private ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> _statuses;

		#endregion

		/// <summary>
		/// While true, CanDoSave returns false, so the record can be viewed but not saved.
		/// </summary>
		private bool _isReadOnly;
		private EditorMode _editorMode;
		private PatientConsentStatus _status;
		/// <summary>
		/// These three dates are kept in local time; SetCurrentPillboxJustification converts from
		/// UTC on load and DoSave converts back.
		/// </summary>
		private DateTime? _justificationDate;
		private DateTime? _reEvaluationDate;
		private DateTime? _endDate;
		private string _comment;
		
		/// <summary>
		/// The five sub-reason flags and texts below count toward validity and are saved only while
		/// this inability flag is set.
		/// </summary>
		private bool _isPatientInabilityChecked;
		private bool _isInComplianceWithLawsChecked;
		private bool _isCognitiveProblemsChecked;
		private string _cognitiveProblems;
		private bool _isPhysicalOrSensorialHandicapChecked;
		private string _physicalOrSensorialHandicap;
		private bool _isComplicatedDosageRegimenChecked;
		private string _complicatedDosageRegimen;
		private bool _isClinicalSituationDangerChecked;
		private string _clinicalSituationDanger;
		private bool _isOtherReasonChecked;
		private string _otherReason;

		private bool _patientCanUsePillboxHimself;
		private PillboxJustificationLongServiceReason _selectedLongServiceReason;
		private string _longServiceExplanation;
		private bool _patientIsNotTheRespondent;
		private bool _isConfirmationChecked;

		/// <summary>
		/// Status values behind _statuses; SetStatuses replaces the list, and Update mode may
		/// append the record's own status to it.
		/// </summary>
		private List<PatientConsentStatus> _enumStatuses = new List<PatientConsentStatus>();
		#endregion

		#region Constructeurs

		public PillboxJustificationEditorViewModel(Func<IPatientModuleController> patientController)
			: base(typeof(PillboxJustificationEditorViewModel).Name, patientController)
		{
		}

		#endregion

		#region Interfaces

		#region IPillboxJustificationEditorViewModel

		/// <summary>
		/// Changing the mode only raises a change notice for Statuses; the list itself is rebuilt
		/// when SetStatuses runs or when Statuses is read while empty.
		/// </summary>
		public EditorMode EditorMode
		{
			get { return _editorMode; }
			set
			{
				if (_editorMode == value) return;
				_editorMode = value;
				RaisePropertyChanged(() => Statuses);
			}
		}

		/// <summary>
		/// Builds the statuses the user may pick in the current mode. Update offers Active
		/// and Inactive, Copy (short-term override) offers Active and InReevaluation, and
		/// Add or any other mode offers only Active.
		/// </summary>
		private void SetStatuses()
		{
			_enumStatuses = new List<PatientConsentStatus>();
			switch (_editorMode)
			{
				case EditorMode.Update:
					_enumStatuses.AddRange(new List<PatientConsentStatus>
					{
						PatientConsentStatus.Active,
						PatientConsentStatus.Inactive
					});
					break;
				case EditorMode.Copy:
					_enumStatuses.AddRange(new List<PatientConsentStatus>
					{
						PatientConsentStatus.Active,
						PatientConsentStatus.InReevaluation
					});
					break;
				case EditorMode.Add:
				default:
					_enumStatuses.AddRange(new List<PatientConsentStatus>
					{
						PatientConsentStatus.Active
					});
					break;
			}

			_statuses = EnumViewModel<PatientConsentStatus>.GetItems(_enumStatuses);

			RaisePropertyChanged(() => Statuses);
		}

		/// <summary>
		/// Built on first read, so a view binding to it before SetCurrentPillboxJustification gets
		/// the choices for the current _editorMode.
		/// </summary>
		public ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> Statuses
		{
			get
			{
				if (_statuses == null || _statuses.Count == 0)
				{
					SetStatuses();
				}

				return _statuses;
			}
		}

		/// <summary>
		/// No equality guard: every set raises notices, applies the Active rule and rechecks
		/// saving, even when the value is unchanged. It also refreshes
		/// IsEndDateRequiredFieldVisible, which depends on the status.
		/// </summary>
		public PatientConsentStatus SelectedStatus
		{
			get { return _status; }
			set
			{
				_status = value;
				RaisePropertyChanged(() => SelectedStatus);
				RaisePropertyChanged(() => IsEndDateRequiredFieldVisible);
				// An Active justification carries no end date, so switching back to Active clears
				// any date already entered.
				if (SelectedStatus == PatientConsentStatus.Active)
				{
					EndDate = null;
				}
				RaiseCanExecuteSaveChanged();
			}
		}

		/// <summary>
		/// A non-null date always overwrites ReEvaluationDate with the same date one year later
		/// through AddYears(1); setting null leaves the re-evaluation date as it was.
		/// </summary>
		public DateTime? JustificationDate
		{
			get { return _justificationDate; }
			set
			{
				if (_justificationDate == value) return;
				_justificationDate = value;
				RaisePropertyChanged(() => JustificationDate);
				if (_justificationDate != null)
					ReEvaluationDate = _justificationDate.Value.AddYears(1);
				RaiseCanExecuteSaveChanged();
			}
		}

		/// <summary>
		/// Lifted comparison on nullable dates is false when either side is null, so a missing date
		/// removes the error. A re-evaluation date one day before the justification date adds the
		/// error, and HasErrors then blocks CanDoSave.
		/// </summary>
		public DateTime? ReEvaluationDate
		{
			get { return _reEvaluationDate; }
			set
			{
				if (_reEvaluationDate == value) return;
				_reEvaluationDate = value;
				RaisePropertyChanged(() => ReEvaluationDate);
				if (ReEvaluationDate < JustificationDate)
					AddError(PropertySupport.ExtractPropertyName(() => ReEvaluationDate),
						Resources.ChronicServiceJustificationEditorViewModel.ReEvaluationDateMustBeMoreRecentThanTheJustificationDate);
				else
					RemoveError(PropertySupport.ExtractPropertyName(() => ReEvaluationDate));
				RaiseCanExecuteSaveChanged();
			}
		}

		public DateTime? EndDate
		{
			get { return _endDate; }
			set
			{
				if (_endDate == value) return;
				_endDate = value;
				RaisePropertyChanged(() => EndDate);
				RaiseCanExecuteSaveChanged();
			}
		}

		/// <summary>
		/// Only an Inactive status asks for an end date; the view can bind to this to show the
		/// required marker.
		/// </summary>
		public bool IsEndDateRequiredFieldVisible
		{
			get { return SelectedStatus == PatientConsentStatus.Inactive; }
		}

		/// <summary>
		/// True unless the status is Inactive and no end date is entered.
		/// </summary>
		public bool IsEndDateValid
		{
			get { return (IsEndDateRequiredFieldVisible ? EndDate.HasValue : true); }
		}

		/// <summary>
		/// Not part of the save rules, so this setter does not call RaiseCanExecuteSaveChanged; the
		/// same holds for the free-text reason fields below.
		/// </summary>
		public string Comment
		{
			get { return _comment; }
			set
			{
				if (_comment == value) return;
				_comment = value;
				RaisePropertyChanged(() => Comment);
			}
		}

		public bool IsPatientInabilityChecked
		{
			get { return _isPatientInabilityChecked; }
			set
			{
				if (_isPatientInabilityChecked == value) return;
				_isPatientInabilityChecked = value;
				RaisePropertyChanged(() => IsPatientInabilityChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public bool IsInComplianceWithLawsChecked
		{
			get { return _isInComplianceWithLawsChecked; }
			set
			{
				if (_isInComplianceWithLawsChecked == value) return;
				_isInComplianceWithLawsChecked = value;
				RaisePropertyChanged(() => IsInComplianceWithLawsChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public bool IsCognitiveProblemsChecked
		{
			get { return _isCognitiveProblemsChecked; }
			set
			{
				if (_isCognitiveProblemsChecked == value) return;
				_isCognitiveProblemsChecked = value;
				RaisePropertyChanged(() => IsCognitiveProblemsChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public string CognitiveProblems
		{
			get { return _cognitiveProblems; }
			set
			{
				if (_cognitiveProblems == value) return;
				_cognitiveProblems = value;
				RaisePropertyChanged(() => CognitiveProblems);
			}
		}

		public bool IsPhysicalOrSensorialHandicapChecked
		{
			get { return _isPhysicalOrSensorialHandicapChecked; }
			set
			{
				if (_isPhysicalOrSensorialHandicapChecked == value) return;
				_isPhysicalOrSensorialHandicapChecked = value;
				RaisePropertyChanged(() => IsPhysicalOrSensorialHandicapChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public string PhysicalOrSensorialHandicap
		{
			get { return _physicalOrSensorialHandicap; }
			set
			{
				if (_physicalOrSensorialHandicap == value) return;
				_physicalOrSensorialHandicap = value;
				RaisePropertyChanged(() => PhysicalOrSensorialHandicap);
			}
		}

		public bool IsComplicatedDosageRegimenChecked
		{
			get { return _isComplicatedDosageRegimenChecked; }
			set
			{
				if (_isComplicatedDosageRegimenChecked == value) return;
				_isComplicatedDosageRegimenChecked = value;
				RaisePropertyChanged(() => IsComplicatedDosageRegimenChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public string ComplicatedDosageRegimen
		{
			get { return _complicatedDosageRegimen; }
			set
			{
				if (_complicatedDosageRegimen == value) return;
				_complicatedDosageRegimen = value;
				RaisePropertyChanged(() => ComplicatedDosageRegimen);
			}
		}

		public bool IsClinicalSituationDangerChecked
		{
			get { return _isClinicalSituationDangerChecked; }
			set
			{
				if (_isClinicalSituationDangerChecked == value) return;
				_isClinicalSituationDangerChecked = value;
				RaisePropertyChanged(() => IsClinicalSituationDangerChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public string ClinicalSituationDanger
		{
			get { return _clinicalSituationDanger; }
			set
			{
				if (_clinicalSituationDanger == value) return;
				_clinicalSituationDanger = value;
				RaisePropertyChanged(() => ClinicalSituationDanger);
			}
		}

		public bool IsOtherReasonChecked
		{
			get { return _isOtherReasonChecked; }
			set
			{
				if (_isOtherReasonChecked == value) return;
				_isOtherReasonChecked = value;
				RaisePropertyChanged(() => IsOtherReasonChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		public string OtherReason
		{
			get { return _otherReason; }
			set
			{
				if (_otherReason == value) return;
				_otherReason = value;
				RaisePropertyChanged(() => OtherReason);
			}
		}

		/// <summary>
		/// Saved only while IsPatientInabilityChecked is true; otherwise DoSave writes false.
		/// </summary>
		public bool PatientCanUsePillboxHimself
		{
			get { return _patientCanUsePillboxHimself; }
			set
			{
				if (_patientCanUsePillboxHimself == value) return;
				_patientCanUsePillboxHimself = value;
				RaisePropertyChanged(() => PatientCanUsePillboxHimself);
			}
		}

		/// <summary>
		/// Builds a new collection of every enum value on each read, with nothing cached.
		/// </summary>
		public ObservableConcurrentCollection<EnumViewModel<PillboxJustificationLongServiceReason>> LongServiceReasons
		{
			get { return EnumViewModel<PillboxJustificationLongServiceReason>.GetItems(); }
		}

		/// <summary>
		/// No equality guard, so setting the same reason still raises a change notice.
		/// </summary>
		public PillboxJustificationLongServiceReason SelectedLongServiceReason
		{
			get { return _selectedLongServiceReason; }
			set
			{
				_selectedLongServiceReason = value;
				RaisePropertyChanged(() => SelectedLongServiceReason);
			}
		}

		public string LongServiceExplanation
		{
			get { return _longServiceExplanation; }
			set
			{
				if (_longServiceExplanation == value) return;
				_longServiceExplanation = value;
				RaisePropertyChanged(() => LongServiceExplanation);
			}
		}

		public bool PatientIsNotTheRespondent
		{
			get { return _patientIsNotTheRespondent; }
			set
			{
				if (_patientIsNotTheRespondent == value) return;
				_patientIsNotTheRespondent = value;
				RaisePropertyChanged(() => PatientIsNotTheRespondent);
				RaiseCanExecuteSaveChanged();
			}
		}

		public bool IsConfirmationChecked
		{
			get { return _isConfirmationChecked; }
			set
			{
				if (_isConfirmationChecked == value) return;
				_isConfirmationChecked = value;
				RaisePropertyChanged(() => IsConfirmationChecked);
				RaiseCanExecuteSaveChanged();
			}
		}

		/// <summary>
		/// Laws compliance alone is enough; otherwise inability must be checked along with at least
		/// one sub-reason. For example, inability with no sub-reason gives false, and inability
		/// plus cognitive problems gives true.
		/// </summary>
		public bool AtLeastOneJustificationSelected
		{
			get { return IsInComplianceWithLawsChecked || ((IsPatientInabilityChecked) && (IsCognitiveProblemsChecked || IsPhysicalOrSensorialHandicapChecked || IsComplicatedDosageRegimenChecked || IsClinicalSituationDangerChecked || IsOtherReasonChecked)); }
		}

		/// <summary>
		/// When someone else answers for the patient, both their last and first names must hold
		/// non-whitespace text; when the patient answers, this is always true.
		/// </summary>
		public bool IsRespondentValid
		{
			get
			{
				return (!PatientIsNotTheRespondent || (!string.IsNullOrWhiteSpace(OnBehalfLastName) && !string.IsNullOrWhiteSpace(OnBehalfFirstName)));
			}
		}

		/// <summary>
		/// Receives the result of DoSave and DoCancel; both calls use ?. and do nothing while it is
		/// null.
		/// </summary>
		public IPillboxJustificationGridViewModel PillboxJustificationGridViewModel { get; set; }

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			set
			{
				_isReadOnly = value;
				RaisePropertyChanged(() => IsReadOnly);
			}
		}

		/// <summary>
		/// Loads a record into the editor for the given mode. Shared fields are copied first, then
		/// the mode-specific branch sets status, dates, read-only state and confirmation, and
		/// on-behalf data is loaded last.
		/// </summary>
		public void SetCurrentPillboxJustification(PillboxJustificationDataContract pillboxJustificationDataContract, EditorMode mode)
		{
			// Active is lowered and Loading raised while properties are filled one by one, and
			// both are restored at the end of the method.
			Active = false;
			Loading = true;

			// Dirty flags are cleared before loading so the assignments below start from a clean
			// state.
			this.ClearDirtyFlags();

			// Must precede SetStatuses, which reads _editorMode to choose the status list.
			EditorMode = mode;

			Binding = pillboxJustificationDataContract;
			// Snapshot kept for DoSave; in Copy mode DoSave later changes its status and sync
			// state.
			OriginalBinding = (PillboxJustificationDataContract)Binding.Clone();

			// Every branch below sets JustificationDate, which overwrites this value with start
			// plus one year; only Update reloads the stored reminder afterwards.
			ReEvaluationDate = Binding.ReminderDate != null ? Binding.ReminderDate.Value.ToLocalTime() : (DateTime?)null;
			EndDate = Binding.EndDate != null ? Binding.EndDate.Value.ToLocalTime() : (DateTime?)null;

			Comment = Binding.Comment;

			HealthProfessional = Binding.HealthProfessional;

			IsPatientInabilityChecked = Binding.IsPatientInabilityChecked;
			IsInComplianceWithLawsChecked = Binding.IsInComplianceWithLawsChecked;
			IsCognitiveProblemsChecked = Binding.IsCognitiveProblemsChecked;
			CognitiveProblems = Binding.CognitiveProblems;
			IsPhysicalOrSensorialHandicapChecked = Binding.IsPhysicalOrSensorialHandicapChecked;
			PhysicalOrSensorialHandicap = Binding.PhysicalOrSensorialHandicap;
			IsComplicatedDosageRegimenChecked = Binding.IsComplicatedDosageRegimenChecked;
			ComplicatedDosageRegimen = Binding.ComplicatedDosageRegimen;
			IsClinicalSituationDangerChecked = Binding.IsClinicalSituationDangerChecked;
			ClinicalSituationDanger = Binding.ClinicalSituationDanger;
			IsOtherReasonChecked = Binding.IsOtherReasonChecked;
			OtherReason = Binding.OtherReason;
			PatientCanUsePillboxHimself = Binding.PatientCanUsePillboxHimself;
			SelectedLongServiceReason = Binding.LongServiceReason;
			LongServiceExplanation = Binding.LongServiceReasonExplanation;

			// Rebuilds the status choices for the new mode before a status is selected.
			SetStatuses();

			switch (EditorMode)
			{
				case EditorMode.Update:
					// Records with any of these three statuses open read-only. Their status is
					// added to the choices when missing; for example, an InReevaluation record in
					// Update mode gets InReevaluation appended after Active and Inactive, so the
					// selected value exists in the list.
					if (Binding.Status == PatientConsentStatus.InReevaluation || Binding.Status == PatientConsentStatus.Active || Binding.Status == PatientConsentStatus.Inactive)
					{
						IsReadOnly = true;

						if (_enumStatuses == null)
						{
							_enumStatuses = new List<PatientConsentStatus>();
						}

						if (!_enumStatuses.Contains(Binding.Status))
						{
							_enumStatuses.Add(Binding.Status);
						}

						_statuses = EnumViewModel<PatientConsentStatus>.GetItems(_enumStatuses);
						RaisePropertyChanged(() => Statuses);
					}
					else
					{
						IsReadOnly = false;
					}

					// Set after the list is built so the selection matches an offered item.
					SelectedStatus = Binding.Status;
					// Setting the start date resets the re-evaluation date, so the stored reminder
					// date is loaded again right after it.
					JustificationDate = Binding.StartDate.ToLocalTime();
					ReEvaluationDate = Binding.ReminderDate != null ? Binding.ReminderDate.Value.ToLocalTime() : (DateTime?)null;
					// Existing records open already confirmed, so this check does not block saving
					// them.
					IsConfirmationChecked = true;
					break;

				case EditorMode.Copy:
					IsReadOnly = false;
					// The copy opens InReevaluation, and the new start date gives a re-evaluation
					// date one year from now.
					SelectedStatus = PatientConsentStatus.InReevaluation;
					JustificationDate = DateTime.Now;
					IsConfirmationChecked = false;
					// The copy and its note, note details and criteria get Guid.Empty as their
					// identifier, so none keeps the source record's id.
					Binding.UniqueId = Guid.Empty;

					if (Binding.Note != null)
					{
						Binding.Note.UniqueId = Guid.Empty;
						if (Binding.Note.NoteDetails != null)
						{
							foreach (var noteDetailDataContract in Binding.Note.NoteDetails)
							{
								noteDetailDataContract.UniqueId = Guid.Empty;
							}
						}
					}

					if (Binding.CriteriaList != null)
					{
						foreach (var pillboxJustificationCriteriaDataContract in Binding.CriteriaList)
						{
							pillboxJustificationCriteriaDataContract.UniqueId = Guid.Empty;
						}
					}

					break;

				case EditorMode.Add:
				default:
					IsReadOnly = false;
					SelectedStatus = PatientConsentStatus.Active;
					JustificationDate = DateTime.Now;
					// A new record defaults to the responsible pharmacist's health professional.
					// If there is none, or the read returns null, HealthProfessional keeps the
					// value copied from Binding, and CanDoSave stays false while that is null.
					if (ViewModelFactory.ApplicationContext.PharmacystResponsible != null)
					{
						var param = new ReadHealthProfessionalParam { HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId };
						var healthProfessionalResult = PatientModuleController.ReadHealthProfessional(param);

						if (healthProfessionalResult != null)
							HealthProfessional = healthProfessionalResult.HealthProfessional;
					}
					// New records start with the inability reason checked and laws compliance
					// unchecked, so a sub-reason is still needed before saving.
					IsPatientInabilityChecked = true;
					IsInComplianceWithLawsChecked = false;
					IsConfirmationChecked = false;
					break;
			}

			// On-behalf fields are loaded first; the respondent flag is then set from whether the
			// record has an OnBehalf entry.
			LoadOnBehalfInformation();
			PatientIsNotTheRespondent = Binding.OnBehalf != null;

			Active = true;
			Loading = false;
		}

		#endregion

		#region ConsentBaseEditorViewModel

		/// <summary>
		/// Writes the editor state back into Binding and passes Binding and OriginalBinding to the
		/// grid. It assumes CanDoSave held, so JustificationDate is not null.
		/// </summary>
		public override void DoSave()
		{
			// Resets the prescriber search text to empty before the fields are written back.
			PrescriberSearchViewModel.SetSearchStringValue(string.Empty, false, false, null);
			Binding.Status = SelectedStatus;
			Binding.StartDate = JustificationDate.Value.ToUniversalTime();
			Binding.ReminderDate = ReEvaluationDate != null ? ReEvaluationDate.Value.ToUniversalTime() : (DateTime?)null;
			Binding.EndDate = EndDate != null ? EndDate.Value.ToUniversalTime() : (DateTime?)null;
			Binding.Comment = Comment;
			Binding.HealthProfessionalUniqueId = HealthProfessional != null ? HealthProfessional.UniqueId : Guid.Empty;
			Binding.HealthProfessional = HealthProfessional;
			// Sub-reasons are kept only while inability is checked. For example, with inability
			// unchecked, a checked cognitive box is saved as false with empty text.
			Binding.IsCognitiveProblemsChecked = IsPatientInabilityChecked ? IsCognitiveProblemsChecked : false;
			Binding.CognitiveProblems = IsPatientInabilityChecked ? CognitiveProblems : string.Empty;
			Binding.IsPhysicalOrSensorialHandicapChecked = IsPatientInabilityChecked ? IsPhysicalOrSensorialHandicapChecked : false;
			Binding.PhysicalOrSensorialHandicap = IsPatientInabilityChecked ? PhysicalOrSensorialHandicap : string.Empty;
			Binding.IsComplicatedDosageRegimenChecked = IsPatientInabilityChecked ? IsComplicatedDosageRegimenChecked : false;
			Binding.ComplicatedDosageRegimen = IsPatientInabilityChecked ? ComplicatedDosageRegimen : string.Empty;
			Binding.IsClinicalSituationDangerChecked = IsPatientInabilityChecked ? IsClinicalSituationDangerChecked : false;
			Binding.ClinicalSituationDanger = IsPatientInabilityChecked ? ClinicalSituationDanger : string.Empty;
			Binding.IsOtherReasonChecked = IsPatientInabilityChecked ? IsOtherReasonChecked : false;
			Binding.OtherReason = IsPatientInabilityChecked ? OtherReason : string.Empty;
			Binding.PatientCanUsePillboxHimself = IsPatientInabilityChecked ? PatientCanUsePillboxHimself : false;
			Binding.LongServiceReason = SelectedLongServiceReason;
			Binding.LongServiceReasonExplanation = LongServiceExplanation;
			// OnBehalf is rebuilt from the form, or removed when the patient answered.
			// SelectedCountry must be set whenever PatientIsNotTheRespondent is true.
			Binding.OnBehalf = !PatientIsNotTheRespondent
				? null
				: new PatientConsentOnBehalfDataContract
				{
					FirstName = OnBehalfFirstName,
					LastName = OnBehalfLastName,
					StreetNumber = OnBehalfStreetNumber,
					StreetName = OnBehalfStreetName,
					StreetApp = OnBehalfStreetApp,
					City = OnBehalfCity,
					Province = SelectedProvince,
					PostalCode = OnBehalfPostalCode,
					Country = SelectedCountry.UniqueId,
					Link = OnBehalfLink
				};

			// Only an Unchanged record is marked: Add gives Added and the other modes give
			// Updated. A record already marked Added keeps that mark.
			if (Binding.SyncStatus == ConsentSyncStatus.Unchanged)
				Binding.SyncStatus = EditorMode == EditorMode.Add ? ConsentSyncStatus.Added : ConsentSyncStatus.Updated;

			// In Copy mode the source record takes the status the user picked (Active or
			// InReevaluation), while the copy is always saved as a new Active record. The source
			// is marked Updated unless it already had a sync status.
			if (EditorMode == EditorMode.Copy)
			{
				OriginalBinding.Status = Binding.Status;
				Binding.Status = PatientConsentStatus.Active;
				Binding.SyncStatus = ConsentSyncStatus.Added;

				if (OriginalBinding.SyncStatus == ConsentSyncStatus.Unchanged)
					OriginalBinding.SyncStatus = ConsentSyncStatus.Updated;
			}

			PillboxJustificationGridViewModel?.DoSave(EditorMode, Binding, OriginalBinding);
		}

		/// <summary>
		/// Every condition must hold before the confirmation box decides: editable, both dates set,
		/// no validation errors, a health professional, a valid justification, a valid respondent
		/// and an end date when Inactive.
		/// </summary>
		protected override bool CanDoSave()
		{
			if (!IsReadOnly 
			    && JustificationDate != null 
			    && ReEvaluationDate != null
			    && !HasErrors 
			    && HealthProfessional != null
			    && AtLeastOneJustificationSelected
			    && (IsRespondentValid && IsEndDateValid))
				return IsConfirmationChecked;

			return false;
		}

		/// <summary>
		/// Clears dirty flags and the chosen health professional, then lets the grid handle the
		/// rest of the cancel.
		/// </summary>
		public override void DoCancel()
		{
			this.ClearDirtyFlags();
			HealthProfessional = null;
			PillboxJustificationGridViewModel?.DoCancel();
		}

		#endregion

		#region INavigationAware

		/// <summary>
		/// Accepts every navigation request as a target.
		/// </summary>
		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			return true;
		}

		/// <summary>
		/// Navigating to this view model always throws; it is filled through
		/// SetCurrentPillboxJustification.
		/// </summary>
		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
		}

		#endregion

		#region ILanguageAware

		/// <summary>
		/// Relabels the existing status and long-service reason items for the new culture, then
		/// notifies both lists so bound controls refresh.
		/// </summary>
		public override void OnLanguageChange(System.Globalization.CultureInfo culture)
		{
			base.OnLanguageChange(culture);

			EnumViewModel<PatientConsentStatus>.RefreshLocalization(Statuses);
			EnumViewModel<PillboxJustificationLongServiceReason>.RefreshLocalization(LongServiceReasons);

			RaisePropertyChanged(() => Statuses);
			RaisePropertyChanged(() => LongServiceReasons);
		}

		#endregion

		#endregion
	}
}
