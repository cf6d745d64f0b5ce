using System;
using System.IO;
using GarviZo;

namespace FENDETOSystem
{
	/// <summary>
	/// Geometry that can be captured to a binary file and read back, to replay a case as a test.
	/// </summary>
	public interface ITestCaptureSupport
	{
		ITestCaptureSupport CreateFrom(BinaryReader reader);
		void BinarySerializeOut(BinaryWriter writer);
		string BinarySerializeOut();
		string AsTestConstructor();
	}

	public static class FileTools
	{
		/// <summary>A new file name in the temporary folder, ending in ext.</summary>
		public static string GetTempFileNameExtended(string ext)
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
		}

		public static void WriteFileTempAsBinary(string fileName, ITestCaptureSupport source)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
				source.BinarySerializeOut(writer);
		}

		/// <summary>Reads the file through proto.CreateFrom.</summary>
		public static ITestCaptureSupport ReadFileTempAsBinary(string fileName, ITestCaptureSupport proto)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
				return proto.CreateFrom(reader);
		}
	}

	/// <summary>The XML form of a BasicPoint.</summary>
	public struct BasicPointSerialized
	{
		public double x, y, z;
		public BasicPointSerialized(BasicPoint p) { x = p.x; y = p.y; z = p.z; }
		public static implicit operator BasicPoint(BasicPointSerialized s) { return new BasicPoint(s.x, s.y, s.z); }
	}

	/// <summary>The XML form of a BasicVector.</summary>
	public struct BasicVectorSerialized
	{
		public double x, y, z;
		public BasicVectorSerialized(BasicVector v) { x = v.x; y = v.y; z = v.z; }
		public static implicit operator BasicVector(BasicVectorSerialized s) { return new BasicVector(s.x, s.y, s.z); }
	}
}
