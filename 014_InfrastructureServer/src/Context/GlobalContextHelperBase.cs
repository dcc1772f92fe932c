using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// Provide helper methods that may be used by partial implementations of <see cref="GlobalContext"/>
    /// </summary>
    public static class GlobalContextHelperBase
    {
        /// <summary>
        /// One lock shared by every helper in this class, so all reads and writes of the global
        /// context lists are serialized against each other, whichever list they touch.
        /// </summary>
        private static readonly object LockData = new object();

        /// <summary>
        /// Return a requested <typeparamref name="T"/> from a global context list or calling <paramref name="read"/> if it is not in the list.
        /// </summary>
        /// <typeparam name="TR">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function
        /// </typeparam>
        /// <typeparam name="TR2">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function
        /// </typeparam>
        /// <typeparam name="T">
        /// The <see cref="Type"/> type parameter of <paramref name="requestedData"/>, <paramref name="list"/> and of the value returned by the <paramref name="read"/> function
        /// </typeparam>
        /// <param name="requestedData">
        /// The <see cref="T"/>.
        /// </param>
        /// <param name="list">
        /// The <see cref="ConcurrentList{T}"/> containing data already read
        /// </param>
        /// <param name="read">
        /// The <see cref="Func{T,TResult}"/> called if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="dataToRead">
        /// The <see cref="T"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <returns>
        /// Returns a <see cref="T"/>.
        /// </returns>
        private static T ReturnData<TR, TR2, T>(T requestedData, ConcurrentList<T> list, Func<TR, TR2, T> read, TR dataToRead, TR2 cdmService)
        {
            // A cache hit returns the stored instance itself, so callers that change it change the
            // cached copy for the rest of the context.
            if (requestedData != null)
            {
                return requestedData;
            }

            // The remote read runs outside the lock, so a slow call does not block other threads;
            // two threads that miss the same key can therefore both read it and both add it.
            var dataRead = read(dataToRead, cdmService);

            lock (LockData)
            {
                // A null result is never cached, so a missing item is looked up again on every
                // call; with no current context the list is null and nothing is cached.
                if (list != null && dataRead != null)
                {
                    list.Add(dataRead);
                }
            }
            return dataRead;
        }

        /// <summary>
        /// Return a requested <c>IEnumerable{T}</c> from a global context list or calling <paramref name="read"/> if it is not in the list.
        /// </summary>
        /// <typeparam name="TR">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function
        /// </typeparam>
        /// <typeparam name="TR2">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function
        /// </typeparam>
        /// <typeparam name="T">
        /// The <see cref="Type"/> type parameter of <paramref name="requestedData"/>, <paramref name="list"/> and of the value returned by the <paramref name="read"/> function
        /// </typeparam>
        /// <param name="requestedData">
        /// The <c>IEnumerable{T}</c>.
        /// </param>
        /// <param name="list">
        /// The <see cref="ConcurrentList{T}"/> containing data already read
        /// </param>
        /// <param name="read">
        /// The <see cref="Func{T,TResult}"/> called if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="dataToRead">
        /// The <see cref="T"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <returns>
        /// Returns a <c>IEnumerable{T}</c>.
        /// </returns>
        private static T[] ReturnDatas<TR, TR2, T>(T[] requestedData, ConcurrentList<T> list, Func<TR, TR2, T[]> read, TR dataToRead, TR2 cdmService)
        {
            // An empty array counts as a miss, so a query that matched nothing in the cache always
            // goes back to the read function.
            if (requestedData != null && requestedData.Any())
            {
                return requestedData;
            }

            // The whole result is appended without a duplicate check; items already in the list
            // (for example, ones matching only part of the query) are added again.
            var itemsRead = read(dataToRead, cdmService);

            lock (LockData)
            {
                if (list != null && itemsRead != null)
                {
                    list.AddRange(itemsRead);
                }
            }
            return itemsRead;
        }

        /// <summary>
        /// Return a requested <typeparamref name="T"/> from a global context list or calling <paramref name="read"/> if it is not in the list.
        /// </summary>
        /// <typeparam name="TR">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function first parameter
        /// </typeparam>
        /// <typeparam name="TS">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function second parameter
        /// </typeparam>
        /// <typeparam name="TS2">
        /// The <see cref="Type"/> type parameter of <paramref name="read"/> function third parameter
        /// </typeparam>
        /// <typeparam name="T">
        /// The <see cref="Type"/> type parameter of <paramref name="requestedData"/>, <paramref name="list"/> and of the value returned by the <paramref name="read"/> function
        /// </typeparam>
        /// <param name="requestedData">
        /// The <see cref="T"/>.
        /// </param>
        /// <param name="list">
        /// The <see cref="ConcurrentList{T}"/> containing data already read
        /// </param>
        /// <param name="read">
        /// The <see cref="Func{T,TResult}"/> called if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="dataToReadUniqueId">
        /// The <see cref="Guid"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="profType">
        /// The <see cref="TS"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="read"/> function if <paramref name="requestedData"/> has not be found in <paramref name="list"/>
        /// </param>
        /// <returns>
        /// Returns a <see cref="T"/>.
        /// </returns>
        private static T ReturnData<TR, TS, TS2, T>(T requestedData, ConcurrentList<T> list, Func<TR, TS, TS2, T> read, TR dataToReadUniqueId, TS profType, TS2 cdmService)
        {
            // Same rule as the two-argument overload: a non-null cached value wins, and a null one
            // triggers the read with both keys.
            if (requestedData != null)
            {
                return requestedData;
            }

            // The read runs outside the lock; a concurrent miss on the same key can add a second
            // copy to the list.
            var dataRead = read(dataToReadUniqueId, profType, cdmService);

            lock (LockData)
            {
                if (list != null && dataRead != null)
                {
                    list.Add(dataRead);
                }
            }
            return dataRead;
        }

        /// <summary>
        /// Returns a <see cref="HealthProfessionalDataContract"/>.
        /// </summary>
        /// <param name="healthProfessionalUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readHealthProfessional"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readHealthProfessional">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="HealthProfessionalDataContract"/>.
        /// </returns>
        public static HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, HealthProfessionalDataContract> readHealthProfessional)
        {
            // Guid.Empty is treated as "no reference": null is returned without touching the cache
            // or calling the service.
            if (healthProfessionalUniqueId == Guid.Empty)
            {
                return null;
            }

            ConcurrentList<HealthProfessionalDataContract> list;
            HealthProfessionalDataContract requestedData;

            lock (LockData)
            {
                // The list and the lookup are taken under the lock so the search does not run
                // while another thread adds or removes items.
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.HealthProfessionals : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.HealthProfessionals.FirstOrDefault(i => i.UniqueId == healthProfessionalUniqueId) : null;
            }

            return ReturnData(requestedData, list, readHealthProfessional, healthProfessionalUniqueId, cdmService);
        }

        /// <summary>
        /// Returns a <see cref="ListItemDataContract"/>.
        /// </summary>
        /// <param name="listItemUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readListItem"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readListItem">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="ListItemDataContract"/>.
        /// </returns>
        public static ListItemDataContract GetListItem(Guid listItemUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, ListItemDataContract> readListItem)
        {
            // Guid.Empty means no list item; the call returns null with no remote read.
            if (listItemUniqueId == Guid.Empty)
            {
                return null;
            }

            ConcurrentList<ListItemDataContract> list;
            ListItemDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.ListItems : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.ListItems.FirstOrDefault(i => i.UniqueId == listItemUniqueId) : null;
            }

            return ReturnData(requestedData, list, readListItem, listItemUniqueId, cdmService);
        }

        /// <summary>
        /// Remove an <see cref="HealthProfessionalLicenseDataContract"/> from the licenses of the global context
        /// </summary>
        /// <param name="healthProfessionalUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="licenseType">
        /// The <see cref="LicenseType"/>.
        /// </param>
        public static void RemoveHealthProfessionalLicense(Guid healthProfessionalUniqueId, LicenseType licenseType)
        {
            lock (LockData)
            {
                // Only the first license matching both the professional and the type is removed;
                // any further duplicates stay in the list.
                var list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Licenses : null;
                var dataToRemove = list != null ? GlobalContext.CurrentInputContextParameter.Licenses.FirstOrDefault(i => i.HealthProfessionalUniqueId == healthProfessionalUniqueId && i.LicenseType == licenseType) : null;

                if (list != null && dataToRemove != null)
                {
                    list.Remove(dataToRemove);
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="HealthProfessionalLicenseDataContract"/>.
        /// </summary>
        /// <param name="healthProfessionalLicenseUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readHealthProfessionalLicense"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readHealthProfessionalLicense">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="HealthProfessionalLicenseDataContract"/>.
        /// </returns>
        public static HealthProfessionalLicenseDataContract GetHealthProfessionalLicense(
            Guid healthProfessionalLicenseUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, HealthProfessionalLicenseDataContract> readHealthProfessionalLicense)
        {
            // Unlike the professional and list item lookups, there is no Guid.Empty shortcut here,
            // so an empty id still reaches the read function on a miss.
            ConcurrentList<HealthProfessionalLicenseDataContract> list;
            HealthProfessionalLicenseDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Licenses : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.Licenses.FirstOrDefault(i => i.UniqueId == healthProfessionalLicenseUniqueId) : null;
            }

            return ReturnData(requestedData, list, readHealthProfessionalLicense, healthProfessionalLicenseUniqueId, cdmService);
        }

        /// <summary>
        /// Returns a <see cref="HealthProfessionalLicenseDataContract"/>.
        /// </summary>
        /// <param name="healthProfessionalUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="licenseType">
        /// The <see cref="LicenseType"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readHealthProfessionalLicenseByType"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readHealthProfessionalLicenseByType">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="HealthProfessionalLicenseDataContract"/>.
        /// </returns>
        public static HealthProfessionalLicenseDataContract GetHealthProfessionalLicense(Guid healthProfessionalUniqueId, LicenseType licenseType, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, LicenseType, IPharmacyCdmServiceSimpleClient, HealthProfessionalLicenseDataContract> readHealthProfessionalLicenseByType)
        {
            ConcurrentList<HealthProfessionalLicenseDataContract> list;
            HealthProfessionalLicenseDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Licenses : null;
                // The cache is searched by professional and license type rather than by license
                // id; the first match is returned.
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.Licenses.FirstOrDefault(i => i.HealthProfessionalUniqueId == healthProfessionalUniqueId && i.LicenseType == licenseType) : null;
            }

            return ReturnData(requestedData,
                list, readHealthProfessionalLicenseByType,
                healthProfessionalUniqueId, licenseType,
                cdmService);
        }

        /// <summary>
        /// Returns a <see cref="EstablishmentDataContract"/>.
        /// </summary>
        /// <param name="establishmentUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readEstablishment"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readEstablishment">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="EstablishmentDataContract"/>.
        /// </returns>
        public static EstablishmentDataContract GetEstablishment(Guid establishmentUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, EstablishmentDataContract> readEstablishment)
        {
            // No Guid.Empty check here: an empty id falls through to the read function whenever it
            // is not found in the cache.
            ConcurrentList<EstablishmentDataContract> list;
            EstablishmentDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Establishments : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.Establishments.FirstOrDefault(i => i.UniqueId == establishmentUniqueId) : null;
            }

            return ReturnData(requestedData, list, readEstablishment, establishmentUniqueId, cdmService);
        }

        /// <summary>
        /// Returns a <see cref="CardDataContract"/>.
        /// </summary>
        /// <param name="cardUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readCard"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readCard">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a <see cref="CardDataContract"/>.
        /// </returns>
        public static CardDataContract GetCard(Guid cardUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, CardDataContract> readCard)
        {
            // No Guid.Empty check here: an empty id is looked up and, if absent, read from the
            // service.
            ConcurrentList<CardDataContract> list;
            CardDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Cards : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.Cards.FirstOrDefault(i => i.UniqueId == cardUniqueId) : null;
            }

            return ReturnData(requestedData, list, readCard, cardUniqueId, cdmService);
        }

        /// <summary>
        /// Returns a List of <see cref="CardDataContract"/>.
        /// </summary>
        /// <param name="cardUniqueIds">
        /// The Array of <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readCards"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readCards">
        /// The <see cref="Func{T,TResult}"/>  called if one or more value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a List of <see cref="CardDataContract"/>.
        /// </returns>
        public static List<CardDataContract> GetCards(Guid[] cardUniqueIds, IPharmacyCdmServiceSimpleClient cdmService,
            Func<GuidListDataContract, IPharmacyCdmServiceSimpleClient, List<CardDataContract>> readCards)
        {
            List<CardDataContract> result;

            lock (LockData)
            {
                var list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Cards : null;
                // Only the cards already cached are collected here; with no current context the
                // result starts empty, so every id is read. A null id array throws inside this
                // query whenever a list exists.
                result = list != null ? GlobalContext.CurrentInputContextParameter.Cards.Where(i => cardUniqueIds.Contains(i.UniqueId)).ToList() : new List<CardDataContract>();
            }

            // A remote read happens only when fewer cards were found than ids requested. Example:
            // 3 ids with 2 cached send the one missing id. Duplicate ids in the input make the
            // counts differ even when everything is cached.
            if (cardUniqueIds != null && cardUniqueIds.Length != result.Count)
            {
                GuidListDataContract dataToRead;

                lock (LockData)
                {
                    var itemRead = result.Select(i => i.UniqueId);
                    dataToRead = new GuidListDataContract
                        {
                            Guids = cardUniqueIds.Where(i => !itemRead.Contains(i)).ToList()
                        };
                }

                // The read runs outside the lock with only the missing ids, so at most one round
                // trip is made per call.
                var itemsRead = readCards(dataToRead, cdmService);

                if (itemsRead != null && itemsRead.Any())
                {
                    lock (LockData)
                    {
                        // Fetched cards go both into the returned list and into the context cache.
                        // An empty or null reply adds nothing, so those ids are retried on the
                        // next call.
                        result.AddRange(itemsRead);

                        if (GlobalContext.CurrentInputContextParameter != null && GlobalContext.CurrentInputContextParameter.Cards != null)
                        {
                            GlobalContext.CurrentInputContextParameter.Cards.AddRange(itemsRead);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a cloned value of <see cref="TenantThirdPartyConfigurationDataContract"/>.
        /// </summary>
        /// <param name="tenantThirdPartyConfigurationUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readTenantThirdPartyConfiguration"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readTenantThirdPartyConfiguration">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a cloned value of <see cref="TenantThirdPartyConfigurationDataContract"/>.
        /// </returns>
        public static TenantThirdPartyConfigurationDataContract GetTenantThirdPartyConfiguration(Guid tenantThirdPartyConfigurationUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, TenantThirdPartyConfigurationDataContract> readTenantThirdPartyConfiguration)
        {
            ConcurrentList<TenantThirdPartyConfigurationDataContract> list;
            TenantThirdPartyConfigurationDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations : null;
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations.FirstOrDefault(i => i.UniqueId == tenantThirdPartyConfigurationUniqueId) : null;
            }

            var dataRead = ReturnData(requestedData, list, readTenantThirdPartyConfiguration, tenantThirdPartyConfigurationUniqueId, cdmService);
            // The value is cloned, and that clone is cloned again, so the caller never holds the
            // cached instance and changes to the returned object do not reach the cache.
            var clone = dataRead != null ? dataRead.Clone() as TenantThirdPartyConfigurationDataContract : null;
            return clone != null ? clone.Clone() as TenantThirdPartyConfigurationDataContract : null;
        }

        /// <summary>
        /// Returns a cloned value of <see cref="TenantThirdPartyConfigurationDataContract"/> specifically loaded for the third party.
        /// </summary>
        /// <param name="thirdPartyUniqueId">
        /// The <see cref="Guid"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readTenantThirdPartyConfiguration"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readTenantThirdPartyConfiguration">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a cloned value of <see cref="TenantThirdPartyConfigurationDataContract"/>
        /// </returns>
        public static TenantThirdPartyConfigurationDataContract GetTenantThirdPartyConfigurationByThirdParty(Guid thirdPartyUniqueId, IPharmacyCdmServiceSimpleClient cdmService,
            Func<Guid, IPharmacyCdmServiceSimpleClient, TenantThirdPartyConfigurationDataContract> readTenantThirdPartyConfiguration)
        {
            ConcurrentList<TenantThirdPartyConfigurationDataContract> list;
            TenantThirdPartyConfigurationDataContract requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations : null;
                // Cached configurations with no ThirdParty are skipped, as in the batch lookup below.
                requestedData = list != null ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations.FirstOrDefault(i => i.ThirdParty != null && i.ThirdParty.UniqueId == thirdPartyUniqueId) : null;
            }

            var result = ReturnData(requestedData, list, readTenantThirdPartyConfiguration, thirdPartyUniqueId, cdmService);

            if (result == null)
            {
                return null;
            }

            // A clone is returned so that caller changes stay out of the cached configuration.
            var clone = result.Clone();
            return clone != null ? clone as TenantThirdPartyConfigurationDataContract : null;
        }

        /// <summary>
        /// Returns a cloned array of <see cref="TenantThirdPartyConfigurationDataContract"/> specifically loaded for the <see cref="ThirdPartyDataContract">third parties</see> provided.
        /// </summary>
        /// <param name="dataContract">
        /// The <see cref="TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readTenantThirdPartyConfigurations"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readTenantThirdPartyConfigurations">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a cloned array of <see cref="TenantThirdPartyConfigurationDataContract"/>
        /// </returns>
        public static TenantThirdPartyConfigurationDataContract[] GetTenantThirdPartyConfigurations(TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract dataContract, IPharmacyCdmServiceSimpleClient cdmService,
            Func<TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract, IPharmacyCdmServiceSimpleClient, TenantThirdPartyConfigurationDataContract[]> readTenantThirdPartyConfigurations)
        {
            ConcurrentList<TenantThirdPartyConfigurationDataContract> list;
            TenantThirdPartyConfigurationDataContract[] requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations : null;
                // The read is skipped only when every requested third party is found in the cache.
                requestedData = list != null
                    ? GlobalContext.CurrentInputContextParameter.ThirdPartyConfigurations.Where(i => i.ThirdParty != null && dataContract.ThirdParties.Contains(i.ThirdParty.UniqueId)).ToArray()
                    : null;
                if (requestedData != null && dataContract.ThirdParties.Any(t => !requestedData.Any(i => i.ThirdParty.UniqueId == t)))
                {
                    requestedData = null;
                }
            }

            var result = ReturnDatas(requestedData, list, readTenantThirdPartyConfigurations, dataContract, cdmService);

            if (result == null)
            {
                return null;
            }

            // Array.Clone is a shallow copy, so the array is new but its elements are still the
            // cached configuration instances.
            var clone = result.Clone() as IEnumerable<TenantThirdPartyConfigurationDataContract>;
            return clone != null ? clone.ToArray() : null;
        }

        /// <summary>
        /// Returns a cloned array of <see cref="ProductCoverageDataContract"/> specifically loaded for the product and the <see cref="ThirdPartyDataContract">third parties</see> provided.
        /// </summary>
        /// <param name="readProductCoveragesDataContract">
        /// The <see cref="ReadProductCoveragesDataContract"/>.
        /// </param>
        /// <param name="cdmService">
        /// The <see cref="PharmacyCdmServiceSimpleClient"/>  provided to <paramref name="readProductCoverages"/> function if it is not in the global context list.
        /// </param>
        /// <param name="readProductCoverages">
        /// The <see cref="Func{T,TResult}"/>  called if requested value hasn't be found in global context list
        /// </param>
        /// <returns>
        /// Returns a cloned array of <see cref="ProductCoverageDataContract"/>
        /// </returns>
        public static ProductCoverageDataContract[] GetProductCoverages(ReadProductCoveragesDataContract readProductCoveragesDataContract, IPharmacyCdmServiceSimpleClient cdmService,
            Func<ReadProductCoveragesDataContract, IPharmacyCdmServiceSimpleClient, ProductCoverageDataContract[]> readProductCoverages)
        {
            ConcurrentList<ProductCoverageDataContract> list;
            ProductCoverageDataContract[] requestedData;

            lock (LockData)
            {
                list = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.ProductCoverages : null;
                // The cache is searched by product only; coverages for any third party count as a
                // hit, and the third-party filter is applied afterwards.
                requestedData = list != null
                    ? GlobalContext.CurrentInputContextParameter.ProductCoverages.Where(i => i.ProductUniqueId == readProductCoveragesDataContract.ProductOrPackUniqueId).ToArray()
                    : null;
            }

            var result = ReturnDatas(requestedData, list, readProductCoverages, readProductCoveragesDataContract, cdmService);

            // The filter by product and by the requested third parties runs on both cached and
            // freshly read data. If a product was cached for other third parties only, this step
            // can yield an empty array without any new read.
            result = result != null
                ? result.Where(i => i.ProductUniqueId == readProductCoveragesDataContract.ProductOrPackUniqueId && readProductCoveragesDataContract.ThirdPartiesUniqueId.Contains(i.ThirdParty.UniqueId)).ToArray()
                : null;

            if (result == null)
            {
                return null;
            }

            // Array.Clone is shallow: the returned array is new, but its coverage objects are the
            // cached ones.
            var clone = result.Clone() as IEnumerable<ProductCoverageDataContract>;
            return clone != null ? clone.ToArray() : null;
        }
    }
}
