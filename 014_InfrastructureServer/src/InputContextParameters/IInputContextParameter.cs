/*
 * Combines ten narrower input context interfaces into one and adds a user GUID and a sequence
 * handler. Code that needs only one slice can depend on that narrower interface instead.
 */
using System;

using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;
using Infrastructure.Server.Interface.Component;
using Infrastructure.DataContract;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IInputContextParameter : IConfigurationInputContextParameter, ICardInputContextParameter,
                                              IPharmacistInputContextParameter, IThirdPartyConfigurationInputContextParameter,
                                              IEstablishmentInputContextParameter, IPackCoverageParameter, IRefillInformationCache,
                                              IListItemInputContextParameter, IProductCoverageParameter, IPackInputContextParameter
    {
        /// <summary>
        /// Both members here are settable, as are the two inherited coverage lists; every other
        /// inherited list is get-only.
        /// </summary>
        Guid UserUniqueId { get; set; }

        ISequenceHandler SequenceHandler { get; set; }
    }
}
