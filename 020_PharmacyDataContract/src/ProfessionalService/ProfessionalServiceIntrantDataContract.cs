/*
 * Models a structured service request made of one service, one action that holds a list of
 * medications, and a list of intervenants. The constructors create the nested service, action and
 * lists, so a freshly built tree can be filled by adding to its lists without null checks.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ProfessionalService.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Marked DataContract, but none of its own properties carry DataMember, so the data contract
    /// serializer leaves Service, Action and Intervenants out; the same holds for the properties of
    /// the classes below.
    /// </summary>
    [DataContract]
    public class ProfessionalServiceIntrantDataContract : DataContractBase
    {
        public ProfessionalServiceIntrantServiceDataContract Service { get; set; }
        public ProfessionalServiceIntrantActionDataContract Action { get; set; }
        public List<ProfessionalServiceIntrantIntervenantDataContract> Intervenants { get; set; }

        /// <summary>
        /// Each instance starts with an empty service, an empty action and an empty list, so none
        /// of these is null unless a caller sets it to null.
        /// </summary>
        public ProfessionalServiceIntrantDataContract()
        {
            Service = new ProfessionalServiceIntrantServiceDataContract();
            Action = new ProfessionalServiceIntrantActionDataContract();
            Intervenants = new List<ProfessionalServiceIntrantIntervenantDataContract>();
        }
    }

    [DataContract]
    public class ProfessionalServiceIntrantServiceDataContract : DataContractBase
    {
        public string? IntervenantId { get; set; }
        public string ServiceId { get; set; }
    }

    [DataContract]
    public class ProfessionalServiceIntrantActionDataContract : DataContractBase
    {
        public List<ProfessionalServiceIntrantActionMedicationDataContract> Medications { get; set; }

        public ProfessionalServiceIntrantActionDataContract()
        {
            Medications = new List<ProfessionalServiceIntrantActionMedicationDataContract>();
        }
    }

    [DataContract]
    public class ProfessionalServiceIntrantActionMedicationDataContract : DataContractBase
    {
        public ActionRequest ActionRequest { get; set; }
        public string Din { get; set; }
        public decimal? Quantite { get; set; }
        public short? Duree { get; set; }
        public int? ServicesAutorises { get; set; }
        public string? Posologie { get; set; }
        public string? Note { get; set; }
        public DateTime? DateUltimeService { get; set; }
        /// <summary>
        /// PrescriptionServiceUniqueId and CompoundPrescriptionServiceUniqueId are both optional,
        /// so a medication can point to either one, to both or to neither.
        /// </summary>
        public Guid? PrescriptionServiceUniqueId { get; set; }
        public long MedicationId { get; set; }
        public ProfessionalServiceSource ProfessionalServiceSource { get; set; }
        public Guid? CompoundPrescriptionServiceUniqueId { get; set; }
        public Guid? CyvivexId { get; set; }
        public bool IsDeferred { get; set; } = false;
    }

    [DataContract]
    public class ProfessionalServiceIntrantIntervenantDataContract : DataContractBase
    {
        public string? IntervenantId { get; set; }
        public string? Prenom { get; set; }
        /// <summary>
        /// Nom is the only string here not marked nullable, while IntervenantId, Prenom and
        /// LicenseNumber may be left null.
        /// </summary>
        public string Nom { get; set; }
        public string? LicenseNumber { get; set; }
    }
}
