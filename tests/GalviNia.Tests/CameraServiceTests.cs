/*
 * Tests against the camera service that LocalCameraHost runs. A class fixture starts the host once
 * for all tests in the class, waits until the message proxy detects the service, and shuts the
 * host down at the end. One test kills the service process and checks that the host brings it
 * back. It then checks that a shutdown keeps the service away. The other test calls each client
 * operation in turn and checks, through a recording callback, which callback each one sends back.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using AlteTia;
using GalviNia;
using GalviNia.CameraServiceReference;
using Xunit;

namespace GalviNia.Tests
{
	/// <summary>The camera service stand-in, started and watched by LocalCameraHost from the test folder.</summary>
	public sealed class CameraHostFixture : IDisposable
	{
		public CameraHostFixture()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			LocalCameraHost.StartCameraHost();
			Assert.True(WaitForService(true));
		}

		/// <summary>Refreshes the proxy until it sees the service (or sees it gone).</summary>
		public static bool WaitForService(bool present)
		{
			CameraServiceMessageProxy proxy = (CameraServiceMessageProxy)CameraServiceMessageProxy.Proxy;
			Stopwatch clock = Stopwatch.StartNew();
			// Refreshes every 250 ms for up to 30 seconds, about 120 tries; false if the proxy
			// never reaches the wanted state.
			while (clock.Elapsed < TimeSpan.FromSeconds(30))
			{
				proxy.Refresh();
				if (proxy.CameraServiceDetected == present) return true;
				Thread.Sleep(250);
			}
			return false;
		}

		public void Dispose() { LocalCameraHost.ShutdownCameraHost(); }
	}

	/// <summary>Records what the service calls back.</summary>
	class RecordingCallback : ICameraServiceCallback
	{
		public readonly BlockingCollection<string> Calls = new BlockingCollection<string>();
		public void CameraDisconnected() { Calls.Add("CameraDisconnected"); }
		public void CameraConnected() { Calls.Add("CameraConnected"); }
		public void NetworkCamerasFound(string cameras) { Calls.Add("NetworkCamerasFound " + cameras); }
		public void ActiveCameraChanged(string camera) { Calls.Add("ActiveCameraChanged " + camera); }
		public void CameraSettingsChanged() { Calls.Add("CameraSettingsChanged"); }
		public void ShotTaken(bool manualShot) { Calls.Add("ShotTaken " + manualShot); }
		public void CancelImageCapture() { Calls.Add("CancelImageCapture"); }
		public void LogServerEvent(string serverLogItem) { Calls.Add("LogServerEvent"); }
		public bool PingClient() { return true; }

		public string Next()
		{
			string call;
			// Blocks up to 10 seconds for a callback; the collection hands callbacks out in the
			// order they arrived.
			Assert.True(Calls.TryTake(out call, 10000), "no callback arrived");
			return call;
		}
	}

	public class CameraServiceTests : IClassFixture<CameraHostFixture>
	{
		[Fact]
		public void TheHostRestartsTheServiceAfterAKillButNotAfterShutdown()
		{
			// _service is a private static field, so it is read by reflection with a null target.
			Process service = (Process)typeof(LocalCameraHost).GetField("_service", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			service.Kill();
			service.WaitForExit();
			// The exit handler restarts the service by itself; CheckProcessStatus, called once that
			// has run (the two are not synchronised), finds it running again.
			Thread.Sleep(2000);
			LocalCameraHost.CheckProcessStatus();
			Assert.True(CameraHostFixture.WaitForService(true));
			Assert.False(((Process)typeof(LocalCameraHost).GetField("_service", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).HasExited);

			LocalCameraHost.ShutdownCameraHost();
			// After a shutdown the service must be gone, and still gone a second later, so the
			// exit handler did not restart it this time.
			Assert.True(CameraHostFixture.WaitForService(false));
			Thread.Sleep(1000);
			Assert.True(CameraHostFixture.WaitForService(false));

			// Started again so that the other test, which shares the fixture, still finds a
			// running service.
			LocalCameraHost.StartCameraHost();
			Assert.True(CameraHostFixture.WaitForService(true));
		}

		[Fact]
		public void EveryOperationReachesTheServiceAndCallbacksComeBack()
		{
			RecordingCallback callback = new RecordingCallback();
			CameraServiceClient client = new CameraServiceClient(new InstanceContext(callback), CameraGlobal.NWCameraUIDEx);
			bool detected = false;
			client.CamerasDetected += (s, e) => detected = true;
			Assert.True(client.CheckIn(true));
			Assert.True(client.CheckIn(false));
			Assert.NotEqual(Guid.Empty, client.GetServiceID());

			Assert.True(client.AddNetworkCamera("PiCam"));
			Assert.Contains("PiCam", client.GetCameras());
			Assert.True(client.FindNetworkCameras());
			Assert.True(detected);
			Assert.Equal("NetworkCamerasFound PiCam", callback.Next());
			Assert.True(client.SetCamera("PiCam"));
			Assert.Equal("ActiveCameraChanged PiCam", callback.Next());
			Assert.Equal("PiCam", client.GetActiveCamera());

			Assert.True(client.SetISO("400"));
			Assert.Equal("CameraSettingsChanged", callback.Next());
			// White-balance shift is not checked against a list, so any pair is accepted and
			// reported back by GetSettings.
			Assert.True(client.SetWBShift(2, -1));
			Assert.Equal("CameraSettingsChanged", callback.Next());
			CameraSettings settings = client.GetSettings();
			Assert.Equal("400", settings.ISO);
			Assert.Equal(-1, settings.WBShiftGM);
			Assert.NotEmpty(client.GetAvailableSettings().AvailableISO);

			Assert.True(client.TakePhoto());
			Assert.Equal("ShotTaken True", callback.Next());
			Assert.NotEmpty(client.GetCapturedImageData());
			Assert.True(client.CaptureDepthInfo(true));
			// Returns the flag that CaptureDepthInfo(true) just set.
			Assert.True(client.TakeDepthCapture());
			Assert.NotEmpty(client.GetStatus());
			Assert.True(client.RemoveNetworkCamera("PiCam"));
			Assert.True(client.ClientDisconnect());
			client.Abort();
		}
	}
}
