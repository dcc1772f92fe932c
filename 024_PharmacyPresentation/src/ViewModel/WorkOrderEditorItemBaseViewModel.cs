/*
 * Defines the common shape of a work order editor row: validity, read-only state, patient,
 * prescription and product fields that each item type supplies. The one concrete member,
 * TaskItemDescription, builds a display line from RxNumber, WrittenDate and ProductName.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Represent the Work Order Editor abstract item for <see cref="WorkOrderEditorViewModel"/>.
    /// </summary>
    public abstract class WorkOrderEditorItemBaseViewModel : NotificationObject
    {
        public abstract bool IsValid { get; set; }
        public abstract bool IsReadOnly { get; }
        public abstract string PatientLastName { get; }
        public abstract string PatientFirstName { get; }
        public abstract string PatientFullName { get; }
        public abstract Guid? PatientUniqueId { get; }
        public abstract string TaskItemType { get; }
        public abstract Guid? PrescriptionIdentifier { get; }
        public abstract string RxNumber { get; }
        public abstract string WrittenDate { get; }
        public abstract string ProductName { get; }
        public abstract bool IsCompound { get; }
        public abstract string Comment { get; set; }

        /// <summary>
        /// Gets the Task Item Description.
        /// </summary>
        public string TaskItemDescription
        {
            get
            {
                // Each part is added only when non-empty. RxNumber gets a leading "#" and the
                // first two parts a trailing space. For example, RxNumber "00001234" with an empty
                // WrittenDate and ProductName "Drug 10mg" gives "#00001234 Drug 10mg".
                var description = string.Empty;
                if (!string.IsNullOrEmpty(RxNumber))
                {
                    description += $"#{RxNumber} ";
                }
                if (!string.IsNullOrEmpty(WrittenDate))
                {
                    description += $"{WrittenDate:d} ";
                }
                if (!string.IsNullOrEmpty(ProductName))
                {
                    description += $"{ProductName}";
                }
                return description;
            }
        }
    }
}
