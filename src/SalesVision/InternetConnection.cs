/*
 * Reports whether the machine is online in two stages: WinINet's InternetGetConnectedState must
 * succeed, then an HTTP request to a public web site must come back with status 200 OK. Any
 * exception from the request counts as offline, so the method never throws.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace SalesVision
{
    public class InternetConnection
    {
        [System.Runtime.InteropServices.DllImport("WININET", EntryPoint = "InternetGetConnectedState", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        extern static bool InternetGetConnectedState
        (out InternetConnectionState lpdwFlags, int dwReserved);

        public static bool IsComputerConnected()
        {
            InternetConnectionState conn = 0;

            // A false result here returns early, before any network request is made.
            if (!InternetGetConnectedState(out conn, 0))
                return false;

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.google.com");
                // GetResponse throws on error statuses such as 404, so those reach the catch; the
                // using block releases the response.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp.StatusCode != HttpStatusCode.OK)
                        return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// These are WinINet bit flags, so they combine; a LAN link through a proxy reports 0x2 |
        /// 0x4 = 0x6.
        /// </summary>
        [Flags]
        private enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }
    }
  
}
