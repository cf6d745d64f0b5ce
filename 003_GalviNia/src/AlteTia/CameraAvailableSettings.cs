using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlteTia
{
    /// <summary>
    /// The values the camera offers for each setting, as the service reports them. The lists are
    /// never null, also after deserialization.
    /// </summary>
    [DataContract]
    public class CameraAvailableSettings
    {
        [DataMember] public List<string> AvailableWhiteBalance { get; set; } = new List<string>();
        [DataMember] public List<string> AvailableImageQuality { get; set; } = new List<string>();
        [DataMember] public List<string> AvailableShutterSpeed { get; set; } = new List<string>();
        [DataMember] public List<string> AvailableISO { get; set; } = new List<string>();
        [DataMember] public List<string> AvailableAperture { get; set; } = new List<string>();

        [OnDeserialized]
        private void EnsureLists(StreamingContext context)
        {
            AvailableWhiteBalance = AvailableWhiteBalance ?? new List<string>();
            AvailableImageQuality = AvailableImageQuality ?? new List<string>();
            AvailableShutterSpeed = AvailableShutterSpeed ?? new List<string>();
            AvailableISO = AvailableISO ?? new List<string>();
            AvailableAperture = AvailableAperture ?? new List<string>();
        }
    }

    public static class CameraGlobal
    {
        /// <summary>The name of the client endpoint of the camera service in the program's config.</summary>
        public static string NWCameraUIDEx = "NetworkCameraService";

        /// <summary>The start of a network camera's CameraID; "\serial" follows it.</summary>
        public static string NWCameraUID = @"NETWORK\CAMERA";
    }

    public static class Default
    {
        /// <summary>The device offered after the network cameras: the computer's own camera.</summary>
        public static string DefaultAlternativeDevice = "Local Camera";
    }
}
