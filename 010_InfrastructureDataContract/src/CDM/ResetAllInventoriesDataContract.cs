using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// ResetAllInventoriesDataContract
    /// </summary>
    [DataContract]
    public class ResetAllInventoriesDataContract
    {
        /// <summary>
        /// Gets or sets ResetInventoryTable.
        /// </summary>
        [DataMember]
        public Boolean ResetInventoryTable { get; set; }

        /// <summary>
        /// Gets or sets ResetInventoryHistoryTable.
        /// </summary>
        [DataMember]
        public Boolean ResetInventoryHistoryTable { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnSupplierPriority.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnSupplierPriority { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnMcKessonBackorderUntil.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnMcKessonBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnKohlFrischBackorderUntil.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnKohlFrischBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnPharmaPlusBackorderUntil.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnPharmaPlusBackorderUntil { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnQtyOnBackorder.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnQtyOnBackorder { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnQtyOnOrder.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnQtyOnOrder { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLastReceivingQuantity.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLastReceivingQuantity { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLastReceivingDate.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLastReceivingDate { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnProductType.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnProductType { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnMinMaxCalculationType.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnMinMaxCalculationType { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnMinMaxEffectiveDate.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnMinMaxEffectiveDate { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnMinimumQtyRequired.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnMinimumQtyRequired { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnMaximumQtyRequired.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnMaximumQtyRequired { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnQtyOnHand.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnQtyOnHand { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnManaged.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnManaged { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnIsFavorite.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnIsFavorite { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnSource.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnSource { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLotNumber.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLotNumber { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLocation1.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLocation1 { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLocation2.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLocation2 { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnLocation3.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnLocation3 { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnOrderDate.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnOrderDate { get; set; }

        /// <summary>
        /// Gets or sets ResetColumnExpiryDate.
        /// </summary>
        [DataMember]
        public Boolean ResetColumnExpiryDate { get; set; }
    }
}
