using System;
using GalviNia.CameraServiceReference;
using System.ServiceModel;
using System.Windows.Threading;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime;
using GalviNia;
using System.Security;
using AlteTia;

namespace GalviNia
{
    public sealed partial class FENDETOCameraServiceController :  IDisposable 
    {
        // Static callback object. Can raise events even when service not created.
        private InstanceContext m_InstanceContext = null;
        private CameraServiceCallback m_CameraServiceCallback = null;

        private EndpointAddress m_EndpointAddress = null;
        private System.Windows.Threading.DispatcherTimer watchDogTimer;
        private string m_OriginalURL = null;

        private bool m_FocusFail = false;
        
        private bool m_Disposed = false;

        /// <summary>
        /// Gets the raw callback object.
        /// </summary>
        public CameraServiceCallback Callback { get { return m_CameraServiceCallback; } }

        /// <summary>
        /// Gets the raw service object.
        /// </summary>
        public CameraServiceClient Service { get { return m_Service; } }

        /// <summary>
        /// Reports Closed while no service client exists.
        /// </summary>
        public CommunicationState State { get { return (null != m_Service ? m_Service.State : CommunicationState.Closed); } }

        public string HostURL { get { return m_OriginalURL; } }

        // Track the UI thread
        private Dispatcher m_UIThread = null;

        public delegate void ReconnectingHandler(object sender);
        public delegate void ReconnectedHandler(object sender, bool success);

        private ReconnectingHandler ReconnectingEvent = null;
        private ReconnectedHandler ReconnectedEvent = null;

        // Used to track the elapsed time...
        Stopwatch stopWatch = null;
        /// <summary>
        /// Set by BeginReconnect and cleared when the 4000 ms window in OnWatchdogTicker ends.
        /// </summary>
        bool recon = false;

        private CallbackChangingHandler CallbackChangingEvent = null;
        private CallbackChangedHandler CallbackChangedEvent = null;
        private PhotoAvailableHandler PhotoAvailableEvent = null;
        private DepthAvailableHandler DepthAvailableEvent = null;

        /// <summary>
        /// Constructor. Setups the default state of the controller.
        /// </summary>
        public FENDETOCameraServiceController(Dispatcher dispatch, string host = null)
        {
            // Get access to the dispatcher for the UI thread interactions...
            m_UIThread = dispatch;

            // make sure the FindCameras gets called and notify clients...
            ConnectService(endpointConfigurationName: CameraGlobal.NWCameraUIDEx, address: host);
        }

        /// <summary>
        /// Allows external code to set or get whether or not the camera reported a focus error.
        /// </summary>
        public bool FocusFail
        {
            set
            {
                m_FocusFail = value;
            }

            get { return m_FocusFail; }
        }

