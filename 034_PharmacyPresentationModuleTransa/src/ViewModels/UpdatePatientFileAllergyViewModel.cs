/*
 * Holds the state of one allergy row on an update-patient-file screen: its action type, its name,
 * a check flag and the text of new allergies typed by the user. The visibility flags are all
 * derived from ActionType and IsChecked. Setting NewAllergies splits the text on the delimiter and
 * rebuilds CdmSearchResults from objects already held in NewAllergyList. Those search objects must
 * therefore be in NewAllergyList before the matching text is set, or the tags stay unmatched.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq.Expressions;

using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;
using System.Security.Principal;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{

    public class UpdatePatientFileAllergyViewModel: ContainerViewModel
    {

        private bool _isChecked;
        private string _newAllergies;

        public UpdatePatientFileAllergyViewModel()
            :base(typeof(UpdatePatientFileAllergyViewModel).Name)
        {
            NewAllergyList = new ObservableCollection<object>();
            CdmSearchResults = new Dictionary<string, DataContractBase>();
        }

        public Guid? AllergyUniqueId { get; set; }

        public string AllergyName { get; set; }

        public AllergyActionType? ActionType { get; set; }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                // IsMandatoryIndicatorVisible depends on IsChecked, so bindings to it are notified
                // here too.
                RaisePropertyChanged(() => IsChecked);
                RaisePropertyChanged(() => IsMandatoryIndicatorVisible);
            }
        }

        public string DisplayText
        {
            get
            {
                // A null ActionType falls through and shows AllergyName; only CarryForward hides
                // the name.
                if (ActionType.HasValue)
                {
                    if (ActionType.Value == AllergyActionType.CarryForward)//CarryForward
                    {
                        return string.Empty;
                    }
                }

                return AllergyName;
            }
        }

        public bool IsCheckBoxVisible
        {
            get
            {
                return ActionType.HasValue;
            }
        }

        public bool IsSearchBoxVisible
        {
            get
            {
                // A null ActionType is compared as the enum's default value.
                return ActionType.GetValueOrDefault() == AllergyActionType.Add;//New
            }
        }

        public bool IsMandatoryIndicatorVisible
        {
            get
            {
                return IsChecked && IsSearchBoxVisible;
            }
        }

        public string NewAllergies
        {
            get { return _newAllergies; }
            set
            {
                _newAllergies = value;
                RaisePropertyChanged(() => NewAllergies);

                // Each text change re-reconciles the tag-to-result map, so the map follows the
                // typed text.
                SyncCdmSearchResults();
            }
        }

        public char NewAllergiesDelimiter
        {
            get { return ';'; }
        }

        public ObservableCollection<object> NewAllergyList { get; private set; }

        public Dictionary<string, DataContractBase> CdmSearchResults { get; set; }

        /// <summary>
        /// Example: "Peanut;Latex;" yields the tags Peanut and Latex, and the trailing empty entry
        /// is dropped. A tag is mapped to the first allergen result of that name, or else to the
        /// first ingredient whose current name matches. Tags with no match are not added.
        /// </summary>
        private void SyncCdmSearchResults()
        {
            //Build Search list con CdmSearchResults
            String[] tagList = NewAllergies.Split(new[] { NewAllergiesDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var tag in tagList)
            {
                if (!CdmSearchResults.ContainsKey(tag))
                {
                    // Allergen search results are tried before ingredients, so an allergen wins if
                    // both share a name.
                    DataContractBase searchDataToAdd = NewAllergyList.OfType<AllergenSearchResultDataContract>().FirstOrDefault(a => a.Name == tag);
                    if (searchDataToAdd == null)
                    {
                        searchDataToAdd = NewAllergyList.OfType<IngredientDataContract>().FirstOrDefault(i => i.Name?.Current == tag);
                    }   
                    if (searchDataToAdd != null)
                        CdmSearchResults.Add(tag, searchDataToAdd);
                }
            }
            
            // ToList snapshots the keys, because removing from the dictionary while enumerating
            // its Keys would throw. Entries whose tag was deleted from the text are dropped.
            foreach (var tag in CdmSearchResults.Keys.Where(tag => !tagList.Contains(tag)).ToList())
            {
                CdmSearchResults.Remove(tag);
            }
        }

    }
}
