/*
 * One prescription line inside an ERar, used both for a sent item and for the answer to it, with
 * IsAnswer telling them apart. It holds product, dosage, quantity, refill and physician details
 * and links to pharmacy prescriptions by oid. The two Guid properties parse the string oids on
 * each read and have no DataMember, so they are never serialized.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionItemDataContract : DataContractBase
    {  
        [DataMember]
        public string ERarOid { get; set; }

        [DataMember]
        public string ERarPrescriptionOid { get; set; }

        /// <summary>
        /// TorsaTroERarResponseDataContract uses this value to pair each sent item with its answer
        /// item.
        /// </summary>
        [DataMember]
        public string PharmacyPrescriptionOid { get; set; }

        [DataMember]
        public string Din { get; set; }

        [DataMember]
        public string DisId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public string Sig { get; set; }

        [DataMember]
        public string Indication { get; set; }

        /// <summary>
        /// Single allows fractional quantities such as 2.5.
        /// </summary>
        [DataMember]
        public Single Qty { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public int NbRefill { get; set; }

        [DataMember]
        public string QualifiedRefills { get; set; }

        [DataMember]
        public string Hours { get; set; }

        [DataMember]
        public Boolean IsAnswer { get; set; }

        [DataMember]
        public short Status { get; set; }

        [DataMember]
        public Boolean IsRenewed { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string PhysicianLicense { get; set; }

        [DataMember]
        public HealthProfessionalDataContract OriginalPhysician { get; set; }

        [DataMember]
        public Boolean DoNotSubstitute { get; set; }

        [DataMember]
        public string PharmacyNewPrescriptionOid { get; set; }

        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public Boolean Deferred { get; set; }

        /// <summary>
        /// Nullable, unlike NbRefill, so an unknown original refill count stays distinct from zero.
        /// </summary>
        [DataMember]
        public int? NbOriginalRefills { get; set; }

        [DataMember]
        public DateTime WrittenDate { get; set; }

        [DataMember]
        public List<TorsaTroERarPrescriptionTherapeuticIndicationDataContract> TherapeuticIndications { get; set; }

        /// <summary>
        /// Computed on every read; Guid.TryParse fails on a null or malformed ERarOid, and then
        /// Guid.Empty is returned, so callers cannot tell that case from an oid that really is the
        /// empty Guid.
        /// </summary>
        public Guid ERarOidGuid
        {
            get
            {
                Guid parsedGuid;
                return Guid.TryParse(ERarOid, out parsedGuid) ? parsedGuid : Guid.Empty;
            }
        }

        /// <summary>
        /// Same parsing applied to ERarPrescriptionOid: for example "abc" gives Guid.Empty, while a
        /// well-formed Guid string gives that Guid.
        /// </summary>
        public Guid ERarPrescriptionOidGuid
        {
            get
            {
                Guid parsedGuid;
                return Guid.TryParse(ERarPrescriptionOid, out parsedGuid) ? parsedGuid : Guid.Empty;
            }
        }
    }
}
