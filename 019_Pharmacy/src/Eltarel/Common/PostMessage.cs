namespace Eltarel.Common
{
    using System.Windows.Forms;

    /// <summary>
    /// Hands a message to a receiver after the current event has finished, on the UI thread
    /// (like a window PostMessage), so a grid is not changed from inside its own event.
    /// </summary>
    public static class PostMessage
    {
        /// <summary>
        /// A receiver of posted messages.
        /// </summary>
        public interface IPostMessage
        {
            void Posted(int message, object data);
        }

        /// <summary>
        /// Queues the call to receiver.Posted(message, data) on the message loop; with no
        /// message loop running yet it is called at once.
        /// </summary>
        public static void Post(IPostMessage receiver, int message, object data)
        {
            if (Application.OpenForms.Count > 0)
            {
                var form = Application.OpenForms[0];
                if (form.IsHandleCreated)
                {
                    form.BeginInvoke(new MethodInvoker(() => receiver.Posted(message, data)));
                    return;
                }
            }
            receiver.Posted(message, data);
        }
    }
}
