/*
 * Receives camera-service callbacks and keeps UI-bound state in step with the service: the
 * available-setting lists, the camera list, the current settings and two capped event logs.
 * Callbacks arrive on service threads, so every change to a bound list goes through the dispatcher
 * given to the constructor. Connect, disconnect and discovery callbacks pull fresh data from the
 * service and refill the lists in place, so bindings keep pointing at the same instances. Shot
 * notifications fetch the photo on a pool task and then raise OnPhotoAvailable. The Service
 * property must be set before any callback arrives, since nearly every handler calls it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.ComponentModel;
using System.ServiceModel.Discovery;
using System.ServiceModel;
using System.Windows.Threading;
using AlteTia;
using GalviNia.CameraServiceReference;
using System.Windows.Controls;
using QuantumBitDesigns.Core;

namespace GalviNia
{
    /// <summary>
    /// Callbacks may run at the same time and on service threads rather than the UI thread, which
    /// is why list updates below are marshalled through _uiDispatcher.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class CameraServiceCallback : ICameraServiceCallback, INotifyPropertyChanged
    {
        private CameraAvailableSettings _availableSettings = new CameraAvailableSettings();
        private CameraSettings _settings = new CameraSettings();
        private string _currentCamera;
        private List<NetworkCamera> _networkCameras = new List<NetworkCamera>();
        private ICameraService _service;

        private ObservableList<string> _availableWhiteBalance = new ObservableList<string>();
        private ObservableList<string> _availableImageQuality = new ObservableList<string>();
        private ObservableList<string> _availableShutterSpeed = new ObservableList<string>();
        private ObservableList<string> _availableISO = new ObservableList<string>();
        private ObservableList<string> _availableAperture = new ObservableList<string>();
        private ObservableList<string> _cameraList = new ObservableList<string>();  
        private ObservableList<string> _eventsClient = new ObservableList<string>();
        private ObservableList<string> _eventsServer = new ObservableList<string>();
        public ObservableCollection<string> AvailableWhiteBalance { get => _availableWhiteBalance; }
        public ObservableCollection<string> AvailableImageQuality { get => _availableImageQuality; }
        public ObservableCollection<string> AvailableShutterSpeed { get => _availableShutterSpeed; }
        public ObservableCollection<string> AvailableISO { get => _availableISO; }
        public ObservableCollection<string> AvailableAperture { get => _availableAperture; }
        public ObservableCollection<string> CameraList { get => _cameraList; }
        public ObservableCollection<string> EventsClient { get => _eventsClient; }
        public ObservableCollection<string> EventsServer { get => _eventsServer; }
        /// <summary>
        /// Builds a new list on each read, so callers get a snapshot in the order of
        /// _networkCameras.
        /// </summary>
        public List<string> CameraNames { get { return _networkCameras.Select(x => x.Name).ToList(); } }
        /// <summary>
        /// Set to true while Settings is being replaced from the service, and back to false once it
        /// is in place.
        /// </summary>
        bool _updatingSettings;
        Dispatcher _uiDispatcher;

        /// <summary>
        /// Empties the caller's list on the dispatcher thread. The instance stays, so what is bound
        /// to it sees the refill.
        /// </summary>
        static void SafeAccessCollection(Dispatcher uiDispatcher, ObservableList<string> o)
        {
            // Invoke is synchronous, so this call returns only after the dispatcher has run the
            // empty delegate; the Clear then runs on the UI thread.
            uiDispatcher.Invoke(new Action(() => { }));
            uiDispatcher.Invoke(new Action(() => { o.Clear(); }));
        }

        public CameraServiceCallback(Dispatcher uiDispatcher)
        {
            _uiDispatcher = uiDispatcher;
        }
        public void LogClientEvent(string clientLogItem)
        {
            // Trims the log to its newest 25 entries before adding one, so it holds at most 26:
            // with 30 entries, 5 are removed and the new one makes 26.
            int itemsToPurge = Math.Max(0, _eventsClient.Count - 25);
            for (int i = 0; i < itemsToPurge; i++)
                _eventsClient.RemoveAt(0);
            _eventsClient.Add(clientLogItem);
            OnPropertyChanged(nameof(EventsClient));
        }
        public void LogServerEvent(string serverLogItem)
        {
            int itemsToPurge = Math.Max(0, _eventsServer.Count - 25);
            for (int i = 0; i < itemsToPurge; i++)
                _eventsServer.RemoveAt(0);
            _eventsServer.Add(serverLogItem);
            OnPropertyChanged(nameof(EventsServer));
        }


        MemoryStream _memoryStream;
        public delegate void PhotoAvailableHandler(bool manualShot);
        public event PhotoAvailableHandler OnPhotoAvailable;
        private void LoadPhoto(bool manualShot)
        {
            // Invoke blocks this pool thread until GetPhoto has filled a fresh stream and the
            // OnPhotoAvailable handlers have run on the UI thread.
            AutoResetEvent waitMemoryStreamReady = new AutoResetEvent(false);
            _uiDispatcher.Invoke(new Action(() =>
            {
                try
                {
                    _memoryStream = new MemoryStream();
                    waitMemoryStreamReady.Set();
                    _service.GetPhoto(_memoryStream);
                    OnPhotoAvailable(manualShot);
                }
                catch (Exception ex)
                {
                    // Any failure, including one thrown by a handler, is written to the console
                    // and not rethrown, so a failed photo only drops that notification.
                    Console.WriteLine(ex.Message);
                }
            }));
            WaitHandle.WaitAny(new WaitHandle[] { waitMemoryStreamReady });
            waitMemoryStreamReady.Dispose();
        }
        /// <summary>
        /// Each load is handed its own shot's flag, so a second shot does not change the flag of
        /// the first.
        /// </summary>
        public void ShotTaken(bool manualShot)
        {
            // Get new photo from service host.
            // Queued on the pool so the service callback returns without waiting for the photo
            // transfer.
            Task.Run(new Action(() => LoadPhoto(manualShot)));
            
        }
        /// <summary>
        /// Must run on the UI thread; both callers invoke it through the dispatcher. It reads
        /// AvailableSettings, so that property has to be refreshed first.
        /// </summary>
        void SyncAvailableSettings()
        {
            SafeAccessCollection(_uiDispatcher, _availableWhiteBalance);
            SafeAccessCollection(_uiDispatcher, _availableImageQuality);
            SafeAccessCollection(_uiDispatcher, _availableShutterSpeed);
            SafeAccessCollection(_uiDispatcher, _availableISO);
            SafeAccessCollection(_uiDispatcher, _availableAperture);
            SyncListWithUI(_availableWhiteBalance, AvailableSettings.AvailableWhiteBalance);
            SyncListWithUI(_availableImageQuality, AvailableSettings.AvailableImageQuality);
            SyncListWithUI(_availableShutterSpeed, AvailableSettings.AvailableShutterSpeed);
            SyncListWithUI(_availableISO, AvailableSettings.AvailableISO);
            SyncListWithUI(_availableAperture, AvailableSettings.AvailableAperture);
        }

        /// <summary>
        /// Replaces the contents of r with s in order, keeping the r instance that views are bound
        /// to.
        /// </summary>
        static void SyncListWithUI(ObservableList<string> r, List<string> s)
        {
            r.Clear();
            s.ForEach(x => r.Add(x));
        }

        void AlertConnectivityFail()
        {
            // Raised on the UI thread so bound views re-read the serial number and show the lost
            // connection.
            _uiDispatcher.Invoke(new Action(()=> { OnPropertyChanged(nameof(CurrentCameraSerialNumber)); }));
        }
        public void CameraConnected()
        {
            LogClientEvent("Camera Connected");
            // Order matters: the options are fetched before the lists are rebuilt from them, and
            // the cameras are synced before the serial number is announced.
            AvailableSettings = _service.GetSettingsOptions();
            _uiDispatcher.Invoke(new Action(() => { SyncAvailableSettings(); }));
            SyncCameras();
            Settings = _service.GetSettings();
            OnPropertyChanged(nameof(CurrentCameraSerialNumber));
        }
        public void CameraDisconnected()
        {
            _service.PerformDeviceLiveKeepAlive().ContinueWith((x) =>
            {
                // A faulted or cancelled keep-alive counts the same as a false result: in every
                // case the alert is raised.
                if (!(x.Status == TaskStatus.RanToCompletion && x.Result))
                {
                    AlertConnectivityFail();
                }
                else
                {
                    _updatingSettings = true;
                    AvailableSettings = _service.GetSettingsOptions();
                    _uiDispatcher.Invoke(new Action(()=> { SyncAvailableSettings(); }));
                    SyncCameras();
                    Settings = _service.GetSettings();
                    _updatingSettings = false;
                    OnPropertyChanged(nameof(CurrentCameraSerialNumber));
                    LogClientEvent("Camera Disconnected");
                }
            });
        }
        void SyncCameras()
        {
            _networkCameras = _service.GetNetworkCameras();
            // The default alternative device is always appended, so the camera list has at least
            // one entry even when the service finds no cameras.
            _networkCameras.Add(new NetworkCamera() { Name = AlteTia.Default.DefaultAlternativeDevice });
            _currentCamera = _service.GetCurrentCamera();
            // The list has just been emptied and CameraNames holds at least the appended entry, so
            // the check below reports a change and the list is refilled on each sync.
            SafeAccessCollection(_uiDispatcher, _cameraList);
            if (CameraNamesChanged(CameraNames))
            {
                _uiDispatcher.Invoke(new Action(() => { SyncListWithUI(_cameraList, CameraNames); }));
                OnPropertyChanged(nameof(CurrentCameraSerialNumber));
                LogClientEvent("Main UI Sync: Device list updated");
            }
        }

        /// <summary>
        /// Compares the bound list with cameras by count, then by position with ordinal string
        /// equality: ["A","B"] against ["A","C"] returns true at index 1.
        /// </summary>
        bool CameraNamesChanged(List<string> cameras)
        {
            _uiDispatcher.Invoke(new Action(() => { }));
            bool retVal = _cameraList.Count != cameras.Count;
            if (!retVal)
            {
                for (int i = 0; i < _cameraList.Count; i++)
                {
                    if (_cameraList[i] != cameras[i])
                        return true;
                }
            }
            return retVal;
        }

        public void CameraSettingsChanged()
        {
            _updatingSettings = true;
            Settings = _service.GetSettings();
            _updatingSettings = false;
            // The flag is cleared before the notification, so handlers see UpdatingSettings as
            // false.
            OnPropertyChanged(nameof(Settings));
        }

        public void NetworkCamerasFound(string cameras)
        {
            LogClientEvent("Hardware discovery notification");
            SyncCameras();
        }
        public void ActiveCameraChanged(string camera)
        {
            LogClientEvent("Active device changed");
            SyncCameras();
        }
        public bool PingClient()
        {
            // Answering at all is the result: the service learns that this client is still
            // reachable.
            return true;
        }
        public void CancelImageCapture()
        {
            // Raises a change for FocusFail without changing its value, so bound views re-read it.
            OnPropertyChanged(nameof(FocusFail));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public CameraAvailableSettings AvailableSettings { get => _availableSettings; set => _availableSettings = value; }
        public string CurrentCameraSerialNumber
        {
            get
            {
                if (_networkCameras != null && _networkCameras.Count > 0)
                {
                    // SingleOrDefault throws if two cameras share the current name. If none
                    // matches, the getter returns an empty string.
                    NetworkCamera tmp = _networkCameras.SingleOrDefault(x => x.Name == _currentCamera);
                    if (tmp != default(NetworkCamera))
                        return tmp.SerialNumber;
                }
                return string.Empty;
            }
        }
        bool _focusFail = false;
        public List<NetworkCamera> NetworkCameras { get => _networkCameras; set => _networkCameras = value; }
        public string CurrentCamera { get => _currentCamera; set => _currentCamera = value; }
        /// <summary>
        /// Write-only: the service reference can be replaced but never read back from outside.
        /// </summary>
        public ICameraService Service { set => _service = value; }
        public CameraSettings Settings { get => _settings; set => _settings = value; }
        public bool UpdatingSettings { get => _updatingSettings; set => _updatingSettings = value; }
        public bool FocusFail { get => _focusFail; set => _focusFail = value; }
    }
}
