using System;
using System.Linq;
using Prism;
using Prism.Mvvm;

namespace GalviNia
{
    /// <summary>
    /// Describes one camera. A non-null Address marks it as network-hosted; otherwise it is
    /// identified through CameraID.
    /// </summary>
    public class NetworkCamera : BindableBase
    {
        /// <summary>
        /// Gets or sets the network address of the camera.
        /// </summary>
        public string Address { get; set; } = null;

        /// <summary>
        /// Determines if this camera object is for a network camera.
        /// </summary>
        public bool IsNetwork { get { return (Address != null); } }

        /// <summary>
        /// Gets the friendly name of the camera (if
        /// the camera provides one.
        /// </summary>
        public string FriendlyName { get; } = null;

        /// <summary>
        /// Gets or sets the name the camera service lists the camera under.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the camera, where the service reports one.
        /// </summary>
        public string SerialNumber { get; set; }

        private CameraTypes m_CameraType = CameraTypes.Unknown;
        /// <summary>
        /// Gets or sets the type of the camera.
        /// </summary>
        public CameraTypes CameraType { get { return m_CameraType; } set { m_CameraType = value; } }

        private string m_CameraID = null;
        /// <summary>
        /// Provides a string based device instance ID from
        /// WMI source (MediaFoundation based camera).
        /// </summary>
        public string CameraID { get { return m_CameraID; } set { m_CameraID = value; } }

        /// <summary>
        /// Provides the UID for the camera.
        /// </summary>
        public string CameraUID { get { return GetCameraUID(m_CameraID); } }

        // Returns the address for network cameras, otherwise the UID.
        public override string ToString()
        {
            if (IsNetwork)
            {
                // Gives "address" alone when there is no friendly name, otherwise "address;name".
                if (string.IsNullOrEmpty(FriendlyName))
                    return $"{Address}";
                else
                    return $"{Address};{FriendlyName}";
            }
            else
                return GetCameraUID(CameraID);
        }

        /// <summary>
        /// Determines if this is the same camera as the provided
        /// argument.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(NetworkCamera obj)
        {
            // Both Address and CameraID must match with ordinal, case-sensitive string comparison.
            // Two nulls count as matching, and a null argument is never equal.
            return (obj != null ? ( obj.Address == Address && obj.CameraID == CameraID ) : false);
        }
        
        /// <summary>
        /// Determines if this is the same camera as the provided
        /// argument.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any other type, including null, is unequal without reaching the typed overload.
            return (obj is NetworkCamera ? Equals(obj as NetworkCamera) : false);
        }

        /// <summary>
        /// Returns the hash code generated from the camera ID.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // ToString can return null for a non-network camera whose CameraID has no backslash,
            // so the hash falls back to that of the empty string. Equal cameras share Address and
            // CameraID, and FriendlyName is never assigned here, so they hash alike.
            return (ToString() ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Parses a camera ID into a UID.
        /// </summary>
        /// <param name="cameraInfo"></param>
        /// <returns></returns>
        public static string GetCameraUID(string cameraInfo)
        {
            string formattedID = null;

            if (!string.IsNullOrEmpty(cameraInfo))
            {
                // Only the text after the last backslash is kept. For example, "A\B\1234" gives
                // uid "1234". Null or empty input, no backslash, or a trailing backslash all
                // return null.
                int index = cameraInfo.LastIndexOf(@"\");

                if (index >= 0)
                {
                    string uid = cameraInfo.Substring(index + 1);

                    if (!string.IsNullOrEmpty(uid))
                        formattedID = $"\\\\?\\usb#vid_046d&pid_082d#{uid}#{{4d1e55b2-f16f-11cf-88cb-001111000030}}\\global";
                }
            }

            return formattedID;
        }
    }
}
