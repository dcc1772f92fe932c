/*
 * Base contract for a signature, whose Type tells whether it is XML or PKCS7.
 */
namespace Infrastructure.Common.ExternalSystem.Security
{
    public interface ISignature
    {
        SignatureType Type { get; }
    }
}
