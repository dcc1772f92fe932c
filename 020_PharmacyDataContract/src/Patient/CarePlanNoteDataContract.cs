/*
 * Carries a care plan note across the service boundary: its text, consultation date, attached
 * image ids, and who created, modified, signed or deleted it and when. Only members marked
 * DataMember are serialized, so DisplayText is not sent; each side works it out from CarePlan and
 * CreationDate. Clone gives a copy whose image list and care plan can be changed without touching
 * the source.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Ressource.Patient;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Threading;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CarePlanNoteDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public CarePlanDataContract CarePlan { get; set; }

        [DataMember]
        public DateTime? ConsultationDate { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects text longer than 50000 characters and takes its error
        /// message from the TextLength resource entry.
        /// </summary>
        [DataMember]
        [StringLength(50000, ErrorMessageResourceName = "TextLength", ErrorMessageResourceType = typeof(CarePlanNoteDataContractRes))]
        public string Text { get; set; }

        [DataMember]
        public List<Guid> AttachedImages { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public string CreationUserFullName { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public string ModificationUserFullName { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public Guid? SignatureUserUniqueId { get; set; }

        [DataMember]
        public string SignatureUserFullName { get; set; }

        [DataMember]
        public DateTime? SignatureDate { get; set; }

        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Returns an empty string when CarePlan is null. Otherwise it joins three parts with " -
        /// ": the creation date, formatted for the current UI culture in the local time zone, then
        /// the plan name, then the localized plan status. A plan named "Diabetes" would read
        /// "&lt;date&gt; - Diabetes - &lt;status text&gt;".
        /// </summary>
        public string DisplayText
        {
            get
            {
                if (CarePlan == null)
                    return string.Empty;

                return string.Format(
                    "{0} - {1} - {2}",
                     DateTimeFormatter.GetLocalizedDate(CreationDate, Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local),
                     CarePlan.Name,
                     EnumHelper.GetLocalizedText(CarePlan.Status, null));
            }
        }

        /// <summary>
        /// Copies every field into a new note. AttachedImages gets a new list and CarePlan goes
        /// through its own Clone, so editing them on the copy leaves the source unchanged. A null
        /// list or a null plan stays null on the copy.
        /// </summary>
        public object Clone()
        {
            return new CarePlanNoteDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                CarePlan = CarePlan?.Clone() as CarePlanDataContract,
                ConsultationDate = ConsultationDate,
                Text = Text,
                AttachedImages = AttachedImages != null
                    ? new List<Guid>(AttachedImages)
                    : null,
                CreationUserUniqueId = CreationUserUniqueId,
                CreationUserFullName = CreationUserFullName,
                CreationDate = CreationDate,
                ModificationUserUniqueId = ModificationUserUniqueId,
                ModificationUserFullName = ModificationUserFullName,
                ModificationDate = ModificationDate,
                SignatureUserUniqueId = SignatureUserUniqueId,
                SignatureUserFullName = SignatureUserFullName,
                SignatureDate = SignatureDate,
                Deleted = Deleted
            };
        }
    }
}
