using NWDSystem;
using SlabLib;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using QMLrA1n50lnWDq8ZGK;
using Slabsmith.Workers;
namespace Slabsmith.Runner
{
    static class TaskHost
    {
        private static List<BackgroundTaskWorker> workers = new List<BackgroundTaskWorker>();
        /// <summary>
        /// Reads the connection strings of the host's config file again, drops the workers that
        /// are Complete and starts one for each connection that has none.
        /// </summary>
        static void RefreshWorkers()
        {
            // Opened anew each time, so edits made while the host runs are seen; the shipped file
            // clears the entries inherited from machine.config.
            var configured = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                .ConnectionStrings.ConnectionStrings.Cast<ConnectionStringSettings>().ToList();
            foreach (BackgroundTaskWorker done in workers.Where(worker => worker.Complete).ToList())
            {
                done.Dispose();
                workers.Remove(done);
            }
            foreach (ConnectionStringSettings settings in configured)
            {
                if (workers.Any(worker => worker.Connection == settings.ConnectionString))
                    continue;
                var started = new BackgroundTaskWorker(settings.ConnectionString, settings.Name);
                workers.Add(started);
                started.Start();
            }
        }
        [STAThread()]
        static void Main(string[] args)
        {
            bool createdNew = false;
            // FullControl for the World SID lets a process under any account open and set the same
            // named event.
            var security = new EventWaitHandleSecurity();
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            security.AddAccessRule(new EventWaitHandleAccessRule(everyone, EventWaitHandleRights.FullControl,
                AccessControlType.Allow));
            // The manual-reset event does two jobs: single-instance guard and wake-up signal from
            // other processes.
            var wh = new EventWaitHandle(false, EventResetMode.ManualReset, InitHelper.GetString(548), out createdNew, security);
            // Another instance already owns the name, so this process exits without touching any
            // workers.
            if (!createdNew)
            {
                return;
            }
            ErrorHelper.DisableUIInteraction = true;
            // Reading the setting forces it to load before any worker starts; the value itself is
            // discarded.
            var _ = PublicSettings.CurrentPickTolerance;
            Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
            RefreshWorkers();
            // Runs until every worker is Complete (stopped, or unable to start); with no worker the
            // host exits at once.
            while (workers.Count(worker => worker.Complete) != workers.Count)
            {
                // The one-second timeout bounds how long a pass waits for a signal before the
                // condition is checked again.
                if (wh.WaitOne(1000))
                {
                    // Manual-reset events stay set until reset, so resetting here keeps one signal
                    // from waking every later wait.
                    wh.Reset();
                    RefreshWorkers();
                    workers.ForEach(worker =>
                    {
                        worker.GetWakeSignal().Set();
                    });
                }
            }
            // Workers are released before the list is cleared and the event closed, so the name
            // stays held until the end.
            workers.ForEach(worker =>
            {
                worker.Shutdown();
                worker.Dispose();
            });
            workers.Clear();
            wh.Close();
        }
    }
}
