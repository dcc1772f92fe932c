/*
 * Copies a professional service in both directions between its search-result form and
 * ProfessionalServiceDataContract. The two Copy overrides call the static CopyTo methods with
 * CultureInfo.CurrentCulture. Only five fields are mapped, and Number and ServiceNumber carry the
 * same value under different names. The title changes shape: it is a plain string on the search
 * result and a StringDataContract on the full contract.
 */
using System.ComponentModel;
using System.Globalization;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.ProfessionalService;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Search;

namespace Pharmacy.DataContract.Converter
{
    [TypeConverter(typeof(ProfessionalServiceSearchResultConverter))]
    public class ProfessionalServiceSearchResultConverter :
       PharmacyConverterBase<ProfessionalServiceSearchResultDataContract, ProfessionalServiceDataContract>
    {
        public override void Copy(CultureInfo culture,
            ProfessionalServiceSearchResultDataContract source, ProfessionalServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture,
            ProfessionalServiceDataContract source, ProfessionalServiceSearchResultDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public static void CopyTo(CultureInfo currentCulture, ProfessionalServiceSearchResultDataContract source,
            ProfessionalServiceDataContract destination)
        {
            destination.UniqueId = source.UniqueId;
            destination.Number = source.ServiceNumber;
            // A new StringDataContract is created from the plain title on every copy.
            destination.Title = new StringDataContract(source.Title);
            destination.ServiceDate = source.ServiceDate;
            destination.Status = source.Status;
        }

        public static void CopyTo(CultureInfo currentCulture, ProfessionalServiceDataContract source,
            ProfessionalServiceSearchResultDataContract destination)
        {
            destination.UniqueId = source.UniqueId;
            destination.ServiceNumber = source.Number;
            // The title is read in the culture passed in, which from the Copy overrides is always
            // the current culture. A null title gives null.
            destination.Title = source.Title != null
                    ? source.Title.GetCurrentString(currentCulture) : null;
            destination.ServiceDate = source.ServiceDate;
            destination.Status = source.Status;
        }
    }
}
