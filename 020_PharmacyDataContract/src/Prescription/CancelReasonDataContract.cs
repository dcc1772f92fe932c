/*
 * Serializable cancellation record holding a reason id, a note, the cancel date and the cancelling
 * user's id and name, normally filled through the full constructor.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CancelReasonDataContract 
    {
        #region Constructor

        /// <summary>
        /// Kept only for the serializer; the Obsolete attribute makes any direct call in code raise
        /// a build warning.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public CancelReasonDataContract() { }

        /// <summary>
        /// Copies each argument into its property unchanged; every parameter is nullable or a
        /// reference, so null is accepted for all of them.
        /// </summary>
        public CancelReasonDataContract(
            Guid? reason,
            NoteDataContract comment,
            DateTime? cancelDate,
            Guid? userUniqueId,
            string userName)
        {
            this.Reason = reason;
            this.Comment = comment;
            this.CancelDate = cancelDate;
            this.UserUniqueId = userUniqueId;
            this.UserName = userName;
        }

        #endregion Constructor
        #region Properties

        [DataMember] public Guid? Reason { get; set; }

        [DataMember] public NoteDataContract Comment { get; set; }

        [DataMember] public DateTime? CancelDate { get; set; }

        [DataMember] public Guid? UserUniqueId { get; set; }

        [DataMember] public string UserName { get; set; }

        #endregion Properties

        #region Constructors

        #endregion
    }
}
