/*
 * Detects internet connectivity by downloading a probe URL and comparing the body with an expected
 * string, both read from application settings. IsOnLine performs one probe, while WaitForNetwork
 * blocks the calling thread and polls through IsOnlineWithDelay until a probe succeeds.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Threading;

namespace Infrastructure.Proxy
{
    public static class InternetConnexionStatus
    {
        /// <summary>
        /// Lazily loaded from settings; an empty setting leaves the field empty, so it is read
        /// again on the next call.
        /// </summary>
        private static string _expectedResponse;
        private static string _ncsiUrl;

        /// <summary>
        ///     Checks to see if the network is available.
        /// </summary>
        public static bool IsOnLine()
        {
            string retour;
            try
            {
                if (string.IsNullOrEmpty(_ncsiUrl))
                {
                    _ncsiUrl = Properties.Settings.Default.NcsiUrl;
                }
                if (string.IsNullOrEmpty(_expectedResponse))
                {
                    _expectedResponse = Properties.Settings.Default.ExpectedResponse;
                }

                using (var client = new WebClient())
                {
                    client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    // A new Guid in N format (32 hex digits, no hyphens) makes every URL unique,
                    // which together with NoCacheNoStore keeps a cached body from reporting
                    // online.
                    retour = client.DownloadString(_ncsiUrl + "?uid=" + Guid.NewGuid().ToString("N"));
                }
                return retour.Equals(_expectedResponse, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception)
            {
                // Any failure, such as a DNS error or a timeout, counts as offline.
                return false;
            }
        }

        private static bool IsOnlineWithDelay()
        {
            var isOnline = IsOnLine();
            if (!isOnline)
            {
                // Pausing 500 ms after a failed probe spaces out the polls made by SpinUntil.
                Thread.Sleep(500);
            }
            return isOnline;
        }

        /// <summary>
        ///     Waits for network to be available.
        /// </summary>
        public static void WaitForNetwork()
        {
            // Wait till online
            if (!IsOnLine())
            {
                // No timeout is given, so this does not return while every probe fails.
                SpinWait.SpinUntil(IsOnlineWithDelay);
            }
        }
    }
}
