/*
 * Passes user administration requests through to the services. Reading and updating application
 * users, resetting passwords, loading domains, accesses and configurations, and finding users with
 * a given access all go to the pharmacy CDM service; SMS subscription goes to the task service.
 * Each method takes a client from the matching factory on every call and returns the service's
 * answer unchanged. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller.Interfaces;

namespace Pharmacy.Presentation.Controller
{
    public class CreateUserResetPasswordBaseViewModelController : ICreateUserResetPasswordBaseViewModelController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<ITaskServiceSimpleClient> _taskClientFactory;

        public CreateUserResetPasswordBaseViewModelController(
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<ITaskServiceSimpleClient> taskClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _taskClientFactory = taskClientFactory;
        }

        /// <summary>
        /// Wraps the user id and flag in a request contract; ReadTermsAndConditions is sent as
        /// false unless the caller asks for it.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUser(Guid userUid, bool readTermsAndConditions = false)
        {
            return
                    _pharmacyCdmClientFactory.Invoke()
                        .ReadApplicationUser(new ReadApplicationUserRequestDataContract()
                        {
                            ApplicationUserUniqueId = userUid,
                            ReadTermsAndConditions = readTermsAndConditions
                        });
        }

        public ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract readConfigurations)
        {
            return _pharmacyCdmClientFactory.Invoke().ReadConfigurations(readConfigurations);
        }

        /// <summary>
        /// Loads all domains for the first cbo.
        /// </summary>
        /// <returns>Domains in an array.</returns>
        public DomainDataContract[] ReadAllDomains()
        {
            return _pharmacyCdmClientFactory.Invoke().ReadAllDomains();
        }

        /// <summary>
        /// Loads all the accesses.
        /// </summary>
        /// <returns>Accesses in an array.</returns>
        public ApplicationUserAccessesDataContract[] ReadAllUserAccesses(RoleAccessCyvivex roleAccessCyvivex)
        {
            // The role filter is sent inside a ReadAllUserAccessesDataContract rather than as a
            // bare argument.
            return
                _pharmacyCdmClientFactory.Invoke()
                    .ReadAllUserAccesses(new ReadAllUserAccessesDataContract()
                    {
                        RoleAccessCyvivex = roleAccessCyvivex
                    });
        }

        /// <summary>
        /// Creates an application user.
        /// </summary>
        /// <returns>The creation result.</returns>
        public ApplicationUserCreationResultDataContract CreateApplicationUser(
            ApplicationUserDataContract applicationUser)
        {
            return _pharmacyCdmClientFactory.Invoke().CreateApplicationUser(applicationUser);
        }

        /// <summary>
        /// Only the user's unique id is sent, and the service's result contract is returned as is.
        /// </summary>
        public ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(Guid uniqueId)
        {
            return _pharmacyCdmClientFactory.Invoke().ResetPasswordApplicationUser(uniqueId);
        }

        public Guid UpdateApplicationUser(ApplicationUserDataContract applicationUser)
        {
            // Returns the Guid that the service reports for the updated user.
            return _pharmacyCdmClientFactory.Invoke().UpdateApplicationUser(applicationUser);
        }

        public Guid SubscribeSMS(SmsRequestDataContract request)
        {
            // Calling the factory delegate directly is the same as Invoke(), and this is the only
            // call in this class that uses the task service.
            return _taskClientFactory().SubscribeSMS(request);
        }
        
        public IEnumerable<ApplicationUserDataContract> ReadUsersWithAccess(ReadUsersWithAccessDataContract request)
        {
            // The service result is returned directly, with no filtering here.
            var result = _pharmacyCdmClientFactory.Invoke().ReadUsersWithAccess(request);
            return result;
        }
    }
}
