/*
 * Maps one row of the Audit.Job table for LINQ to SQL and ties it to a Job through the JobUID key.
 * Each property setter compares the new value with the field and, only when they differ, raises
 * PropertyChanging, stores the value, then raises PropertyChanged with its name. The database
 * generates JobTransactionID and Timestamp, and code sets Activity, Username, Before and After.
 * Assigning the Job reference detaches the row from the previous job's AuditJobs, attaches it to
 * the new job, and copies JobID into JobUID.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace ServiceContracts
{
	[global::System.Data.Linq.Mapping.Table(Name="Audit.Job")]
	public class AuditJob : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The changing args are shared by every instance and carry an empty property name, so no
		/// per-change allocation happens and the notice does not identify the property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _JobTransactionID;
		
		private global::System.Guid _JobUID;
		
		private global::System.DateTime _Timestamp;
		
		private string _Activity;
		
		private string _Username;
		
		private string _Before;
		
		private string _After;

		/// <summary>
		/// The parent Job reference; the JobUID field holds the same link as a key, and the Job
		/// setter is the place that keeps both aligned.
		/// </summary>
		private EntityRef<Job> _Job;


		#region Extensibility Method Definitions
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		public AuditJob()
		{
		}
		
		/// <summary>
		/// The primary key is generated by the database and read back after insert. Before submit
		/// it is default(Guid), and it is excluded from update conflict checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobTransactionID", AutoSync=AutoSync.OnInsert, DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Guid JobTransactionID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._JobTransactionID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				// Equal values exit here with no events, so re-assigning the current key does not
				// mark the row as modified.
				if ((this._JobTransactionID != value))
				{
					this.SendPropertyChanging();
					this._JobTransactionID = value;
					this.SendPropertyChanged("JobTransactionID");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key matched to Job.JobID. Setting it directly neither changes nor
		/// reloads the Job reference, so the two can disagree until it is refreshed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobUID", DbType="uniqueidentifier NOT NULL")]
		public global::System.Guid JobUID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._JobUID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._JobUID != value))
				{
					this.SendPropertyChanging();
					this._JobUID = value;
					this.SendPropertyChanged("JobUID");
				}
			}
		}
		
		/// <summary>
		/// The database sets this column and it is synced back after insert and update. Because
		/// UpdateCheck is Never, it is not compared when updates check for conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Timestamp]", Storage="_Timestamp", AutoSync=AutoSync.Always, DbType="datetime NOT NULL", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.DateTime Timestamp
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Timestamp;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Timestamp != value))
				{
					this.SendPropertyChanging();
					this._Timestamp = value;
					this.SendPropertyChanged("Timestamp");
				}
			}
		}
		
		/// <summary>
		/// The column is required and up to 256 characters; CanBeNull=false marks null as invalid
		/// for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Activity", DbType="nvarchar(256) NOT NULL", CanBeNull=false)]
		public string Activity
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Activity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Activity != value))
				{
					this.SendPropertyChanging();
					this._Activity = value;
					this.SendPropertyChanged("Activity");
				}
			}
		}
		
		/// <summary>
		/// The column is required, with a limit of 64 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Username", DbType="nvarchar(64) NOT NULL", CanBeNull=false)]
		public string Username
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Username;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Username != value))
				{
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
				}
			}
		}
		
		/// <summary>
		/// In this table Before is only 64 characters wide and nullable. Longer strings would
		/// exceed the declared column size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Before]", Storage="_Before", DbType="nvarchar(64)")]
		public string Before
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Before;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._Before != value))
				{
					this.SendPropertyChanging();
					this._Before = value;
					this.SendPropertyChanged("Before");
				}
			}
		}
		
		/// <summary>
		/// After mirrors Before: nullable, 64 characters, bracketed because the name is sent as a
		/// quoted identifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[After]", Storage="_After", DbType="nvarchar(64)")]
		public string After
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._After;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._After != value))
				{
					this.SendPropertyChanging();
					this._After = value;
					this.SendPropertyChanged("After");
				}
			}
		}
		
		/// <summary>
		/// Links JobUID to Job.JobID. DeleteOnNull makes setting Job to null schedule this audit
		/// row for deletion on submit, and DeleteRule names the cascading database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Job_AuditJob", Storage="_Job", ThisKey="JobUID", OtherKey="JobID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Job Job
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._Job.Entity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				Job previousValue = this._Job.Entity;
				// The setter also runs when the reference has never been loaded or assigned, so a
				// first assignment that equals the current null still resets the key and raises
				// events.
				if (((previousValue != value) 
							|| (this._Job.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old job is detached first. Clearing Entity before Remove means that a
					// Remove handler calling back into this setter finds no old parent and exits.
					if ((previousValue != null))
					{
						this._Job.Entity = null;
						previousValue.AuditJobs.Remove(this);
					}
					this._Job.Entity = value;
					if ((value != null))
					{
						// This keeps Job.AuditJobs consistent with this reference.
						value.AuditJobs.Add(this);
						// Example: with a job whose JobID is G, this line sets _JobUID to G. No
						// JobUID events are raised, since the field is written directly.
						this._JobUID = value.JobID;
					}
					else
					{
						// Without a job, the key falls back to default(Guid), dropping the stale
						// link.
						this._JobUID = default(global::System.Guid);
					}
					// Only "Job" is announced, even when JobUID changed in the same assignment.
					this.SendPropertyChanged("Job");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanging()
		{
			// Nothing is raised when there are no handlers.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each changed notice gets fresh args carrying the name passed by the setter.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
