/*
 * Maps one row of Actions.BackgroundTasks for LINQ to SQL: a queued action (Action, Parameters,
 * TaskData) that refers to some object by ObjectID and ObjectType, plus fields for scheduling,
 * attempts, acknowledgement and completion. Every column setter raises PropertyChanging, stores
 * the value and raises PropertyChanged, and it does this only on a real change. Status is a text
 * log built by the Prepend and Append helpers, which add one line stamped with a time. They write
 * through the Status property, so log entries reach change tracking like any other edit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace ServiceContracts {
    [Table(Name="Actions.BackgroundTasks")]
    [DebuggerDisplay("Status={_Status}, Action={_Action}, Completed={_Completed} ")]
    public partial class BackgroundTask : 
                INotifyPropertyChanging, 
                INotifyPropertyChanged {

        
        /// <summary>
        /// One shared args object with an empty property name serves all PropertyChanging events.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _BackgroundTaskID;
        
        /// <summary>
        /// The database fills this value in; see the Timestamp property.
        /// </summary>
        private System.DateTime _Timestamp;
        
        private string _Username;
        
        /// <summary>
        /// Null means the task carries no scheduled time.
        /// </summary>
        private System.Nullable<System.DateTime> _Scheduled;
        
        private System.Guid _ObjectID;
        
        private string _ObjectType;
        
        private bool _Acknowledged;
        
        private string _Action;
        
        /// <summary>
        /// Parameters and TaskData hold XML element trees, mapped to xml columns.
        /// </summary>
        private XElement _Parameters;

        private XElement _TaskData;

        /// <summary>
        /// A short counter, so its range follows the smallint column, from -32768 to 32767.
        /// </summary>
        private short _AttemptCount;
        
        /// <summary>
        /// Multi-line log with one "time: text" entry per line, maintained by the status helpers
        /// below.
        /// </summary>
        private string _Status;
        
        private System.Nullable<System.DateTime> _Completed;

        partial void OnCreated();

        #region "Log Statuses to the '_Status' property"
        /// <summary>
        /// Stamps the entry with DateTime.Now, the local clock, and puts it at the top of the log.
        /// </summary>
        public void PrependStatus(string status) {
            this.PrependStatus(status, DateTime.Now);
        }
        
        /// <summary>
        /// Builds the entry from the timestamp in the current culture's general ("G") date and time
        /// pattern, followed by ": " and the text; a null status gives an entry that ends after the
        /// colon.
        /// </summary>
        public void PrependStatus(string status, DateTime timestamp) {
            var line = ($"{timestamp:G}: {status}");
            // A null or empty log gets the bare entry, so the log never starts with a blank line.
            // If the log is "T1: queued" and "T2: started" is prepended, it becomes "T2: started",
            // a newline, then "T1: queued", with the newest entry first.
            this.Status = (string.IsNullOrEmpty(this._Status) ? line : (line + Environment.NewLine + this._Status));
        }

        /// <summary>
        /// Local-time shortcut for the overload below; the new entry goes at the end of the log.
        /// </summary>
        public void AppendStatus(string status) {
            this.AppendStatus(status, DateTime.Now);
        }
        
        /// <summary>
        /// Formats the entry the same way as PrependStatus, so both helpers produce matching lines
        /// in one log.
        /// </summary>
        public void AppendStatus(string status, DateTime timestamp) {
            var line = ($"{timestamp:G}: {status}");
            // The order is reversed here: "T1: queued" plus an appended "T2: started" gives "T1:
            // queued", a newline, then "T2: started", so the newest entry comes last.
            // Environment.NewLine depends on the platform the code runs on.
            this.Status = (string.IsNullOrEmpty(this._Status) ? line : (this._Status + Environment.NewLine + line));
        }
        #endregion
		
        public BackgroundTask() {
            // The call vanishes if no part of the class implements OnCreated.
            OnCreated();
        }
        
        /// <summary>
        /// Primary key; LINQ to SQL identifies and tracks the task by this value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundTaskID", DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid BackgroundTaskID {
                get {
                    return this._BackgroundTaskID;
                }
                set {
                    if ((this._BackgroundTaskID != value)) {
                        this.SendPropertyChanging();
                        this._BackgroundTaskID = value;
                        this.SendPropertyChanged("BackgroundTaskID");
                    }
                }
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.Always means the database supplies this value, and LINQ to
        /// SQL reads it back into the object after every insert and update, replacing whatever was
        /// set here. The column name is bracketed so that the generated SQL quotes it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", AutoSync=AutoSync.Always, DbType="datetime NOT NULL", IsDbGenerated=true)]
        public System.DateTime Timestamp {
                get {
                    return this._Timestamp;
                }
                set {
                    if ((this._Timestamp != value)) {
                        this.SendPropertyChanging();
                        this._Timestamp = value;
                        this.SendPropertyChanged("Timestamp");
                    }
                }
        }

        /// <summary>
        /// CanBeNull=false tells LINQ to SQL the column is non-nullable; the setter itself still
        /// accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
        public string Username {
                get {
                    return this._Username;
                }
                set {
                    if ((this._Username != value)) {
                        this.SendPropertyChanging();
                        this._Username = value;
                        this.SendPropertyChanged("Username");
                    }
                }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scheduled", DbType="datetime")]
        public System.Nullable<System.DateTime> Scheduled {
                get {
                    return this._Scheduled;
                }
                set {
                    if ((this._Scheduled != value)) {
                        this.SendPropertyChanging();
                        this._Scheduled = value;
                        this.SendPropertyChanged("Scheduled");
                    }
                }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectID", DbType="uniqueidentifier NOT NULL")]
        public System.Guid ObjectID {
                get {
                    return this._ObjectID;
                }
                set {
                    if ((this._ObjectID != value)) {
                        this.SendPropertyChanging();
                        this._ObjectID = value;
                        this.SendPropertyChanged("ObjectID");
                    }
                }
        }
        
        /// <summary>
        /// Together with ObjectID, names the object the task works on; the 32-character limit is
        /// checked only by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectType", DbType="nvarchar(32) NOT NULL", CanBeNull=false)]
        public string ObjectType {
                get {
                    return this._ObjectType;
                }
                set {
                    if ((this._ObjectType != value)) {
                        this.SendPropertyChanging();
                        this._ObjectType = value;
                        this.SendPropertyChanged("ObjectType");
                    }
                }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Acknowledged", DbType="bit NOT NULL")]
        public bool Acknowledged {
                get {
                    return this._Acknowledged;
                }
                set {
                    if ((this._Acknowledged != value)) {
                        this.SendPropertyChanging();
                        this._Acknowledged = value;
                        this.SendPropertyChanged("Acknowledged");
                    }
                }
        }

        /// <summary>
        /// The name is bracketed so that the generated SQL quotes it as an identifier.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Action]", Storage="_Action", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
        public string Action {
                get {
                    return this._Action;
                }
                set {
                    if ((this._Action != value)) {
                        this.SendPropertyChanging();
                        this._Action = value;
                        this.SendPropertyChanged("Action");
                    }
                }
        }
        
        /// <summary>
        /// UpdateCheck.Never keeps this xml column out of optimistic concurrency checks, since SQL
        /// Server cannot compare xml values in a WHERE clause. Reference inequality drives the
        /// setter, so editing the same XElement in place raises no change events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Parameters]", Storage="_Parameters", DbType="xml", UpdateCheck=UpdateCheck.Never)]
        public XElement Parameters {
                get {
                    return this._Parameters;
                }
                set {
                    if ((this._Parameters != value)) {
                        this.SendPropertyChanging();
                        this._Parameters = value;
                        this.SendPropertyChanged("Parameters");
                    }
                }
        }

        /// <summary>
        /// Mapped like Parameters: xml, never used for concurrency checks, and compared by
        /// reference in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskData", DbType="xml", UpdateCheck=UpdateCheck.Never)]
        public XElement TaskData {
                get {
                    return this._TaskData;
                }
                set {
                    if ((this._TaskData != value)) {
                        this.SendPropertyChanging();
                        this._TaskData = value;
                        this.SendPropertyChanged("TaskData");
                    }
                }
        }
        
        /// <summary>
        /// The setter only stores the value it is given; nothing here increments it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttemptCount", DbType="smallint NOT NULL")]
        public short AttemptCount {
                get {
                    return this._AttemptCount;
                }
                set {
                    if ((this._AttemptCount != value)) {
                        this.SendPropertyChanging();
                        this._AttemptCount = value;
                        this.SendPropertyChanged("AttemptCount");
                    }
                }
        }
        
        /// <summary>
        /// The nvarchar(max) column leaves room for the log to keep growing as the status helpers
        /// add entries.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="nvarchar(max)")]
        public string Status {
                get {
                    return this._Status;
                }
                set {
                    if ((this._Status != value)) {
                        this.SendPropertyChanging();
                        this._Status = value;
                        this.SendPropertyChanged("Status");
                    }
                }
        }
        
        /// <summary>
        /// Null means the task has no completion time.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Completed", DbType="datetime")]
        public System.Nullable<System.DateTime> Completed {
                get {
                    return this._Completed;
                }
                set {
                    if ((this._Completed != value)) {
                        this.SendPropertyChanging();
                        this._Completed = value;
                        this.SendPropertyChanged("Completed");
                    }
                }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised before any column changes, so the old values can be captured first.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Carries the name of the property that changed, so a new args object is built for each
        /// call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
