/*
 * Supplies suggestions to a tokenized text box when choosing a dispensing option.
 * QueryDataSourceAsync hands the typed filter and the box's callback to the controller, which
 * calls ReadAllDispensingOptionCallback with the loaded options. That method drops the standard
 * options in the exclusion list and adds the non-CDM options unless everything was asked for. It
 * then filters by name and returns the list through the callback kept in the param.
 * SelectedItemAsync simply echoes the clicked item back.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Model
{
    public class DispensingOptionPatientSearchAutoCompleteProvider : ITokenSearchProvider
    {
        /// <summary>
        /// The controller comes from a factory that runs only on the first use of Controller.
        /// Building the provider therefore costs one container lookup and creates no controller.
        /// </summary>
        private readonly Lazy<IDispensingOptionSearchAutoCompleteProviderController> _controller;
        private IDispensingOptionSearchAutoCompleteProviderController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        /// <summary>
        /// Ne nous pas afficher la liste des médications ou IPP quand on recherche les options de remise EOC et en compte.
        /// </summary>
        private List<StandardDispensingOption> filteredDispensingOptions =
        new List<StandardDispensingOption>
        {
            StandardDispensingOption.Clear,
            StandardDispensingOption.DispensedForADifferentPatient,
            StandardDispensingOption.DispensedOnConsent,
            StandardDispensingOption.DispensedAccordingToCpe,
            StandardDispensingOption.DispensedByAnotherPharmacy,
            StandardDispensingOption.AwaitingPriorhealthApprovalFromAnotherFacility,
            StandardDispensingOption.DispensedAccordingToProtocol,
            StandardDispensingOption.DispenseConsumableSupply,
            StandardDispensingOption.PatientRequiresSpecializedToolsAndMaterialsNotincludedInInitialKit,
            StandardDispensingOption.DNIWSDosageTooHigh,
            StandardDispensingOption.DNIWSDosageTooLow,
            StandardDispensingOption.DNIWSDosageInadequateForTreatmentNeeded,
            StandardDispensingOption.OutOfCoverageFilling,
            StandardDispensingOption.VitalSignsFailedToMeetRiskManagement,
            StandardDispensingOption.AlertFromOtherProfessionals,
            StandardDispensingOption.PatientMissingLabTests,
            StandardDispensingOption.ValueOutsideOfTreatmentProtocol,
            StandardDispensingOption.DispensingInCompliance,
            StandardDispensingOption.DispensingOutsideCoverage,
            StandardDispensingOption.DispensingOutsideScopeRestrictedAct,
            StandardDispensingOption.DispensingOutsideScopeRestrictedProfession,
            StandardDispensingOption.DispensedSedation
        };

        public DispensingOptionPatientSearchAutoCompleteProvider()
        {
            Func<IDispensingOptionSearchAutoCompleteProviderController> controllerFact =
                    ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<Func<IDispensingOptionSearchAutoCompleteProviderController>>();

            _controller = new Lazy<IDispensingOptionSearchAutoCompleteProviderController>(controllerFact);
        }

        /// <summary>
        /// Query data to display in drop down list
        /// </summary>
        /// <param name="filter">The user input</param>
        /// <param name="callback">The code to call once the query is finished</param>
        public void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback)
        {
            // The filter and the caller's callback travel inside the param, so the result handler
            // can read them back once the controller answers.
            Controller.ReadAllDispensingOption(new ReadAllDispensingOptionParam { Filter = filter, Callback = callback }, ReadAllDispensingOptionCallback);
        }

        private void ReadAllDispensingOptionCallback(ReadAllDispensingOptionResult readAllDispensingOptionResult)
        {
            // A filter of exactly "%" asks for every option: no free-text entry, no non-CDM
            // options and no name filtering.
            bool displayAll = readAllDispensingOptionResult.Param.Filter == "%";
            // Otherwise the list opens with an entry named after the raw filter, of Undefined type
            // and with no id, so the typed text itself can be chosen.
            var results = displayAll ? new List<DispensingOptionSearchResultDataContract>() : new List<DispensingOptionSearchResultDataContract>
            {
                    new DispensingOptionSearchResultDataContract
                    {
                        Type = DispensingOptionType.Undefined,
                        Name = readAllDispensingOptionResult.Param.Filter,
                    }
            };
            // Standard options in the exclusion list are removed before mapping. The rest are
            // linked to the therapeutic advisor and keep the source option object.
            var filteredOption = readAllDispensingOptionResult.AllDispensingOption.Where(dispensingOption => !filteredDispensingOptions.Contains(dispensingOption.StandardDispensingOption)).ToList();

            List<DispensingOptionSearchResultDataContract> all = new List<DispensingOptionSearchResultDataContract>();
            all.AddRange(filteredOption.Select(a => new DispensingOptionSearchResultDataContract
            {
                UniqueId = a.UniqueId,
                Type = a.Type,
                Name = a.Name.Current,
                LinkToAdvisorTherapeutic = true,
                DispensingOption = a,
            }));

            // Non-CDM options are mapped only when a real filter was typed, and they are never
            // linked to the advisor.
            if (!displayAll)
            {
                // En compte & EOC
                all.AddRange(readAllDispensingOptionResult.AllNoneCdmDispensingOption.Select(a => new DispensingOptionSearchResultDataContract
                {
                    UniqueId = a.UniqueId,
                    Type = DispensingOptionType.Undefined,
                    Name = a.Name,
                    LinkToAdvisorTherapeutic = false
                }));
            }

            all = all.OrderBy(d => d.Name).ToList();
            // Matching is a case-insensitive substring test on the lowered name, e.g. the filter
            // "ACC" keeps "Account". With "%" every item passes.
            var matches = all.OrderBy(d => d.Name).ToList().Where(a => displayAll || a.Name.ToLower().Contains(readAllDispensingOptionResult.Param.Filter.ToLower())).ToList();

            if (matches.Count >= 1)
            {
                // Only the first sorted match is compared with the filter, after RemoveAccents and
                // Trim and ignoring case. If they are equal, the free-text entry at index 0 is
                // dropped so the typed text does not show twice.
                if (matches[0].Name.RemoveAccents().Trim().Equals(readAllDispensingOptionResult.Param.Filter.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase)) results.RemoveAt(0);
                results.AddRange(matches);
            }

            // With no match, the results hold only the free-text entry, or nothing when the filter
            // was "%".
            readAllDispensingOptionResult.Param.Callback(results);
        }

        /// <summary>
        /// We need the item, if any, user clicked in the suggestion drop down
        /// </summary>
        /// <param name="selectedItem">The selected item</param>
        /// <param name="callback">A callback to call once the query is done set the token value</param>
        public void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback)
        {
            // No lookup is done: the clicked item is wrapped in a one-element collection and
            // returned at once.
            var selectedItems = new ObservableConcurrentCollection<object>()
            {
                selectedItem
            };

            callback(selectedItems);
        }
    }
}
