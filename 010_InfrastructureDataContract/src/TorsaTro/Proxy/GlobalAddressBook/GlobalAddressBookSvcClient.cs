using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.TorsaTro.Proxy.GlobalAddressBook
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GlobalAddressBookSvcClient : ClientBase<IGlobalAddressBookSvc>, IGlobalAddressBookSvc,
        ITorsaTroGlobalAddressBookChannel, ITorsaTroChannel
    {
        #region Construct

        public TorsaTroModule Module => TorsaTroModule.GlobalAddressBook;

        public GlobalAddressBookSvcClient()
        {
        }

        public GlobalAddressBookSvcClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public GlobalAddressBookSvcClient(string endpointConfigurationName, string remoteAddress) : base(
            endpointConfigurationName, remoteAddress)
        {
        }

        public GlobalAddressBookSvcClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(
            endpointConfigurationName, remoteAddress)
        {
        }

        public GlobalAddressBookSvcClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        #endregion Construct

        #region Methods

        #region AddHealthProviderRequest - AddHealthProviderResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddHealthProviderResponse IGlobalAddressBookSvc.AddHealthProvider(AddHealthProviderRequest request)
        {
            return Channel.AddHealthProvider(request);
        }

        /// <summary>
        /// Adds a health provider.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="CDMHealthProviderUniqueId">Irish GAB unique Identifier of the Clinical Document Message.</param>
        /// <param name="EstablishmentOID">Establishment OID.</param>
        /// <param name="RegisteredServices">Registered Services.</param>
        /// <param name="EMessagingAddress">Health Provider eMessaging address.</param>
        /// <returns>Health Provider OID.</returns>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to add the Health Provider.</exception>
        public string AddHealthProvider(ref UserToken UserToken, Guid CDMHealthProviderUniqueId,
            string EstablishmentOID, short RegisteredServices, string EMessagingAddress)
        {
            var inValue = new AddHealthProviderRequest();
            inValue.UserToken = UserToken;
            inValue.CDMHealthProviderUniqueId = CDMHealthProviderUniqueId;
            inValue.EstablishmentOID = EstablishmentOID;
            inValue.RegisteredServices = RegisteredServices;
            inValue.EMessagingAddress = EMessagingAddress;
            var retVal = ((IGlobalAddressBookSvc)this).AddHealthProvider(inValue);
            UserToken = retVal.UserToken;
            return retVal.OID;
        }

        #endregion AddHealthProviderRequest - AddHealthProviderResponse

        #region UpdateHealthProviderRequest - UpdateHealthProviderResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        UpdateHealthProviderResponse IGlobalAddressBookSvc.UpdateHealthProvider(UpdateHealthProviderRequest request)
        {
            return Channel.UpdateHealthProvider(request);
        }

        /// <summary>
        /// Updates a health provider.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="OID">Health Provider OID.</param>
        /// <param name="RegisteredServices">Registered Services.</param>
        /// <param name="EMessagingAddress">Health Provider eMessaging address.</param>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to update the Health Provider.</exception>
        public void UpdateHealthProvider(ref UserToken UserToken, string OID, short RegisteredServices,
            string EMessagingAddress)
        {
            var inValue = new UpdateHealthProviderRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            inValue.RegisteredServices = RegisteredServices;
            inValue.EMessagingAddress = EMessagingAddress;
            var retVal = ((IGlobalAddressBookSvc)this).UpdateHealthProvider(inValue);
            UserToken = retVal.UserToken;
        }
        #endregion UpdateHealthProviderRequest - UpdateHealthProviderResponse

        #region DeleteHealthProviderRequest - DeleteHealthProviderResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        DeleteHealthProviderResponse IGlobalAddressBookSvc.DeleteHealthProvider(DeleteHealthProviderRequest request)
        {
            return Channel.DeleteHealthProvider(request);
        }

        /// <summary>
        /// Deletes a health provider.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="OID">Health Provider OID.</param>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to delete the Health Provider.</exception>
        public void DeleteHealthProvider(ref UserToken UserToken, string OID)
        {
            var inValue = new DeleteHealthProviderRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            var retVal = ((IGlobalAddressBookSvc)this).DeleteHealthProvider(inValue);
            UserToken = retVal.UserToken;
        }
        #endregion DeleteHealthProviderRequest - DeleteHealthProviderResponse

        #region ListHealthProviderRequest - ListHealthProviderResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ListHealthProviderResponse IGlobalAddressBookSvc.ListHealthProvider(ListHealthProviderRequest request)
        {
            return Channel.ListHealthProvider(request);
        }

        /// <summary>
        /// Lists health providers.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="FilterGab">FilterGAB instance. It's used to filter all fields.</param>
        /// <param name="Paging">Number of items and current page of lists.</param>
        /// <returns>List of health providers.</returns>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to list the Health Provider.</exception>
        public HealthProviders ListHealthProvider(ref UserToken UserToken, FilterGab FilterGab, Paging Paging)
        {
            var inValue = new ListHealthProviderRequest();
            inValue.UserToken = UserToken;
            inValue.FilterGab = FilterGab;
            inValue.Paging = Paging;
            var retVal = ((IGlobalAddressBookSvc)this).ListHealthProvider(inValue);
            UserToken = retVal.UserToken;
            return retVal.HealthProviders;
        }
        #endregion ListHealthProviderRequest - ListHealthProviderResponse

        #region ListHealthProviderCountRequest - ListHealthProviderCountResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ListHealthProviderCountResponse IGlobalAddressBookSvc.ListHealthProviderCount(
            ListHealthProviderCountRequest request)
        {
            return Channel.ListHealthProviderCount(request);
        }

        /// <summary>
        /// Counts quantity of health providers.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="FilterGab">FilterGAB instance. It's used to filter all fields.</param>
        /// <returns>Health Provider count.</returns>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to count the Health Providers.</exception>
        public int ListHealthProviderCount(ref UserToken UserToken, FilterGab FilterGab)
        {
            var inValue = new ListHealthProviderCountRequest();
            inValue.UserToken = UserToken;
            inValue.FilterGab = FilterGab;
            var retVal = ((IGlobalAddressBookSvc)this).ListHealthProviderCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        #endregion ListHealthProviderCountRequest - ListHealthProviderCountResponse

        #region SearchHealthProviderRequest - SearchHealthProviderResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SearchHealthProviderResponse IGlobalAddressBookSvc.SearchHealthProvider(SearchHealthProviderRequest request)
        {
            return Channel.SearchHealthProvider(request);
        }

        /// <summary>
        /// Searches health providers using selected languages.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="FilterGlobalAddressBook">FilterGlobalAddressBook instance.</param>
        /// <param name="Paging">Number of items and current page of lists.</param>
        /// <param name="PreferredLanguage">Preferred Language use to sort list</param>
        /// <returns>List of healthProviders</returns>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to search the Health Providers.</exception>
        public HealthProviders SearchHealthProvider(ref UserToken UserToken,
            FilterGlobalAddressBook FilterGlobalAddressBook, Paging Paging, short PreferredLanguage)
        {
            var inValue = new SearchHealthProviderRequest();
            inValue.UserToken = UserToken;
            inValue.FilterGlobalAddressBook = FilterGlobalAddressBook;
            inValue.Paging = Paging;
            inValue.PreferredLanguage = PreferredLanguage;
            var retVal = ((IGlobalAddressBookSvc)this).SearchHealthProvider(inValue);
            UserToken = retVal.UserToken;
            return retVal.HealthProviders;
        }
        #endregion SearchHealthProviderRequest - SearchHealthProviderResponse

        #region AddToFavoritesRequest - AddToFavoritesResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddToFavoritesResponse IGlobalAddressBookSvc.AddToFavorites(AddToFavoritesRequest request)
        {
            return Channel.AddToFavorites(request);
        }

        /// <summary>
        /// Adds favorites.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="Type">Setting what kind of favorite it has to be.</param>
        /// <param name="OID">OID of the favorite object.</param>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to add the favorite.</exception>
        public void AddToFavorites(ref UserToken UserToken, short Type, string OID)
        {
            var inValue = new AddToFavoritesRequest();
            inValue.UserToken = UserToken;
            inValue.Type = Type;
            inValue.OID = OID;
            var retVal = ((IGlobalAddressBookSvc)this).AddToFavorites(inValue);
            UserToken = retVal.UserToken;
        }
        #endregion AddToFavoritesRequest - AddToFavoritesResponse

        #region ListFavoritesRequest - ListFavoritesResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ListFavoritesResponse IGlobalAddressBookSvc.ListFavorites(ListFavoritesRequest request)
        {
            return Channel.ListFavorites(request);
        }

        /// <summary>
        /// Lista favortites.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="Paging">Number of items and current page of lists.</param>
        /// <returns>List of healthProviders</returns>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to list the favorites.</exception>
        public HealthProviders ListFavorites(ref UserToken UserToken, Paging Paging)
        {
            var inValue = new ListFavoritesRequest();
            inValue.UserToken = UserToken;
            inValue.Paging = Paging;
            var retVal = ((IGlobalAddressBookSvc)this).ListFavorites(inValue);
            UserToken = retVal.UserToken;
            return retVal.HealthProviders;
        }
        #endregion ListFavoritesRequest - ListFavoritesResponse

        #region RemoveFromFavoritesRequest - RemoveFromFavoritesResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        RemoveFromFavoritesResponse IGlobalAddressBookSvc.RemoveFromFavorites(RemoveFromFavoritesRequest request)
        {
            return Channel.RemoveFromFavorites(request);
        }

        /// <summary>
        /// Removes favorites.
        /// </summary>
        /// <param name="UserToken">User Token instance.</param>
        /// <param name="Type">Setting what kind of favorite it has to be.</param>
        /// <param name="OID">OID of the favorite object.</param>
        /// <exception cref="GabServiceException">(ExceptionCode: 0), Issue to remove the favorite.</exception>
        public void RemoveFromFavorites(ref UserToken UserToken, short Type, string OID)
        {
            var inValue = new RemoveFromFavoritesRequest();
            inValue.UserToken = UserToken;
            inValue.Type = Type;
            inValue.OID = OID;
            var retVal = ((IGlobalAddressBookSvc)this).RemoveFromFavorites(inValue);
            UserToken = retVal.UserToken;
        }
        #endregion RemoveFromFavoritesRequest - RemoveFromFavoritesResponse

        #region SearchEstablishmentRequest - SearchEstablishmentResponse

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SearchEstablishmentResponse IGlobalAddressBookSvc.SearchEstablishment(SearchEstablishmentRequest request)
        {
            return Channel.SearchEstablishment(request);
        }

        public Establishments SearchEstablishment(ref UserToken UserToken,
            FilterGlobalAddressBook FilterGlobalAddressBook, Paging Paging)
        {
            var inValue = new SearchEstablishmentRequest();
            inValue.UserToken = UserToken;
            inValue.FilterGlobalAddressBook = FilterGlobalAddressBook;
            inValue.Paging = Paging;
            var retVal = ((IGlobalAddressBookSvc)this).SearchEstablishment(inValue);
            UserToken = retVal.UserToken;
            return retVal.Establishments;
        }
        #endregion SearchEstablishmentRequest - SearchEstablishmentResponse

        #endregion Methods
    }
}
