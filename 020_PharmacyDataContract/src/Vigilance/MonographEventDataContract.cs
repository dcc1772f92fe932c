/*
 * Serializable message describing one monograph print event. It holds the monograph type, the
 * prescription service and patient monograph data it concerns, the printer name to use, and
 * whether an auxiliary sheet is included by default.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;

namespace Pharmacy.DataContract.Vigilance
{
   [DataContract]
   public class MonographEventDataContract : DataContractBase
   {
      [DataMember]
      public MonographType MonographType { get; set; }

      [DataMember]
      public PrescriptionServiceDataContract PrescriptionService { get; set; }

      [DataMember]
      public PatientMonographDataContract PatientMonographDataContract { get; set; }

      [DataMember]
      public string PrinterName { get; set; }

      [DataMember]
      public bool IncludeAuxiliarySheetByDefault { get; set; }
   }
}
