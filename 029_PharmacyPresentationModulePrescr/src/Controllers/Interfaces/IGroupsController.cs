/*
 * Reads group data for group dispensing: all groups, a group's patient list, its dispensing
 * options, patient details, the Rx state of patients and a pricing policy looked up by price code.
 * Group lists and dispensing options are delivered through callbacks, while the remaining reads
 * return their results directly.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IGroupsController
    {
        void GetAllGroups(object param, Action<GroupsDataContract> callBack);
        void ReadGroupPatientList(ReadGroupPatientListDataContract dataContract, Action<List<GroupPatientListDataContract>> callback);
        /// <summary>
        /// Delivers the same result type as ReadAGroupDispensingOption below, but through a
        /// callback instead of a return value.
        /// </summary>
        void GetGroupDispensingOption(
            GroupDataContract dataContract,
            Action<GetAllDispensingOptionsResult> callback);

        GetAllDispensingOptionsResult ReadAGroupDispensingOption(GroupDataContract dataContract);

        ReadAllGroupPatientDetailsResultDataContract ReadAllGroupPatientDetails(
            ReadAllGroupPatientDetailsDataContract dataContract
        );
        List<GetPatientsRxsStateResultDataContract> GetPatientsRxsState(GetPatientsRxsStateDataContract dc);
        PricingPolicyDataContract GetPricingPolicyByPriceCode(string priceCode);
    }
}
