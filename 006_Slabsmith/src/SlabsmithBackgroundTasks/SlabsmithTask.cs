/*
 * Wraps one BackgroundTask row with the connection name, DatabaseUtilities and data context of the
 * worker that found it, plus the retry values of its Action's rule. Execute counts and logs the
 * attempt, then runs the task. That is a new instance of the ICustomTask type named by the Action
 * if one exists, otherwise the built-in action in PerformTask. On success Execute stamps the row
 * Completed. Each change goes to the row and is stored with StandardizedSubmitChanges on the
 * shared context. The worker then reads RetryCount, RetryInterval and Scheduled to decide a retry.
 */
using SlabsmithAPI;
using ServiceContracts;
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data.SqlTypes;
using System.Xml;
using System.Linq;
using SlabLib;
using System.Runtime.CompilerServices;
namespace SlabsmithBackgroundTasks
{
    public class SlabsmithTask
    {
        private DatabaseUtilities api;
        /// <summary>
        /// The tracked row; edits to it are stored by the next StandardizedSubmitChanges on the
        /// shared context.
        /// </summary>
        private BackgroundTask task;
        private SlabsmithDBDataContext database;
        private string connectionName;
        private DateTime scheduled;
        private int retryCount;
        private TimeSpan retryInterval;
        /// <summary>
        /// Decided once in the constructor; Execute resolves the type again to create it.
        /// </summary>
        private bool customTask;
        /// <summary>
        /// How often this task may be retried after its first attempt (its Action's rule).
        /// </summary>
        public int RetryCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retryCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retryCount = value;
            }
        }
        /// <summary>
        /// How long after a failed attempt the task is tried again.
        /// </summary>
        public TimeSpan RetryInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return retryInterval;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                retryInterval = value;
            }
        }
        /// <summary>
        /// When the task is due; setting it also sets the row's Scheduled.
        /// </summary>
        public DateTime Scheduled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return scheduled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                scheduled = value;
                // Writing the row as well lets ScheduleRetry store the new due time with its
                // submit.
                task.Scheduled = value;
            }
        }
        /// <summary>
        /// The row of Actions.BackgroundTasks this task runs.
        /// </summary>
        public BackgroundTask Task
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return task;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Used as the prefix of every status line and of the worker's log messages.
            return task.Action + " " + task.ObjectType + " " + task.ObjectID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlabsmithTask(string connectionName, DatabaseUtilities api, SlabsmithDBDataContext database, BackgroundTask task)
        {
            this.connectionName = connectionName;
            this.api = api;
            this.database = database;
            this.task = task;
            // A row with no Scheduled gives DateTime.MinValue here, while the row itself stays
            // null.
            scheduled = task.Scheduled.GetValueOrDefault();
            CustomTask = FindCustomTask(task.Action) != null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetCompleted(bool value)
        {
            // Passing false clears Completed. The result is what the submit returns, and Execute
            // passes it on, so a failed store after success counts as a failed attempt.
            task.Completed = value ? DateTime.Now : (DateTime?)null;
            return database.StandardizedSubmitChanges();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatMessage(string message)
        {
            return this + ": " + message;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Guid GetTaskId()
        {
            return task.BackgroundTaskID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlXml ToSqlXml(XElement element)
        {
            return element == null ? null : new SqlXml(element.CreateReader());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlNode ToXmlNode(XElement element)
        {
            if (element == null)
                return null;
            XmlDocument document = new XmlDocument();
            // Loads a copy of the element into a new document and returns its root.
            document.Load(element.CreateReader());
            return document.DocumentElement;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private XElement FromSqlXml(SqlXml xml)
        {
            // Both a null reference and a SQL NULL value give null.
            return xml == null || xml.IsNull ? null : XElement.Parse(xml.Value);
        }
        /// <summary>
        /// Runs the built-in action the task names on its object; true on success. An action
        /// with no built-in meaning throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PerformTask(Guid taskID)
        {
            switch (task.Action)
            {
                // The only built-in action; any other name that is not a custom task lands in
                // default.
                case "UpdateMetrics":
                    return api.UpdateMetrics(connectionName, task.ObjectID);
                default:
                    // Execute catches this and writes the message to the row's Status.
                    throw new NotSupportedException("task " + taskID + ": no action named '" + task.Action + "'");
            }
        }
        public bool CustomTask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return customTask;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                customTask = value;
            }
        }
        /// <summary>
        /// A type of that full (or assembly-qualified) name that implements ICustomTask; null if
        /// there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type FindCustomTask(string action)
        {
            // Type.GetType resolves assembly-qualified names. A plain full name not found there is
            // looked for in each loaded assembly, and the first hit wins.
            Type type = Type.GetType(action, false) ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(action, false)).FirstOrDefault(found => found != null);
            // Abstract types and interfaces, ICustomTask itself included, are rejected, since
            // Activator could not create them.
            return type != null && !type.IsAbstract && typeof(ICustomTask).IsAssignableFrom(type) ? type : null;
        }
        /// <summary>
        /// Counts the attempt in the row; true when it was stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IncrementAttemptCount()
        {
            // Counted before the work runs, so an attempt that throws still uses up a retry.
            task.AttemptCount++;
            return database.StandardizedSubmitChanges();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            // Every attempt is counted and logged in Status; a failure is logged, never thrown.
            try
            {
                IncrementAttemptCount();
                // The count is already raised, so the first attempt logs as attempt 1.
                task.AppendStatus(FormatMessage("attempt " + task.AttemptCount));
                bool done;
                if (CustomTask)
                {
                    // A new instance is created for every attempt; it sees the row only through
                    // the TaskInfo copy below.
                    ICustomTask custom = (ICustomTask)Activator.CreateInstance(FindCustomTask(task.Action));
                    custom.Task = new TaskInfo
                    {
                        ConnectionName = connectionName,
                        BackgroundTaskID = task.BackgroundTaskID,
                        Action = task.Action,
                        ObjectID = task.ObjectID,
                        ObjectType = task.ObjectType,
                        Parameters = task.Parameters,
                        TaskData = task.TaskData
                    };
                    done = custom.Execute();
                }
                else
                {
                    done = PerformTask(GetTaskId());
                }
                if (done)
                {
                    task.AppendStatus(FormatMessage("completed"));
                    return SetCompleted(true);
                }
                task.AppendStatus(FormatMessage("failed"));
            }
            catch (Exception ex)
            {
                // Only the message goes to Status; the caller gets false, as for a plain failure.
                task.AppendStatus(FormatMessage(ex.Message));
            }
            return false;
        }
    }
}