        /// <summary>
        /// FENDETOCameraServiceController IDisposable implementation...
        /// </summary>
        public void Dispose()
        {
            // Only the first call does any work, and later calls return at once.
            if (!Disposed)
            {
                // The caller is disposing...
                {
                    // Detaching the handler stops later ticks from reaching OnWatchdogTicker.
                    if (watchDogTimer != null)
                        watchDogTimer.Tick -= OnWatchdogTicker;

                    // Relinquish handles to system...
                    CleanupCallback(true);

                    // With handlers cleared, the null-conditional Raise methods become no-ops and
                    // subscribers are released.
                    ReconnectingEvent = null;
                    ReconnectedEvent = null;
                    CallbackChangingEvent = null;
                    CallbackChangedEvent = null;
                    PhotoAvailableEvent = null;
                    DepthAvailableEvent = null;

                    // So we won't repeat...
                    m_Disposed = true;
                }

                // Disposed...
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Determines if the FENDETOCameraServiceController is already disposed...
        /// </summary>
        public bool Disposed { get { return m_Disposed; } }

        /// <summary>
        /// Fires whenever the service fails (network failure)...
        /// </summary>
        void OnServiceFailed(bool restart)
        {
            // Stops the watchdog before cleanup and notification, so the caller decides whether to
            // restart it.
            watchDogTimer.Stop();
            // Cleanup the service...
            CleanupService();
            // If service, notify client of restart...
            if (restart)
                RaiseReconnecting();
            else
                // Otherwise, notify the client we are done dealing with it...
                RaiseReconnected(false);
        }

        /// <summary>
        /// Network down: cleans up and keeps polling. Host unreachable: starts a reconnect window.
        /// Host reachable outside a window: takes the service down and raises Reconnecting. Inside
        /// a window: waits 4000 ms, then stops and raises Reconnected(false).
        /// </summary>
        void OnWatchdogTicker(object sender, EventArgs e)
        {
            if (IsNetworkConnected)
            {
                // While a client exists, this only checks its state and opens no new connection.
                if (!ConnectToHost(m_OriginalURL))
                    BeginReconnect();
                else
                {
                    if (false == recon)
                    {
                        OnServiceFailed(true);
                        // Start resetup process...
                        stopWatch = Stopwatch.StartNew();
                        // Reset the timer...
                        watchDogTimer.Start();
                    }
                    else
                    {
                        // Sequential reconnects will take each 4 seconds. Normal
                        // initial connect 2 seconds.
                        if (stopWatch.ElapsedMilliseconds < 4000)
                            return;

                        // Reached once 4000 ms have passed since the stopwatch was last started.
                        stopWatch.Stop();

                        // Stop watchdog...
                        watchDogTimer.Stop();
                        // Take it down and try all addresses...
                        recon = false;

                        // Notify client of complete fail to reconnect...
                        RaiseReconnected(false);
                    }
                }
            }
            else
            {
                // Network connection was lost, cleanup...
                OnNetworkLost();

                // Wait for network...
                watchDogTimer.Start();
            }
        }

        bool ConnectToHost(string address)
        {
            // An existing client counts as connected unless it is Closed or Faulted, and no call
            // is made.
            if (m_Service != null)
                return (m_Service.State != CommunicationState.Closed && m_Service.State != CommunicationState.Faulted);

            // Create new endpoint lookup...
            EndpointAddress es = new EndpointAddress(address);
            // Transport security requires an https address.
            NetHttpsBinding wb = new NetHttpsBinding(BasicHttpsSecurityMode.Transport);
            // Setup a quick ping...
            m_Service = new CameraServiceClient(m_InstanceContext, wb, es);
            m_Service.LoginToken = LoginToken;

            bool checkedIn = false;

            try
            {
                // Any exception or a false reply tears the new client down and returns false, so
                // the watchdog starts a reconnect.
                checkedIn = m_Service.CheckIn(m_EndpointAddress == null);
            }
            catch (Exception)
            {
                CleanupService();
                return false;
            }

            // Was the get or check_in successful...
            if (false == checkedIn)
            {
                CleanupService();
                return false;
            }

            // We are confirmed to have the same host IP...
            m_Service.CamerasDetected += OnDetectCameras;

            OnServiceConnected();

            return true;
        }

        /// <summary>
        /// Fires whenever a connection to the service cannot be made. Attempts
        /// to reset up the connection.
        /// </summary>
        public event ReconnectingHandler OnReconnecting
        {
            add { ReconnectingEvent += value; }
            remove { ReconnectingEvent -= value; }
        }

        /// <summary>
        /// Dispatcher.Invoke blocks until the UI-thread handlers finish. Without a dispatcher,
        /// handlers run on the calling thread. The other Raise methods follow the same rule.
        /// </summary>
        void RaiseReconnecting()
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => ReconnectingEvent?.Invoke(this));
            else
                ReconnectingEvent?.Invoke(this);
        }

        /// <summary>
        /// Fires whenever the connection to the service is complete.
        /// </summary>
        public event ReconnectedHandler OnReconnected
        {
            add { ReconnectedEvent += value; }
            remove { ReconnectedEvent -= value; }
        }

        /// <summary>
        /// Opens the 4000 ms window that OnWatchdogTicker measures through stopWatch.
        /// </summary>
        void BeginReconnect()
        {
            // Start timer on watchdog...
            recon = true;

            stopWatch.Restart();
            // Fire a signal...
            watchDogTimer.Start();
        }

