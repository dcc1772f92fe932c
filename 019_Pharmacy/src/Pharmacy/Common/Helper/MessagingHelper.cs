/*
 * Static helpers for secure messaging. One maps a patient record to the secure-mail patient shape,
 * keeping its identifiers. One checks a proposed attachment against the allowed extension, an
 * optional count cap and a total size cap. One compares two attachment lists. The methods are
 * independent, need no call order and share only the read-only extension list and size constants.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    public class MessagingHelper
    {

        private static readonly List<string> SecureMessagingBlockedExtension = new List<string>
        {
            ".EXE",
            ".PIF",
            ".APPLICATION",
            ".GADGET",
            ".MSI",
            ".MSP",
            ".COM",
            ".SCR",
            ".HTA",
            ".CPL",
            ".MSC",
            ".JAR",
            ".BAT",
            ".CMD",
            ".VB",
            ".VBS",
            ".VBE",
            ".JS",
            ".JSE",
            ".WS",
            ".WSF",
            ".WSC",
            ".WSH",
            ".PS1",
            ".PS1XML",
            ".PS2",
            ".PS2XML",
            ".PSC1",
            ".PSC2",
            ".MSH",
            ".MSH1",
            ".MSH2",
            ".MSHXML",
            ".MSH1XML",
            ".MSH2XML",
            ".SCF",
            ".LNK",
            ".INF",
            ".REG"
        };

        /// <summary>
        /// Upper-case entries because the validator upper-cases the extension before the lookup, so
        /// "scan.pdf" and "SCAN.PDF" both pass.
        /// </summary>
        private static readonly List<string> FaxExtensionAllowed = new List<string>
        {
            ".PDF"
        };

        public const long MaxSizeMb = 10;

        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760, the cap on the combined content of all attachments.
        /// </summary>
        private const long MaxSize = MaxSizeMb * 1024 * 1024;

        /// <summary>
        /// Outcome of ValidateNewAttachment; each check returns at its first failure, so only one
        /// reason is reported.
        /// </summary>
        public enum NewAttachmentValidationResult
        {
            Invalid,
            BadExtension,
            MaxSizeReached,
            Valid,
            NumberOfAttachmentReached
        }

        public static SecureMailPatient ConvertPatientToSecureMailPatient(PatientDataContract patient)
        {
            if (patient == null)
            {
                return null;
            }

            // Blank or whitespace text from the localizer is turned into null below, like the
            // names.
            var gender = PersonGenderHelper.GetLocalizeText(patient.Gender, null);

            // Identifiers uses a collection initializer, which calls Add on the list the
            // SecureMailPatient constructor already created rather than assigning a new list.
            var ret = new SecureMailPatient
            {
                PatientId = patient.Id,
                PatientUniqueId = patient.UniqueId,
                FirstName = string.IsNullOrWhiteSpace(patient.FirstName) ? null : patient.FirstName,
                Surname = string.IsNullOrWhiteSpace(patient.LastName) ? null : patient.LastName,
                BirthDate = patient.BirthDate,
                Gender = string.IsNullOrWhiteSpace(gender) ? null : gender,
                Identifiers =
                {
                    new SecureMailPatientIdentifier
                    {
                        Identifier = patient.UniqueId.ToString(),
                        SystemType = "Cyvivex"
                    }
                }
            };
            
            // Only the first PHN entry is used, and only when its number is non-blank; otherwise
            // the patient carries just the unique-id identifier.
            if (patient.PhnCollection != null)
            {
                var phn = patient.PhnCollection.FirstOrDefault();

                if (phn != null && !string.IsNullOrWhiteSpace(phn.Phn))
                {
                    ret.Identifiers.Add(SecureMailPatientIdentifiers.GeneratePhnIdentifier(phn.Province, phn.Phn));
                }
            }
            return ret;
        }

        public static NewAttachmentValidationResult ValidateNewAttachment(ObservableCollection<object> actualAttachments, object newAttachment, int? maxNumberOfAttachments)
        {
            if (!(newAttachment is AttachmentDataContract))
            {
                return NewAttachmentValidationResult.Invalid;
            }

            // Path.GetExtension returns null for a null name; Contains(null) is then false, so the
            // result is BadExtension.
            var extension = Path.GetExtension(((AttachmentDataContract)newAttachment).Name);

            if (extension != null)
            {
                extension = extension.ToUpper();
            }

            if (!FaxExtensionAllowed.Contains(extension))
            {
                return NewAttachmentValidationResult.BadExtension;
            }

            // With no current list, the count and size checks are skipped entirely, so even an
            // oversized new attachment returns Valid.
            if (actualAttachments == null)
            {
                return NewAttachmentValidationResult.Valid;
            }

            // Items that are not AttachmentDataContract are not counted. With a cap of 3 and 3
            // attachments already present, 3 + 1 > 3 gives NumberOfAttachmentReached.
            if (maxNumberOfAttachments != null && actualAttachments.OfType<AttachmentDataContract>().Count() + 1 > maxNumberOfAttachments)
            {
                return NewAttachmentValidationResult.NumberOfAttachmentReached;
            }

            // ContentStream.LongCount() counts the elements of the content, so the limit applies
            // to the sum over existing attachments plus the new one. Existing attachments with no
            // content count as zero, and so does a new attachment with no content.
            if (actualAttachments.OfType<AttachmentDataContract>().Where(i => i.ContentStream != null).Sum(i => i.ContentStream.LongCount()) +
                (((AttachmentDataContract)newAttachment).ContentStream?.LongCount() ?? 0) > MaxSize)
            {
                return NewAttachmentValidationResult.MaxSizeReached;
            }

            return NewAttachmentValidationResult.Valid;
        }

        public static bool CompareInstance(List<AttachmentDataContract> a, List<AttachmentDataContract> b)
        {
            // Two null lists are equal, while exactly one null list is not.
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            if (a.Count != b.Count)
            {
                return false;
            }

            // Each item of a needs some match in b, but matches are not paired off, so one item of
            // b can satisfy several items of a. The count check above is the only length guard.
            return a.All(itemA => b.Any(itemB => AttachmentDataContract.CompareInstance(itemA, itemB)));
        }
    }
}
