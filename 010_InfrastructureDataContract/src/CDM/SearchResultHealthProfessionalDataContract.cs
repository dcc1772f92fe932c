/*
 * Extends the health-professional contract with classification and display flags for a search
 * result. The copying constructor fills the inherited data from an existing professional and then
 * sets Grouping.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SearchResultHealthProfessionalDataContract : HealthProfessionalDataContract
    {
        #region Constructeur

        public SearchResultHealthProfessionalDataContract() { }

        public SearchResultHealthProfessionalDataContract(HealthProfessionalDataContract healthProfessional)
        {
            // Clone writes the source's data into this new instance. It must run before Grouping
            // is assigned so that None is the final value, and a null argument throws here.
            healthProfessional.Clone(this);

            Grouping = HealthProfessionalGroup.None;
        }

        #endregion
        #region Properties

        public HealthProfessionalGroup Grouping { get; set; }

        public bool IsSeeMore { get; set; }

        public bool IsNextPage { get; set; }

        public bool IsVisible { get; set; }

        public bool IsOtherCareProvider { get; set; }

        public bool IsPrimaryCareProvider { get; set; }

        public bool CanPrescribe { get; set; }
        #endregion
    }
}
