/*
 * Runs the queued background tasks of one configured database connection on a background thread of
 * its own. The constructor opens the data context, registers the connection with DatabaseUtilities
 * and notes where the retry rules live. Start then launches RunLoop, which holds a per-name mutex
 * and repeats ProcessTasks: GetNextTask picks the oldest due row, SlabsmithTask.Execute runs it,
 * and ScheduleRetry handles a failure. Between passes the loop sleeps until the poll interval
 * ends, the next retry is due, the wake signal is set or cancellation comes. Shutdown cancels and
 * joins the thread, Dispose calls it before closing resources, and Complete marks a worker that
 * has stopped or never started.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SlabsmithAPI;
using System.Threading;
using System.Xml.Serialization;
using ServiceContracts;
namespace Slabsmith.Workers
{
    internal class BackgroundTaskWorker : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public EventWaitHandle GetWakeSignal()
        {
            // TaskHost sets this handle after re-reading its config, so a sleeping loop runs a
            // pass at once instead of waiting out its delay.
            return wakeSignal;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetWakeSignal(EventWaitHandle value)
        {
            wakeSignal = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetIsRunning()
        {
            // True from the start of RunLoop until its finally block, including a run that ends at
            // once because another worker holds the mutex.
            return running;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetIsRunning(bool value)
        {
            running = value;
        }
        /// <summary>
        /// Stops the worker and releases its resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // ReleaseResources ignores every call after the first, so Dispose may follow Shutdown
            // or be called again, as TaskHost does.
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetDisposed()
        {
            return disposed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReleaseResources(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                // Shutdown joins the loop, which releases the mutex on its own thread.
                Shutdown();
                // These are closed only after Shutdown has joined the loop thread, so no running
                // task still uses them.
                database?.Dispose();
                api?.Dispose();
                wakeSignal?.Close();
                cancellation?.Dispose();
                instanceMutex?.Close();
            }
            disposed = true;
        }
        private string connectionName;
        private SlabsmithDBDataContext database;
        private string eventSourceName;
        private EventWaitHandle wakeSignal;
        private bool disposed;
        /// <summary>
        /// Fixed at one minute by the constructor; it is the longest the loop sleeps between passes
        /// that end without an error.
        /// </summary>
        private readonly TimeSpan pollInterval;
        /// <summary>
        /// Null until first needed; GetRetrySettings fills it from retrySettingsPath.
        /// </summary>
        private List<SlabsmithBackgroundTasks.RetrySetting> retrySettings;
        private DateTime lastRun;
        private CancellationTokenSource cancellation;
        private bool running;
        private string connection;
        private bool complete;
        private Thread thread;
        private string retrySettingsPath;
        /// <summary>
        /// One and ten seconds, set by the static constructor. The first is the shortest wait
        /// between passes, the second the wait after a pass throws.
        /// </summary>
        private static readonly TimeSpan ShortDelay;
        private static readonly TimeSpan LongDelay;
        public string Connection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // TaskHost matches this against the configured connection strings to decide which
                // connections already have a worker.
                return connection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                connection = value;
            }
        }
        private DatabaseUtilities api;
        private Mutex instanceMutex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackgroundTaskWorker(string connection, string name)
        {
            Connection = connection;
            eventSourceName = name;
            pollInterval = TimeSpan.FromMinutes(1);
            // Manual reset: once set it stays set until RunLoop resets it after its wait, so a Set
            // made during a pass still cuts the next wait short.
            wakeSignal = new EventWaitHandle(false, EventResetMode.ManualReset);
            // A backslash in a mutex name would name a kernel namespace (Global\, Local\).
            instanceMutex = new Mutex(false, "Slabsmith.BackgroundTaskWorker." + name.Replace('\\', '_'));
            try
            {
                // Only opening the context and registering the connection can fail here. The retry
                // file is not read until the first pass, so a bad file surfaces in RunLoop
                // instead.
                InitializeDatabase();
                LoadRetrySettings(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetrySettings.xml"));
            }
            catch (Exception ex)
            {
                LogEvent("Cannot start: " + ex.Message, EventLogEntryType.Error);
                // A worker that cannot start is Complete at once: Start then does nothing, and
                // TaskHost drops it on its next refresh.
                Complete = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackgroundTaskWorker(string Connection)
            : this(Connection, new SlabsmithDBDataContext.ConnectionParameters(new System.Data.SqlClient.SqlConnection(Connection)).Name)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteConsole(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("G") + " " + message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogEvent(string message, EventLogEntryType entryType = EventLogEntryType.Information)
        {
            // The event log is written when a source of the worker's name is registered there;
            // otherwise, as on Mono, the line goes to the console.
            try
            {
                if (EventLog.SourceExists(eventSourceName))
                {
                    EventLog.WriteEntry(eventSourceName, message, entryType);
                    return;
                }
            }
            catch (Exception)
            {
            }
            WriteConsole(eventSourceName + " " + entryType + ": " + message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDatabase()
        {
            Connect(new SlabsmithDBDataContext.ConnectionParameters(new System.Data.SqlClient.SqlConnection(Connection)));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Connect(SlabsmithDBDataContext.ConnectionParameters parameters)
        {
            // The parameters only carry the connection; both the context and the registration are
            // given its connection string.
            string connectionString = parameters.Connection.ConnectionString;
            database = new SlabsmithDBDataContext(connectionString) { SuppressInterface = true };
            api = new DatabaseUtilities();
            // The returned name, not the configured name, is what tasks run against and what the
            // start message reports.
            connectionName = api.RegisterConnection(connectionString);
        }
        /// <summary>
        /// Takes the retry rules from the file at path; they are read on first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadRetrySettings(string path)
        {
            retrySettingsPath = path;
            // Clearing the cache makes the next GetRetrySettings read from the new path.
            retrySettings = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveRetrySettings(List<SlabsmithBackgroundTasks.RetrySetting> settings)
        {
            // File.Create replaces any existing file at the path.
            using (var stream = System.IO.File.Create(retrySettingsPath))
                new XmlSerializer(typeof(List<SlabsmithBackgroundTasks.RetrySetting>)).Serialize(stream, settings);
        }
        /// <summary>
        /// Reads the rules; with no file an empty list (no retries) is written there and returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<SlabsmithBackgroundTasks.RetrySetting> ReadRetrySettings()
        {
            if (!System.IO.File.Exists(retrySettingsPath))
            {
                var defaults = new List<SlabsmithBackgroundTasks.RetrySetting>();
                // Later passes and later starts then find a file and read the empty list from it.
                SaveRetrySettings(defaults);
                return defaults;
            }
            using (var stream = System.IO.File.OpenRead(retrySettingsPath))
                return (List<SlabsmithBackgroundTasks.RetrySetting>)new XmlSerializer(typeof(List<SlabsmithBackgroundTasks.RetrySetting>)).Deserialize(stream);
        }
        /// <summary>
        /// The retry rules, read on first use; never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private List<SlabsmithBackgroundTasks.RetrySetting> GetRetrySettings()
        {
            // Edits to the file after this first read are not seen while the worker runs.
            return retrySettings ?? (retrySettings = ReadRetrySettings());
        }
        /// <summary>
        /// Schedules the given task to run again after its RetryInterval while its RetryCount
        /// allows, or records that it has failed for good.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleRetry(SlabsmithBackgroundTasks.SlabsmithTask task)
        {
            // The first attempt is not a retry: a task may be attempted RetryCount + 1 times.
            int retriesDone = task.Task.AttemptCount - 1;
            // Example with RetryCount 2: after attempt 1 fails, retriesDone is 0, so this is retry
            // 1 of 2. After attempt 3 fails, retriesDone is 2 and the task is given up.
            // GetNextTask agrees, since it skips rows whose AttemptCount exceeds 2.
            if (retriesDone < task.RetryCount)
            {
                // With a zero RetryInterval the row is due again at once, and the same
                // ProcessTasks pass picks it up.
                task.Scheduled = DateTime.Now + task.RetryInterval;
                task.Task.AppendStatus(string.Format("{0}: retry {1} of {2} at {3:G}", task, retriesDone + 1, task.RetryCount, task.Scheduled));
            }
            else
            {
                // A row given up keeps Completed null and its old Scheduled; GetNextTask skips it
                // by attempt count, and CancelPending still counts it.
                task.Task.AppendStatus(string.Format("{0}: failed after {1} attempt(s); no retry left", task, task.Task.AttemptCount));
                LogEvent(task + " failed for good", EventLogEntryType.Warning);
            }
            // Stores the new Scheduled and the status line; Execute has already stored the attempt
            // count.
            database.StandardizedSubmitChanges();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // A second Start does nothing, and so does a Start on a worker that has stopped or
            // failed to start. A stopped worker is never restarted, since Complete stays true.
            if (Complete || thread != null)
                return;
            cancellation = new CancellationTokenSource();
            // A background thread, so one still running does not keep the process alive.
            thread = new Thread(RunLoop) { IsBackground = true, Name = "BackgroundTaskWorker " + eventSourceName };
            thread.Start();
        }
        /// <summary>
        /// The oldest task that is not completed, is due (not scheduled, or scheduled for now or
        /// earlier) and has attempts left under its Action's retry rule; null when none is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private SlabsmithBackgroundTasks.SlabsmithTask GetNextTask()
        {
            DateTime now = DateTime.Now;
            // ToList fetches the due rows once, oldest Timestamp first; the retry rule check then
            // runs over them in memory.
            var due = database.BackgroundTasks
                .Where(t => t.Completed == null && (t.Scheduled == null || t.Scheduled <= now))
                .OrderBy(t => t.Timestamp).ToList();
            foreach (BackgroundTask row in due)
            {
                // The first rule with the row's Action applies. With no rule, RetryCount is 0 and
                // the row gets one attempt: AttemptCount 0 passes, 1 does not.
                SlabsmithBackgroundTasks.RetrySetting rule = GetRetrySettings().FirstOrDefault(r => r.Action == row.Action);
                int retryCount = rule == null ? 0 : rule.RetryCount;
                // An exhausted row is skipped rather than ending the search, so it cannot block
                // newer due rows.
                if (row.AttemptCount > retryCount)
                    continue;
                // The task shares this worker's context and api, so its changes are submitted
                // through the same context.
                return new SlabsmithBackgroundTasks.SlabsmithTask(connectionName, api, database, row)
                {
                    RetryCount = retryCount,
                    RetryInterval = rule == null ? TimeSpan.Zero : rule.RetryInterval
                };
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
            // There is nothing to stop when Start never ran or when Shutdown has already joined
            // the thread.
            if (thread == null)
                return;
            cancellation.Cancel();
            // Setting the wake signal ends a wait in progress at once. A task already running is
            // finished first, since ProcessTasks checks cancellation only between tasks.
            wakeSignal.Set();
            // After Join the loop's finally block has run, so Complete is true and the mutex has
            // been released.
            thread.Join();
            thread = null;
        }
        /// <summary>
        /// True once the loop has ended, or when the worker could not start.
        /// </summary>
        public bool Complete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return complete;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                complete = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTasks()
        {
            SlabsmithBackgroundTasks.SlabsmithTask task;
            // Drains every due task, including retries that fall due during the pass, before the
            // loop sleeps.
            while (!cancellation.IsCancellationRequested && (task = GetNextTask()) != null)
            {
                // Execute returns false both on failure and on a thrown exception, so both go to
                // ScheduleRetry.
                if (!task.Execute())
                    ScheduleRetry(task);
            }
            lastRun = DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelPending()
        {
            // Tasks not yet started stay queued in the database for the next start.
            int left = database.BackgroundTasks.Count(t => t.Completed == null);
            if (left > 0)
                LogEvent(left + " task(s) left queued at shutdown");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunLoop()
        {
            SetIsRunning(true);
            bool owner = false;
            try
            {
                // WaitOne(0) tries once without blocking. The mutex name comes from the worker
                // name, so a second worker with the same name, in any process, gives up here.
                owner = instanceMutex.WaitOne(0);
                if (!owner)
                {
                    LogEvent("Another worker already serves " + eventSourceName, EventLogEntryType.Warning);
                    // Returning still runs the finally block, which marks the worker Complete
                    // without releasing a mutex it does not hold.
                    return;
                }
                LogEvent("Started on " + connectionName);
                while (!cancellation.IsCancellationRequested)
                {
                    // Wait for the poll interval, or until the next retry is due, but at least the
                    // short delay; after an error wait the long delay.
                    TimeSpan wait = pollInterval;
                    try
                    {
                        ProcessTasks();
                        DateTime now = DateTime.Now;
                        // FirstOrDefault over the nullable Scheduled gives null when no future
                        // retry exists.
                        DateTime? next = database.BackgroundTasks.Where(t => t.Completed == null && t.Scheduled > now)
                            .OrderBy(t => t.Scheduled).Select(t => t.Scheduled).FirstOrDefault();
                        // Example: with the one-minute poll and a retry due in 20 s, the wait
                        // becomes 20 s. With one due in 0.3 s, the next check raises it to one
                        // second.
                        if (next.HasValue && next.Value - now < wait)
                            wait = next.Value - now;
                        if (wait < ShortDelay)
                            wait = ShortDelay;
                    }
                    catch (Exception ex)
                    {
                        LogEvent(ex.ToString(), EventLogEntryType.Error);
                        // A pass that throws waits ten seconds, whatever retries are scheduled.
                        wait = LongDelay;
                    }
                    // Returns on a wake Set, on cancellation, or when the wait runs out.
                    WaitHandle.WaitAny(new[] { wakeSignal, cancellation.Token.WaitHandle }, wait);
                    // Without this reset the manual-reset signal would stay set, and every later
                    // wait would return at once.
                    ResetWakeSignal();
                }
            }
            finally
            {
                try
                {
                    // Only the worker that held the mutex counts what is left. An error here is
                    // logged, so the release and Complete below still happen.
                    if (owner)
                        CancelPending();
                }
                catch (Exception ex)
                {
                    LogEvent(ex.Message, EventLogEntryType.Error);
                }
                // The release runs on this loop thread, which acquired the mutex, and only when
                // WaitOne succeeded.
                if (owner)
                    instanceMutex.ReleaseMutex();
                SetIsRunning(false);
                // Set last, so a worker seen as Complete has already released the mutex.
                Complete = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetWakeSignal()
        {
            wakeSignal.Reset();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BackgroundTaskWorker()
        {
            ShortDelay = new TimeSpan(0, 0, 1);
            LongDelay = new TimeSpan(0, 0, 10);
        }
    }
}
