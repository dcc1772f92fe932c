namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Type of DIS event
    /// </summary>
    public enum DisEventType : short
    {
        /// <summary>
        /// Unknown event
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Status of the prescription
        /// </summary>
        Rx = 0,

        /// <summary>
        /// Status of the service
        /// </summary>
        Service = 1,

        /// <summary>
        /// Status of the pickup product
        /// </summary>
        Pickup = 2,

        /// <summary>
        /// Status of the Refuse already past the pharmacie
        /// </summary>
        Refusal = 3,

        /// <summary>
        /// Status of the abortion of the prescription
        /// </summary>
        Abort = 4,

        /// <summary>
        /// Status of the importation of product
        /// </summary>
        Importation = 5,

        /// <summary>
        /// Status of the note add
        /// </summary>
        NoteAdd = 6,

        /// <summary>
        /// Status of the note commentated
        /// </summary>
        NoteDeprecate = 7,

        /// <summary>
        /// La prescription a été transéré ailleurs par le patient
        /// </summary>
        TransferOut = 8,

        /// <summary>
        /// Status of the cancellation by pharmacien
        /// </summary>
        Revoke = 9,
        
        /// <summary>
        /// Status of the patient deletion
        /// Patient merged or cancelled
        /// </summary>
        Patient = 10  
    }
}
