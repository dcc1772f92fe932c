using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Validation requires CarePlanNote and also validates its contents via ObjectValidator.
    /// AttachedImages has no validator and may be null or empty.
    /// </summary>
    [DataContract]
    public class CarePlanNoteAttachedImagesDataContract
    {
        /// <summary>
        /// CarePlanNote
        /// </summary>
        /// <remarks>
        /// Note de soins liée à l'image
        /// </remarks>
        [DataMember]
        [NotNullValidator(MessageTemplate = "NotNullValidator")]
        [ObjectValidator]
        public DataContractBase CarePlanNote { get; set; }

        /// <summary>
        /// Image Uniqueids
        /// </summary>
        /// <remarks>
        /// Liste d'UniqueId d'images attachées à l'entrée de soin du patient
        /// </remarks>
        [DataMember]
        public Guid[] AttachedImages { get; set; }

        /// <summary>
        /// AttachedDate
        /// </summary>
        /// <remarks>
        /// Date où CarePlanNote a été associée à l'image.
        /// </remarks>
        [DataMember]
        public DateTime AttachedDate { get; set; }

    }
}
