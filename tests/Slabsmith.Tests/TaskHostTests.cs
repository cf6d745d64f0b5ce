/*
 * Integration tests that run the task-processing host against the SQL Server fixture and check
 * what it writes back to queued BackgroundTask rows. Each test seeds rows through a fresh LINQ to
 * SQL context, queues a task, starts the host, and polls the row with WaitFor until a condition
 * holds or a time limit passes. Two tests run the host as a separate mono process, from a
 * temporary copy of the test output folder whose config gains a "Shop" connection string. The
 * third test invokes the host's entry point on a thread in this process and wakes it through a
 * named event. All tests of the class share one fixture, so their rows sit in one database and are
 * kept apart by fresh Guids.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Backend.Tests;
using ServiceContracts;
using Xunit;

namespace Slabsmith.Tests
{
	/// <summary>A custom task that records the task it was given.</summary>
	public class RecordingTask : SlabsmithAPI.ICustomTask
	{
		/// <summary>
		/// The field is static so the test can read it after the host creates and runs its own
		/// instance. It holds the task of whichever instance ran last.
		/// </summary>
		public static SlabsmithAPI.TaskInfo Ran;
		public SlabsmithAPI.TaskInfo Task { get; set; }
		public bool Execute() { Ran = Task; return true; }
	}

	/// <summary>The task host runs queued tasks against the SQL Server stand-in.</summary>
	public class TaskHostTests : IClassFixture<SqlServerFixture>
	{
		private readonly SqlServerFixture server;
		public TaskHostTests(SqlServerFixture server) { this.server = server; }

		/// <summary>
		/// Each call returns a new context, so every read goes to the database instead of an
		/// earlier context's cached entities.
		/// </summary>
		private SlabsmithDBDataContext Context() { return new SlabsmithDBDataContext(server.ConnectionString()); }

		/// <summary>A layout on one slab of area 10 with one piece of area 4.</summary>
		private Guid NewLayout()
		{
			Guid layout = Guid.NewGuid();
			using (var db = Context())
			{
				// Slab area 10 and one contour of area 4, with no reserved outline, lead to
				// utilized 4, reserved 0 and waste 10 - 4 - 0 = 6.
				Slab slab = new Slab { SlabID = Guid.NewGuid(), Area = 10 };
				JobSlab jobSlab = new JobSlab { JobSlabID = Guid.NewGuid(), JobItemUID = layout, SlabUID = slab.SlabID };
				jobSlab.JobSlabContours.Add(new JobSlabContour { JobSlabContourID = Guid.NewGuid(), ContourID = "a", Area = 4 });
				db.Slabs.InsertOnSubmit(slab);
				// The Job is inserted together with the JobItem through its association. The
				// JobSlab refers to the item only through JobItemUID.
				db.JobItems.InsertOnSubmit(new JobItem { JobItemID = layout, Job = new Job { JobID = Guid.NewGuid(), ID = "T-1", CreationDate = DateTime.Today } });
				db.JobSlabs.InsertOnSubmit(jobSlab);
				db.SubmitChanges();
			}
			return layout;
		}

		private Guid Queue(string action, Guid objectID)
		{
			Guid id = Guid.NewGuid();
			using (var db = Context())
			{
				// ObjectType is set to JobItem for every queued task, including the custom task,
				// whose object id is random.
				db.BackgroundTasks.InsertOnSubmit(new BackgroundTask { BackgroundTaskID = id, Username = "test", ObjectID = objectID, ObjectType = "JobItem", Action = action });
				db.SubmitChanges();
			}
			return id;
		}

		private BackgroundTask WaitFor(Guid taskID, Func<BackgroundTask, bool> condition, TimeSpan limit)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (true)
			{
				using (var db = Context())
				{
					// Single throws if the row is absent, so the task must already be committed.
					BackgroundTask task = db.BackgroundTasks.Single(t => t.BackgroundTaskID == taskID);
					// The last row read is returned even when the limit passes without the
					// condition holding, so callers assert on that row. With a zero limit, the
					// method returns after a single read.
					if (condition(task) || clock.Elapsed > limit) return task;
				}
				Thread.Sleep(200);
			}
		}

		/// <summary>Starts the host as the README says, from a copy of its folder configured for the stand-in.</summary>
		private Process StartHost(string retrySettings = null)
		{
			string folder = Path.Combine(Path.GetTempPath(), "taskhost-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			// Copies every .dll, every file whose name starts with Slabsmith.exe (which includes
			// its .config) and RetrySettings.xml.
			foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("Slabsmith.exe") || f.EndsWith("RetrySettings.xml")))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			string config = Path.Combine(folder, "Slabsmith.exe.config");
			XDocument document = XDocument.Load(config);
			// This assumes the copied config already has a connectionStrings element.
			document.Root.Element("connectionStrings").Add(new XElement("add", new XAttribute("name", "Shop"), new XAttribute("connectionString", server.ConnectionString())));
			document.Save(config);
			// The file is written after the copy, so it replaces any RetrySettings.xml that came
			// from the build output.
			if (retrySettings != null) File.WriteAllText(Path.Combine(folder, "RetrySettings.xml"), retrySettings);
			// Running from the copy makes the host read the edited config and the retry rules in
			// that folder. The temporary folder is left behind.
			return Process.Start(new ProcessStartInfo("mono", "Slabsmith.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true });
		}

		[Fact]
		public void RunsAQueuedUpdateMetricsTask()
		{
			Guid layout = NewLayout();
			Guid taskID = Queue("UpdateMetrics", layout);
			using (Process host = StartHost())
			{
				// The host is killed as soon as the wait returns, and the asserts check the row
				// exactly as it was read.
				BackgroundTask task = WaitFor(taskID, t => t.Completed != null, TimeSpan.FromSeconds(60));
				host.Kill();
				Assert.NotNull(task.Completed);
				Assert.Equal(1, task.AttemptCount);
				Assert.Contains("attempt 1", task.Status);
				Assert.Contains("completed", task.Status);
			}
			using (var db = Context())
			{
				JobSlab jobSlab = db.JobSlabs.Single(s => s.JobItemUID == layout);
				// These are the figures of NewLayout: utilized 4, reserved 0, waste 10 - 4 - 0 =
				// 6.
				Assert.Equal(new double?[] { 4, 0, 6 }, new[] { jobSlab.Utilized, jobSlab.Reserved, jobSlab.Waste });
			}
		}

		[Fact]
		public void AnUnknownActionIsRetriedAsItsRuleSaysThenLeftFailed()
		{
			Guid taskID = Queue("Nonsense", Guid.NewGuid());
			// The rule gives two retries one second apart for the action Nonsense. One first
			// attempt plus two retries gives the expected AttemptCount of 3.
			string rules = "<ArrayOfRetrySetting><RetrySetting><Action>Nonsense</Action><RetryCount>2</RetryCount><RetryInterval>PT1S</RetryInterval></RetrySetting></ArrayOfRetrySetting>";
			using (Process host = StartHost(rules))
			{
				BackgroundTask task = WaitFor(taskID, t => t.Status != null && t.Status.Contains("no retry left"), TimeSpan.FromSeconds(60));
				// Waiting past two retry intervals after the final status shows that no further
				// attempt follows. The row is then reread once with a zero limit.
				Thread.Sleep(2500);
				task = WaitFor(taskID, t => true, TimeSpan.Zero);
				host.Kill();
				Assert.Null(task.Completed);
				Assert.Equal(3, task.AttemptCount);
				// Status holds one line per event, and exactly two of those lines contain ": retry
				// ".
				Assert.Equal(2, task.Status.Split('\n').Count(line => line.Contains(": retry ")));
				Assert.Contains("no action named 'Nonsense'", task.Status);
				Assert.Contains("failed after 3 attempt(s)", task.Status);
			}
		}

		[Fact]
		public void SettingTheNamedEventWakesTheHostAtOnce()
		{
			// On Mono named events do not cross processes, so the host runs in this process, on the
			// config file of this test domain.
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// All connection strings of this test domain's config are replaced with a single Shop
			// entry, which the in-process host will read.
			config.ConnectionStrings.ConnectionStrings.Clear();
			config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("Shop", server.ConnectionString()));
			config.Save();

			Guid first = Queue("UpdateMetrics", NewLayout());
			// The EntryPoint of the assembly that defines RetrySetting is invoked with an empty
			// argument array. It runs on a background thread so it does not keep the test process
			// alive.
			new Thread(() => typeof(SlabsmithBackgroundTasks.RetrySetting).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] })) { IsBackground = true }.Start();
			Assert.NotNull(WaitFor(first, t => t.Completed != null, TimeSpan.FromSeconds(30)).Completed);

			// The worker now waits its poll interval (a minute); the event cuts that short. The task
			// woken for is a custom one: its Action names a type of this assembly.
			Guid objectID = Guid.NewGuid();
			// The Action is the full type name of RecordingTask. Completion shows that the host
			// resolved the type, gave it the task and ran it.
			Guid second = Queue(typeof(RecordingTask).FullName, objectID);
			// The pause lets the row be committed and the worker go back to waiting before the
			// event is set.
			Thread.Sleep(1000);
			Stopwatch clock = Stopwatch.StartNew();
			// OpenExisting throws if no event of this name exists yet.
			EventWaitHandle.OpenExisting("InitHelper.548").Set();
			Assert.NotNull(WaitFor(second, t => t.Completed != null, TimeSpan.FromSeconds(15)).Completed);
			// Fifteen seconds is well under the one-minute poll interval, so finishing within it
			// shows the event woke the worker.
			Assert.True(clock.Elapsed < TimeSpan.FromSeconds(15));
			Assert.Equal(objectID, RecordingTask.Ran.ObjectID);
			Assert.Equal(second, RecordingTask.Ran.BackgroundTaskID);
		}
	}
}
