using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AlteTia;
using GalviNia;
using Xunit;

namespace GalviNia.Tests
{
	public class CameraTests
	{
		[Fact]
		public void CameraIdentity()
		{
			string guid = "{4d1e55b2-f16f-11cf-88cb-001111000030}";
			// The part after the last backslash is placed between a fixed prefix and a fixed
			// suffix. An ID with no backslash, one ending in a backslash (empty last part) or null
			// gives null.
			Assert.Equal(@"\\?\usb#vid_046d&pid_082d#1234#" + guid + @"\global", NetworkCamera.GetCameraUID(@"A\B\1234"));
			Assert.Null(NetworkCamera.GetCameraUID("1234"));
			Assert.Null(NetworkCamera.GetCameraUID(@"A\"));
			Assert.Null(NetworkCamera.GetCameraUID(null));

			NetworkCamera usb = new NetworkCamera { CameraID = @"USB\7" }, same = new NetworkCamera { CameraID = @"USB\7" };
			NetworkCamera net = new NetworkCamera { Address = "10.1.1.5", CameraID = @"USB\7" };
			Assert.Equal(NetworkCamera.GetCameraUID(@"USB\7"), usb.ToString());
			// ToString shows the address when one is set and the UID otherwise. Equality also
			// depends on the address, so net differs from usb although both have the same
			// CameraID.
			Assert.Equal("10.1.1.5", net.ToString());
			Assert.True(usb.Equals(same));
			Assert.Equal(usb.GetHashCode(), same.GetHashCode());
			Assert.False(usb.Equals(net));
			Assert.False(usb.Equals((object)null));
		}

		[Fact]
		public void CopyFromNotifiesOnlyWhatDiffers()
		{
			CameraSettings target = new CameraSettings { ISO = "100", Aperture = "f/8", DateTime = new System.DateTime(2020, 1, 1) };
			CameraSettings source = new CameraSettings { ISO = "400", Aperture = "f/8", DateTime = new System.DateTime(2024, 5, 6) };
			List<string> changed = new List<string>();
			target.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			target.CopyFrom(source);
			// Only ISO raised PropertyChanged: Aperture was already equal, and the one-argument
			// call leaves DateTime alone.
			Assert.Equal(new[] { "ISO" }, changed);
			Assert.Equal(new System.DateTime(2020, 1, 1), target.DateTime);
			target.CopyFrom(source, true);
			// The second argument brings DateTime across as well; ISO is not raised again because
			// it already matches.
			Assert.Equal(new[] { "ISO", "DateTime" }, changed);
		}

		private static Process UdpCamera(string reply)
		{
			string root = System.AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
			Process camera = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "udpcamera", "udp_camera.py") + "\" --reply \"" + reply + "\"")
			{ UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the script prints its first line, so detection starts only once the
			// helper is answering.
			camera.StandardOutput.ReadLine();
			return camera;
		}

		[Fact]
		public void FindsTheRaspberryPiCameraByUdp()
		{
			using (Process camera = UdpCamera(@"PiCam\SN0042"))
			{
				List<NetworkCamera> found = new NetworkCameraHelper().DetectLormeniaRaspberryPi(new byte[] { 127, 0, 0, 1 }).Result;
				camera.Kill();
				NetworkCamera pi = Assert.Single(found);
				Assert.Equal("127.0.0.1", pi.Address);
				Assert.Equal(CameraTypes.LormeniaRPi, pi.CameraType);
				// Only the text after the backslash in the reply is kept, appended to NWCameraUID.
				// The second block shows that a reply without a backslash yields no camera.
				Assert.Equal(CameraGlobal.NWCameraUID + @"\SN0042", pi.CameraID);
			}
			using (Process camera = UdpCamera("no backslash here"))
			{
				List<NetworkCamera> found = new NetworkCameraHelper().DetectLormeniaRaspberryPi(new byte[] { 127, 0, 0, 1 }).Result;
				camera.Kill();
				Assert.Empty(found);
			}
		}
	}
}
