using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// This contract holds the stop details for a prescription in a list. All fields are nullable
    /// because a prescription may never have been stopped or released.
    /// </summary>
    [DataContract]
    public class GetPrescriptionListStopDetailsDataContract
    {

        /// <summary>
        /// WHO stopped the medication
        /// </summary>
        [DataMember]
        public Guid? RxStatusPrescriberUniqueId { get; set; }

        /// <summary>
        /// WHy did it stopped => a note can help to get more details
        /// </summary>
        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        /// <summary>
        /// This holds the free text of the note linked to the stop, when there is one.
        /// </summary>
        [DataMember]
        public string NoteDetail { get; set; }
        
        /// <summary>
        /// When did it stop
        /// </summary>
        [DataMember]
        public DateTime? RxStatusDate { get; set; }
        
        /// <summary>
        /// When did the rx come back to active
        /// </summary>
        [DataMember]
        public DateTime? RxStatusReleaseDate { get; set; }
    }
}
