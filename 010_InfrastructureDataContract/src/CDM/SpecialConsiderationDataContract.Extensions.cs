/*
 * Builds a bilingual button caption for a special consideration from its code and description.
 */
using Infrastructure.DataContract.Common;
namespace Infrastructure.DataContract.CDM
{
    public static class SpecialConsiderationDataContractExtensions
    {
        public static StringDataContract GetMessageBoxButtonCaption(this SpecialConsiderationDataContract specialConsideration)
        {
            // Each language reads "Code - Description", so code 7 with English description Renal
            // gives "7 - Renal". A null consideration gives empty text in both languages, and a
            // non-null one needs a non-null Description.
            var french = specialConsideration == null ? string.Empty : string.Format("{0} - {1}", specialConsideration.Code, specialConsideration.Description.French);
            return new StringDataContract(specialConsideration == null ? string.Empty : string.Format("{0} - {1}", specialConsideration.Code, specialConsideration.Description.English), french);
        }
    }
}
