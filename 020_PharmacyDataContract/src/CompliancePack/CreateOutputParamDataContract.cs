/*
 * Parameters for creating a compliance pack output: the patient, the prescription services to
 * include, output type, subtype, format and dates, a target device and layout options. Clone
 * builds a new instance in which Patient and every prescription service are replaced by the
 * results of their own Clone calls, while each other property is assigned as it is. The extension
 * class classifies a parameter by SubType: IsPacmed and IsSynMed each test one fixed value, and
 * IsDispenser is true when either test passes.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CreateOutputParamDataContract : ICloneable
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }

        [DataMember]
        public OutputType Type { get; set; }

        [DataMember]
        public short? SubType { get; set; }

        [DataMember]
        public short? Duration { get; set; }

        [DataMember]
        public long? Format { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? PrintDate { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        public OutputNumber OutputNumber { get; set; }

        [DataMember]
        public bool IsElectronicMar { get; set; }

        [DataMember]
        public AdministrationType? AdministrationType { get; set; }

        [DataMember]
        public Guid DeviceUniqueId { get; set; }

        [DataMember]
        public string TargetId { get; set; }

        [DataMember]
        public string PrintingPreferenceName { get; set; }

        [DataMember]
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }

        /// <summary>
        /// Returns object to meet ICloneable, so callers cast the result back to
        /// CreateOutputParamDataContract.
        /// </summary>
        public object Clone()
        {
            // A null Patient or PrescriptionServices stays null on the copy through the ?.
            // operator, and if Patient.Clone returns anything other than a PatientDataContract the
            // as cast leaves Patient null. Each list entry is dereferenced, so entries must be
            // non-null; the copy gets a new List in the same order.
            return new CreateOutputParamDataContract()
            {
                Patient = this.Patient?.Clone() as PatientDataContract,
                PrescriptionServices = PrescriptionServices?.Select(ps => ps.Clone() as PrescriptionServiceDataContract).ToList(),
                Type = this.Type,
                SubType = this.SubType,
                Duration = this.Duration,
                Format = this.Format,
                StartDate = this.StartDate,
                PrintDate = this.PrintDate,
                IncludeDeferredRx = this.IncludeDeferredRx,
                OutputNumber = this.OutputNumber,
                IsElectronicMar = this.IsElectronicMar,
                AdministrationType = this.AdministrationType,
                DeviceUniqueId = this.DeviceUniqueId,
                TargetId = this.TargetId,
                PrintingPreferenceName = this.PrintingPreferenceName,
                CellsDispositionType = this.CellsDispositionType
            };
        }
    }

    public static class CreateOutputParamDataContractExtensions
    {
        /// <summary>
        /// A null parameter or a missing SubType gives false; only SubType 10 gives true, so
        /// SubType 8 returns false here.
        /// </summary>
        public static bool IsPacmed(this CreateOutputParamDataContract createOutputParam)
        {
            if (createOutputParam == null)
                return false;

            if (createOutputParam.SubType.HasValue)
                return createOutputParam.SubType.Value == 10;

            return false;
        }

        /// <summary>
        /// Same checks as IsPacmed but matches SubType 8 only.
        /// </summary>
        public static bool IsSynMed(this CreateOutputParamDataContract createOutputParam)
        {
            if (createOutputParam == null)
                return false;

            if (createOutputParam.SubType.HasValue)
                return createOutputParam.SubType.Value == 8;

            return false;
        }

        /// <summary>
        /// Example: SubType 10 or 8 gives true, while SubType 3, no SubType or a null parameter
        /// gives false.
        /// </summary>
        public static bool IsDispenser(this CreateOutputParamDataContract createOutputParam)
        {
            if (createOutputParam == null)
                return false;

            return IsPacmed(createOutputParam) || IsSynMed(createOutputParam);
        }
    }
}
