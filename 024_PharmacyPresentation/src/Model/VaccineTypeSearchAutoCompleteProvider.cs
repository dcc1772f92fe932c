/*
 * Supplies vaccine type suggestions from the localized names of the VaccineType enum, with no
 * server call. The list starts with a free-text entry of type Undefined holding the typed text. It
 * is followed by every name that contains the text, ignoring accents and case. The free-text entry
 * is dropped when any name equals the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Search;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Model
{
    public class VaccineTypeSearchAutoCompleteProvider : ITokenSearchProvider
    {
        public void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback)
        {
            // This is a deferred LINQ query, so it is evaluated again each time it is enumerated
            // below.
            var vaccineTypeList = EnumHelper<VaccineType>.GetAllLocalizedTexts().Where(v => v.Value.RemoveAccents().Contains(filter.RemoveAccents(), StringComparison.InvariantCultureIgnoreCase));

            var removeFirstItemFromList = false;

            List<VaccineTypeSearchResultDataContract> vaccineTypeSearchResults = new List<VaccineTypeSearchResultDataContract>
             {
                 new VaccineTypeSearchResultDataContract
                 {
                     Type = VaccineType.Undefined,
                     Name = filter
                 }
             };

            if (vaccineTypeList != null && vaccineTypeList.Any())
            {
                vaccineTypeSearchResults.AddRange(vaccineTypeList.Select(v => new VaccineTypeSearchResultDataContract
                {
                    Name = v.Value,
                    Type = v.Key
                }));

                // Unlike the containment test, this equality test also trims: a filter of 'abc '
                // drops the free-text entry if a name is 'ABC', but a name of 'abcd' alone keeps
                // it.
                if (vaccineTypeList.Any(v => v.Value.RemoveAccents().Trim().Equals(filter.RemoveAccents().Trim(), StringComparison.InvariantCultureIgnoreCase)))
                    removeFirstItemFromList = true;
            }

            if (removeFirstItemFromList)
                vaccineTypeSearchResults.RemoveAt(0);

            callback(vaccineTypeSearchResults.Any() ? vaccineTypeSearchResults : null);
        }

        public void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback)
        {
            var item = selectedItem as VaccineTypeSearchResultDataContract;
            if (item == null) return;

            // Passes only the name string back; items of any other type get no callback.
            callback(new ObservableConcurrentCollection<string> { (selectedItem as VaccineTypeSearchResultDataContract).Name });
        }
    }
}
