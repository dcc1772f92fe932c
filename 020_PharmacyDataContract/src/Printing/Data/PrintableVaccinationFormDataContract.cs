/*
 * Presents one vaccination form to printing as a set of read-only string getters, each tagged
 * through the PrintingMetaData attribute with a PrintingMetaDataItem key whose name is
 * OP_VACCINATIONFORM_ followed by the property name in capitals. The constructor first passes the
 * culture and time zone to the PrintableDataContract base, then checks and stores the form. Every
 * getter reads from that one stored form each time it is called, and nothing is cached. Answer and
 * checkbox flags become text through ToString, and free-text fields are returned exactly as
 * stored. Only the emergency contact phone number is run through a formatter.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Formatter;
using System;
using System.Globalization;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Holds only a reference to the form, so a printout shows whatever the form holds when each
    /// getter runs. The question numbers in the member names go 01, then 04 through 25. Each
    /// numbered question has separate Yes, No and Unsure getters, and question 09 also has ten
    /// option getters.
    /// </summary>
    public class PrintableVaccinationFormDataContract : PrintableDataContract
    {
        /// <summary>
        /// Only the constructor assigns this, and it rejects null first, so every getter below can
        /// read through it without its own null check. The private setter stops outside code from
        /// replacing the form after construction.
        /// </summary>
        public VaccinationFormDataContract VaccinationFormDataContract { get; private set; }
        /// <summary>
        /// The base constructor call runs before this body. So the base receives the culture and
        /// time zone even when the null check below then throws.
        /// </summary>
        public PrintableVaccinationFormDataContract(VaccinationFormDataContract vaccinationFormDataContract, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Rejecting a null form here makes the failure happen at construction. Without this
            // check, it would surface later as a NullReferenceException from whichever getter
            // printing reads first.
            if (vaccinationFormDataContract == null)
            {
                throw new ArgumentNullException(nameof(vaccinationFormDataContract));
            }

            // Only the reference is kept, not a snapshot of the values. A change made to the form
            // after construction is visible to the next getter call.
            this.VaccinationFormDataContract = vaccinationFormDataContract;
        }

        /// <summary>
        /// The name is passed through as the form holds it, including null or empty text. No
        /// trimming and no culture-based formatting happen in this getter.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_EMERGENCYCONTACTNAME)]
        public string EmergencyContactName
        {
            get
            {
                return this.VaccinationFormDataContract.EmergencyContactName;
            }
        }

        /// <summary>
        /// Returned unchanged, like the name. This getter does not use the culture or time zone
        /// given to the constructor.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_EMERGENCYCONTACTRELATIONSHIP)]
        public string EmergencyContactRelationship
        {
            get
            {
                return this.VaccinationFormDataContract.EmergencyContactRelationship;
            }
        }

        /// <summary>
        /// This is the only getter here that runs its value through a formatter. The stored number
        /// and the literal true go to PhoneNumberFormatter.GetFormattedPhoneNumber, and the
        /// formatter's result is returned in place of the stored text.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_EMERGENCYCONTACTPHONENUMBER)]
        public string EmergencyContactPhoneNumber
        {
            get
            {
                return PhoneNumberFormatter.GetFormattedPhoneNumber(this.VaccinationFormDataContract.EmergencyContactPhoneNumber, true);
            }
        }

        /// <summary>
        /// Each answer flag becomes text through ToString when it is read. For a bool, that gives
        /// "True" or "False" in the same fixed spelling whatever culture the printout uses, so
        /// anything that tests these values must compare against those words.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION01YES)]
        public string IsQuestion01Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion01Yes.ToString();
            }
        }

        /// <summary>
        /// No is a flag separate from Yes. This wrapper reads each one on its own and does not
        /// check that only one of a question's three answers is set.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION01NO)]
        public string IsQuestion01No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion01No.ToString();
            }
        }

        /// <summary>
        /// Unsure is read from its own flag, not worked out from Yes and No both being off. With
        /// bool flags, a question the form leaves unanswered gives "False" from all three getters.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION01UNSURE)]
        public string IsQuestion01Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion01Unsure.ToString();
            }
        }

        /// <summary>
        /// The numbering jumps here from question 01 to 04. A new question needs both a getter and
        /// a PrintingMetaDataItem value named the same way, since the attribute is what pairs the
        /// getter with a printing item.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION04YES)]
        public string IsQuestion04Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion04Yes.ToString();
            }
        }

        /// <summary>
        /// Follows the same pattern as question 01's No getter.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION04NO)]
        public string IsQuestion04No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion04No.ToString();
            }
        }

        /// <summary>
        /// Like every Unsure getter, this reads its own flag and converts it at read time.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION04UNSURE)]
        public string IsQuestion04Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion04Unsure.ToString();
            }
        }

        /// <summary>
        /// Worked example: with IsQuestion05Yes true and IsQuestion05No false on the form, this
        /// getter returns "True" and the next one returns "False".
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION05YES)]
        public string IsQuestion05Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion05Yes.ToString();
            }
        }

        /// <summary>
        /// Has no side effects, so printing can read it any number of times. Each read calls
        /// ToString again on the current flag.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION05NO)]
        public string IsQuestion05No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion05No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION05UNSURE)]
        public string IsQuestion05Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion05Unsure.ToString();
            }
        }

        /// <summary>
        /// Declaration order has no effect on the values. Each getter stands alone and reads only
        /// its own flag from the form.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION06YES)]
        public string IsQuestion06Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion06Yes.ToString();
            }
        }

        /// <summary>
        /// Contradictory answers are passed through as they are. If the form sets both Yes and No
        /// for question 06, both getters return "True".
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION06NO)]
        public string IsQuestion06No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion06No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION06UNSURE)]
        public string IsQuestion06Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion06Unsure.ToString();
            }
        }

        /// <summary>
        /// Same three-getter pattern. The stored form keeps its flag type, and only the printed
        /// value is text.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION07YES)]
        public string IsQuestion07Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion07Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION07NO)]
        public string IsQuestion07No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion07No.ToString();
            }
        }

        /// <summary>
        /// No default is substituted here. The Unsure text always comes straight from the form's
        /// own IsQuestion07Unsure value.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION07UNSURE)]
        public string IsQuestion07Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion07Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 08 follows the plain Yes, No and Unsure pattern, with no extra options.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION08YES)]
        public string IsQuestion08Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion08Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION08NO)]
        public string IsQuestion08No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion08No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION08UNSURE)]
        public string IsQuestion08Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion08Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 09's Yes, No and Unsure getters work like every other question's. This question
        /// is also the only one followed by option getters.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09YES)]
        public string IsQuestion09Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09NO)]
        public string IsQuestion09No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09UNSURE)]
        public string IsQuestion09Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Unsure.ToString();
            }
        }

        /// <summary>
        /// The ten option flags for question 09 are read independently. Several can be true at
        /// once, and each returns its own text.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION01CHECKED)]
        public string IsQuestion09Option01Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option01Checked.ToString();
            }
        }

        /// <summary>
        /// Option 02 reads only its own flag. It does not depend on whether question 09's Yes
        /// getter returns "True".
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION02CHECKED)]
        public string IsQuestion09Option02Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option02Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION03CHECKED)]
        public string IsQuestion09Option03Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option03Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION04CHECKED)]
        public string IsQuestion09Option04Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option04Checked.ToString();
            }
        }

        /// <summary>
        /// Options keep two-digit numbers, 01 to 10. The key names use the same digits, for example
        /// OP_VACCINATIONFORM_ISQUESTION09OPTION05CHECKED for this one.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION05CHECKED)]
        public string IsQuestion09Option05Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option05Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION06CHECKED)]
        public string IsQuestion09Option06Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option06Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION07CHECKED)]
        public string IsQuestion09Option07Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option07Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION08CHECKED)]
        public string IsQuestion09Option08Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option08Checked.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION09CHECKED)]
        public string IsQuestion09Option09Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option09Checked.ToString();
            }
        }

        /// <summary>
        /// This is the last of the question 09 options. Option 10 is the highest number this
        /// wrapper exposes.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION09OPTION10CHECKED)]
        public string IsQuestion09Option10Checked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion09Option10Checked.ToString();
            }
        }

        /// <summary>
        /// From question 10 through 25, the Yes, No and Unsure trio repeats with no options.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION10YES)]
        public string IsQuestion10Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion10Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION10NO)]
        public string IsQuestion10No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion10No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION10UNSURE)]
        public string IsQuestion10Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion10Unsure.ToString();
            }
        }

        /// <summary>
        /// Another independent flag. A template that shows each getter's value separately would
        /// show what the form set for question 11, whether or not the combination makes sense.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION11YES)]
        public string IsQuestion11Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion11Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION11NO)]
        public string IsQuestion11No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion11No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION11UNSURE)]
        public string IsQuestion11Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion11Unsure.ToString();
            }
        }

        /// <summary>
        /// Each getter converts only one flag. The question 12 trio is three unrelated reads of the
        /// form.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION12YES)]
        public string IsQuestion12Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion12Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION12NO)]
        public string IsQuestion12No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion12No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION12UNSURE)]
        public string IsQuestion12Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion12Unsure.ToString();
            }
        }

        /// <summary>
        /// Same conversion as the other answers: the flag's ToString result, read from the form at
        /// call time.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION13YES)]
        public string IsQuestion13Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion13Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION13NO)]
        public string IsQuestion13No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion13No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION13UNSURE)]
        public string IsQuestion13Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion13Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 14 follows the standard trio, with no option flags.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION14YES)]
        public string IsQuestion14Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion14Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION14NO)]
        public string IsQuestion14No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion14No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION14UNSURE)]
        public string IsQuestion14Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion14Unsure.ToString();
            }
        }

        /// <summary>
        /// This getter and its key must be renamed together. The key is what the attribute hands
        /// on, not the property name.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION15YES)]
        public string IsQuestion15Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion15Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION15NO)]
        public string IsQuestion15No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion15No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION15UNSURE)]
        public string IsQuestion15Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion15Unsure.ToString();
            }
        }

        /// <summary>
        /// Read live like every other getter. Nothing in this class stores an earlier result.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION16YES)]
        public string IsQuestion16Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion16Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION16NO)]
        public string IsQuestion16No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion16No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION16UNSURE)]
        public string IsQuestion16Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion16Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 17 Yes, converted to text when read.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION17YES)]
        public string IsQuestion17Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion17Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION17NO)]
        public string IsQuestion17No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion17No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION17UNSURE)]
        public string IsQuestion17Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion17Unsure.ToString();
            }
        }

        /// <summary>
        /// The question 18 trio adds no checking between the three answers.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION18YES)]
        public string IsQuestion18Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion18Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION18NO)]
        public string IsQuestion18No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion18No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION18UNSURE)]
        public string IsQuestion18Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion18Unsure.ToString();
            }
        }

        /// <summary>
        /// Worked example: a form with only IsQuestion19Unsure true gives "False", "False" and
        /// "True" from these three getters.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION19YES)]
        public string IsQuestion19Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion19Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION19NO)]
        public string IsQuestion19No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion19No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION19UNSURE)]
        public string IsQuestion19Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion19Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 20 follows the standard three-getter pattern.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION20YES)]
        public string IsQuestion20Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion20Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION20NO)]
        public string IsQuestion20No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion20No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION20UNSURE)]
        public string IsQuestion20Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion20Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 21 Yes reads straight from the form's flag.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION21YES)]
        public string IsQuestion21Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion21Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION21NO)]
        public string IsQuestion21No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion21No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION21UNSURE)]
        public string IsQuestion21Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion21Unsure.ToString();
            }
        }

        /// <summary>
        /// The question 22 trio is unchanged from the pattern above.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION22YES)]
        public string IsQuestion22Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion22Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION22NO)]
        public string IsQuestion22No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion22No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION22UNSURE)]
        public string IsQuestion22Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion22Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 23 Yes, converted to text when read.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION23YES)]
        public string IsQuestion23Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion23Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION23NO)]
        public string IsQuestion23No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion23No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION23UNSURE)]
        public string IsQuestion23Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion23Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 24 follows the same pattern.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION24YES)]
        public string IsQuestion24Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion24Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION24NO)]
        public string IsQuestion24No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion24No.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION24UNSURE)]
        public string IsQuestion24Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion24Unsure.ToString();
            }
        }

        /// <summary>
        /// Question 25 is the last numbered question in this class.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION25YES)]
        public string IsQuestion25Yes
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion25Yes.ToString();
            }
        }

        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION25NO)]
        public string IsQuestion25No
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion25No.ToString();
            }
        }

        /// <summary>
        /// This closes the numbered question getters. The getters that follow cover consent,
        /// eligibility and administration details.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQUESTION25UNSURE)]
        public string IsQuestion25Unsure
        {
            get
            {
                return this.VaccinationFormDataContract.IsQuestion25Unsure.ToString();
            }
        }

        /// <summary>
        /// The consent flag becomes text through ToString like the answer flags. Nothing in this
        /// class blocks or changes printing when it is false.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISCONSENTCHECKED)]
        public string IsConsentChecked
        {
            get
            {
                return this.VaccinationFormDataContract.IsConsentChecked.ToString();
            }
        }

        /// <summary>
        /// The No and Yes checks here are two separate flags, read and converted independently.
        /// Both can print "True" if the form sets both.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQIPPATIENTELIGIBILITYNOCHECKED)]
        public string IsQipPatientEligibilityNoChecked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQipPatientEligibilityNoChecked.ToString();
            }
        }

        /// <summary>
        /// Converted to text the same way as the No check above.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ISQIPPATIENTELIGIBILITYYESCHECKED)]
        public string IsQipPatientEligibilityYesChecked
        {
            get
            {
                return this.VaccinationFormDataContract.IsQipPatientEligibilityYesChecked.ToString();
            }
        }

        /// <summary>
        /// The justification text is returned as stored, including null or empty. Its value is not
        /// tied to either eligibility flag in this getter.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_QIPPATIENTELIGIBILITYJUSTIFICATION)]
        public string QipPatientEligibilityJustification
        {
            get
            {
                return this.VaccinationFormDataContract.QipPatientEligibilityJustification;
            }
        }

        /// <summary>
        /// Product text is passed through unchanged. This getter does no lookup or formatting.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINISTEREDPRODUCT)]
        public string AdministeredProduct
        {
            get
            {
                return this.VaccinationFormDataContract.AdministeredProduct;
            }
        }

        /// <summary>
        /// The quantity is returned as the form's stored text, so no number formatting or units are
        /// added. For example, "0.5" prints as "0.5" whatever the culture.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINISTEREDQTY)]
        public string AdministeredQty
        {
            get
            {
                return this.VaccinationFormDataContract.AdministeredQty;
            }
        }

        /// <summary>
        /// Site text is passed through verbatim.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINSITE)]
        public string AdminSite
        {
            get
            {
                return this.VaccinationFormDataContract.AdminSite;
            }
        }

        /// <summary>
        /// Route text is passed through verbatim, like the site.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINROUTE)]
        public string AdminRoute
        {
            get
            {
                return this.VaccinationFormDataContract.AdminRoute;
            }
        }

        /// <summary>
        /// The reaction text is returned as is. An empty or null value on the form reaches the
        /// printout unchanged.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_REACTION)]
        public string Reaction
        {
            get
            {
                return this.VaccinationFormDataContract.Reaction;
            }
        }

        /// <summary>
        /// The lot number is returned exactly as stored. No parsing happens, so leading zeros and
        /// letters are kept.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_LOTNO)]
        public string LotNo
        {
            get
            {
                return this.VaccinationFormDataContract.LotNo;
            }
        }

        /// <summary>
        /// The expiry date comes back as the form's own text. Neither the culture nor the time zone
        /// given to the constructor is applied, so the printed format is whatever the form stored.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_EXPDATE)]
        public string ExpDate
        {
            get
            {
                return this.VaccinationFormDataContract.ExpDate;
            }
        }

        /// <summary>
        /// The name of who administered the dose is passed through unchanged.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINISTEREDBY)]
        public string AdministeredBy
        {
            get
            {
                return this.VaccinationFormDataContract.AdministeredBy;
            }
        }

        /// <summary>
        /// Returned as stored text, like the expiry date. No conversion into the base's time zone
        /// happens in this getter.
        /// </summary>
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.OP_VACCINATIONFORM_ADMINISTRATIONDATE)]
        public string AdministrationDate
        {
            get
            {
                return this.VaccinationFormDataContract.AdministrationDate;
            }
        }
    }
}
