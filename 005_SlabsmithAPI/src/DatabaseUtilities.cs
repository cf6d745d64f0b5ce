using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarviZo;
using ServiceContracts;

// Namespaces the API file imports; none of their types is used there.
namespace FENDETO { }
namespace Fendeto { }
namespace FENDETOClasslib { }
namespace PerfectMatch { }

namespace SlabsmithAPI
{
	/// <summary>
	/// The task a custom task is run for: the row of Actions.BackgroundTasks and the connection
	/// it came from.
	/// </summary>
	public class TaskInfo
	{
		public string ConnectionName { get; set; }
		public Guid BackgroundTaskID { get; set; }
		public string Action { get; set; }
		public Guid ObjectID { get; set; }
		public string ObjectType { get; set; }
		public XElement Parameters { get; set; }
		public XElement TaskData { get; set; }
	}

	/// <summary>
	/// Database work for programs that hold a connection string: connections are registered once
	/// under a name (shared by every instance) and used by that name.
	/// </summary>
	public class DatabaseUtilities : IDisposable
	{
		private static readonly Dictionary<string, string> connections = new Dictionary<string, string>();

		/// <summary>
		/// Registers a SQL Server connection string and returns its connection name, the one
		/// ConnectionParameters builds ("user@server, catalog, 64Bit").
		/// </summary>
		public string RegisterConnection(string connectionInfo)
		{
			string name = new SlabsmithDBDataContext.ConnectionParameters(new SqlConnection(connectionInfo)).Name;
			lock (connections)
				connections[name] = connectionInfo;
			return name;
		}

		/// <summary>A new, closed connection for a registered name; the caller opens and disposes it.</summary>
		public static SqlConnection GetSqlConnection(string connectionName)
		{
			return new SqlConnection(ConnectionString(connectionName));
		}

		private static string ConnectionString(string connectionName)
		{
			lock (connections)
			{
				string connectionString;
				if (connectionName == null || !connections.TryGetValue(connectionName, out connectionString))
					throw new ArgumentException("No connection is registered under the name '" + connectionName + "'.", "connectionName");
				return connectionString;
			}
		}

		/// <summary>
		/// Recomputes the figures of each slab of the layout: Utilized, the area of the pieces
		/// placed on it (its JobSlabContours); Reserved, the area of the layout's contours on that
		/// slab (JobItemContours, whose Data is the outline as BasicPoints in their binary form);
		/// Waste, what is left of the slab's Area (null when the slab's area is not known).
		/// Returns false when the layout has no slabs.
		/// </summary>
		public bool UpdateMetrics(string connectionName, Guid jobItemID)
		{
			using (SlabsmithDBDataContext db = new SlabsmithDBDataContext(ConnectionString(connectionName)))
			{
				List<JobSlab> jobSlabs = db.JobSlabs.Where(js => js.JobItemUID == jobItemID).ToList();
				if (jobSlabs.Count == 0)
					return false;
				foreach (JobSlab jobSlab in jobSlabs)
				{
					double utilized = jobSlab.JobSlabContours.Sum(c => c.Area);
					double reserved = db.JobItemContours.Where(c => c.JobItemUID == jobItemID && c.SlabUID == jobSlab.SlabUID)
						.ToList().Sum(c => OutlineArea(c.Data));
					double? slabArea = db.Slabs.Where(s => s.SlabID == jobSlab.SlabUID).Select(s => s.Area).FirstOrDefault();
					jobSlab.Utilized = utilized;
					jobSlab.Reserved = reserved;
					jobSlab.Waste = slabArea - utilized - reserved;
				}
				db.SubmitChanges();
				return true;
			}
		}

		/// <summary>The area enclosed by the outline (shoelace formula in X and Y).</summary>
		private static double OutlineArea(System.Data.Linq.Binary data)
		{
			if (data == null) return 0.0;
			List<BasicPoint> outline = new List<BasicPoint>();
			using (BinaryReader reader = new BinaryReader(new MemoryStream(data.ToArray())))
				while (reader.BaseStream.Position < reader.BaseStream.Length)
					outline.Add(new BasicPoint(reader));
			double twice = 0.0;
			for (int i = 0; i < outline.Count; i++)
			{
				BasicPoint a = outline[i], b = outline[(i + 1) % outline.Count];
				twice += a.x * b.y - b.x * a.y;
			}
			return Math.Abs(twice) / 2.0;
		}

		public void Dispose()
		{
		}
	}
}
