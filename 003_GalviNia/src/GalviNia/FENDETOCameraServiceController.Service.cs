using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Threading;
using AlteTia;
using GalviNia.CameraServiceReference;

namespace GalviNia
{
    /// <summary>
    /// The controller's connection to the camera service: the client, its set-up and clean-up, and
    /// the answers it gives its CameraServiceCallback.
    /// </summary>
    public sealed partial class FENDETOCameraServiceController : ICameraService
    {
        private CameraServiceClient m_Service = null;

        /// <summary>
        /// The login handed on to each new service client.
        /// </summary>
        public string LoginToken { get; set; }

        /// <summary>
        /// Creates the callback (once: it outlives the clients) and a client from the named
        /// endpoint of the program's config, at address when one is given; checks in and asks for
        /// cameras. A failure or a later fault of the channel starts the watchdog.
        /// </summary>
        void ConnectService(string endpointConfigurationName, string address)
        {
            if (m_InstanceContext == null)
            {
                m_CameraServiceCallback = new CameraServiceCallback(m_UIThread) { Service = this };
                m_InstanceContext = new InstanceContext(m_CameraServiceCallback);
            }
            stopWatch = new Stopwatch();
            watchDogTimer = new DispatcherTimer(DispatcherPriority.Background, m_UIThread ?? Dispatcher.CurrentDispatcher) { Interval = TimeSpan.FromSeconds(1) };
            watchDogTimer.Tick += OnWatchdogTicker;

            m_Service = string.IsNullOrEmpty(address)
                ? new CameraServiceClient(m_InstanceContext, endpointConfigurationName)
                : new CameraServiceClient(m_InstanceContext, endpointConfigurationName, address);
            m_Service.LoginToken = LoginToken;
            m_OriginalURL = m_Service.Endpoint.Address.Uri.ToString();
            try
            {
                if (m_Service.CheckIn(true))
                {
                    m_Service.InnerChannel.Faulted += (sender, e) => watchDogTimer.Dispatcher.BeginInvoke(new Action(watchDogTimer.Start));
                    m_Service.CamerasDetected += OnDetectCameras;
                    OnServiceConnected();
                    return;
                }
            }
            catch (Exception)
            {
            }
            CleanupService();
            watchDogTimer.Start();
        }

        /// <summary>
        /// Closes the client (aborts a faulted one) and forgets it, so the next connect makes a new
        /// one.
        /// </summary>
        void CleanupService()
        {
            if (m_Service == null)
                return;
            m_Service.CamerasDetected -= OnDetectCameras;
            try
            {
                if (m_Service.State == CommunicationState.Faulted)
                    m_Service.Abort();
                else
                    m_Service.Close();
            }
            catch (Exception)
            {
                m_Service.Abort();
            }
            m_Service = null;
        }

        /// <summary>
        /// Cleans up the service; when disposing, also lets the callback and its context go.
        /// </summary>
        void CleanupCallback(bool disposing)
        {
            CleanupService();
            if (disposing)
            {
                m_CameraServiceCallback = null;
                m_InstanceContext = null;
            }
        }

        bool IsNetworkConnected { get { return NetworkInterface.GetIsNetworkAvailable(); } }

        /// <summary>
        /// The network is gone: the client is of no use any more.
        /// </summary>
        void OnNetworkLost()
        {
            CleanupService();
        }

        void OnServiceConnected()
        {
            m_EndpointAddress = m_Service.Endpoint.Address;
            RaiseReconnected(true);
            RequestFindCameras();
        }

        /// <summary>
        /// The service has started a camera search; the callback's camera list will change.
        /// </summary>
        void OnDetectCameras(object sender, EventArgs e)
        {
            RaiseCallbackChanged();
        }

        bool RequestFindCameras()
        {
            try
            {
                return m_Service.FindNetworkCameras();
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool RequestPhoto()
        {
            try
            {
                return m_Service.TakePhoto();
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool RequestDepthCapture()
        {
            try
            {
                return m_Service.TakeDepthCapture();
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region ICameraService, for the callback
        /// <summary>
        /// Writes the last captured image into stream and hands it on as a bitmap named after the
        /// active camera.
        /// </summary>
        public void GetPhoto(Stream stream)
        {
            byte[] image = m_Service.GetCapturedImageData();
            stream.Write(image, 0, image.Length);
            stream.Position = 0;
            ProcessPhotoStream(stream, m_Service.GetActiveCamera());
        }

        public CameraAvailableSettings GetSettingsOptions()
        {
            return m_Service.GetAvailableSettings();
        }

        /// <summary>
        /// Pings the service off the calling thread; false without a client or on any failure.
        /// </summary>
        public Task<bool> PerformDeviceLiveKeepAlive()
        {
            CameraServiceClient service = m_Service;
            return Task.Run(() =>
            {
                try
                {
                    return service != null && service.PingService();
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// The service's cameras by name; the active one carries the serial number of the
        /// settings.
        /// </summary>
        public List<NetworkCamera> GetNetworkCameras()
        {
            string active = m_Service.GetActiveCamera();
            string serial = m_Service.GetSettings()?.SerialNumber;
            return m_Service.GetCameras().Select(name => new NetworkCamera { Name = name, SerialNumber = name == active ? serial : null }).ToList();
        }

        public string GetCurrentCamera()
        {
            return m_Service.GetActiveCamera();
        }

        public CameraSettings GetSettings()
        {
            return m_Service.GetSettings();
        }
        #endregion
    }
}
