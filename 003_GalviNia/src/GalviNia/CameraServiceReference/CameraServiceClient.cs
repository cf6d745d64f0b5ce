namespace GalviNia.CameraServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CameraServiceClient : System.ServiceModel.DuplexClientBase<ICameraService>, ICameraService {

        public CameraServiceClient(System.ServiceModel.InstanceContext callbackInstance) : base(callbackInstance) {
        }

        public CameraServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) {
        }

        public CameraServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }

        public CameraServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress) {
        }

        /// <summary>
        /// The login the controller hands on to each new client; no operation carries it yet.
        /// </summary>
        public string LoginToken { get; set; }

        /// <summary>
        /// Raised after FindNetworkCameras has started a search on the service.
        /// </summary>
        public event System.EventHandler CamerasDetected;

        /// <summary>
        /// First contact registers this client's callback channel (ClientConnect); later ones only
        /// ping. Exceptions reach the caller.
        /// </summary>
        public bool CheckIn(bool firstContact) {
            return firstContact ? ClientConnect() : PingService();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ClientConnect() {
            return base.Channel.ClientConnect();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ClientDisconnect() {
            return base.Channel.ClientDisconnect();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Guid GetServiceID() {
            return base.Channel.GetServiceID();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool PingService() {
            return base.Channel.PingService();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStatus() {
            return base.Channel.GetStatus();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CaptureDepthInfo(bool enabled) {
            return base.Channel.CaptureDepthInfo(enabled);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool TakePhoto() {
            return base.Channel.TakePhoto();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool TakeDepthCapture() {
            return base.Channel.TakeDepthCapture();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetCapturedImageData() {
            return base.Channel.GetCapturedImageData();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<string> GetCameras() {
            return base.Channel.GetCameras();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetCamera(string camera) {
            return base.Channel.SetCamera(camera);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetActiveCamera() {
            return base.Channel.GetActiveCamera();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool FindNetworkCameras() {
            // The service answers through NetworkCamerasFound on the callback; the client tells
            // its own listeners once the search has started.
            bool found = base.Channel.FindNetworkCameras();
            if (found)
                CamerasDetected?.Invoke(this, System.EventArgs.Empty);
            return found;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddNetworkCamera(string camera) {
            return base.Channel.AddNetworkCamera(camera);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveNetworkCamera(string camera) {
            return base.Channel.RemoveNetworkCamera(camera);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AlteTia.CameraSettings GetSettings() {
            return base.Channel.GetSettings();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AlteTia.CameraAvailableSettings GetAvailableSettings() {
            return base.Channel.GetAvailableSettings();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetISO(string iso) {
            return base.Channel.SetISO(iso);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetAperture(string aperture) {
            return base.Channel.SetAperture(aperture);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetShutterSpeed(string shutterSpeed) {
            return base.Channel.SetShutterSpeed(shutterSpeed);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetImageQuality(string imageQuality) {
            return base.Channel.SetImageQuality(imageQuality);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetWhiteBalance(string whiteBalance) {
            return base.Channel.SetWhiteBalance(whiteBalance);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetWBShift(int ab, int gm) {
            return base.Channel.SetWBShift(ab, gm);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetDateTime(System.DateTime dateTime) {
            return base.Channel.SetDateTime(dateTime);
        }
    }
}
