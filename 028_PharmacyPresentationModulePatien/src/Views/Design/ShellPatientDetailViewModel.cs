using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.Collections;
using Infrastructure.WPF.Converters;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using FuncConverter = Infrastructure.WPF.Converters.FuncConverter;

namespace Pharmacy.Presentation.Module.Patient.Views.Design
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class ShellPatientDetailViewModel
    {
        /// <summary>
        /// Holds the view source so the grouped view exposed through
        /// PatientClinicalProblemGroupedByType stays tied to the instance that owns its group
        /// descriptions.
        /// </summary>
        private AutoRefreshCollectionViewSource _patientClinicalProblemCollectionViewSource;
        /// <summary>
        /// Filled lazily by ClinicalProblemsTypeEnum and then reused, so the grouping converter
        /// always gets the same entry instances.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> _clinicalProblemsTypeEnum;

        #region Patient Demographic

        /// <summary>
        /// Gets or sets the patient birthdate.
        /// </summary>
        public string PatientBirthDate { get; set; }

        /// <summary>
        /// Gets or sets the patient age.
        /// </summary>
        public string PatientAge { get; set; }

        /// <summary>
        /// Gets or sets the patient address.
        /// </summary>
        public AddressDataContract PatientAddress { get; set; }

        /// <summary>
        /// Gets or sets the patient phone.
        /// </summary>
        public ContactInfoDataContract PatientPhone { get; set; }

        /// <summary>
        /// Gets or sets the patient phone number.
        /// </summary>
        public string PatientPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the patient weight.
        /// </summary>
        public decimal PatientWeight { get; set; }

        /// <summary>
        /// Gets or sets the patient weight lbs.
        /// </summary>
        public decimal PatientWeightLbs { get; set; }

        /// <summary>
        /// Gets a value indicating whether has weight defined.
        /// </summary>
        public bool HasWeightDefined => true;

        /// <summary>
        /// Gets or sets the patient height.
        /// </summary>
        public ushort PatientHeight { get; set; }

        /// <summary>
        /// Gets or sets the patient height feet.
        /// </summary>
        public ushort PatientHeightFeet { get; set; }

        /// <summary>
        /// Gets or sets the patient height inches.
        /// </summary>
        public ushort PatientHeightInches { get; set; }

        /// <summary>
        /// Gets a value indicating whether has height defined.
        /// </summary>
        public bool HasHeightDefined => true;

        /// <summary>
        /// Gets or sets the patient 1st language.
        /// </summary>
        public string Patient1StLanguage { get; set; }

        #endregion

        #region Patient Clinical

        /// <summary>
        /// Gets or sets the patient creatinine clearance.
        /// </summary>
        public CreatinineClearanceDataContract PatientCreatinineClearance { get; set; }

        /// <summary>
        /// Gets a value indicating whether has creatinine clearance defined.
        /// </summary>
        public bool HasCreatinineClearanceDefined => true;

        /// <summary>
        /// Gets or sets the patient body mass index.
        /// </summary>
        public decimal? PatientBodyMassIndex { get; set; }

        /// <summary>
        /// Gets the clinical problem types.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> ClinicalProblemsTypeEnum
        {
            get
            {
                // The list is built on first read and cached, so later reads, including each
                // grouping conversion, return the same EnumViewModel objects rather than new ones.
                return _clinicalProblemsTypeEnum ??
                       (_clinicalProblemsTypeEnum = new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>
                       {
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               // Text is the display label and Value is the key that the grouping
                               // converter matches with Single; each ClinicalProblemsType value
                               // must appear exactly once.
                               Text = "Allergy", Value = ClinicalProblemsType.Allergy
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Adverse Reaction", Value = ClinicalProblemsType.AdverseReaction
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Ineffective Drug", Value = ClinicalProblemsType.IneffectiveDrug
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Intolerance To Product", Value = ClinicalProblemsType.IntoleranceToProduct
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "No Known Allergies", Value = ClinicalProblemsType.NoKnownAllergies
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Product Class To Avoid", Value = ClinicalProblemsType.ProductClassToAvoid
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Product To Avoid", Value = ClinicalProblemsType.ProductToAvoid
                           },
                           new EnumViewModel<ClinicalProblemsType>
                           {
                               Text = "Undefined", Value = ClinicalProblemsType.Undefined
                           }
                       });
            }
        }

        /// <summary>
        /// Gets or sets the patient clinical problem grouped by type.
        /// </summary>
        public ICollectionView PatientClinicalProblemGroupedByType { get; set; }

        /// <summary>
        /// Gets or sets the dispensing options.
        /// </summary>
        public StringDataContract[] DispensingOptions { get; set; }

        /// <summary>
        /// Gets or sets the insurances.
        /// </summary>
        public StringDataContract[] Insurances { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the patient has no known allergies.
        /// </summary>
        public bool PatientNoKnownAllergies { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the patient's allergies are still to be
        /// determined.
        /// </summary>
        public bool PatientAllergiesToDetermine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the patient has allergies.
        /// </summary>
        public bool PatientHasAllergies { get; set; }

        /// <summary>
        /// Gets or sets the patient medical conditions.
        /// </summary>
        public ObservableConcurrentCollection<MedicalConditionDataContract> PatientMedicalConditions { get; set; }

        /// <summary>
        /// Gets or sets the patient group name.
        /// </summary>
        public string PatientGroupName { get; set; }

        /// <summary>
        /// Gets or sets the patient group file number.
        /// </summary>
        public string PatientGroupFileNumber { get; set; }
        
        /// <summary>
        /// Gets or sets the patient group admission date.
        /// </summary>
        public string PatientGroupAdmissionDate { get; set; }

        /// <summary>
        /// Gets or sets the patient group location.
        /// </summary>
        public string PatientGroupLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the patient has groups.
        /// </summary>
        public bool PatientHasGroups { get; set; }

        /// <summary>
        /// Gets or sets the HasPillboxJustification.
        /// </summary>
        public bool HasPillboxJustification { get; set; }

        /// <summary>
        /// Gets or sets the PillboxJustification date.
        /// </summary>
        public string PillboxJustificationDate { get; set; }

        /// <summary>
        /// Gets or sets the patient Pillbox Justification evaluation date.
        /// </summary>
        public string PillboxJustificationEvaluationDate { get; set; }

        #endregion

        #region Patient Warning

        /// <summary>
        /// Gets or sets the patient warning message.
        /// </summary>
        public StringDataContract PatientWarningMessage { get; set; }

        /// <summary>
        /// Gets or sets the patient warning text.
        /// </summary>
        public string PatientWarningText { get; set; }

        /// <summary>
        /// Gets a value indicating whether has warning text.
        /// </summary>
        public bool PatientHasWarning => true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellPatientDetailViewModel"/> class.
        /// </summary>
        public ShellPatientDetailViewModel()
        {
            // DateTime.Now is taken at construction, and ToShortDateString formats it in the
            // current culture, so the shown date follows the machine's clock and regional
            // settings.
            PatientBirthDate = DateTime.Now.ToShortDateString();
            PatientAge = "12";

            PatientAddress = new AddressDataContract
            {
                StreetNumber = 492,
                StreetName = "Rue de l'Exemple",
                City = "Mont-St-Hilaire",
            };

            PatientPhone = new ContactInfoDataContract
            {
                Entry = new ContactInfoEntryDataContract
                {
                    Category = CategoryContactInfo.Personal,
                    TypePhone = TypePhoneContactInfo.Home,
                    TypeValue = "555-555-0199",
                    DefaultPhone = 0,
                    PhoneExtension = "98765"
                }
            };

            PatientPhoneNumber = "(555)555-0199";

            Patient1StLanguage = "English";
            // Metric and imperial values are set separately, and nothing here converts one into
            // the other. Changing one unit does not update the other.
            PatientHeight = 183;
            PatientHeightFeet = 6;
            PatientHeightInches = 2;
            // Weight in kilograms and in pounds are independent values with no conversion between
            // them.
            PatientWeight = 75;
            PatientWeightLbs = 120;
            // Only CreatinineClearance is filled; the other members of the contract keep their
            // defaults.
            PatientCreatinineClearance = new CreatinineClearanceDataContract
            {
                CreatinineClearance = 12
            };

            // The body mass index is given directly and is not computed from PatientHeight or
            // PatientWeight.
            var bodyMassIndex = 117;
            PatientBodyMassIndex = bodyMassIndex;

            DispensingOptions = new StringDataContract[]
            {
                new StringDataContract
                {
                    // English and French hold the same text, so the sample looks the same under
                    // either language.
                    English = "Count tablets twice",
                    French = "Count tablets twice"
                },
                new StringDataContract
                {
                    English = "Always open compliance packs",
                    French = "Always open compliance packs"
                }
            };

            Insurances = new StringDataContract[]
            {
                new StringDataContract
                {
                    // A single insurance entry, with the same text in both languages.
                    English = "RAMQ - APPQ",
                    French = "RAMQ - APPQ"
                }
            };

            // The sample covers six types with one problem each. NoKnownAllergies and Undefined
            // have no item, so they form no group.
            _patientClinicalProblemCollectionViewSource = new AutoRefreshCollectionViewSource
            {
                Source = new []
                {
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.Allergy,
                        Name = "LATEX"
                    },
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.IntoleranceToProduct,
                        Name = "ATENOLOL"
                    },
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.IneffectiveDrug,
                        Name = "LORAZEPAN"
                    },
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.AdverseReaction,
                        Name = "AMILORIDINE"
                    },
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.ProductToAvoid,
                        Name = "ZINC"
                    },
                    new ClinicalProblemsDataContract
                    {
                        Type = ClinicalProblemsType.ProductClassToAvoid,
                        Name = "METHOCARBAMOL"
                    }
                }
            };

            // Groups the problems by the EnumViewModel entry for their Type instead of by the raw
            // enum value. Single throws if a problem's Type has no entry in
            // ClinicalProblemsTypeEnum or has more than one, so adding a problem with a new type
            // needs a matching entry.
            var groupDescription = new PropertyGroupDescription(nameof(ClinicalProblemsDataContract.Type))
            {
                Converter = new FuncConverter((o, type, arg3, arg4) => ClinicalProblemsTypeEnum
                    .Single(s => s.Value == (ClinicalProblemsType)o))
            };

            // The grouping is set up before the view is exposed, so anything bound to
            // PatientClinicalProblemGroupedByType sees grouped items from the start.
            _patientClinicalProblemCollectionViewSource.GroupDescriptions.Add(groupDescription);

            // The View belongs to the view source kept in the field, not to the array, so changes
            // to the group descriptions show up here.
            PatientClinicalProblemGroupedByType = _patientClinicalProblemCollectionViewSource.View;

            PatientMedicalConditions = new ObservableConcurrentCollection<MedicalConditionDataContract>
            {
                new MedicalConditionDataContract
                {
                    Name = "Afraid of needles",
                    Status = ClinicalInformationItemStatus.Active
                },
                new MedicalConditionDataContract
                {
                    Name = "Opacite des lentilles",
                    Status = ClinicalInformationItemStatus.Active
                },
                new MedicalConditionDataContract
                {
                    Name = "Alcoolisme",
                    Status = ClinicalInformationItemStatus.Active
                },
                new MedicalConditionDataContract
                {
                    Name = "Fumeur",
                    Status = ClinicalInformationItemStatus.Active
                }
            };

            // All three allergy flags are set to true together. Nothing in this class keeps them
            // mutually exclusive.
            PatientNoKnownAllergies = true;
            PatientAllergiesToDetermine = true;
            PatientHasAllergies = true;

            PatientGroupName = "Patient Group (GRP)";
            // The "File:" and "Admission:" labels are part of the values themselves, so the view
            // shows these strings as they stand.
            PatientGroupFileNumber = "File: 1234567890";
            PatientGroupAdmissionDate = "Admission: 2013-01-01";
            // This is a long, multi-part location value, so it is a useful case for checking how
            // the panel handles lengthy text.
            PatientGroupLocation = "Wing 1234567890 / Floor 12345 / Room 12345 / Bed 12345 / Table 12345";
            PatientHasGroups = true;

            HasPillboxJustification = true;
            // Both pillbox dates use the construction time, so they always match the birth date
            // shown above.
            PillboxJustificationDate = DateTime.Now.ToShortDateString();
            PillboxJustificationEvaluationDate = DateTime.Now.ToShortDateString();

            // The warning is given both as a StringDataContract and as plain text in
            // PatientWarningText, and they carry the same value.
            PatientWarningMessage = new StringDataContract("MedsCheck", "MedsCheck");
            PatientWarningText = "MedsCheck";
        }
    }
}
