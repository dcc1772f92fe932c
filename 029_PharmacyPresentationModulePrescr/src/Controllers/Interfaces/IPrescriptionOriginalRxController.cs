/*
 * Extends IPrescriptionDetailController with original Rx operations: reloading, getting a decoded
 * sig, and reading and updating a prescription, all through callbacks. Reading all provinces is
 * synchronous. An implementer must also provide every detail controller member.
 */
using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionOriginalRxController : IPrescriptionDetailController
    {
        void GetOriginalRx(ReloadOriginalRxParam param, Action<ReloadOriginalRxResult> callback);
        void GetDecodedSig(GetDecodedSigDataContract param, Action<string> callback);
        void Read(Guid prescriptionUniqueId, Action<PrescriptionDataContract> callback);
        void Update(PrescriptionDataContract dataContract, Action<bool> callback);
        ProvinceDataContract[] ReadAllProvince();
    }
}
