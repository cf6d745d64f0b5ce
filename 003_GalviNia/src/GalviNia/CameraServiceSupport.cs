using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using AlteTia;
using GalviNia.CameraServiceReference;

namespace GalviNia
{
    /// <summary>
    /// What CameraServiceCallback asks of the camera service; the controller answers it from its
    /// current service client.
    /// </summary>
    public interface ICameraService
    {
        void GetPhoto(Stream stream);
        CameraAvailableSettings GetSettingsOptions();
        Task<bool> PerformDeviceLiveKeepAlive();
        List<NetworkCamera> GetNetworkCameras();
        string GetCurrentCamera();
        CameraSettings GetSettings();
    }

    /// <summary>One sample of a depth capture: the depth map with its colour.</summary>
    public struct DepthColorData
    {
    }

    public static class Logging
    {
        public enum LogTypes
        {
            ClientCameraServiceLog
        }

        /// <summary>Appends a timestamped line to the log of that type (a file in the local application data).</summary>
        public static void LogMessage(LogTypes type, string message)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalviNia");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, type + ".log"), DateTime.Now.ToString("O") + " " + message + Environment.NewLine);
        }
    }

    /// <summary>
    /// Looks for the camera service on this machine through the client endpoint named
    /// CameraGlobal.NWCameraUIDEx.
    /// </summary>
    public class CameraServiceMessageProxy
    {
        /// <summary>The one proxy; callers cast it.</summary>
        public static object Proxy { get; } = new CameraServiceMessageProxy();

        public bool CameraServiceDetected { get; private set; }

        private readonly object refreshing = new object();

        /// <summary>
        /// Pings the service once; CameraServiceDetected tells whether it answered. Callers on
        /// several threads take turns.
        /// </summary>
        public void Refresh()
        {
            lock (refreshing)
                Ping();
        }

        private void Ping()
        {
            var client = new CameraServiceClient(new InstanceContext(new CameraServiceCallback(null)), CameraGlobal.NWCameraUIDEx);
            try
            {
                CameraServiceDetected = client.PingService();
            }
            catch (Exception)
            {
                CameraServiceDetected = false;
            }
            finally
            {
                // A one-shot ping has nothing to flush: the channel is dropped, not closed (a
                // closing handshake of a duplex TCP channel does not return on Mono).
                try { client.Abort(); } catch (Exception) { }
            }
        }
    }
}
