/*
 * Serializable record of a filled-in vaccination form: emergency contact, yes/no/unsure answers
 * for numbered questions, checkboxes for question 09's options, consent and eligibility flags, and
 * administration details. Every member is a DataMember, so DataContractSerializer uses the
 * property names as wire names, and renaming one breaks callers that send or read the old name.
 * Nothing here validates or links the fields; each value is stored exactly as set.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class VaccinationFormDataContract
    {
        /// <summary>
        /// Emergency contact fields are free text and none is marked required, so an absent member
        /// deserializes to null.
        /// </summary>
        [DataMember]
        public string EmergencyContactName { get; set; }

        [DataMember]
        public string EmergencyContactRelationship { get; set; }

        /// <summary>
        /// The phone number is held as a string, so its formatting and digits are whatever the
        /// caller supplied.
        /// </summary>
        [DataMember]
        public string EmergencyContactPhoneNumber { get; set; }

        /// <summary>
        /// Each question gets three independent flags rather than one enum, and nothing here stops
        /// two of them, or none, from being true, so readers must decide what such combinations
        /// mean.
        /// </summary>
        [DataMember]
        public bool IsQuestion01Yes { get; set; }
        [DataMember]
        public bool IsQuestion01No { get; set; }
        [DataMember]
        public bool IsQuestion01Unsure { get; set; }

        /// <summary>
        /// Follows the same Yes/No/Unsure triple as question 01; a new question needs all three
        /// properties under the IsQuestionNNYes/No/Unsure naming.
        /// </summary>
        [DataMember]
        public bool IsQuestion04Yes { get; set; }
        [DataMember]
        public bool IsQuestion04No { get; set; }
        [DataMember]
        public bool IsQuestion04Unsure { get; set; }

        [DataMember]
        public bool IsQuestion05Yes { get; set; }
        [DataMember]
        public bool IsQuestion05No { get; set; }
        [DataMember]
        public bool IsQuestion05Unsure { get; set; }

        [DataMember]
        public bool IsQuestion06Yes { get; set; }
        [DataMember]
        public bool IsQuestion06No { get; set; }
        [DataMember]
        public bool IsQuestion06Unsure { get; set; }

        [DataMember]
        public bool IsQuestion07Yes { get; set; }
        [DataMember]
        public bool IsQuestion07No { get; set; }
        [DataMember]
        public bool IsQuestion07Unsure { get; set; }

        [DataMember]
        public bool IsQuestion08Yes { get; set; }
        [DataMember]
        public bool IsQuestion08No { get; set; }
        [DataMember]
        public bool IsQuestion08Unsure { get; set; }

        /// <summary>
        /// Question 09 has both the answer triple and the ten option checkboxes below; the two sets
        /// are not tied together, so options may be checked whatever the answer is.
        /// </summary>
        [DataMember]
        public bool IsQuestion09Yes { get; set; }
        [DataMember]
        public bool IsQuestion09No { get; set; }
        [DataMember]
        public bool IsQuestion09Unsure { get; set; }

        /// <summary>
        /// The option flags are independent checkboxes, so anywhere from zero to ten of them can be
        /// true at once.
        /// </summary>
        [DataMember]
        public bool IsQuestion09Option01Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option02Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option03Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option04Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option05Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option06Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option07Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option08Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option09Checked { get; set; }

        [DataMember]
        public bool IsQuestion09Option10Checked { get; set; }

        [DataMember]
        public bool IsQuestion10Yes { get; set; }
        [DataMember]
        public bool IsQuestion10No { get; set; }
        [DataMember]
        public bool IsQuestion10Unsure { get; set; }

        [DataMember]
        public bool IsQuestion11Yes { get; set; }
        [DataMember]
        public bool IsQuestion11No { get; set; }
        [DataMember]
        public bool IsQuestion11Unsure { get; set; }

        [DataMember]
        public bool IsQuestion12Yes { get; set; }
        [DataMember]
        public bool IsQuestion12No { get; set; }
        [DataMember]
        public bool IsQuestion12Unsure { get; set; }

        [DataMember]
        public bool IsQuestion13Yes { get; set; }
        [DataMember]
        public bool IsQuestion13No { get; set; }
        [DataMember]
        public bool IsQuestion13Unsure { get; set; }

        [DataMember]
        public bool IsQuestion14Yes { get; set; }
        [DataMember]
        public bool IsQuestion14No { get; set; }
        [DataMember]
        public bool IsQuestion14Unsure { get; set; }

        [DataMember]
        public bool IsQuestion15Yes { get; set; }
        [DataMember]
        public bool IsQuestion15No { get; set; }
        [DataMember]
        public bool IsQuestion15Unsure { get; set; }

        [DataMember]
        public bool IsQuestion16Yes { get; set; }
        [DataMember]
        public bool IsQuestion16No { get; set; }
        [DataMember]
        public bool IsQuestion16Unsure { get; set; }

        [DataMember]
        public bool IsQuestion17Yes { get; set; }
        [DataMember]
        public bool IsQuestion17No { get; set; }
        [DataMember]
        public bool IsQuestion17Unsure { get; set; }

        [DataMember]
        public bool IsQuestion18Yes { get; set; }
        [DataMember]
        public bool IsQuestion18No { get; set; }
        [DataMember]
        public bool IsQuestion18Unsure { get; set; }

        [DataMember]
        public bool IsQuestion19Yes { get; set; }
        [DataMember]
        public bool IsQuestion19No { get; set; }
        [DataMember]
        public bool IsQuestion19Unsure { get; set; }

        [DataMember]
        public bool IsQuestion20Yes { get; set; }
        [DataMember]
        public bool IsQuestion20No { get; set; }
        [DataMember]
        public bool IsQuestion20Unsure { get; set; }

        [DataMember]
        public bool IsQuestion21Yes { get; set; }
        [DataMember]
        public bool IsQuestion21No { get; set; }
        [DataMember]
        public bool IsQuestion21Unsure { get; set; }

        [DataMember]
        public bool IsQuestion22Yes { get; set; }
        [DataMember]
        public bool IsQuestion22No { get; set; }
        [DataMember]
        public bool IsQuestion22Unsure { get; set; }

        [DataMember]
        public bool IsQuestion23Yes { get; set; }
        [DataMember]
        public bool IsQuestion23No { get; set; }
        [DataMember]
        public bool IsQuestion23Unsure { get; set; }

        [DataMember]
        public bool IsQuestion24Yes { get; set; }
        [DataMember]
        public bool IsQuestion24No { get; set; }
        [DataMember]
        public bool IsQuestion24Unsure { get; set; }
               
        [DataMember]
        public bool IsQuestion25Yes { get; set; }
        [DataMember]
        public bool IsQuestion25No { get; set; }
        [DataMember]
        public bool IsQuestion25Unsure { get; set; }
                      
        /// <summary>
        /// Consent is a single bool, so an unset value and an explicit no both read as false.
        /// </summary>
        [DataMember]
        public bool IsConsentChecked { get; set; }
                
        /// <summary>
        /// Eligibility uses separate No and Yes flags instead of one bool, which lets an unanswered
        /// state (both false) be told apart from an answer.
        /// </summary>
        [DataMember]
        public bool IsQipPatientEligibilityNoChecked { get; set; }
                
        [DataMember]
        public bool IsQipPatientEligibilityYesChecked { get; set; }
                
        /// <summary>
        /// The justification text travels with the eligibility flags but is not checked against
        /// them; it may be null or set regardless of which flag is true.
        /// </summary>
        [DataMember]
        public string QipPatientEligibilityJustification { get; set; }
                
        /// <summary>
        /// The administration record is kept entirely as strings, so quantities and dates arrive in
        /// whatever format the caller produced, and none of them is parsed here.
        /// </summary>
        [DataMember]
        public string AdministeredProduct { get; set; }
                
        /// <summary>
        /// Quantity is text, so units or decimals stay exactly as entered; for example, "0.5 mL" is
        /// kept whole.
        /// </summary>
        [DataMember]
        public string AdministeredQty { get; set; }
                
        [DataMember]
        public string AdminSite { get; set; }
                
        [DataMember]
        public string AdminRoute { get; set; }
                
        [DataMember]
        public string Reaction { get; set; }
                
        /// <summary>
        /// The lot number is free text, so leading zeros and letters are preserved because it is
        /// never treated as numeric.
        /// </summary>
        [DataMember]
        public string LotNo { get; set; }
                
        /// <summary>
        /// The expiry date is a string, not a DateTime, so no culture or time-zone conversion
        /// applies to it.
        /// </summary>
        [DataMember]
        public string ExpDate { get; set; }
                
        [DataMember]
        public string AdministeredBy { get; set; }
                
        /// <summary>
        /// The administration date is likewise a string, so sorting or comparing it as a date needs
        /// parsing first.
        /// </summary>
        [DataMember]
        public string AdministrationDate { get; set; }
    }
}
