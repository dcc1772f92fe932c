/*
 * Holds a tenant's pharmacy settings, annotated for validation, display and standard import, and
 * copies itself through ICloneable. The index is Required, and its pattern and length limit allow
 * only one to eight letters or digits. The accreditation and RAMQ numbers each accept exactly six
 * digits but are not Required, so the pattern applies only to a supplied value. Error and display
 * texts come from the tenant resource class.
 */
using Infrastructure.DataContract.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contrat de donnée de l'établissement pour la mise à jour des informations de la
    /// pharmacie <see cref="Adaptation.Domain.Model.Pharmacy"/>
    /// </summary>
    [DataContract]
    public class TenantConfiguredDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Identifiant numérique de l'établissement
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(Name = nameof(TenantDataContractRes.TenantId), ResourceType = typeof(TenantDataContractRes))]
        [Required(ErrorMessageResourceName = nameof(TenantDataContractRes.TenantId_is_required), ErrorMessageResourceType = typeof(TenantDataContractRes))]
        public new long Id { get { return base.Id; } set { base.Id = value; } }

        /// <summary>
        /// Etablissement. Ensemble des informations partagées avec les autres applications
        /// </summary>
        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        /// <summary>
        /// Index de la pharmacie
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceName = nameof(TenantDataContractRes.EstablishmentIndexRequired), ErrorMessageResourceType = typeof(TenantDataContractRes))]
        [RegularExpression("^([A-Za-z]|[0-9])+$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.IndexNotValid))]
        [StringLength(8, ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.Index_MaximumLength))]
        [Display(Name = nameof(TenantDataContractRes.Index), ResourceType = typeof(TenantDataContractRes))]
        public string PharmacyIndex { get; set; }

        /// <summary>
        /// Numéro d'accréditation de l'établissement
        /// </summary>
        [DataMember]
        [StandardImportField]
        [RegularExpression("^\\d{6}$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.AccreditationNotValid))]
        [Display(Name = nameof(TenantDataContractRes.Accreditation), ResourceType = typeof(TenantDataContractRes))]
        [DisplayFormat(DataFormatString = "#0")]
        public string PharmacyAccreditation { get; set; }

        /// <summary>
        /// Numéro RAMQ de la pharmacie
        /// </summary>
        [DataMember]
        [StandardImportField]
        [RegularExpression("^\\d{6}$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.RamqNoNotValid))]
        [Display(Name = nameof(TenantDataContractRes.RamqNo), ResourceType = typeof(TenantDataContractRes))]
        [DisplayFormat(DataFormatString = "#0")]
        public string RamqNo { get; set; }

        #region ICloneable

        /// <summary>
        /// Returns object as ICloneable requires, so callers cast the result back to this type. Any
        /// property added here or in the base contract must also be copied in this method, or
        /// clones silently lose it.
        /// </summary>
        public object Clone()
        {
            // Id is set through the property that hides the base Id, and its setter stores into
            // base.Id, so both views of the identifier match in the copy. The strings are copied
            // by reference. Establishment goes through its own Clone so that the copy does not
            // reuse the source's nested object, and a null establishment stays null.
            return new TenantConfiguredDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                PharmacyAccreditation = this.PharmacyAccreditation,
                RamqNo = this.RamqNo,
                PharmacyIndex = this.PharmacyIndex,
                Establishment = (EstablishmentDataContract)(this.Establishment != null ? this.Establishment.Clone() : null),
                Deleted = this.Deleted
            };
        }

        #endregion ICloneable
    }
}
