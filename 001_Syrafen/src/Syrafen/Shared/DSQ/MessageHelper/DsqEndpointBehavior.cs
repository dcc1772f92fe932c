/*
 * Endpoint behavior that puts a DSQMessageInspector on a client endpoint and passes it the
 * interaction, context and optional message processor. It acts only on the client side, and its
 * other members do nothing.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Syrafen.Shared.DSQ.MessageHelper;
namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class DsqEndpointBehavior : IEndpointBehavior
    {
        public Signature.InteractionsDsq Interaction { get; set; }
        public DSQMessageProcessorHandler MessageProcessor { get; set; }
        public DsqContext Context { get; set; }

        /// <summary>
        /// Leaves MessageProcessor null, so the inspector skips the payload callback.
        /// </summary>
        public DsqEndpointBehavior(Signature.InteractionsDsq interaction, DsqContext context)
        {
            Interaction = interaction;
            Context = context;
        }
        /// <summary>
        /// The processor can change the body payload before signing.
        /// </summary>
        public DsqEndpointBehavior(Signature.InteractionsDsq interaction, DsqContext context, DSQMessageProcessorHandler messageProcessor)
        {
            Interaction = interaction;
            Context = context;
            MessageProcessor = messageProcessor;
        }
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        /// <summary>
        /// Each client runtime gets its own inspector. Context is a shared reference, so changes to
        /// SignatureKey or OnError made later are visible to it.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new DSQMessageInspector
                                                {
                                                    Interaction = Interaction,
                                                    Context = Context,
                                                    MessageProcessor = MessageProcessor
                                                });
        }

        /// <summary>
        /// Nothing happens on the service side, and the inspector's dispatch methods also do
        /// nothing.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }

    }
}
