/*
 * WCF custom binding whose stack is SOAP 1.2 with WS-Addressing 1.0 text encoding, then a
 * transport-level security element, then a custom HTTP or HTTPS transport chosen by SecurityMode.
 * The security element carries either a username token or an issued token, depending on
 * BindingType. Message security is not applied in either case. Scheme follows the same
 * SecurityMode test as the transport.
 */
using global::System.ServiceModel;
using global::System.ServiceModel.Security;
using global::System.ServiceModel.Channels;

namespace Infrastructure.Common.CustomBinding
{
	public class SslOffloadBinding : System.ServiceModel.Channels.CustomBinding
    {
		public const string BindingName = "sslOffloadBinding";


		public SecurityMode SecurityMode { get; set; }
		public BindingType BindingType { get; set; }

		public override System.ServiceModel.Channels.BindingElementCollection CreateBindingElements()
        {
            // WCF requires the transport element at the bottom of the stack, so the order
            // encoding, security, transport is needed.
            BindingElementCollection bec = new BindingElementCollection
                {
                    new TextMessageEncodingBindingElement { MessageVersion = MessageVersion.Soap12WSAddressing10 },
                    GetSecurityBindingElement(),
                    GetTransportBinding()
                };
            return bec;
        }

    	private BindingElement GetTransportBinding()
		{
			// Only SecurityMode.Transport selects HTTPS; every other mode, including
			// TransportWithMessageCredential, falls through to plain HTTP.
			if (SecurityMode == SecurityMode.Transport) return new CustomHttpsTransportBindingElement();
			return new CustomHttpTransportBindingElement();
		}

		public override string Scheme
		{
			get { return SecurityMode == SecurityMode.Transport ? "https" : "http"; }
		}

		private System.ServiceModel.Channels.TransportSecurityBindingElement GetSecurityBindingElement()
		{
			// Any BindingType other than UserName gets an issued-token element built from default
			// IssuedSecurityTokenParameters.
			var securityBindingElement = BindingType == BindingType.UserName
				? System.ServiceModel.Channels.SecurityBindingElement.CreateUserNameOverTransportBindingElement()
				: System.ServiceModel.Channels.SecurityBindingElement.CreateIssuedTokenOverTransportBindingElement(new System.ServiceModel.Security.Tokens.IssuedSecurityTokenParameters());

			securityBindingElement.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrust13WSSecureConversation13WSSecurityPolicy12BasicSecurityProfile10;

			return securityBindingElement;
		}
    }
}
