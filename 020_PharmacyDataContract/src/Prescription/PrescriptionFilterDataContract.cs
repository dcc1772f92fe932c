/*
 * Holds the criteria for filtering prescriptions: a filter type, a product search type, an
 * optional date range, product, ingredient and prescriber criteria, and two inclusion flags. The
 * product, ingredient and prescriber criteria each exist twice, as a rich object that lacks
 * DataMember and as Guid ids that are serialized. Clone copies every member into a new filter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Prescription.Enum;
using ProductSearchType = Pharmacy.DataContract.Prescription.Enum.ProductSearchType;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionFilterDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public PrescriptionFilterType PrescriptionFilterType { get; set; }

        [DataMember]
        public ProductSearchType ProductSearchType { get; set; }

        [DataMember]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Lacks DataMember, so it is not serialized; ProductUniqueId is the member that is sent.
        /// </summary>
        public SearchProductResultDataContract ProductSearchResult { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        /// <summary>
        /// Not serialized; IngredientUniqueIds carries the ingredients when the filter is
        /// serialized.
        /// </summary>
        public List<DataContractBase> IngredientList { get; set; }

        [DataMember]
        public List<Guid> IngredientUniqueIds { get; set; }

        /// <summary>
        /// Not serialized; PrescriberUniqueId is its serialized counterpart.
        /// </summary>
        public HealthProfessionalDataContract HealthProfessionalDataContract { get; set; }

        [DataMember]
        public Guid? PrescriberUniqueId { get; set; }

        [DataMember]
        public bool ExcludeAdministrativeServices { get; set; }

        [DataMember]
        public bool IncludeCompound { get; set; }

        public object Clone()
        {
            var result = new PrescriptionFilterDataContract();
            result.PrescriptionFilterType = this.PrescriptionFilterType;
            result.ProductSearchType = this.ProductSearchType;
            result.DateFrom = this.DateFrom;
            result.DateTo = this.DateTo;
            result.ProductSearchResult = this.ProductSearchResult;
            result.ProductUniqueId = this.ProductUniqueId;
            result.IngredientList = this.IngredientList;
            result.IngredientUniqueIds = this.IngredientUniqueIds;
            // Only the prescriber is duplicated, through its own Clone, and a null prescriber
            // stays null. IngredientList and IngredientUniqueIds are List instances assigned
            // directly, so the copy and the source share them, and an item added to one shows in
            // the other.
            result.HealthProfessionalDataContract = this.HealthProfessionalDataContract == null ? null : (HealthProfessionalDataContract)this.HealthProfessionalDataContract.Clone();
            result.PrescriberUniqueId = this.PrescriberUniqueId;
            result.ExcludeAdministrativeServices = ExcludeAdministrativeServices;
            result.IncludeCompound = this.IncludeCompound;
            return result;
        }
    }
}
