/*
 * Turns a TorsaTro eRar prescription reply into printable fields that pair the prescription that
 * was sent with the one received back. The constructor stores the reply, and every property reads
 * from it on demand. Sent-side properties read SentPrescription without null guards. Received-side
 * properties fall back to empty text, 0 or Collapsed when ReceivedPrescription is null, and
 * several visibilities also collapse when the received status is Declined. Dates and status text
 * use the culture and helpers of the base class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Ressource.Printing;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing.Data
{
    [DataContract]
    public class PrintableErarPrescriptionDataContract : PrintableDataContract
    {
        /// <summary>
        /// Printed in place of the original refill count when NbOriginalRefills has no value.
        /// </summary>
        private const string NOT_AVAILABLE_TEXT = "N/A";

        /// <summary>
        /// Serialized under an explicit name; the private setter means only the constructor assigns
        /// it.
        /// </summary>
        [DataMember(Name = "TorsaTroERarPrescriptionReplyResponse")]
        public TorsaTroERarPrescriptionReplyResponseDataContract TorsaTroERarPrescriptionReplyResponse { get; private set; }
        
        /// <summary>
        /// Marks this printable as the ErarPrescription substitution type.
        /// </summary>
        public override SubstitutionObjectType Type => SubstitutionObjectType.ErarPrescription;
        
        /// <summary>
        /// The reply is stored as given; the Sent* properties below dereference it and its
        /// SentPrescription on every read.
        /// </summary>
        public PrintableErarPrescriptionDataContract(TorsaTroERarPrescriptionReplyResponseDataContract torsaTroERarPrescriptionReplyResponse,
                                                     CultureInfo cultureInfo, TimeZoneInfo timeZone) : base(cultureInfo, timeZone)
        {
            TorsaTroERarPrescriptionReplyResponse = torsaTroERarPrescriptionReplyResponse;
        }

        /// <summary>
        /// Builds "name strength (DIN label din)", for example ProductName A, Strength 5 mg and Din
        /// 123 give "A 5 mg (&lt;DinText&gt; 123)". When Din is null or empty the third slot is
        /// empty, so the text ends after a trailing space.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentProductStrength)]
        public string ErarPrescriptionSentProductStrength => string.Format("{0} {1} {2}",
                                                                           TorsaTroERarPrescriptionReplyResponse.SentPrescription.ProductName,
                                                                           TorsaTroERarPrescriptionReplyResponse.SentPrescription.Strength,
                                                                           string.IsNullOrEmpty(TorsaTroERarPrescriptionReplyResponse.SentPrescription.Din) ? 
                                                                               string.Empty : string.Format("({0} {1})", PrintingTemplate.DinText, TorsaTroERarPrescriptionReplyResponse.SentPrescription.Din));

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentSigHour)]
        public string ErarPrescriptionSentSigHour => TorsaTroERarPrescriptionReplyResponse.SentPrescription.Sig;

        /// <summary>
        /// Date formatting goes through the base class ToShortDateString.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentExpirationDate)]
        public string ErarPrescriptionSentExpirationDate => ToShortDateString(TorsaTroERarPrescriptionReplyResponse.SentPrescription.ExpirationDate);

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentQty)]
        public float ErarPrescriptionSentQty => TorsaTroERarPrescriptionReplyResponse.SentPrescription.Qty;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentRefillRemaining)]
        public int ErarPrescriptionSentRefillRemaining => TorsaTroERarPrescriptionReplyResponse.SentPrescription.NbRefill;

        /// <summary>
        /// A null RxNumber prints as empty text; otherwise it goes through To8DigitsString.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentRxNumber)]
        public string ErarPrescriptionSentRxNumber => TorsaTroERarPrescriptionReplyResponse.SentPrescription.RxNumber != null ? TorsaTroERarPrescriptionReplyResponse.SentPrescription.RxNumber.To8DigitsString() : string.Empty;

        /// <summary>
        /// ToString on the nullable uses the current culture, not the instance CultureInfo.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionNbOriginalRefillsText)]
        public string ErarPrescriptionNbOriginalRefillsText => TorsaTroERarPrescriptionReplyResponse.SentPrescription.NbOriginalRefills.HasValue ?
                                                                TorsaTroERarPrescriptionReplyResponse.SentPrescription.NbOriginalRefills.ToString() :
                                                                NOT_AVAILABLE_TEXT;
        
        /// <summary>
        /// Reads OriginalPhysician directly, so a sent prescription must carry one.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentOriginalPrescriber)]
        public string ErarPrescriptionSentOriginalPrescriber => TorsaTroERarPrescriptionReplyResponse.SentPrescription.OriginalPhysician.FullNameWithLicense();
        
        /// <summary>
        /// A reply without a received prescription hides the whole received section.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedVisible)]
        public string ErarPrescriptionReceivedVisible => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription == null ? Collapsed : Visible;

        /// <summary>
        /// Collapsed when nothing was received or when the received status, cast from its stored
        /// value to TorsaTroErarPrescriptionStatus, is Declined.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedDeclineVisibility)]
        public string ErarPrescriptionReceivedDeclineVisibility => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription == null || (TorsaTroErarPrescriptionStatus)TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Status == TorsaTroErarPrescriptionStatus.Declined ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedProductStrength)]
        public string ErarPrescriptionReceivedProductStrength => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? string.Format("{0} {1} {2}", TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.ProductName, TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Strength,
                                                                                          string.IsNullOrEmpty(TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Din) ? string.Empty : string.Format("({0} {1})", PrintingTemplate.DinText, TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Din)) : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedSigHour)]
        public string ErarPrescriptionReceivedSigHour => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Sig : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedExpirationDate)]
        public string ErarPrescriptionReceivedExpirationDate => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? ToShortDateString(TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.ExpirationDate) : string.Empty;

        /// <summary>
        /// Prints 0 when nothing was received.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedQty)]
        public float ErarPrescriptionReceivedQty => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription?.Qty ?? 0;

        /// <summary>
        /// Joins the invariant-formatted NbRefill with QualifiedRefills with no separator. With no
        /// reply this gives "0", not empty text like the other received strings.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedRefillRemaining)]
        public string ErarPrescriptionReceivedRefillRemaining => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.NbRefill.ToString(CultureInfo.InvariantCulture) + TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.QualifiedRefills : "0";

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedRxNumber)]
        public string ErarPrescriptionReceivedRxNumber => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null && TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.RxNumber != null ? TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.RxNumber.To8DigitsString() : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedComment)]
        public string ErarPrescriptionReceivedComment => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Comment : string.Empty;

        /// <summary>
        /// Localized status name from EnumHelper, using this instance's CultureInfo.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedStatus)]
        public string ErarPrescriptionReceivedStatus => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription != null ? EnumHelper<TorsaTroErarPrescriptionStatus>.GetLocalizedText((TorsaTroErarPrescriptionStatus)TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Status, CultureInfo) : string.Empty;

        /// <summary>
        /// Depends on the received status as well as the sent flag: the sent do-not-substitute mark
        /// shows only when a non-declined reply exists and SentPrescription.DoNotSubstitute is
        /// true.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentDoNotSubstituteVisibility)]
        public string ErarPrescriptionSentDoNotSubstituteVisibility => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription == null ||
                                                                       (TorsaTroErarPrescriptionStatus)TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Status == TorsaTroErarPrescriptionStatus.Declined ||
                                                                       !TorsaTroERarPrescriptionReplyResponse.SentPrescription.DoNotSubstitute ? Collapsed : Visible;

        /// <summary>
        /// Same rule as above, but checks the received prescription's own DoNotSubstitute flag.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedDoNotSubstituteVisibility)]
        public string ErarPrescriptionReceivedDoNotSubstituteVisibility => TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription == null ||
                                                                           (TorsaTroErarPrescriptionStatus)TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.Status == TorsaTroErarPrescriptionStatus.Declined ||
                                                                           !TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription.DoNotSubstitute ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionSentAuthorizationCode)]
        public string ErarPrescriptionSentAuthorizationCode
        {
            get
            {
                // Only the first therapeutic indication is used; a null or empty list gives empty
                // text.
                var indication = TorsaTroERarPrescriptionReplyResponse.SentPrescription.TherapeuticIndications?.FirstOrDefault();
                return indication != null ? indication.Code : string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ErarPrescriptionReceivedAuthorizationCode)]
        public string ErarPrescriptionReceivedAuthorizationCode
        {
            get
            {
                // Also tolerates a missing received prescription, which gives empty text.
                var indication = TorsaTroERarPrescriptionReplyResponse.ReceivedPrescription?.TherapeuticIndications?.FirstOrDefault();
                return indication != null ? indication.Code : string.Empty;
            }
        }
    }
}
