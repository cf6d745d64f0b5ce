/*
 * Maps one row of the Audit.AttachmentJobItem table for LINQ to SQL. Every column property raises
 * PropertyChanging, writes its field, and raises PropertyChanged with its own name, and it does so
 * only when the value really differs. The database supplies the AttachmentJobItemTransactionID key
 * and the Timestamp, while code supplies Username, Activity and the Before and After text. The
 * AttachmentsJobItem reference and the AttachmentUID key move together: the reference setter
 * detaches the row from the old item's AuditAttachmentsJobItem collection, attaches it to the new
 * one, and copies that item's AttachmentID.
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
	[global::System.Data.Linq.Mapping.Table(Name="Audit.AttachmentJobItem")]
	public class AuditAttachmentsJobItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This static empty-name args instance is reused for every PropertyChanging raised by any
		/// instance, so listeners learn that something is changing but not which property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Username;
		
		private string _Before;
		
		private string _After;
		
		private global::System.Guid _AttachmentJobItemTransactionID;
		
		private global::System.Guid _AttachmentUID;
		
		private global::System.DateTime _Timestamp;
		
		private string _Activity;

		/// <summary>
		/// Stores the parent item reference. _AttachmentUID holds the same link as a key value, and
		/// only the AttachmentsJobItem setter updates both.
		/// </summary>
		private EntityRef<AttachmentsJobItem> _AttachmentsJobItem;

		#region Extensibility Method Definitions
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		public AuditAttachmentsJobItem()
		{
		}
		
		/// <summary>
		/// The column is NOT NULL and limited to 64 characters. CanBeNull=false records that null
		/// must not reach the database.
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
				// Because string != compares contents, setting an identical string raises no
				// events and leaves the entity looking unchanged.
				if ((this._Username != value))
				{
					this.SendPropertyChanging();
					this._Username = value;
					this.SendPropertyChanged("Username");
				}
			}
		}
		
		/// <summary>
		/// The bracketed name is passed as a quoted identifier. The column is nullable, up to 256
		/// characters, and with the default UpdateCheck it can be compared in the WHERE clause of
		/// an update.
		/// </summary>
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
				if ((this._After != value))
				{
					this.SendPropertyChanging();
					this._After = value;
					this.SendPropertyChanged("After");
				}
			}
		}
		
		/// <summary>
		/// The database generates this key on insert, and LINQ to SQL reads it back
		/// (AutoSync.OnInsert). Until then the field holds default(Guid), and the key is never used
		/// in concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttachmentJobItemTransactionID", AutoSync=AutoSync.OnInsert, DbType="uniqueidentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Guid AttachmentJobItemTransactionID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._AttachmentJobItemTransactionID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				if ((this._AttachmentJobItemTransactionID != value))
				{
					this.SendPropertyChanging();
					this._AttachmentJobItemTransactionID = value;
					this.SendPropertyChanged("AttachmentJobItemTransactionID");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key matched to AttachmentsJobItem.AttachmentID. Writing it directly
		/// leaves any loaded AttachmentsJobItem reference as it was, so the two can differ until it
		/// is reloaded.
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
		/// The database sets this column and it is refreshed after every insert and update
		/// (AutoSync.Always). Values assigned in code are not relied on, and UpdateCheck.Never
		/// keeps the column out of conflict detection.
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
		/// The column is required (NOT NULL, CanBeNull=false) and holds up to 256 characters.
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
		/// Joins AttachmentUID to AttachmentsJobItem.AttachmentID. With DeleteOnNull, clearing this
		/// reference makes LINQ to SQL delete the audit row on submit. DeleteRule describes a
		/// cascading database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttachmentsJobItem_AuditAttachmentsJobItem", Storage="_AttachmentsJobItem", ThisKey="AttachmentUID", OtherKey="AttachmentID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public AttachmentsJobItem AttachmentsJobItem
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			get
			{
				return this._AttachmentsJobItem.Entity;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
			set
			{
				AttachmentsJobItem previousValue = this._AttachmentsJobItem.Entity;
				// The setter proceeds when the reference differs or has never been loaded or
				// assigned. The second case makes an initial null assignment still reset the key
				// and raise events.
				if (((previousValue != value) 
							|| (this._AttachmentsJobItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent's collection is updated before the new reference is stored.
					// Nulling Entity first means that a callback from Remove into this setter sees
					// no previous parent and stops.
					if ((previousValue != null))
					{
						this._AttachmentsJobItem.Entity = null;
						previousValue.AuditAttachmentsJobItem.Remove(this);
					}
					this._AttachmentsJobItem.Entity = value;
					if ((value != null))
					{
						value.AuditAttachmentsJobItem.Add(this);
						this._AttachmentUID = value.AttachmentID;
					}
					else
					{
						// Clearing the parent resets the key to default(Guid), so the row no
						// longer refers to the item it just left.
						this._AttachmentUID = default(global::System.Guid);
					}
					// Only the association name is reported, although AttachmentUID may have
					// changed in the same call.
					this.SendPropertyChanged("AttachmentsJobItem");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CSharp LINQ Generator", "1.2.9.0")]
		protected virtual void SendPropertyChanging()
		{
			// The check skips raising when no handler is attached.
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
				// A new args object is created each time, so the changed notice, unlike the
				// changing one, names the property.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
