/*
 * Checks how connection parameters are named and compared, and the connection strings built for
 * setup. It also checks how a context derives its data, label, G-code and job folders from the
 * AttachDbFilename path.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using ServiceContracts;
using Xunit;

namespace ServiceContracts.Tests
{
	public class ContextTests
	{
		private static SlabsmithDBDataContext.ConnectionParameters Parameters(string connection)
		{
			return new SlabsmithDBDataContext.ConnectionParameters(new SqlConnection(connection));
		}

		[Fact]
		public void ConnectionParametersNameCloneAndCompare()
		{
			string bits = Environment.Is64BitProcess ? "64Bit" : "32Bit";
			var sqlLogin = Parameters("Data Source=db1;Initial Catalog=Stock;User ID=ann;Password=pw");
			var integrated = Parameters("Data Source=db1;Initial Catalog=Stock;Integrated Security=true");
			// The name is user@server, then the catalog, then the process bitness; with integrated
			// security the user part is dropped.
			Assert.Equal("ann@db1, Stock, " + bits, sqlLogin.Name);
			Assert.Equal("db1, Stock, " + bits, integrated.ToString());

			var clone = new SlabsmithDBDataContext.ConnectionParameters(sqlLogin);
			var named = new SlabsmithDBDataContext.ConnectionParameters(sqlLogin, "Shop");
			Assert.Equal(sqlLogin.Name, clone.Name);
			Assert.Equal("Shop", named.Name);
			Assert.Equal(sqlLogin, clone);
			Assert.Equal(sqlLogin.GetHashCode(), clone.GetHashCode());
			Assert.NotEqual(sqlLogin, integrated);
			// The name takes part in equality, so a copy with a different name is not equal.
			Assert.NotEqual(sqlLogin, named);

			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var attached = Parameters("Data Source=db1;AttachDbFilename=" + Path.Combine(folder, "s.mdf") + ";Integrated Security=true");
			// With AttachDbFilename the data directory is the file's folder; without it, the
			// directory is somewhere else.
			Assert.Equal(folder, attached.CreateFileHelper().GetDataDirectory());
			Assert.NotEqual(folder, sqlLogin.CreateFileHelper().GetDataDirectory());
		}

		[Fact]
		public void SetupParametersStripThePortAndPointAtMaster()
		{
			var setup = new SlabsmithDBDataContext.DBSetupAndUpgradeParameters(
				"Data Source=srv,1433;Initial Catalog=Stock;AttachDbFilename=c.mdf;User ID=u", null, null, "data");
			// ConnectionString drops the port from Data Source. ConnectionStringNoCatalog keeps
			// the port, sets Initial Catalog to 'master' and leaves out AttachDbFilename.
			Assert.Equal("Data Source=srv;Initial Catalog=Stock;AttachDbFilename=c.mdf;User ID=u", setup.ConnectionString);
			Assert.Equal("Data Source=srv,1433;Initial Catalog='master';User ID=u", setup.ConnectionStringNoCatalog);
			// The database name is taken from Initial Catalog.
			Assert.Equal("Stock", setup.ConnectionDatabase);
		}

		[Fact]
		public void EveryRequiredProcedureIsMappedOnce()
		{
			Assert.True(SlabsmithDBDataContext.ValidateSpecialDatabasePermissions(null));
		}

		[Fact]
		public void DirectoriesAndLabelFilesComeFromTheDataFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			var db = new SlabsmithDBDataContext("Data Source=127.0.0.1;AttachDbFilename=" + Path.Combine(folder, "s.mdf") + ";Integrated Security=true");
			Assert.Equal(Path.Combine(folder, "Labels"), db.GetLabelDirectory());
			Assert.Equal(Path.Combine(folder, "GCode"), db.GetGCodeDirectory());

			JobItem item = new JobItem { JobItemID = Guid.NewGuid(), Job = new Job { JobID = Guid.NewGuid() } };
			// A job item's folder is its job's folder plus the item ID.
			Assert.Equal(Path.Combine(db.GetJobDirectory(item.Job), item.JobItemID.ToString()), db.GetJobItemDirectory(item));

			// Only the parent folder was created here, so the Labels folder must already exist by
			// the time these files are written.
			foreach (string name in new[] { "a.lbx", "b.LFL", "c.txt", "d.lbx.bak" })
				File.WriteAllText(Path.Combine(db.GetLabelDirectory(), name), "");
			// Extensions match without regard to case: .lbx and .LFL are listed, while .txt and
			// .lbx.bak are not.
			Assert.Equal(new[] { "a.lbx", "b.LFL" }, db.GetLabelFileNames().Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
		}
	}
}
