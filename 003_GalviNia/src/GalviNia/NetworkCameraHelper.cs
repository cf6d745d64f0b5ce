/*
 * Finds cameras on the local network in two ways: a UDP query sent to the broadcast address or to
 * one given address, and a WS-Discovery search for services that implement the camera service
 * contract. Each search first cancels the token of any earlier search of the same kind and then
 * replaces its cancellation source. Discovery replies reach the FindCompleted handler, which fills
 * a shared host list; the search method copies that list once its wait ends. Send and receive
 * errors in the UDP search are passed on as text through OnScanStatus instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.ServiceModel.Discovery;
using GalviNia.CameraServiceReference;
using System.ServiceModel;
using AlteTia;
using System.Threading;

namespace GalviNia
{
    public class NetworkCameraHelper
    {
        public delegate void ScanStatusHandler(object sender, string message);
        
        public event ScanStatusHandler OnScanStatus;

        /// <summary>
        /// Filled only by OnExecuteComplete and cleared at the start of each discovery search, so
        /// overlapping searches share it.
        /// </summary>
        private List<string> m_DetectedCameraHosts = new List<string>();
        private List<NetworkCamera> m_DetectedCameras = new List<NetworkCamera>();

        private IPAddress m_IPAddress = null;
        private bool m_ServiceComplete = false;
        private CancellationTokenSource m_TokenUDPSource;
        private CancellationTokenSource m_TokenDiscoverySource;

        /// <summary>
        /// Fires whenever a camera event occurs.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void SystemStatus_OnSystemStatus(object e, string o)
        {
            // Invoke event callback.
            OnScanStatus?.Invoke(this, o);
        }

        /// <summary>
        /// Swaps byte order, e.g. 0x11223344 becomes 0x44332211.
        /// </summary>
        public uint ReverseBytes(uint value)
        {
            return (value & 0x000000FF) << 24 | (value & 0x0000FF00) << 8 | (value & 0x00FF0000) >> 8 | (value & 0xFF000000) >> 24;
        }

        /// <summary>
        /// Swaps the two bytes, e.g. 0x1234 becomes 0x3412.
        /// </summary>
        public ushort ReverseBytes(ushort value)
        {
            return (ushort)((value & 0xFFU) << 8 | (value & 0xFF00U) >> 8);
        }

        private void OnReceiveBroadcast(IAsyncResult e)
        {

        }

        public async Task<List<NetworkCamera>> DetectLormeniaRaspberryPi(byte[] address = null)
        {
            List<NetworkCamera> cameras = new List<NetworkCamera>();

            int nwPort = 30303;

            // Set up cancellation source.
            if (m_TokenUDPSource != null)
                m_TokenUDPSource.Cancel();

            // This source cancels itself after 1000 ms, which bounds the receive loop below. The
            // loop also stops once one camera has been added, so the result holds at most one
            // camera.
            m_TokenUDPSource = new CancellationTokenSource(1000);

            // Check each IP address...            
            using (var server = new System.Net.Sockets.UdpClient())
            {
                try
                {
                    IPEndPoint clientEndpoint = new IPEndPoint(address == null ? IPAddress.Broadcast : new IPAddress(address), nwPort);
                    // The query is sent to that address without connecting, so answers from any
                    // address are read (after a broadcast they come from each camera's own). A send
                    // failure is only reported, and the loop still waits out the timeout.
                    server.EnableBroadcast = true;

                    // The query is sent as fixed bytes; the reply is expected to be text
                    // containing a backslash.
                    byte[] query = new byte[8] { 0, 0, 2, 0, 115, 100, 67, 97 };
                    server.Send(query, query.Length, clientEndpoint);
                }
                catch (Exception e)
                {
                    SystemStatus_OnSystemStatus(this, e.ToString());
                }

                byte[] data = null;

                // Seek for twice the expected time, minimum 1 seconds. (takes about 0.2 seconds once joined).
                while (cameras.Count <= 0 && !m_TokenUDPSource.IsCancellationRequested)
                {
                    // Polling Available with 50 ms pauses keeps Receive from blocking past the
                    // timeout, because Receive is only called when data is already waiting.
                    if (server.Available > 0)
                    {
                        try
                        {
                            // Receive overwrites this endpoint with the sender's, so the camera
                            // address below is the replying device even after a broadcast.
                            IPEndPoint clientEndpoint = new IPEndPoint(address == null ? IPAddress.None : new IPAddress(address), nwPort);
                            data = server.Receive(ref clientEndpoint);

                            string text = Encoding.UTF8.GetString(data);
                            // Replies without a backslash are ignored and the loop keeps waiting.
                            int index = text.LastIndexOf(@"\");

                            if (index >= 0)
                            {
                                NetworkCamera camera = new NetworkCamera();

                                camera.Address = clientEndpoint.Address.ToString();
                                camera.CameraType = CameraTypes.LormeniaRPi;
                                // Substring keeps the backslash, so NetworkCamera.GetCameraUID can
                                // later split the ID on it.
                                camera.CameraID = $"{AlteTia.CameraGlobal.NWCameraUID}{text.Substring(index)}";

                                if (camera.CameraType != CameraTypes.Unknown)
                                    cameras.Add(camera);
                            }
                        }
                        catch (Exception e)
                        {
                            SystemStatus_OnSystemStatus(this, e.ToString());
                            continue;
                        }
                    }
                    else
                        await Task.Delay(50);
                } 
            }
            
            return cameras;
        }

        public async Task<List<string>> DetectFENDETOCameraHost(byte[] address = null)
        {
            List<string> urls = new List<string>();

            // Set up cancellation source.
            if (m_TokenDiscoverySource != null)
                m_TokenDiscoverySource.Cancel();

            DiscoveryClient discoveryClient;
            discoveryClient = new DiscoveryClient(Uri.EscapeUriString("http://developer.example/Discovery"));

            // An earlier call's wait loop checks its token every 50 ms, so this pause gives it
            // time to exit and copy its hosts before the shared list is cleared at 714.
            await Task.Delay(500);

            // No timeout is set, so the wait below ends early only if a later call to this method
            // cancels it.
            m_TokenDiscoverySource = new CancellationTokenSource();

            // Search for all services in region...
            FindCriteria findCriteria = new FindCriteria(typeof(AlteTia.ICameraService));

            // Caps the number of endpoints that one search returns.
            findCriteria.MaxResults = 100;
            // A one-second search window covers the replies' random delay (up to 500 ms) and ends
            // within the two-second wait below. Results arrive only through FindCompleted.
            findCriteria.Duration = TimeSpan.FromSeconds(1);

            m_DetectedCameraHosts.Clear();

            // Send Broadcast to all containers...
            discoveryClient.FindCompleted += OnExecuteComplete;
            // A new client and handler are used on each call; the client is passed as the user
            // state.
            discoveryClient.FindAsync(findCriteria, discoveryClient);

            // Wait up to two seconds for the responses.
            float expectedTime = 2000f;

            // Waits 40 steps of 50 ms (2000 ms in total) unless a newer search cancels it first.
            while ((!m_TokenDiscoverySource.IsCancellationRequested) && expectedTime > 0)
            {
                await Task.Delay(50);
                expectedTime = expectedTime - 50f;
            }

            // Copies whatever hosts have arrived by now; the list is the shared field, so it holds
            // only this search's results if no other search has cleared it in the meantime.
            urls.AddRange(m_DetectedCameraHosts);

            return urls;
        }

        private void OnExecuteComplete(object e, FindCompletedEventArgs o)
        {
            // Failed or cancelled searches add nothing, and the host list stays empty.
            if (o.Error != null || o.Cancelled)
                return;

            // Endpoints with no address are skipped; each remaining address is added as a string,
            // and duplicates are kept.
            foreach (var endpount in o.Result.Endpoints)
            {
                if (endpount.Address !=null)
                    m_DetectedCameraHosts.Add(endpount.Address.ToString());
            }
        }

        private void OnFindProgressChanged(object e, FindProgressChangedEventArgs o)
        {
            
        }

        /// <summary>
        /// Returns only the discovery hosts; the UDP search is not run here.
        /// </summary>
        public async Task<List<string>> FindKnownHosts()
        {
            List<string> urls = new List<string>();

            // Seek for mDNS hosts...
            urls.AddRange(await DetectFENDETOCameraHost());

            return urls;
        }

        /// <summary>
        /// Runs only the UDP broadcast search, so it returns no cameras or one.
        /// </summary>
        public async Task<List<NetworkCamera>> FindKnownCameras()
        {
            List<NetworkCamera> cameras = new List<NetworkCamera>();

            // Seek RaspberryPi camera...
            cameras.AddRange(await DetectLormeniaRaspberryPi());
            
            return cameras;
        }
    }
}
