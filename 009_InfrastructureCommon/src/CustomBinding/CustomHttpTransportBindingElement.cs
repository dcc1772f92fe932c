using System.Net.Security;
using System.ServiceModel.Channels;

namespace Infrastructure.Common.CustomBinding
{
    /// <summary>
    /// Plain http transport that reports itself as protected, because SSL is taken off in front of the
    /// server: the message-layer security of <see cref="SslOffloadBinding"/> then accepts it as a secure transport.
    /// </summary>
    public class CustomHttpTransportBindingElement : HttpTransportBindingElement
    {
        public CustomHttpTransportBindingElement()
        {
        }

        protected CustomHttpTransportBindingElement(CustomHttpTransportBindingElement elementToBeCloned) : base(elementToBeCloned)
        {
        }

        public override BindingElement Clone()
        {
            return new CustomHttpTransportBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            if (typeof(T) == typeof(ISecurityCapabilities))
            {
                return (T)(object)new OffloadedSecurityCapabilities();
            }
            return base.GetProperty<T>(context);
        }
    }

    /// <summary>
    /// Https transport of <see cref="SslOffloadBinding"/>, with the same offloaded security capabilities.
    /// </summary>
    public class CustomHttpsTransportBindingElement : HttpsTransportBindingElement
    {
        public CustomHttpsTransportBindingElement()
        {
        }

        protected CustomHttpsTransportBindingElement(CustomHttpsTransportBindingElement elementToBeCloned) : base(elementToBeCloned)
        {
        }

        public override BindingElement Clone()
        {
            return new CustomHttpsTransportBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            if (typeof(T) == typeof(ISecurityCapabilities))
            {
                return (T)(object)new OffloadedSecurityCapabilities();
            }
            return base.GetProperty<T>(context);
        }
    }

    /// <summary>
    /// Security capabilities of a transport whose SSL is handled by the machine in front of the server.
    /// </summary>
    internal class OffloadedSecurityCapabilities : ISecurityCapabilities
    {
        public ProtectionLevel SupportedRequestProtectionLevel { get { return ProtectionLevel.EncryptAndSign; } }

        public ProtectionLevel SupportedResponseProtectionLevel { get { return ProtectionLevel.EncryptAndSign; } }

        public bool SupportsClientAuthentication { get { return false; } }

        public bool SupportsClientWindowsIdentity { get { return false; } }

        public bool SupportsServerAuthentication { get { return true; } }
    }
}
