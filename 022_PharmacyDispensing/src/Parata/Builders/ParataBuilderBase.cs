/*
 * Gives both the generic and the parameterless Parata builder bases the protocol version 6.6,
 * which the builders write into each message header.
 */
using System;
using Infrastructure.DataContract;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Parata.Builders
{
    public abstract class ParataBuilderBase<TRequest> : RequestBuilderBase<TRequest>
			where TRequest : DataContractBase
    {
        public const string Version = "6.6";
    }

    /// <summary>
    /// Parata builder base.
    /// </summary>
    public abstract class ParataBuilderBase : RequestBuilderBase
    {
        public const string Version = "6.6";
    }
}
