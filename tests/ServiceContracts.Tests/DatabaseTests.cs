/*
 * Runs the data context against a real database supplied by a class fixture. It covers entity
 * inserts, queries, updates and deletes, the commit-or-rollback submit helpers, table properties
 * and settings, version checks, layout states, removal of data folders, and connection tests. Most
 * steps open a fresh context so that reads come from the database rather than from objects cached
 * by an earlier context. The fixture is shared by every test in the class, so each test uses its
 * own job IDs.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Backend.Tests;
using ServiceContracts;
using Xunit;

namespace ServiceContracts.Tests
{
	/// <summary>004's data jobs against the SQL Server stand-in.</summary>
	public class DatabaseTests : IClassFixture<SqlServerFixture>
	{
		/// <summary>
		/// Shared across the class; ConnectionString() gives the default database, and an overload
		/// takes a database name.
		/// </summary>
		private readonly SqlServerFixture server;

		public DatabaseTests(SqlServerFixture server)
		{
			this.server = server;
			// A static setting, set before any context is created, so it holds for every test in
			// the process.
			SlabLib.ErrorHelper.DisableUIInteraction = true;
		}

		/// <summary>
		/// Builds a new context on each call, so each step sees only committed data.
		/// </summary>
		private SlabsmithDBDataContext Context() { return new SlabsmithDBDataContext(server.ConnectionString()); }

		private static Job NewJob(string id)
		{
			// Two items, each with one job slab and its own slab whose LocationMarks XML holds the
			// rack index. Inserting the job inserts the whole graph because LINQ to SQL follows
			// new associated objects.
			Job job = new Job { JobID = Guid.NewGuid(), ID = id, CreationDate = DateTime.Today };
			for (int i = 0; i < 2; i++)
			{
				JobItem item = new JobItem { JobItemID = Guid.NewGuid(), State = "Drawn", CreationDate = DateTime.Now };
				Slab slab = new Slab { SlabID = Guid.NewGuid(), LocationMarks = new XElement("Marks", new XAttribute("Rack", i)) };
				item.JobSlabs.Add(new JobSlab { JobSlabID = Guid.NewGuid(), Slab = slab, Location = "Rack " + i });
				job.JobItems.Add(item);
			}
			return job;
		}

		[Fact]
		public void InsertsQueriesUpdatesAndDeletesThroughLinqToSql()
		{
			Job job = NewJob("J-1");
			using (var db = Context())
			{
				db.Jobs.InsertOnSubmit(job);
				db.SubmitChanges();
			}
			using (var db = Context())
			{
				Job read = db.Jobs.Where(j => j.ID == "J-1").OrderBy(j => j.CreationDate).First();
				Assert.Equal(job.JobID, read.JobID);
				Assert.Equal(2, read.JobItems.Count);
				Assert.Equal(new[] { "Rack 0", "Rack 1" }, read.JobItems.SelectMany(i => i.JobSlabs).Select(s => s.Location).OrderBy(l => l));
				// The XML column survives the round trip and is read back as the attribute text
				// "0" and "1".
				Assert.Equal(new[] { "0", "1" }, read.JobItems.SelectMany(i => i.JobSlabs).Select(s => (string)s.Slab.LocationMarks.Attribute("Rack")).OrderBy(r => r));
				read.Description = "changed";
				read.JobItems.First().JobSlabs.First().Utilized = 0.25;
				db.SubmitChanges();
			}
			using (var db = Context())
			{
				Job read = db.Jobs.Single(j => j.JobID == job.JobID);
				Assert.Equal("changed", read.Description);
				Assert.Equal(1, db.JobSlabs.Count(s => s.Utilized == 0.25));
				// Job slabs are queued before items, and items before the job, so child rows come
				// ahead of the rows they reference.
				db.JobSlabs.DeleteAllOnSubmit(db.JobSlabs.Where(s => s.JobItem.JobUID == job.JobID));
				db.JobItems.DeleteAllOnSubmit(read.JobItems);
				db.Jobs.DeleteOnSubmit(read);
				db.SubmitChanges();
				Assert.False(db.Jobs.Any(j => j.JobID == job.JobID));
			}
		}

		[Fact]
		public void StandardizedSubmitChangesCommitsOrRollsBack()
		{
			Job job = NewJob("J-2");
			using (var db = Context())
			{
				db.Jobs.InsertOnSubmit(job);
				// Returns true when the submit succeeds.
				Assert.True(db.StandardizedSubmitChanges());
			}
			using (var db = Context())
			{
				// Another connection deletes the job: the update below conflicts and is fatal.
				Job read = db.Jobs.Single(j => j.JobID == job.JobID);
				using (var other = Context())
				{
					other.Jobs.DeleteOnSubmit(other.Jobs.Single(j => j.JobID == job.JobID));
					other.SubmitChanges();
				}
				read.Description = "lost";
				db.Jobs.InsertOnSubmit(new Job { JobID = Guid.NewGuid(), ID = "J-2 rolled back", CreationDate = DateTime.Today });
				// The conflicting update makes the whole submit fail and return false. The insert
				// queued with it is rolled back too, as checked next, and SQLResults records "
				// ASSERTED ".
				Assert.False(db.StandardizedSubmitChanges());
				Assert.Contains(" ASSERTED ", db.SQLResults);
			}
			using (var db = Context())
			{
				Assert.False(db.Jobs.Any(j => j.ID == "J-2 rolled back"));
				// A second insert of the same key is refused by the database.
				db.Slabs.InsertOnSubmit(new Slab { SlabID = Guid.NewGuid(), Name = "new" });
				db.Jobs.InsertOnSubmit(new Job { JobID = Guid.NewGuid(), ID = "J-3", CreationDate = DateTime.Today });
				bool success = true;
				// success starts true. The ref form keeps it true here, then sets it false when
				// the database refuses the duplicate JobID; the slab queued in that same submit is
				// rolled back with it.
				db.StandardizedSubmitChanges(ref success);
				Assert.True(success);
				db.Slabs.InsertOnSubmit(new Slab { SlabID = Guid.NewGuid(), Name = "rolled back" });
				db.Jobs.InsertOnSubmit(new Job { JobID = db.Jobs.Single(j => j.ID == "J-3").JobID, ID = "J-3 again", CreationDate = DateTime.Today });
				db.StandardizedSubmitChanges(ref success);
				Assert.False(success);
			}
			using (var db = Context())
			{
				Assert.Equal(1, db.Slabs.Count(s => s.Name == "new"));
				Assert.Equal(0, db.Slabs.Count(s => s.Name == "rolled back"));
				// The database's refusal through the other form goes on to the caller, rolled back.
				db.Jobs.InsertOnSubmit(new Job { JobID = db.Jobs.Where(j => j.ID == "J-3").Select(j => j.JobID).Single(), ID = "J-3 again", CreationDate = DateTime.Today });
				// The form without ref lets the SqlException reach the caller, and afterwards the
				// context's Transaction is cleared.
				Assert.Throws<SqlException>(() => db.StandardizedSubmitChanges());
				Assert.Null(db.Transaction);
			}
		}

		[Fact]
		public void TablePropertiesAndSettingsRoundTrip()
		{
			using (var db = Context())
			{
				// A missing property reads null. Setting creates it, setting again replaces it,
				// setting null removes it, and an unknown table fails.
				Assert.Null(db.GetTableProperty("Slabs", "Color"));
				Assert.True(db.SetTableProperty("Slabs", "Color", "blue"));
				Assert.Equal("blue", db.GetTableProperty("Slabs", "Color"));
				Assert.True(db.SetTableProperty("Slabs", "Color", "red"));
				Assert.Equal("red", db.GetTableProperty("Slabs", "Color"));
				Assert.True(db.SetTableProperty("Slabs", "Color", null));
				Assert.Null(db.GetTableProperty("Slabs", "Color"));
				Assert.False(db.SetTableProperty("NoSuchTable", "Color", "blue"));

				db.DefaultLayoutState = "Approved";
				Assert.Equal("Approved", db.DefaultLayoutState);
				// A fresh database reports metric units.
				Assert.True(db.SystemUnitsMetric);
				db.SystemUnitsMetric = false;
				Assert.False(db.SystemUnitsMetric);
				db.IncrementJobIDDisabled = true;
				Assert.True(db.IncrementJobIDDisabled);
				db.CalibrationDotDistance = new GarviZo.Unit.Millimeter(12.5);
				Assert.Equal(12.5, db.CalibrationDotDistance.Value);
				Assert.True(db.SetTableProperty("Slabs", "TableVersion", "7"));
				// DBVersion is read from the Slabs table property TableVersion and parsed as a
				// number.
				Assert.Equal(7, db.DBVersion);
			}
		}

		[Fact]
		public void CheckVersionReadsTheDatabaseVersion()
		{
			var missing = SlabsmithDBDataContext.CheckVersion(server.ConnectionString());
			// The new database has no DBVersion extended property yet, so the check reports
			// failure.
			Assert.True(missing.Failure);

			using (SqlConnection c = new SqlConnection(server.ConnectionString()))
			{
				c.Open();
				// With no object-level arguments, sp_addextendedproperty puts the property on the
				// database itself.
				SqlCommand add = new SqlCommand("sp_addextendedproperty", c) { CommandType = System.Data.CommandType.StoredProcedure };
				add.Parameters.AddWithValue("@name", "DBVersion");
				add.Parameters.AddWithValue("@value", SlabsmithDBUpgrade.LatestVersion - 1);
				add.ExecuteNonQuery();
			}
			var stored = SlabsmithDBDataContext.CheckVersion(server.ConnectionString());
			Assert.False(stored.Failure);
			Assert.Equal(SlabsmithDBUpgrade.LatestVersion - 1, stored.DBVersion);
			// One below LatestVersion is readable but needs an upgrade.
			Assert.True(stored.UpgradeRequired);
		}

		[Fact]
		public void JobLayoutStatesComeInOrderWithTheDefaultMarked()
		{
			using (SqlConnection c = new SqlConnection(server.ConnectionString()))
			{
				c.Open();
				SqlCommand insert = new SqlCommand("INSERT INTO [dbo].[States] ([State], [Target], [Ordinal]) VALUES (@state, @target, @ordinal)", c);
				// Two Layout states with ordinals 2 and 1, plus one Slabs state, inserted out of
				// order.
				foreach (var row in new[] { Tuple.Create("Cut", "Layout", 2), Tuple.Create("Drawn", "Layout", 1), Tuple.Create("Sold", "Slabs", 0) })
				{
					insert.Parameters.Clear();
					insert.Parameters.AddWithValue("@state", row.Item1);
					insert.Parameters.AddWithValue("@target", row.Item2);
					insert.Parameters.AddWithValue("@ordinal", row.Item3);
					insert.ExecuteNonQuery();
				}
			}
			using (var db = Context())
			{
				db.DefaultLayoutState = "Drawn";
				db.States.ToList();
				var states = db.GetJobLayoutStates().ToList();
				// Only Layout states come back, ordered by Ordinal, so Drawn (1) comes before Cut
				// (2) and Sold is left out. Only the default state, Drawn, is marked.
				Assert.Equal(new[] { "Drawn", "Cut" }, states.Select(s => s.Name));
				Assert.Equal(new[] { true, false }, states.Select(s => s.NotIncludeDefaultState));
			}
		}

		[Fact]
		public void RemovesJobDataFoldersAndRows()
		{
			Job job = NewJob("J-4");
			using (var db = Context())
			{
				db.Jobs.InsertOnSubmit(job);
				db.SubmitChanges();
				JobItem[] items = db.JobItems.Where(i => i.JobUID == job.JobID).ToArray();
				foreach (JobItem item in items) Directory.CreateDirectory(db.GetJobItemDirectory(item));
				// The item's folder is removed at once, but its row is only queued; after
				// SubmitChanges one item is left.
				db.RemoveJobItemData(items[0]);
				Assert.False(Directory.Exists(db.GetJobItemDirectory(items[0])));
				Assert.True(Directory.Exists(db.GetJobItemDirectory(items[1])));
				db.SubmitChanges();
				Assert.Equal(1, db.JobItems.Count(i => i.JobUID == job.JobID));
				// Removing the job deletes its folder, and on submit its remaining items and their
				// job slabs are gone as well.
				db.RemoveJobData(job);
				Assert.False(Directory.Exists(db.GetJobDirectory(job)));
				db.SubmitChanges();
				Assert.Equal(0, db.JobItems.Count(i => i.JobUID == job.JobID));
				Assert.Equal(0, db.JobSlabs.Count(s => items.Select(i => i.JobItemID).Contains(s.JobItemUID)));
			}
		}

		[Fact]
		public void TestsTheServerTheOwnerAndTheConnection()
		{
			string error;
			bool empty;
			Assert.True(SlabsmithDBDataContext.TestForServer(server.ConnectionString(), out error));
			Assert.True(SlabsmithDBDataContext.TestForDBOwner(server.ConnectionString()));
			// The same connection under another login does not count as owner.
			Assert.False(SlabsmithDBDataContext.TestForDBOwner(server.ConnectionString().Replace("User ID=sa", "User ID=clerk")));
			Assert.True(SlabsmithDBDataContext.TestConnection(server.ConnectionString(), out error, out empty));
			// On success the error output holds "Success!".
			Assert.Equal("Success!", error);
			// A database that does not exist is reported by name, to be created.
			Assert.True(SlabsmithDBDataContext.TestConnection(server.ConnectionString("NoSuchDatabase"), out error, out empty));
			// The call still returns true, flags the database as empty and puts its name in the
			// error output.
			Assert.True(empty);
			Assert.Equal("NoSuchDatabase", error);
		}
	}
}
