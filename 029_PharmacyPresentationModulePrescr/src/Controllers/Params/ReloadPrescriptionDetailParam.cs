/*
 * Identifies a product pack, an optional status detail id and the display language.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadPrescriptionDetailParam
    {
        public Guid ProductPackUniqueId { get; set; }
        public Guid? RxStatusDetail { get; set; }
        public SoftwareLanguage Language { get; set; }
    }
}
