/*
 * Contract pairing a read-only WCF Binding with a settable EndpointAddress.
 */
using System.ServiceModel.Channels;
namespace Infrastructure.Common.Interfaces
{
    public interface IEndpointConfiguration
    {
        Binding Binding { get; }
        System.ServiceModel.EndpointAddress EndpointAddress { get; set; }
    }
}
