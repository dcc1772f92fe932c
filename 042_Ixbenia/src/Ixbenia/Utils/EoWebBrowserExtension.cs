using System.Collections.Generic;
using EO.WebBrowser;
using Ixbenia.View;
using Ixbenia.View.Interface;

namespace Ixbenia.Utils
{
    /// <summary>
    /// Opens the browser's new-window requests in pop-up windows and keeps the list of the open
    /// pop-ups so they can all be closed together.
    /// </summary>
    public static class EoWebBrowserExtension
    {
        private static readonly List<IEoBrowserPopUpWindow> AllPopup = new List<IEoBrowserPopUpWindow>();

        /// <summary>
        /// Shows the new WebView given by the engine in a pop-up window; a request already
        /// accepted by another handler is left alone.
        /// </summary>
        public static void EoBrowserWebViewNewWindow(object sender, NewWindowEventArgs newWindowEventArgs)
        {
            if (newWindowEventArgs.Accepted)
            {
                return;
            }

            var popUpWindow = new EoBrowserPopUpWindow();
            popUpWindow.SetWebView(newWindowEventArgs.WebView);
            newWindowEventArgs.Accepted = true;
            popUpWindow.Show();
        }

        public static void AddToPopupList(IEoBrowserPopUpWindow popUpWindow)
        {
            AllPopup.Add(popUpWindow);
        }

        /// <summary>
        /// Closes every pop-up and empties the list.
        /// </summary>
        public static void CloseAllPopup()
        {
            while (AllPopup.Count > 0)
            {
                var popUpWindow = AllPopup[0];
                AllPopup.RemoveAt(0);
                popUpWindow?.Close();
            }
        }
    }
}
