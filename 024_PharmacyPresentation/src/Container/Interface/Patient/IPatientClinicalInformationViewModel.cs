/*
 * Contract for the clinical-information tab of the patient detail composite. It persists a single
 * ClinicalInformationDataContract, receives that data together with a DIS profile, and gets
 * patient gender and birth date pushed to it from outside. Synchronisation takes three separate
 * difference lists, for clinical problems, medical conditions and observations. The
 * clinical-observation members are write-only, so callers push height, weight and creatinine
 * values in and cannot read them back through this interface.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// IPatientDetailCompositeChildViewModel gives it a settable PatientComposite link to the
    /// composite, which also declares GenderChanged, BirthDateChanged, ShowMessageBox and
    /// RefreshPatientHeader.
    /// </summary>
    public interface IPatientClinicalInformationViewModel: IContainerViewModel, IPatientDetailCompositeChildViewModel, IPersistenceService<ClinicalInformationDataContract>
    {
        /// <summary>
        /// Takes the DIS profile alongside the data, whereas the grid's
        /// SetCurrentClinicalInformation takes the clinical information alone.
        /// </summary>
        void                                            SetCurrentClinicalInformation                 (ClinicalInformationDataContract clinicalInformationDataContract, DisProfileDataContract disProfile);
        /// <summary>
        /// Gender and birth date arrive as separate pushes that match the composite's GenderChanged
        /// and BirthDateChanged signatures one for one.
        /// </summary>
        void                                            RefreshGender                               (Infrastructure.DataContract.Enum.PersonGender gender);
        void                                            RefreshBirthDate                            (DateTime? birthDate);
        /// <summary>
        /// RefreshDisProfile
        /// </summary>
        /// <param name="disProfileDataContract"></param>
        void                                            RefreshDisProfile                           (DisProfileDataContract disProfileDataContract);

        /// <summary>
        /// En mode dispensation, on a donc la possibilité de synchroniser les allergies locales et distantes DIS
        /// </summary>
        /// <param name="clinicalProblemDifferences"></param>
        void                                            RefreshSynchronizeDisPatient                (List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> clinicalProblemDifferences,
                                                                                                     List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> medicalConditionDifferences,
                                                                                                     List<IDifferenceItemViewModel<ObservationDataContract>> observationDifferences);
        /// <summary>
        /// Two add entry points, one for allergies and one for medical conditions, match the two
        /// kinds of clinical-item difference lists above.
        /// </summary>
        void                                            DoAddAllergy                                ();
        void                                            DoAddMedicalCondition                       ();
        void                                            ShowMessageBox                              (MessageBoxArgument messageBoxArgument);
        void                                            RefreshPatientHeader                        ();

        #region Clinical Observation

        /// <summary>
        /// Height has two entry points: a metric short? setter and SetHeightInches taking a double,
        /// so imperial input arrives through a method call instead of a property.
        /// </summary>
        short?                                          MetricHeight                                {set; }
        DateTime?                                       HeightLastUpdate                            { set; }
        void                                            SetHeightInches                             (Double inches);
        /// <summary>
        /// Weight, unlike height, has a setter for each unit; both are nullable decimals, so null
        /// can be passed to either.
        /// </summary>
        Decimal?                                        WeightKilos                                 { set; }
        Decimal?                                        WeightPounds                                { set; }
        DateTime?                                       WeightLastUpdate                            { set; }
        short?                                          CrClMlMin                                   { set; }
        /// <summary>
        /// Formula is a non-nullable Guid, unlike the nullable measurement setters beside it, so a
        /// value is always supplied for it.
        /// </summary>
        Guid                                            Formula                                     { set; }
        short?                                          SerumCreatinine                             { set; }
        SerumCreatinineUnitType                         SerumCreatinineUnit                         { set; }
        CreatinineMeasureType                           CreatinineMeasureType                       { set; }
        #endregion

        /// <summary>
        /// Lets an outside caller make the verify-allergy command's CanExecute be queried again
        /// after the state it depends on has changed.
        /// </summary>
        void                                            RaiseVerifyAllergyCommandCanExecuteChanged  ();
    }
}
