/*
 * Reads indication codes through five methods with identical signatures that differ only in their
 * numeric suffix. Because the interface gives them no different contract, an implementer has to
 * supply all five, and callers have to use the one they are wired to.
 */
using System;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionIndicationController
    {
        void ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
        void ReadIndicationCode2(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
        void ReadIndicationCode3(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
        void ReadIndicationCode4(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
        void ReadIndicationCode5(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
    }
}
