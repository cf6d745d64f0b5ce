/*
 * Maps one row of the Audit.AttachmentJob table for LINQ to SQL. Each column is a private field
 * behind a property whose setter, on a real change, raises PropertyChanging, writes the field,
 * then raises PropertyChanged with the property name. The row holds Activity, Username, Before and
 * After text plus a database-set primary key and Timestamp. The AttachmentsJob reference and the
 * AttachmentUID key share state: setting the reference moves this row between parents'
 * AuditAttachmentJob collections and copies the parent's AttachmentID into AttachmentUID.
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
	[global::System.Data.Linq.Mapping.Table(Name="Audit.AttachmentJob")]
	public class AuditAttachmentJob : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by every instance and every
		/// setter, so a change notice costs no allocation but does not say which property is about
		/// to change.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _After;
		
		private global::System.Guid _AttachmentJobTransactionID;
		
		private global::System.Guid _AttachmentUID;
		
		private global::System.DateTime _Timestamp;
		
		private string _Activity;
		
		private string _Username;
		
		private string _Before;

		/// <summary>
		/// Holds the loaded or assigned parent job. Its key is mirrored in _AttachmentUID, and only
		/// the AttachmentsJob setter keeps the two in step.
		/// </summary>
		private EntityRef<AttachmentsJob> _AttachmentsJob;

		#region Extensibility Method Definitions
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		public AuditAttachmentJob()
		{
		}
		
		/// <summary>
		/// The name is bracketed so it is sent as a quoted identifier. The column is nullable and
		/// up to 256 characters. Because it sets no UpdateCheck, it keeps the default and can take
		/// part in the optimistic concurrency check on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[After]", Storage="_After", DbType="nvarchar(256)")]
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
				// Assigning a value equal to the current one returns here, so no events fire and a
				// change tracker listening to them sees no modification.
				if ((this._After != value))
				{
					// PropertyChanging must fire before the field is written, so a listener can
					// act while the old value is still in place; reversing these lines would hand
					// it the new value.
					this.SendPropertyChanging();
					this._After = value;
					this.SendPropertyChanged("After");
				}
			}
		}
		
		/// <summary>
		/// The primary key is created by the database. It is left out of the INSERT and read back
		/// afterwards (AutoSync.OnInsert), so a new object holds default(Guid) until it is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentJobTransactionID", AutoSync=AutoSync.OnInsert, DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Guid AttachmentJobTransactionID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._AttachmentJobTransactionID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._AttachmentJobTransactionID != value))
				{
					this.SendPropertyChanging();
					this._AttachmentJobTransactionID = value;
					this.SendPropertyChanged("AttachmentJobTransactionID");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key matched to AttachmentsJob.AttachmentID. Setting it here changes
		/// only the field and events; it does not swap or reload the AttachmentsJob reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentUID", DbType="uniqueidentifier NOT NULL")]
		public global::System.Guid AttachmentUID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._AttachmentUID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._AttachmentUID != value))
				{
					this.SendPropertyChanging();
					this._AttachmentUID = value;
					this.SendPropertyChanged("AttachmentUID");
				}
			}
		}
		
		/// <summary>
		/// The database fills this column, and with AutoSync.Always it is refreshed after both
		/// insert and update. UpdateCheck.Never keeps it out of the concurrency check, so a value
		/// set in code is replaced by the database value.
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
		/// The mapping declares this column NOT NULL with CanBeNull=false, so a row reaching the
		/// database needs a value here, up to 256 characters.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Before]", Storage="_Before", DbType="nvarchar(256)")]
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
		/// Links AttachmentUID to the parent's AttachmentID. DeleteOnNull means that setting this
		/// reference to null marks the audit row for deletion on submit instead of saving it
		/// without a parent. The CASCADE rule describes the database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttachmentsJob_AuditAttachmentJob", Storage="_AttachmentsJob", ThisKey="AttachmentUID", OtherKey="AttachmentID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public AttachmentsJob AttachmentsJob
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._AttachmentsJob.Entity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				AttachmentsJob previousValue = this._AttachmentsJob.Entity;
				// The second test lets the first assignment run even when the value matches, for
				// example null on a reference that was never loaded, so the key and events are
				// still set.
				if (((previousValue != value) 
							|| (this._AttachmentsJob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent is detached before the new one is attached. Clearing Entity
					// first means that any call back into this setter during Remove finds nothing
					// left to detach.
					if ((previousValue != null))
					{
						this._AttachmentsJob.Entity = null;
						previousValue.AuditAttachmentJob.Remove(this);
					}
					this._AttachmentsJob.Entity = value;
					if ((value != null))
					{
						// Example: assigning a job whose AttachmentID is G adds this row to that
						// job's AuditAttachmentJob collection and sets _AttachmentUID to G. The
						// field is written directly, so no AttachmentUID change event is raised.
						value.AuditAttachmentJob.Add(this);
						this._AttachmentUID = value.AttachmentID;
					}
					else
					{
						// With no parent, the key is reset to default(Guid), so it cannot keep
						// pointing at the job just removed.
						this._AttachmentUID = default(global::System.Guid);
					}
					// Listeners hear only "AttachmentsJob" here, even though AttachmentUID may
					// also have changed above.
					this.SendPropertyChanged("AttachmentsJob");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, the event is null and nothing is raised.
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
				// Unlike the changing event, each changed notice gets new args that carry the
				// property name passed in by the setter.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
