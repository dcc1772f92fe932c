/*
 * Finds the establishments and specialties linked to a health professional. It looks in lazily
 * created list caches first and, on a miss, fetches from the CDM client and stores what it gets
 * back in the cache. Adding an establishment checks the cache for the same pair, asks the service
 * to create the association only when none is found, then reads the new record back and caches it.
 * The specialty lookup also has a callback overload that runs the synchronous lookup through a
 * static queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
  public class HealthSpecialistController : IHealthSpecialistController
  {
    #region attributes

    protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;
    /// <summary>
    /// The Lazy wrappers defer calling the cache factories until a cache property is first read.
    /// </summary>
    private readonly Lazy<ListCacheManager<HealthProfessionalEstablishmentDataContract>> _cacheHealthProfessionalEstablishments;
    private readonly Lazy<ListCacheManager<HealthProfessionalSpecialtyDataContract>> _cacheHealthProfessionalSpeciality;
    #endregion

    #region constructor

    public HealthSpecialistController(
      Func<ListCacheManager<HealthProfessionalEstablishmentDataContract>> healthProfessionalEstablishmentCacheFactory,
      Func<ListCacheManager<HealthProfessionalSpecialtyDataContract>> healthProfessionalSpecialityCacheFactory,
      Func<IPharmacyCdmServiceSimpleClient> cdmClient)
    {
      CdmClient = cdmClient;
      _cacheHealthProfessionalEstablishments = new Lazy<ListCacheManager<HealthProfessionalEstablishmentDataContract>>(healthProfessionalEstablishmentCacheFactory);
      _cacheHealthProfessionalSpeciality = new Lazy<ListCacheManager<HealthProfessionalSpecialtyDataContract>>(healthProfessionalSpecialityCacheFactory);
    }
    #endregion

    #region health professional establishment

    #region private

    private ListCacheManager<HealthProfessionalEstablishmentDataContract> CacheHealthProfessionalEstablishments
    {
      get { return _cacheHealthProfessionalEstablishments.Value; }
    }

    #endregion

    #region public

    /// <summary>
    /// Gets the List of all the ProfessionalEstablishments for the given HealthProfessional.
    /// </summary>
    /// <param name="healthProfessionalUniqueId"> The unique id of the health professional. </param>
    /// <returns> The matching ProfessionalEstablishment. </returns>
    public HealthProfessionalEstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId)
    {
      var hpEstablishment = CacheHealthProfessionalEstablishments.List.Where(hpEst => hpEst.HealthProfessionalUniqueId == healthProfessionalUniqueId).ToArray();
      // When the cache holds any entry for this professional, only the cache is used.
      // Establishments added elsewhere are not fetched again.
      if (!hpEstablishment.Any())
      {
        hpEstablishment = CdmClient.Invoke().ReadAllHealthProfessionalEstablishments(healthProfessionalUniqueId);
        if (hpEstablishment.Any())
        {
          CacheHealthProfessionalEstablishments.AddRange(hpEstablishment);
        }
        else
        {
          // Caches a placeholder with only the professional id and no establishment, so the next
          // lookup is a cache hit and skips the service. For example, the first call for a
          // professional with no establishments queries the service; later calls return an empty
          // array straight from the cache.
          CacheHealthProfessionalEstablishments.AddRange(new List<HealthProfessionalEstablishmentDataContract>
          {
            new HealthProfessionalEstablishmentDataContract { HealthProfessionalUniqueId = healthProfessionalUniqueId }
          });
        }
      }
      // Dropping entries without an establishment removes the placeholder, so callers never
      // receive it.
      return hpEstablishment.Where(item => item.Establishment != null).ToArray();
    }
    #endregion
    #endregion

    #region health professional speciality

    #region private

    private ListCacheManager<HealthProfessionalSpecialtyDataContract> CacheHealthProfessionalSpeciality
    {
      get { return _cacheHealthProfessionalSpeciality.Value; }
    }
    #endregion

    #region public

    /// <summary>
    /// Gets the List of all the ProfessionalSpecialties for the given HealthProfessional.
    /// </summary>
    /// <param name="healthProfessionalUniqueId"> The unique id of the health professional. </param>
    /// <returns> The matching ProfessionalSpecialty. </returns>
    public List<HealthProfessionalSpecialtyDataContract> ReadAllAssociatedSpeciality(Guid healthProfessionalUniqueId)
    {
      var hpSpecialty = CacheHealthProfessionalSpeciality.List.Where(hpSpec => hpSpec.HealthProfessionalUniqueId == healthProfessionalUniqueId).ToArray();
      if (!hpSpecialty.Any())
      {
        hpSpecialty = CdmClient.Invoke().ReadAllHealthProfessionalSpecialties(healthProfessionalUniqueId);
        // No placeholder is cached here, so a professional with no specialties triggers a service
        // call on every lookup.
        if (hpSpecialty.Any())
        {
          CacheHealthProfessionalSpeciality.AddRange(hpSpecialty);
        }
      }
      return hpSpecialty.Where(item => item != null).ToList();
    }

    public void ReadAllAssociatedSpeciality(Guid healthProfessionalUniqueId, Action<List<HealthProfessionalSpecialtyDataContract>> callback)
    {
      // The synchronous overload is passed as the queued function, with the Guid as its parameter;
      // the result reaches the callback.
      QueueableControllers[0].Enqueue(healthProfessionalUniqueId, ReadAllAssociatedSpeciality, callback);
    }
    #endregion
    #endregion

    #region init cdm client controller
    /// <summary>
    /// As a static field it is initialized before any instance exists, even though it is declared
    /// below its use.
    /// </summary>
    private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("HealthSpecialistController.ReadAllAssociatedSpeciality");
    #endregion

    /// <summary>
    /// Adds a new association between the given establishment and health professional.
    /// </summary>
    /// <param name="healthProfessionalUniqueId">The unique id of the health professional.</param>
    /// <param name="establishment"> The establishment to add association. </param>
    /// <returns> The unique id of the new association. </returns>
    public HealthProfessionalEstablishmentDataContract AddNewEstablishment(Guid healthProfessionalUniqueId, EstablishmentDataContract establishment)
    {
      // The null check skips placeholder entries, and both ids must match for an existing
      // association to be reused.
      var hpEstablishment = CacheHealthProfessionalEstablishments.List.FirstOrDefault(
        item => item.Establishment != null
        && item.Establishment.UniqueId == establishment.UniqueId
        && item.HealthProfessionalUniqueId == healthProfessionalUniqueId);
      if (hpEstablishment == null)
      {
        var matchHealthProfessionalWithEstablishmentDataContract = new MatchHealthProfessionalWithEstablishmentDataContract
          {
            HealthProfessionalUniqueId = healthProfessionalUniqueId,
            EstablishmentUniqueId = establishment.UniqueId
          };
        // The service returns only the new association's id, so the full record is read back
        // before it is cached and returned.
        var uniqueId = CdmClient.Invoke().MatchHealthProfessionalWithEstablishment(matchHealthProfessionalWithEstablishmentDataContract);
        hpEstablishment = CdmClient.Invoke().ReadHealthProfessionalEstablishment(uniqueId);
        CacheHealthProfessionalEstablishments.AddRange(new List<HealthProfessionalEstablishmentDataContract> { hpEstablishment });
      }
      return hpEstablishment;
    }
  }
}
