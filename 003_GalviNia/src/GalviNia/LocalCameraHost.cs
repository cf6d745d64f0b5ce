using System;
using System.Threading.Tasks;
using System.ServiceModel.Discovery;
using System.ServiceModel;
using System.Windows.Threading;
using AlteTia;
using GalviNia.CameraServiceReference;
using System.Windows.Controls;
using System.Diagnostics;

namespace GalviNia
{
    /// <summary>
    /// In order to make the app work more independently, main exe on app launched also launches a CameraService.
    /// This class abstracts those functions.
    /// </summary>
    public static class LocalCameraHost
    {
        /// <summary>
        /// Handle to the one service process, replaced each time it is started.
        /// </summary>
        private static Process _service;
        private static int _retryCheckInterval = 15000; // Check every 15 seconds

        /// <summary>
        /// StartCameraHost must have run first, because _service is null until then.
        /// </summary>
        public static void CheckProcessStatus()
        {
            if (_service.HasExited)
            {
                Logging.LogMessage(Logging.LogTypes.ClientCameraServiceLog, "Service shut down unexpectedly");
                LocalCameraHost.StartCameraHost();
            }
        }
        /// <summary>
        /// Invoke the service executable.
        /// Windows 7 independence and reduced Administrator account logins necessitates timeout for service start
        /// after new service path.
        /// </summary>
        private static void StartService()
        {
            ProcessStartInfo serviceStartInformation = new ProcessStartInfo("FENDETOCameraService.exe");

            serviceStartInformation.WindowStyle = ProcessWindowStyle.Hidden;
            serviceStartInformation.CreateNoWindow = true;
            _service = new Process();
            _service.StartInfo = serviceStartInformation;
            // Needed for Exited to fire. With OnServiceExited, every exit triggers a restart,
            // except after ShutdownCameraHost.
            _service.EnableRaisingEvents = true;
            _service.Exited += OnServiceExited;
            _service.Start();
        }

        /// <summary>
        /// Monitor service startup, should take 11 seconds or more. Timeout at 20.
        /// </summary>
        private static void MonitorService()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                // Stops on detection or after 20 seconds. With a 15-second sleep, Refresh runs at
                // most twice, at 0 and 15 seconds.
                while(((CameraServiceMessageProxy)CameraServiceMessageProxy.Proxy).CameraServiceDetected == false && watch.Elapsed < new TimeSpan(0,0,20))
                {
                    // Periodically invoke proxy search over localhost.
                    ((CameraServiceMessageProxy)CameraServiceMessageProxy.Proxy).Refresh();
                    System.Threading.Thread.Sleep(_retryCheckInterval);
                }
            });
        }
        /// <summary>Start the CameraServiceHost</summary>
        public static void StartCameraHost()
        {
            // Prevents a second process while one is running. The exit handler and
            // CheckProcessStatus both restart through here.
            if (_service == null || _service.HasExited)
            {
                StartService();
                MonitorService();
            }
        }

        private static void OnServiceExited(object sender, EventArgs e)
        {
            StartCameraHost();
        }

        /// <summary>Shutdown the CameraServiceHost</summary>
        public static void ShutdownCameraHost()
        {
            if (_service != null && !_service.HasExited)
            {
                // Detached before Kill so the kill is not treated as an unexpected exit and
                // restarted.
                _service.Exited -= OnServiceExited;
                _service.Kill();
            }
        }
    }
}
