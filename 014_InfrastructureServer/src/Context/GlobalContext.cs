using Infrastructure.Common.Enums;
using Infrastructure.DataContract;
using Infrastructure.Server.InputContextParameters;
using Infrastructure.Server.Properties;
using System;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// All state is per thread. Work continued on another thread, such as after an await or on a
    /// pool thread, does not see these values.
    /// </summary>
    public static class GlobalContext
    {
        #region Fields

        /// <summary>
        /// This is more of the sanitized version of the input that is populated by the specific client endpoints (i.e. Pharmy, Resto)
        /// Caution, remove the [ThreadStatic] attribute and validate regression if this object is marked Singleton otherwise all threads will be mixed
        /// </summary>
        [ThreadStatic]
        private static IInputContextParameter _inputContextParameter;

        /// <summary>
        /// This is a reference to the cch/lab/pharm tenant - proper word would be Organization
        /// Technically store would also override this object due to its structure.
        /// </summary>
        [ThreadStatic]
        private static ITenant _tenant;
        /// <summary>
        /// This is a reference to user that is executing call to API
        /// Caution, remove the [ThreadStatic] attribute and validate regression if this object is marked Singleton otherwise all threads will be mixed
        /// </summary>
        [ThreadStatic]
        private static IUserContext _userContext;
        /// <summary>
        /// A call to GlobalContext.SetCurrentTenant would increment this value by 1, until GlobalContext.ClearTenant is hit
        /// At which point the value will decrement by one
        /// When the value hits zero the _tenant object will be cleared
        /// </summary>
        [ThreadStatic]
        private static short _setTenantCallCount;
        /// <summary>
        /// A call to GlobalContext.SetCurrentUserContext would increment this value by 1, until GlobalContext.ClearUserContext is hit
        /// At which point the value will decrement by one
        /// When the value hits zero the _userContext object will be cleared
        /// </summary>
        [ThreadStatic]
        private static short _setUserContextCallCount;
        /// <summary>
        /// A call to GlobalContext.SetCurrentInputContextParameter would increment this value by 1
        /// A call to GlobalContext.ClearCurrentInputContextParameter resets the value to zero
        /// and clears the _inputContextParameter object
        /// </summary>
        [ThreadStatic]
        private static short _setInputContextParameterCallCount;

        /// <summary>
        /// This is used so any fetch to the CDM (which is an auxiliary) data source would default to reading deleted records.
        /// This determines whether the datasource that is used to hydrate cdm data (client calls, pharm service and resto/store)
        /// will be readable or not. This allows loading up factories that would only be needed when reading deleted records
        /// Again changing the [ThreadStatic] to be marke implicity Singleton should be followed by regression and testing of the applications
        /// settings.
        /// </summary>
        [ThreadStatic]
        private static bool _isCdmDeletedRecordsReadable;

        /// <summary>
        /// This is used so any fetch to the pharmacy database (which is an auxiliary) data source would default to reading deleted records.
        /// This determines whether the datasource that is used to hydrate pharmacy data (store service and resto/store)
        /// will be readable or not. This allows loading up factories that would only be needed when reading deleted records
        /// Again changing the [ThreadStatic] to be marke implicity Singleton should be followed by regression and testing of the applications
        /// settings.
        /// </summary>
        [ThreadStatic]
        private static bool _isPharmacyDeletedRecordsReadable;
        /// <summary>
        /// This is used so any fetch to the commerce database (which is an auxiliary) data source would default to reading deleted records.
        /// This determines whether the datasource that is used to hydrate commerce data (store service and resto/store)
        /// will be readable or not. This allows loading up factories that would only be needed when reading deleted records
        /// Again changing the [ThreadStatic] to be marke implicity Singleton should be followed by regression and testing of the applications
        /// settings.
        /// </summary>
        [ThreadStatic]
        private static bool _isCommerceDeletedRecordsReadable;

        /// <summary>
        /// Per-thread lock object, so it only guards against reentrancy on the same thread, never
        /// against other threads.
        /// </summary>
        [ThreadStatic]
        private static object _currentInputContextParameterLock;


        [ThreadStatic]
        private static ApplicationReadOnlyMode _applicationReadOnlyMode;

        #endregion

        #region Properties

        public static bool IsCdmDeletedRecordsReadable
        {
            get { return _isCdmDeletedRecordsReadable; }
            set { _isCdmDeletedRecordsReadable = value; }
        }

        public static bool IsPharmacyDeletedRecordsReadable
        {
            get { return _isPharmacyDeletedRecordsReadable; }
            set { _isPharmacyDeletedRecordsReadable = value; }
        }
        public static bool IsCommerceDeletedRecordsReadable
        {
            get { return _isCommerceDeletedRecordsReadable; }
            set { _isCommerceDeletedRecordsReadable = value; }
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// right now this method is under used under current architecture
        /// consider phasing out. There is a clear chance that one can forget that you
        /// need to issue the clear method when in a different scope.
        /// Consider UsingHelper if need be for scope issues.
        /// </summary>
        public static void Clear()
        {
            ClearApplicationReadOnlyMode();
            ClearCurrentInputContextParameter();
        }

        public static void SetCurrentTenant(ITenant tenant)
        {
            CurrentTenant = tenant;
        }

        public static void SetCurrentUserContext(IUserContext userContext)
        {
            CurrentUserContext = userContext;
        }

        public static void SetCurrentInputContextParameter(IInputContextParameter inputContextParameter)
        {
            CurrentInputContextParameter = inputContextParameter;
        }
        #endregion

        #region Properties
        
        public static ITenant CurrentTenant
        {
            get { return _tenant; }
            set
            {
                //this will increment each time this setter is hit
                //this allows the caller of this object to set it
                //at multiple scopes
                if (value != null)
                {
                    _tenant = value;
                    // The short counter gives nesting: each set must be matched by one clear
                    // before the value is dropped.
                    _setTenantCallCount++;
                }
            }
        }

        /// <summary>
        /// lazily creates the lock object of the current thread
        /// </summary>
        private static object CurrentInputContextParameterLock
        {
            get { return (_currentInputContextParameterLock) ?? (_currentInputContextParameterLock = new object()); }
        }

        public static IInputContextParameter CurrentInputContextParameter
        {
            get { return _inputContextParameter; }
            set
            {
                lock (CurrentInputContextParameterLock)
                {
                    //this will increment each time this setter is hit
                    if (value != null)
                    {
                        // Only one input context is allowed per thread until it is cleared. A
                        // second non-null set throws.
                        if (_setInputContextParameterCallCount == 1)
                        {
                            throw new InvalidOperationException("CurrentInputContextParameter is already set on this thread, ClearCurrentInputContextParameter might have been skipped");
                        }
                        if (!IsCurrentInputContextParameterValid(value))
                        {
                            throw new InvalidOperationException("CurrentInputContextParameter is invalid");
                        }
                        _inputContextParameter = value;
                        _setInputContextParameterCallCount++;
                    }
                }
            }
        }

        private static bool IsCurrentInputContextParameterValid(IInputContextParameter inputContextParameter)
        {
            // A context with no user id is accepted only when all its collections are null.
            return inputContextParameter.UserUniqueId != Guid.Empty ||
                   (inputContextParameter.Cards == null &&
                   inputContextParameter.Configurations == null &&
                   inputContextParameter.Establishments == null &&
                   inputContextParameter.HealthProfessionals == null &&
                   inputContextParameter.Licenses == null &&
                   inputContextParameter.ThirdPartyConfigurations == null);
        }

        public static IUserContext CurrentUserContext
        {
            get { return _userContext; }
            set
            {
                //this will increment each time this setter is hit
                //this allows the caller of this object to set it
                //at multiple scopes
                if (value != null)
                {
                    _userContext = value;
                    _setUserContextCallCount++;
                }
            }
        }

        #endregion

        #region Clear Methods
        public static void ClearCurrentTenant()
        {
            //this will decrement each time this setter is hit
            //when this value is zero then the object
            //will be cleared
            _setTenantCallCount--;
            // An unmatched extra clear drives the count negative, then the value is wiped and the
            // count reset to zero.
            if (_setTenantCallCount > 0)
            {
                return;
            }

            //consider UsingHelper if issuesing this object from
            //various scopes


            _tenant = null;
            _setTenantCallCount = 0;

        }

        public static void ClearCurrentInputContextParameter()
        {
            lock (CurrentInputContextParameterLock)
            {
                //consider UsingHelper if issues with using this object
                //from various scopes
                _inputContextParameter = null;
                _setInputContextParameterCallCount = 0;
            }
        }

        public static void ClearCurrentUserContext()
        {
            //this will decrement each time this setter is hit
            //when this value is zero then the object
            //will be cleared
            _setUserContextCallCount--;
            if (_setUserContextCallCount > 0)
            {
                return;
            }

            //consider UsingHelper if issues with using this object
            //from various scopes

            _userContext = null;
            _setUserContextCallCount = 0;
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// Read from the user context, not from _tenant. Returns Guid.Empty when no user is set.
        /// </summary>
        public static Guid GetTenantUniqueId()
        {
            return _userContext == null
                ? Guid.Empty
                : _userContext.TenantUniqueId;
        }

        /// <summary>
        /// for store this will fetch the id
        /// of the organization, for pharmacy this will
        /// fetch the tenant id to issue an update
        /// against cdm
        /// </summary>
        public static Int16 GetTenantId()
        {
            // Throws NullReferenceException when no tenant is set on this thread.
            return _tenant.Id;
        }

        /// <summary>
        /// Will return the CdmId Hierarchy Code if tenant is Pharmacy,.
        /// otherwise returns the id of the organization.
        /// i.e store version of this method
        /// </summary>
        public static Int32 GetNewTenantId()
        {
            return _tenant.Id;
        }

        public static string GetTenantName()
        {
            return _tenant.Name;
        }

        /// <summary>
        /// This overrides application settings for Database Read only if set to "NoReadOnlyDatabases"
        /// </summary>
        public static ApplicationReadOnlyMode ApplicationReadOnlyMode
        {
            get { return _applicationReadOnlyMode; }
            private set { _applicationReadOnlyMode = value; }
        }

        #endregion

        #region Application Read Only Modes

        /// <summary>
        /// Sets context so that the ApplicationReadOnlyMode is set to a value from application settings
        /// </summary>
        internal static void SetApplicationIntentAsReadOnly()
        {
            // Only SetApplicationIntentAsReadOnly assigns a mode other than NotSpecified. The
            // field's default is whatever value has zero in the enum.
            ApplicationReadOnlyMode = Settings.Default.UseApplicationIntentAsReadOnly;
        }

        /// <summary>
        /// Sets context so that the ApplicationReadOnlyMode is set to NotSpecified
        /// </summary>
        public static void ClearApplicationReadOnlyMode()
        {
            _applicationReadOnlyMode = ApplicationReadOnlyMode.Off;
        }

        #endregion
    }
}
