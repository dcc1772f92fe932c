/*
 * Forwards group, patient, prescription and pricing requests to service clients, resolving a
 * client from its factory delegate on each call. Three operations (all groups, a group's patient
 * list, a group's dispensing option) are not run directly. They pass their parameter, a private
 * worker method and the caller's callback to an entry of a static QueueableController list, picked
 * by position. The other methods call the client synchronously and return its result. The
 * dispensing option comes from a local collection, not from a service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class GroupsController : IGroupsController
  {
    private readonly Func<IGroupServiceSimpleClient> _groupServiceSimpleClient;
    private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
    private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;
    private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;

    /// <summary>
    /// Static, so it is shared by every instance. Each construction appends three more entries, but
    /// the methods only use indexes 0 to 2, which are the entries added by the first construction.
    /// </summary>
    private static readonly List<QueueableController> QueueableControllers = new List<QueueableController>();

    public GroupsController(Func<IGroupServiceSimpleClient> groupServiceSimpleClient,
      Func<IPatientServiceSimpleClient> patientClientFactory,
      Func<IPharmacyCdmServiceSimpleClient> cdmClient,
      Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory)
    {
      // The order of these Add calls fixes the indexes: 0 is GetAllGroups, 1 is
      // ReadGroupPatientList and 2 is GetGroupDispensingOption. Reordering them would send
      // requests to the wrong entry.
      QueueableControllers.Add(new QueueableController("GroupsController.GetAllGroups"));
      QueueableControllers.Add(new QueueableController("GroupsController.ReadGroupPatientList"));
      QueueableControllers.Add(new QueueableController("GroupsController.GetGroupDispensingOption"));

      _groupServiceSimpleClient = groupServiceSimpleClient;
      _cdmClient = cdmClient;
      _patientClientFactory = patientClientFactory;
      _prescriptionClientFactory = prescriptionClientFactory;
    }

    /// <summary>
    /// Méthode permettant de recuperer l'info d'un lot de patients
    /// </summary>
    public List<GetPatientsRxsStateResultDataContract> GetPatientsRxsState(
      GetPatientsRxsStateDataContract dc)
    {
      // Synchronous pass-through. The batch result list comes straight from the prescription
      // client.
      return _prescriptionClientFactory().GetPatientsRxsState(dc);
    }

    public void GetAllGroups(object param, Action<GroupsDataContract> callBack)
    {
      // Entry 0 runs GetGroups. That worker ignores param, so any value passed here has no effect
      // on the result.
      QueueableControllers[0].Enqueue(param, GetGroups, callBack);
    }

    private GroupsDataContract GetGroups(object param)
    {
      return _groupServiceSimpleClient().GetAllGroups();
    }

    public void ReadGroupPatientList(ReadGroupPatientListDataContract dataContract, Action<List<GroupPatientListDataContract>> callback)
    {
      QueueableControllers[1].Enqueue(dataContract, ReadGroupPatientListCallback, callback);
    }

    private List<GroupPatientListDataContract> ReadGroupPatientListCallback(
      ReadGroupPatientListDataContract dataContract)
    {
      // ToList copies the client's result into a List, because the callback expects that type.
      return _patientClientFactory().ReadGroupPatientList(dataContract).ToList();
    }

    public ReadAllGroupPatientDetailsResultDataContract ReadAllGroupPatientDetails(ReadAllGroupPatientDetailsDataContract dataContract)
    {
      return _patientClientFactory().ReadAllGroupPatientDetails(dataContract);
    }

    /// <summary>
    /// Methode permettant de retourner le type de ditribution pour un groupe
    /// </summary>
    public void GetGroupDispensingOption(GroupDataContract dataContract, Action<GetAllDispensingOptionsResult> callback)
    {
      // Entry 2 runs ReadAGroupDispensingOption below with this contract.
      QueueableControllers[2].Enqueue(dataContract, ReadAGroupDispensingOption, callback);
    }

    /// <summary>
    /// Methode permettant d'aller chercher  d'aller chercher le type de distribution du groupiot passe en parametre.
    /// </summary>
    /// <returns>un objet de type GetAllDispensingOptionsResult contenant la liste des options de distribution </returns>
    public GetAllDispensingOptionsResult ReadAGroupDispensingOption(GroupDataContract dataContract)
    {
      // The options come from HardcodedCollections, not from a service. The first pack whose
      // UniqueId equals the group's DistributionMethodUniqueId is kept. With no match the property
      // is null, and a null dataContract throws when the lambda runs.
      var packDataContracts = HardcodedCollections.GetCompliancePacks();
      return new GetAllDispensingOptionsResult
      {
        DispensingOptionDataContract = packDataContracts.FirstOrDefault(cp => cp.UniqueId.Equals(dataContract.DistributionMethodUniqueId))
      };
    }

    /// <summary>
    /// Méthode permettant d'aller recupérer une politique de prix à partir du code du prix
    /// </summary>
    /// <param name="priceCode">Code du prix</param>
    /// <returns>Une politique de prix</returns>
    public PricingPolicyDataContract GetPricingPolicyByPriceCode(string priceCode)
    {
      // Pricing policy lookup goes directly to the CDM client and is not queued.
      return _cdmClient().ReadPricingPolicyByPriceCode(priceCode);
    }
  }
}
