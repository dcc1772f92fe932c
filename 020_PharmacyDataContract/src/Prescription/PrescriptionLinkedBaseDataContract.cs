/*
 * Base contract for links attached to a prescription, holding the link id, unique id, type,
 * number, text and description. The KnownType attributes let the serializer send any of the six
 * listed subclasses wherever this base type is declared. CloneTo copies the shared link fields
 * into another instance, and PrescriptionLinkedProfessionalServiceDataContract calls it before
 * copying its own members.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [KnownType(typeof(PrescriptionLinkedProfessionalServiceDataContract))]
    [KnownType(typeof(PrescriptionLinkedRxDataContract))]
    [KnownType(typeof(PrescriptionLinkedCarePlanNoteDataContract))]
    [KnownType(typeof(PrescriptionLinkedTaskItemFollowUpDataContract))]
    [KnownType(typeof(PrescriptionLinkedEmergencyDrugAdministrationDataContract))]
    [KnownType(typeof(PrescriptionLinkedWorkOrderDataContract))]
    
    public class PrescriptionLinkedBaseDataContract : DataContractBase
    {
        #region Properties
        [DataMember]
        public long? LinkId { get; set; }
        [DataMember]
        public Guid? LinkUniqueId { get; set; }
        [DataMember]
        public Pharmacy.DataContract.Prescription.Enum.PrescriptionLinkedType LinkType { get; set; }
        [DataMember]
        public string LinkNumber { get; set; }
        [DataMember]
        public StringDataContract LinkText { get; set; }
        [DataMember]
        public StringDataContract Description { get; set; }

        #endregion Properties
        #region Public methods
        /// <summary>
        /// LinkType is not copied, so the target keeps the type it already has, such as the one a
        /// subclass constructor sets. LinkText and Description are assigned by reference, so source
        /// and target share those string contracts.
        /// </summary>
        public void CloneTo(PrescriptionLinkedBaseDataContract prescriptionLinkedRx)
        {
            prescriptionLinkedRx.LinkId = LinkId;
            prescriptionLinkedRx.LinkUniqueId = LinkUniqueId;
            prescriptionLinkedRx.LinkNumber = LinkNumber;
            prescriptionLinkedRx.LinkText = LinkText;
            prescriptionLinkedRx.Description = Description;
        }
        #endregion Public methods
        #region Constructor
        #endregion Constructor
    }
}
