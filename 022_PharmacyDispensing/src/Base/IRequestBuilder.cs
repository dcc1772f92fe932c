/*
 * Builders turn a message id, and optionally a request contract, into a message string. Both
 * generic forms extend the id-only one, so every implementer also exposes Build(Guid).
 */
using Infrastructure.DataContract;

namespace Pharmacy.Dispensing.Base
{
    /// <summary>
    /// Request builder interface.
    /// </summary>
    public interface IRequestBuilder
    {
        string Build(System.Guid messageId);
    }

    public interface IRequestBuilder<in TParam> : IRequestBuilder
        where TParam : DataContractBase
    {
        string Build(System.Guid messageId, TParam param);
    }

    public interface IRequestBuilder<in TParam, TOutput> : IRequestBuilder
        where TParam : DataContractBase
        where TOutput : new()
    {
        /// <summary>
        /// The output object is returned through an out parameter; its new() constraint lets
        /// implementers construct one themselves.
        /// </summary>
        string Build(System.Guid messageId, TParam param, out TOutput output);
    }
}
