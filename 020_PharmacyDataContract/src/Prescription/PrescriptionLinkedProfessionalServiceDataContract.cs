/*
 * Link from a prescription to a professional service, adding the service's unique id and number to
 * the base link fields. Both constructors fix LinkType to ClinicalServiceToRx. The constructor
 * that takes a service also fills the link number and a two-culture description from it. Clone
 * creates an instance with the default constructor and fills it through CloneTo, which runs the
 * base copy first and then copies the two service fields.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]    
    public class PrescriptionLinkedProfessionalServiceDataContract : PrescriptionLinkedBaseDataContract, ICloneable
    {
        #region Properties
        [DataMember]
        public Guid ProfessionalServiceUniqueId { get; set; }
        [DataMember]
        public long ProfessionalServiceNumber { get; set; }
        /// <summary>
        /// Not a data member, so it is not serialized. It throws NullReferenceException when
        /// Description is null, as it is on a default-constructed instance.
        /// </summary>
        public string ProfessionalServiceTypeText => this.Description.Current;

        #endregion Properties
        #region Public methods

        public void CloneTo(PrescriptionLinkedProfessionalServiceDataContract prescriptionLinkedProfessionalService)
        {
            // The cast selects the base overload; without it the call would resolve to this same
            // method and recurse without end.
            this.CloneTo((PrescriptionLinkedBaseDataContract)prescriptionLinkedProfessionalService);
            prescriptionLinkedProfessionalService.ProfessionalServiceUniqueId = this.ProfessionalServiceUniqueId;
            prescriptionLinkedProfessionalService.ProfessionalServiceNumber = this.ProfessionalServiceNumber;
        }

        public object Clone()
        {
            var prescriptionLinkedProfessionalService = new PrescriptionLinkedProfessionalServiceDataContract();
            this.CloneTo(prescriptionLinkedProfessionalService);
            return prescriptionLinkedProfessionalService;
        }
        #endregion Public methods
        #region Constructor

        public PrescriptionLinkedProfessionalServiceDataContract()
        {
            LinkType = PrescriptionLinkedType.ClinicalServiceToRx;
        }

        /// <summary>
        /// The service must not be null, since its members are read directly. LinkNumber is the
        /// service number as text, so 1234 becomes "1234". The description is built from the
        /// service name under the CiEn and CiFr cultures.
        /// </summary>
        public PrescriptionLinkedProfessionalServiceDataContract(ProfessionalServiceDataContract professionalService)
        {
            this.LinkType = PrescriptionLinkedType.ClinicalServiceToRx;
            this.ProfessionalServiceUniqueId = professionalService.UniqueId;
            this.ProfessionalServiceNumber = professionalService.Number;
            this.LinkNumber = professionalService.Number.ToString();
            this.Description = new StringDataContract(professionalService.GetProfessionalServiceName(LanguageHelper.CultureConstant.CiEn), professionalService.GetProfessionalServiceName(LanguageHelper.CultureConstant.CiFr));
        }


        #endregion Constructor
    }
}
