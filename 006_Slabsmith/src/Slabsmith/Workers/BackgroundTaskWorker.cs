using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Diagnostics;
using SlabsmithAPI;
using System.Threading;
using System.Xml.Serialization;
using ServiceContracts;
namespace Slabsmith.Workers
{
    /// <summary>
    /// A worker for one database connection, woken through an EventWaitHandle and released through
    /// IDisposable.
    /// </summary>
    internal class BackgroundTaskWorker : IDisposable
    {
        /// <summary>
        /// Get/Set pairs marked SpecialName act as property accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public EventWaitHandle GetWakeSignal()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetWakeSignal(EventWaitHandle value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetIsRunning()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetIsRunning(bool value)
        {
        }
        /// <summary>
        /// Releases the worker's resources; as shown the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetDisposed()
        {
            return true;
        }
        /// <summary>
        /// Follows the dispose pattern: disposing is true when called from Dispose rather than from
        /// a finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReleaseResources(bool disposing)
        {
        }
        private string connectionName;
        private SlabsmithDBDataContext database;
        private string eventSourceName;
        private EventWaitHandle wakeSignal;
        private bool disposed;
        private readonly TimeSpan pollInterval;
        private List<SlabsmithBackgroundTasks.RetrySetting> retrySettings;
        private DateTime lastRun;
        private CancellationTokenSource cancellation;
        private bool running;
        /// <summary>
        /// Set in the static constructor to 1 and 10 seconds.
        /// </summary>
        private static readonly TimeSpan ShortDelay;
        private static readonly TimeSpan LongDelay;
        public string Connection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }
        private DatabaseUtilities api;
        /// <summary>
        /// Mutex meant to keep one worker per name.
        /// </summary>
        private Mutex instanceMutex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackgroundTaskWorker(string connection, string name)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackgroundTaskWorker(string Connection)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteConsole(string message)
        {
        }
        /// <summary>
        /// Entries default to Information when no type is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogEvent(string message, EventLogEntryType entryType = EventLogEntryType.Information)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDatabase()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Connect(SlabsmithDBDataContext.ConnectionParameters parameters)
        {
        }
        /// <summary>
        /// Loads retry rules from the file at path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadRetrySettings(string path)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveRetrySettings(List<SlabsmithBackgroundTasks.RetrySetting> settings)
        {
        }
        /// <summary>
        /// As shown this returns null instead of a list, so callers must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<SlabsmithBackgroundTasks.RetrySetting> ReadRetrySettings()
        {
            return null;
        }
        /// <summary>
        /// As shown this returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private List<SlabsmithBackgroundTasks.RetrySetting> GetRetrySettings()
        {
            return null;
        }
        /// <summary>
        /// Schedules the given task to run again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleRetry(SlabsmithBackgroundTasks.SlabsmithTask task)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
        }
        /// <summary>
        /// As shown this always returns null, meaning no task is queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private SlabsmithBackgroundTasks.SlabsmithTask GetNextTask()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        /// <summary>
        /// As shown the getter always returns true and the private setter stores nothing.
        /// </summary>
        public bool Complete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTasks()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelPending()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunLoop()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetWakeSignal()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BackgroundTaskWorker()
        {
            // 1 second and 10 seconds.
            ShortDelay = new TimeSpan(0, 0, 1);
            LongDelay = new TimeSpan(0, 0, 10);
        }
    }
}
