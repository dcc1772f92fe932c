/*
 * Supplies medical condition suggestions to a tokenized text box. QueryDataSourceAsync builds a
 * combined search request from the typed text and the active province and sends it through the
 * patient module controller. SearchCallback then turns the two result sets into one suggestion
 * list. That list starts with a free-text entry holding the typed text, followed by the medical
 * condition results and then the condition results. The free-text entry is dropped when the first
 * result of either set already matches the text.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.Model
{
    public class MedicalConditionSearchAutoCompleteProvider : ITokenSearchProvider
    {
        /// <summary>
        /// Resolved from the Unity container only on the first use of ApplicationContext, which is
        /// the first query.
        /// </summary>
        private readonly Lazy<IApplicationContext> _applicationContext;

        private IApplicationContext ApplicationContext => _applicationContext.Value;

        public MedicalConditionSearchAutoCompleteProvider()
        {
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            _applicationContext = new Lazy<IApplicationContext>(() => container.Resolve<IApplicationContext>());
        }

        public void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback)
        {
            // The same filter feeds both searches; the code set filter is switched on only for New
            // Brunswick, and the condition search asks for the first page of ten results.
            MedicalConditionSearchParam medicalConditionParam = new MedicalConditionSearchParam
            {
                MedicalConditionSearchCriteria = new MedicalConditionSearchCriteriaDataContract
                {
                    Keywords = filter,
                    FilterByCodeSet = ApplicationContext.ActiveProvince == EnumCanadaProvince.NewBrunswick,
                    ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ApplicationContext.ActiveProvince),
                },
                ConditionSearchCriteria = new ConditionSearchParametersDataContract
                {
                    SearchString = filter,
                    Page = 1,
                    PageSize = 10
                }
            };

            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            var patientModuleController = container.Resolve<IPatientModuleController>();

            // direct: false is passed to the controller; when no callback was given, the results
            // are discarded.
            patientModuleController.SearchMedicalCondition(medicalConditionParam, allergenSearchResult =>
            {
                if (callback != null)
                {
                    SearchCallback(allergenSearchResult, filter, callback);
                }
            }, direct: false);
        }

        /// <summary>
        /// Only the first result of each set is compared with the search string. Medical condition
        /// names are compared after RemoveAccents and Trim, while condition names are compared only
        /// ignoring case. For a search of 'Asthma ', a first medical condition named 'ASTHMA'
        /// removes the free-text entry, but a first condition named 'ASTHMA' does not, because of
        /// the trailing space.
        /// </summary>
        public void SearchCallback(MedicalConditionSearchResult result, string searchString, Action<IEnumerable<object>> callback)
        {
            var medicalConditionList = result.MedicalCondition.Results;
            var removeFirstItemFromList = false;

            List<MedicalConditionSearchResultDataContract> medicalConditionSearchResultList = new List<MedicalConditionSearchResultDataContract>
             {
                 new MedicalConditionSearchResultDataContract
                 {
                     Type = EnumMedicalConditionSearchResultType.MedicalCondition,
                     Name = searchString
                 }
             };

            if (medicalConditionList != null && medicalConditionList.Any())
            {
                // These entries carry the id and unique id and are linked to the therapeutic
                // advisor; the condition entries added further down have no ids and no link.
                medicalConditionSearchResultList.AddRange(medicalConditionList.Select(p => new MedicalConditionSearchResultDataContract
                {
                    Type = EnumMedicalConditionSearchResultType.MedicalCondition,
                    Name = p.Detail.Name.Current,
                    Id = p.Detail.Id,
                    UniqueId = p.Detail.UniqueId,
                    LinkToAdvisorTherapeutic = true
                }));

                if (medicalConditionList.Count >= 1 &&
                    medicalConditionList[0].Detail.Name.Current.RemoveAccents().Trim().Equals(searchString.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase))
                    removeFirstItemFromList = true;
            }

            var condition = result.Condition;

            if (condition != null && condition.ResultCount > 0)
            {
                medicalConditionSearchResultList.AddRange(condition.Results.Select(p => new MedicalConditionSearchResultDataContract
                {
                    Type = EnumMedicalConditionSearchResultType.MedicalCondition,
                    Name = p.Detail.Condition,
                    LinkToAdvisorTherapeutic = false
                }));

                if (condition.Results.Count >= 1 &&
                    condition.Results[0].Detail.Condition.Equals(searchString, StringComparison.InvariantCultureIgnoreCase))
                    removeFirstItemFromList = true;
            }

            if (removeFirstItemFromList)
                medicalConditionSearchResultList.RemoveAt(0);

            // The callback receives null instead of an empty list.
            callback(medicalConditionSearchResultList.Count > 0 ? medicalConditionSearchResultList : null);
        }

        /// <summary>
        /// Returns the selected object unchanged, wrapped in a one-item collection.
        /// </summary>
        public void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback)
        {
            callback(new ObservableConcurrentCollection<object> { selectedItem });
        }
    }
}
