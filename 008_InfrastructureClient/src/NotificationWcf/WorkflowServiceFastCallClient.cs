/*
 * WCF client that sends dispatch notifications through its channel. SetToken attaches an
 * Authorization header and a persist-connection cookie to outgoing messages on the calling thread,
 * so it has to run on that thread before DispatchNotification for the headers to be sent.
 */
using System.Net;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;

namespace Infrastructure.Client.NotificationWcf
{
    public class WorkflowServiceFastCallClient : ClientBase<IWorkflowServiceFastCallClientChannel>
    {
        private string Token { get; set; }

        private OperationContextScope OperationContextScope { get; set; }

        public void SetToken(string token)
        {
            Token = token;
            
            // Only one scope is kept; the previous one is disposed before a new one opens, so
            // scopes do not nest.
            if (OperationContextScope != null)
            {
                OperationContextScope.Dispose();
                OperationContextScope = null;
            }
            
            // Opening the scope makes OperationContext.Current refer to this channel's context on
            // the current thread, which is where the property assignment below writes.
            OperationContextScope = new OperationContextScope(Channel);
            
            // Add token:
            // Create the custom message header for the authentication token and authenticate name
            var messageProperty = new HttpRequestMessageProperty();

            var cookie = new Cookie("PersistConnection", bool.TrueString);
            // Formats as the TokenType.Cooperatif name, a space, then the token.
            var headerToken = new AuthenticationHeaderValue(TokenType.Cooperatif.ToString(), Token);

            messageProperty.Headers.Add(HttpRequestHeader.Authorization, headerToken.ToString());
            messageProperty.Headers.Add(HttpRequestHeader.Cookie, cookie.ToString());
            
            // Assign the custom message header for the authentication token to the outgoing message to the WCF service
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = messageProperty;
        }
        
        public void DispatchNotification(WorkflowDispatchNotificationDataContract workflowDispatchNotificationDataContract)
        {
            Channel.DispatchNotification(workflowDispatchNotificationDataContract);
        }

        /// <summary>
        /// Releases only the operation scope and the token; later calls carry the headers again
        /// only after another SetToken.
        /// </summary>
        public void Dispose()
        {
            if (OperationContextScope != null)
            {
                OperationContextScope.Dispose();
                OperationContextScope = null;
            }

            Token = null;
        }
    }
}
