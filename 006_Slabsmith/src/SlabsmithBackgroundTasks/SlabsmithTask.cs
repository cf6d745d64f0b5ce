using SlabsmithAPI;
using ServiceContracts;
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data.SqlTypes;
using System.Xml;
using SlabLib;
using System.Runtime.CompilerServices;
namespace SlabsmithBackgroundTasks
{
    /// <summary>
    /// Holds one queued BackgroundTask with its connection, data context and retry state.
    /// </summary>
    public class SlabsmithTask
    {
        private DatabaseUtilities api;
        private BackgroundTask task;
        private SlabsmithDBDataContext database;
        private string connectionName;
        private DateTime scheduled;
        private int retryCount;
        private TimeSpan retryInterval;
        private bool customTask;
        /// <summary>
        /// Retry count for this task; as shown the getter always returns 0 and the setter stores
        /// nothing.
        /// </summary>
        public int RetryCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// As shown the getter always returns TimeSpan.Zero and the setter stores nothing.
        /// </summary>
        public TimeSpan RetryInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(TimeSpan);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// As shown the getter always returns DateTime.MinValue and the setter stores nothing.
        /// </summary>
        public DateTime Scheduled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(DateTime);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// As shown this always returns null, so callers must not dereference it.
        /// </summary>
        public BackgroundTask Task
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlabsmithTask(string connectionName, DatabaseUtilities api, SlabsmithDBDataContext database, BackgroundTask task)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetCompleted(bool value)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatMessage(string message)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Guid GetTaskId()
        {
            return default(Guid);
        }
        /// <summary>
        /// SqlXml, XmlNode and XElement are converted here so task payloads can pass between the
        /// database and LINQ to XML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlXml ToSqlXml(XElement element)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlNode ToXmlNode(XElement element)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private XElement FromSqlXml(SqlXml xml)
        {
            return null;
        }
        /// <summary>
        /// Returns true on success; as shown it always returns true for any id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PerformTask(Guid taskID)
        {
            return true;
        }
        public bool CustomTask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// As shown this always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IncrementAttemptCount()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;
        }
    }
}
