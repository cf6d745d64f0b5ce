// STAND-IN for the camera service program (FENDETOCameraService.exe) that GalviNia's
// LocalCameraHost starts and its clients talk to. It hosts the contract AlteTia.ICameraService
// over duplex TCP at the address of its config (appSettings "Address") until it is
// killed, keeps its state in memory and answers from it; there is no camera behind it: a photo is
// an image it draws.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using AlteTia;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
class CameraServiceStandIn : ICameraService
{
	private readonly object state = new object();
	private readonly Guid serviceID = Guid.NewGuid();
	private readonly Dictionary<string, INWDCameraServiceCallback> clients = new Dictionary<string, INWDCameraServiceCallback>();
	private readonly List<string> cameras = new List<string>();
	private readonly CameraSettings settings = new CameraSettings { ISO = "100", Aperture = "f/8", ShutterSpeed = "1/60", ImageQuality = "Large", WhiteBalance = "Auto", SerialNumber = "STANDIN-0001" };
	private readonly CameraAvailableSettings available = new CameraAvailableSettings
	{
		AvailableISO = new List<string> { "100", "200", "400", "800" },
		AvailableAperture = new List<string> { "f/4", "f/5.6", "f/8", "f/11" },
		AvailableShutterSpeed = new List<string> { "1/30", "1/60", "1/125" },
		AvailableImageQuality = new List<string> { "Large", "Medium", "Small" },
		AvailableWhiteBalance = new List<string> { "Auto", "Daylight", "Tungsten" }
	};
	private string activeCamera;
	private bool depthInfo;
	private int shots;
	private byte[] image = new byte[0];

	static void Main()
	{
		string address = ConfigurationManager.AppSettings["Address"];
		// Text messages over TCP, as the clients' config has it.
		var binding = new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement());
		using (ServiceHost host = new ServiceHost(new CameraServiceStandIn()))
		{
			host.AddServiceEndpoint(typeof(ICameraService), binding, address);
			host.Open();
			// Mono opens the service's instance on the first request and races when two clients
			// come at once: one request of its own opens it before anyone else can.
			var self = new DuplexChannelFactory<ICameraService>(new InstanceContext(new NoCallbacks()), binding, address).CreateChannel();
			self.PingService();
			((ICommunicationObject)self).Abort();
			Console.WriteLine("listening on " + address);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	/// <summary>Calls every registered client back; a client that fails is dropped.</summary>
	private void Notify(Action<INWDCameraServiceCallback> call)
	{
		KeyValuePair<string, INWDCameraServiceCallback>[] all;
		lock (state) all = clients.ToArray();
		foreach (var client in all)
		{
			try { call(client.Value); }
			catch (Exception) { lock (state) clients.Remove(client.Key); }
		}
	}

	/// <summary>Registers the caller's callback channel under its session.</summary>
	public bool ClientConnect()
	{
		INWDCameraServiceCallback client = OperationContext.Current.GetCallbackChannel<INWDCameraServiceCallback>();
		lock (state) clients[OperationContext.Current.SessionId] = client;
		return true;
	}

	public bool ClientDisconnect()
	{
		lock (state) return clients.Remove(OperationContext.Current.SessionId);
	}

	public Guid GetServiceID() { return serviceID; }
	public bool PingService() { return true; }

	public string GetStatus()
	{
		lock (state) return string.Format("{0} client(s), {1} camera(s), active: {2}, {3} shot(s)", clients.Count, cameras.Count, activeCamera ?? "none", shots);
	}

	public bool CaptureDepthInfo(bool enabled) { depthInfo = enabled; return true; }

	/// <summary>Draws a picture numbered by the shot, keeps it as PNG and tells the clients.</summary>
	public bool TakePhoto()
	{
		using (Bitmap bitmap = new Bitmap(64, 48))
		using (Graphics g = Graphics.FromImage(bitmap))
		using (MemoryStream png = new MemoryStream())
		{
			int shot = Interlocked.Increment(ref shots);
			g.Clear(Color.FromArgb(shot * 40 % 256, 96, 160));
			bitmap.Save(png, ImageFormat.Png);
			lock (state) image = png.ToArray();
		}
		Notify(client => client.ShotTaken(true));
		return true;
	}

	/// <summary>Only with depth capture switched on; there is no depth sensor behind the stand-in.</summary>
	public bool TakeDepthCapture() { return depthInfo; }

	public byte[] GetCapturedImageData() { lock (state) return image; }
	public List<string> GetCameras() { lock (state) return cameras.ToList(); }

	public bool SetCamera(string camera)
	{
		lock (state)
		{
			if (!cameras.Contains(camera)) return false;
			activeCamera = camera;
		}
		Notify(client => client.ActiveCameraChanged(camera));
		return true;
	}

	public string GetActiveCamera() { lock (state) return activeCamera; }

	/// <summary>Reports the cameras the service knows (those added) to every client.</summary>
	public bool FindNetworkCameras()
	{
		string found;
		lock (state) found = string.Join(";", cameras);
		Notify(client => client.NetworkCamerasFound(found));
		return true;
	}

	public bool AddNetworkCamera(string camera)
	{
		lock (state)
		{
			if (cameras.Contains(camera)) return false;
			cameras.Add(camera);
			return true;
		}
	}

	public bool RemoveNetworkCamera(string camera)
	{
		lock (state)
		{
			if (activeCamera == camera) activeCamera = null;
			return cameras.Remove(camera);
		}
	}

	public CameraSettings GetSettings() { lock (state) return settings; }
	public CameraAvailableSettings GetAvailableSettings() { return available; }

	private bool Change(Action set)
	{
		lock (state) set();
		Notify(client => client.CameraSettingsChanged());
		return true;
	}

	public bool SetISO(string iso) { return available.AvailableISO.Contains(iso) && Change(() => settings.ISO = iso); }
	public bool SetAperture(string aperture) { return available.AvailableAperture.Contains(aperture) && Change(() => settings.Aperture = aperture); }
	public bool SetShutterSpeed(string shutterSpeed) { return available.AvailableShutterSpeed.Contains(shutterSpeed) && Change(() => settings.ShutterSpeed = shutterSpeed); }
	public bool SetImageQuality(string imageQuality) { return available.AvailableImageQuality.Contains(imageQuality) && Change(() => settings.ImageQuality = imageQuality); }
	public bool SetWhiteBalance(string whiteBalance) { return available.AvailableWhiteBalance.Contains(whiteBalance) && Change(() => settings.WhiteBalance = whiteBalance); }
	public bool SetWBShift(int ab, int gm) { return Change(() => { settings.WBShiftAB = ab; settings.WBShiftGM = gm; }); }
	public bool SetDateTime(DateTime dateTime) { return Change(() => settings.DateTime = dateTime); }
}

/// <summary>The callback of the stand-in's own first request; it is never called.</summary>
class NoCallbacks : INWDCameraServiceCallback
{
	public void CameraDisconnected() { }
	public void CameraConnected() { }
	public void NetworkCamerasFound(string cameras) { }
	public void ActiveCameraChanged(string camera) { }
	public void CameraSettingsChanged() { }
	public void ShotTaken(bool manualShot) { }
	public void CancelImageCapture() { }
	public void LogServerEvent(string serverLogItem) { }
	public bool PingClient() { return true; }
}