        void RaiseReconnected(bool success)
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => ReconnectedEvent?.Invoke(this, success));
            else
                ReconnectedEvent?.Invoke(this, success);
        }

        /// <summary>
        /// Every failure, a faulted channel included, is reported as false instead of thrown.
        /// </summary>
        bool SetDepthCapture(bool enabled)
        {
            try
            {
                m_Service.CaptureDepthInfo(enabled);
            }
            catch (CommunicationObjectFaultedException)
            {
                // CommunicationObjectFaultedException
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        void ProcessPhotoStream(Stream stream, string fileName)
        {
            RaisePhotoAvailable(new Bitmap(stream), fileName);
        }

        /// <summary>
        /// Registers with the service to process 3D camera depth map data.
        /// </summary>
        /// <param name="enabled">Determines if service should calculate 3D depth data.</param>
        public bool CaptureDepthInfo(bool enabled)
        {
            // With no service client, nothing is sent and the result is false. The request methods
            // below behave the same.
            return (m_Service == null ? false : SetDepthCapture(enabled));
        }
        
        public bool FindNetworkCameras()
        {
            return (m_Service == null ? false : RequestFindCameras());
        }

        public bool AddNetworkCamera(NetworkCamera camera)
        {
            if (m_Service == null)
                return false;
            try
            {
                return m_Service.AddNetworkCamera(camera.ToString());
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool RemoveNetworkCamera(NetworkCamera camera)
        {
            if (m_Service == null)
                return false;
            try
            {
                return m_Service.RemoveNetworkCamera(camera.ToString());
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool TakePhoto()
        {
            // Give it to the dude...
            return (m_Service == null ? false : RequestPhoto());
        }

        public bool TakeDepthCapture()
        {
            // Give it to the dude...
            return (m_Service == null ? false : RequestDepthCapture());
        }

        /// <summary>
        /// Reports that the camera configuration has changed. Will only occur when login is required.
        /// </summary>
        public event CallbackChangingHandler OnCallbackChanging
        {
            add { CallbackChangingEvent += value; }
            remove { CallbackChangingEvent -= value; }
        }

        void RaiseCallbackChanging()
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => CallbackChangingEvent?.Invoke(this));
            else
                // No other choices...
                CallbackChangingEvent?.Invoke(this);
        }

        /// <summary>
        /// Reports that the camera configuration has changed. Will only occur when login is required.
        /// </summary>
        public event CallbackChangedHandler OnCallbackChanged
        {
            add { CallbackChangedEvent += value; }
            remove { CallbackChangedEvent -= value; }
        }

        void RaiseCallbackChanged()
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => CallbackChangedEvent?.Invoke(this));
            else
                // No other choices...
                CallbackChangedEvent?.Invoke(this);
        }

        /// <summary>
        /// Reports that the camera captured the photo.
        /// </summary>
        public event PhotoAvailableHandler OnPhotoAvailable
        {
            add { PhotoAvailableEvent += value; }
            remove { PhotoAvailableEvent -= value; }
        }

        void RaisePhotoAvailable(Bitmap bitmap, string fileName)
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => PhotoAvailableEvent?.Invoke(this, bitmap));
            else
                // No other choices...
                PhotoAvailableEvent?.Invoke(this, bitmap);
        }

        /// <summary>
        /// Reports that the camera captured the depth data.
        /// </summary>
        public event DepthAvailableHandler OnDepthAvailable
        {
            add { DepthAvailableEvent += value; }
            remove { DepthAvailableEvent -= value; }
        }

        void RaiseDepthAvailable(DepthColorData[] rawData, Bitmap bitmap)
        {
            // Dispatch event to UI thread...
            if (m_UIThread != null)
                m_UIThread.Invoke(()
                    => DepthAvailableEvent?.Invoke(this, rawData, bitmap));
            else
                // No other choices...
                DepthAvailableEvent?.Invoke(this, rawData, bitmap);
        }
        /// <summary>
        /// FENDETOCameraServiceController class delegates...
        /// </summary>
        public delegate void CallbackChangingHandler(object sender);
        public delegate void CallbackChangedHandler(object sender);
        public delegate void PhotoAvailableHandler(object sender, Bitmap bitmap);
        /// <summary>
        /// Raw depth data and bitmap are handed to handlers as received.
        /// </summary>
        public delegate void DepthAvailableHandler(object sender, DepthColorData[] rawData, Bitmap bitmap);
    }
}
