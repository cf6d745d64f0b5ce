/*
 * Tests DatabaseUtilities against the SQL Server fixture. A registered connection string yields a
 * name that GetSqlConnection turns into a working connection. UpdateMetrics writes utilized,
 * reserved and waste areas onto each JobSlab of a layout. The metrics test seeds two slabs with
 * contours and reserved outlines, then compares the stored figures with hand-computed ones.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Backend.Tests;
using GarviZo;
using ServiceContracts;
using SlabsmithAPI;
using Xunit;

namespace SlabsmithAPI.Tests
{
	public class DatabaseUtilitiesTests : IClassFixture<SqlServerFixture>
	{
		private readonly SqlServerFixture server;
		public DatabaseUtilitiesTests(SqlServerFixture server) { this.server = server; }

		[Fact]
		public void RegisteredNameGivesAWorkingConnection()
		{
			string name = new DatabaseUtilities().RegisterConnection(server.ConnectionString());
			Assert.StartsWith("sa@127.0.0.1,", name);
			using (var connection = DatabaseUtilities.GetSqlConnection(name))
			{
				connection.Open();
				Assert.Equal("Slabsmith", connection.Database);
			}
			// A name that was never registered throws ArgumentException.
			Assert.Throws<ArgumentException>(() => DatabaseUtilities.GetSqlConnection("nobody@nowhere"));
		}

		/// <summary>
		/// Serializes consecutive BasicPoint records. xy holds x, y pairs, so its length must be
		/// even.
		/// </summary>
		private static Binary Outline(params double[] xy)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			for (int i = 0; i < xy.Length; i += 2) new BasicPoint(xy[i], xy[i + 1]).BinarySerializeOut(writer);
			return new Binary(stream.ToArray());
		}

		[Fact]
		public void UpdateMetricsStoresTheFiguresOfEachSlab()
		{
			DatabaseUtilities api = new DatabaseUtilities();
			string name = api.RegisterConnection(server.ConnectionString());
			Guid layout = Guid.NewGuid(), empty = Guid.NewGuid();
			Slab big = new Slab { SlabID = Guid.NewGuid(), Area = 100 }, small = new Slab { SlabID = Guid.NewGuid(), Area = 50 };
			JobSlab onBig = new JobSlab { JobSlabID = Guid.NewGuid(), SlabUID = big.SlabID };
			JobSlab onSmall = new JobSlab { JobSlabID = Guid.NewGuid(), SlabUID = small.SlabID };
			onBig.JobSlabContours.Add(new JobSlabContour { JobSlabContourID = Guid.NewGuid(), ContourID = "a", Area = 20 });
			onBig.JobSlabContours.Add(new JobSlabContour { JobSlabContourID = Guid.NewGuid(), ContourID = "b", Area = 15.5 });
			onSmall.JobSlabContours.Add(new JobSlabContour { JobSlabContourID = Guid.NewGuid(), ContourID = "c", Area = 30 });
			Job job = new Job { JobID = Guid.NewGuid(), ID = "M-1", CreationDate = DateTime.Today };
			JobItem item = new JobItem { JobItemID = layout, Job = job };
			item.JobSlabs.Add(onBig);
			item.JobSlabs.Add(onSmall);
			using (var db = new SlabsmithDBDataContext(server.ConnectionString()))
			{
				db.Slabs.InsertAllOnSubmit(new[] { big, small });
				db.Jobs.InsertOnSubmit(job);
				db.JobItems.InsertOnSubmit(new JobItem { JobItemID = empty, Job = job });
				// A 4 x 2.5 rectangle reserved on the big slab; a contour of another layout does not count.
				db.JobItemContours.InsertOnSubmit(new JobItemContour { JobItemContourID = Guid.NewGuid(), JobItemUID = layout, SlabUID = big.SlabID, Data = Outline(0, 0, 4, 0, 4, 2.5, 0, 2.5) });
				// This triangle has area 9 x 9 / 2 = 40.5 and sits on the big slab, yet it is
				// absent from the expected reserved figure.
				db.JobItemContours.InsertOnSubmit(new JobItemContour { JobItemContourID = Guid.NewGuid(), JobItemUID = empty, SlabUID = big.SlabID, Data = Outline(0, 0, 9, 0, 9, 9) });
				db.SubmitChanges();
			}

			Assert.True(api.UpdateMetrics(name, layout));
			// The second JobItem has no JobSlabs, and for it UpdateMetrics returns false.
			Assert.False(api.UpdateMetrics(name, empty));

			using (var db = new SlabsmithDBDataContext(server.ConnectionString()))
			{
				JobSlab b = db.JobSlabs.Single(s => s.JobSlabID == onBig.JobSlabID), s2 = db.JobSlabs.Single(s => s.JobSlabID == onSmall.JobSlabID);
				// Big slab: utilized 20 + 15.5 = 35.5, reserved 4 x 2.5 = 10, waste 100 - 35.5 -
				// 10 = 54.5.
				Assert.Equal(new double?[] { 35.5, 10, 54.5 }, new[] { b.Utilized, b.Reserved, b.Waste });
				// Small slab: utilized 30, reserved 0 since it has no outline, waste 50 - 30 = 20.
				Assert.Equal(new double?[] { 30, 0, 20 }, new[] { s2.Utilized, s2.Reserved, s2.Waste });
			}
		}
	}
}
